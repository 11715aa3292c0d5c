/*
 * Tests for Document and Utility start-up: the config file and registry values set by
 * Utility.Init, search options saved and reloaded (including repair of bad values), module INI
 * loading and saving, the Modbus register file, UI language files and the log writers. The
 * constructor calls Support.Reset, and xUnit builds a new instance for each test, so every test
 * starts from that reset state. Most checks write values through one API and read them back
 * through another, such as INI against LoadSearchOption, or SaveModuleINI against LoadModuleINI.
 */
using System.Collections;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace LANNOTRA.Tests
{
    public class DocumentTests
    {
        /// <summary>
        /// Path of the config file shared by the Init, search option and language tests.
        /// </summary>
        private static readonly string Config = Support.App("system/config.ini");

        public DocumentTests()
        {
            Support.Reset();
        }

        [Fact]
        public void InitCreatesConfigThenLoadsItAndSetsRegistry()
        {
            // Deleting the config and the registry key makes Init start from nothing. Only the
            // Remote value is put back first, so remoteConfigPath can be checked.
            File.Delete(Config);
            Registry.CurrentUser.DeleteSubKeyTree("SOFTWARE\\Apps\\Dcon_Utility", false);
            Registry.CurrentUser.CreateSubKey("SOFTWARE\\Apps\\Dcon_Utility").SetValue("Remote", Support.App("T0remote/"));
            Utility.Init();
            string timeout = "";
            new INI(Config, false).ReadINI("COM", "timeout", "", ref timeout);
            // A freshly created config holds a COM timeout of 300.
            Assert.Equal("300", timeout);
            RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Apps\\Dcon_Utility");
            // Init writes the auto_config folder under the app path to the Path registry value and
            // uses that same value as Document.autoConfigPath.
            Assert.Equal(Platform.GetAppPath() + "\\auto_config\\", key.GetValue("Path"));
            Assert.Equal(key.GetValue("Path"), Document.autoConfigPath);
            Assert.Equal(Support.App("T0remote/"), Document.remoteConfigPath);

            new INI(Config, true).WriteINI("COM", "timeout", "123");
            // A second Init reads the existing file instead of recreating it, so the 123 written
            // above reaches sOption.useTimeout.
            Utility.Init();
            Assert.Equal(123, Utility.sOption.useTimeout);
            // A slot file for an 87017 in Slot1, matched by the bus entry for SLOT1; saving
            // afterwards must carry its C00 line into the new file.
            File.WriteAllText(Support.App("auto_config/T0INIT.ini"), "[Slot1]\nID=87017\nTOTAL=01\nC00=24221N\n");
            using (Support.Bus("SLOT1 0 87017 115200 N 1 0 DCON A1.10"))
                Assert.True(Document.LoadAutoConfigCmd("T0INIT.ini"));
            File.Delete(Support.App("auto_config/T0INIT2.ini"));
            Document.SaveSlotAutoConfigCmd("T0INIT2.ini");
            Assert.Contains("C00=24221N", File.ReadAllText(Support.App("auto_config/T0INIT2.ini")));
        }

        [Fact]
        public void SearchOptionsSurviveSaveAndLoad()
        {
            // sOption is changed in place, saved, then replaced by a new default object, so every
            // value checked comes from the file.
            SearchComportOption o = Utility.sOption;
            o.startAddress = 3; o.endAddress = 40; o.useTimeout = 77;
            o.baudrate.Clear(); o.baudrate.Add(7); o.baudrate.Add(4);
            o.needChecksum = false; o.useRTU = false; o.useN82 = false; o.useOdd = false;
            Document.SaveSearchOption();
            Utility.sOption = new SearchComportOption();
            Document.LoadSearchOption();
            SearchComportOption l = Utility.sOption;
            Assert.Equal(new object[] { 3, 40, 77 }, new object[] { (int)l.startAddress, (int)l.endAddress, (int)l.useTimeout });
            // The baud codes come back in the order saved, 7 then 4, not sorted.
            Assert.Equal(new ArrayList { 7, 4 }, l.baudrate);
            // Flags not set here keep their defaults and round-trip as true; the four cleared ones
            // stay false.
            Assert.Equal(new[] { true, false, true, false, true, true, false, true, false },
                new[] { l.noChecksum, l.needChecksum, l.useDCON, l.useRTU, l.useASCII, l.useN81, l.useN82, l.useEven, l.useOdd });
            // portNumber reads 1 after loading; this test never sets it.
            Assert.Equal(1, l.portNumber);
        }

        [Fact]
        public void LoadSearchOptionRepairsACorruptFile()
        {
            File.Delete(Config);
            INI ini = new INI(Config, true);
            // A start above the end is invalid: 9 and 2 are replaced by the full range 0 to 255.
            ini.WriteINI("COM", "start", "9");
            ini.WriteINI("COM", "end", "2");
            // i.ToString("X") names the keys cc3 to cc9 and ccA. With all of them 0 no baud is
            // chosen, and loading falls back to codes 10 and 6.
            for (int i = 3; i <= 10; i++) ini.WriteINI("COM", "cc" + i.ToString("X"), "0");
            // With every flag false, loading turns on noChecksum, useDCON and useN81 and leaves
            // the others off.
            foreach (string k in new[] { "check0", "check1", "dcon", "rtu", "ascii", "n81", "n82", "even", "odd" }) ini.WriteINI("COM", k, "False");
            Document.LoadSearchOption();
            SearchComportOption l = Utility.sOption;
            Assert.Equal(0, l.startAddress);
            Assert.Equal(255, l.endAddress);
            Assert.Equal(new ArrayList { 10, 6 }, l.baudrate);
            Assert.True(l.noChecksum && l.useDCON && l.useN81);
            Assert.False(l.needChecksum || l.useRTU || l.useASCII || l.useN82 || l.useEven || l.useOdd);
        }

        [Fact]
        public void WhatsNewAndAutoConfigPathAreKept()
        {
            // DisableWhatsNew is persisted: the following LoadSearchOption reads it back as
            // Utility.WhatsNew false.
            Document.DisableWhatsNew();
            Document.LoadSearchOption();
            Assert.False(Utility.WhatsNew);
            Document.SetAutoConfigPath("/tmp/ac/");
            Assert.Equal("/tmp/ac/", Document.GetAutoConfigPath());
        }

        [Fact]
        public void LoadModuleIniReadsPlainTypeOneAndSlashIds()
        {
            CIO io = new CIO();
            Assert.True(Document.LoadModuleINI("7017", ref io));
            Assert.Equal(8, io.module.aiCh);
            Assert.Equal("8-channel analog input", io.module.ioDescr);
            Assert.Equal("M7017.Form7017", io.module.moduleNameSpace + "." + io.module.moduleClass);

            io = new CIO();
            // moduleType 1 selects the 87K form of the same module, which has a different
            // description.
            io.module.moduleType = 1;
            Assert.True(Document.LoadModuleINI("8017", ref io));
            Assert.Equal("8-channel analog input, 87K form", io.module.ioDescr);

            io = new CIO();
            io.module.remote8K = true;
            // With remote8K set, an ID containing a slash still resolves; the DLL name replaces
            // the slash with an underscore, so 8017H/HS gives Remote8017H_HS.dll.
            Assert.True(Document.LoadModuleINI("8017H/HS", ref io));
            Assert.Equal(16, io.module.aiCh);
            Assert.Equal("Remote8017H_HS.dll", io.module.moduleDLL);
        }

        [Fact]
        public void LoadModuleIniRefusesMissingAndUndescribedModules()
        {
            string raised = null;
            // MessageRaised passes two strings and only the second, the text, is kept. The handler
            // is removed right after the call because the event is static and would outlive this
            // test.
            System.Action<string, string> h = (m, t) => raised = t;
            EventCenter.MessageRaised += h;
            CIO io = new CIO();
            Assert.False(Document.LoadModuleINI("NOSUCH", ref io));
            EventCenter.MessageRaised -= h;
            Assert.Equal("Not Supported Module NOSUCH", raised);

            // An INI with channel counts but no description is refused, yet its counts are still
            // loaded.
            File.WriteAllText(Document.modulePath + "T0DESC.ini", "[T0DESC]\nDI_CHANNEL_COUNT=2\n");
            Assert.False(Document.LoadModuleINI("T0DESC", ref io));
            Assert.Equal("NOT SUPPORTED Module", io.module.ioDescr);
            Assert.Equal(2, io.module.diCh);
        }

        [Fact]
        public void SaveModuleIniWritesTheModuleAndListsItOnce()
        {
            string file = Document.modulePath + "T0SAVE.ini";
            // The module file starts with a MODULE list holding one entry, 7017.
            File.WriteAllText(file, "[MODULE]\nTOTAL=1\nM000=7017\n");
            CIO io = new CIO();
            io.module.doCh = 6; io.module.ioDescr = "six relays"; io.module.moduleClass = "Relay";
            Assert.True(Document.SaveModuleINI("T0SAVE", io));
            // Saving twice must not list T0SAVE twice: TOTAL ends at 2, with T0SAVE as M001.
            Assert.True(Document.SaveModuleINI("T0SAVE", io));
            CIO back = new CIO();
            Assert.True(Document.LoadModuleINI("T0SAVE", ref back));
            Assert.Equal(6, back.module.doCh);
            Assert.Equal("Relay", back.module.moduleClass);
            CIO remote = new CIO();
            remote.module.remote8K = true; remote.module.ioDescr = "remote"; remote.module.moduleDLL = "R.dll"; remote.module.moduleClass = "RemoteForm";
            // A remote8K save stores its DLL and class apart from the plain entry. A plain load
            // still gives Relay, and only a load with remote8K set returns R.dll and RemoteForm.
            Assert.True(Document.SaveModuleINI("T0SAVE", remote));
            Assert.True(Document.LoadModuleINI("T0SAVE", ref back));
            Assert.Equal("Relay", back.module.moduleClass);
            back.module.remote8K = true;
            Assert.True(Document.LoadModuleINI("T0SAVE", ref back));
            Assert.Equal("R.dll RemoteForm", back.module.moduleDLL + " " + back.module.moduleClass);
            string total = "", m1 = "";
            INI ini = new INI(file, false);
            ini.ReadINI("MODULE", "TOTAL", "", ref total);
            ini.ReadINI("MODULE", "M001", "", ref m1);
            Assert.Equal("2", total);
            Assert.Equal("T0SAVE", m1);
            // Saving to an ID with no existing module file fails.
            Assert.False(Document.SaveModuleINI("NOSUCH", io));
        }

        [Fact]
        public void ModuleListTotalIsHex()
        {
            string[] ids = new string[32];
            int cnt = 0;
            // The array has room for 32 IDs; the list fills ten, the tenth being 8KE4.
            Assert.True(Document.LoadModuleList(ids, ref cnt));
            Assert.Equal(10, cnt);
            Assert.Equal("8KE4", ids[9]);
            Assert.True(Document.FileExist(Document.modulePath + "module_list.ini"));
            Assert.False(Document.FileExist(Document.modulePath + "none.ini"));
        }

        [Fact]
        public void LoadModRegReadsFourFieldRecords()
        {
            // Each record is a quoted name, CMD= function code, a third field not reflected in the
            // result, and ADDR= address.
            File.WriteAllText(Document.modbusPath + "T0REG.ini", "\"AI_0\",CMD=4,unused,ADDR=0\n\"DO_3\",CMD=5,unused,ADDR=3\n");
            CIO io = new CIO();
            io.module.ID = "T0REG";
            Assert.True(Document.LoadModReg(io));
            // A successful load marks the pool as coming from a file.
            Assert.True(io.modPool.hasFile);
            Assert.Equal(new[] { "AI_0:4:0", "DO_3:5:3" }, io.modPool.ConvertAll(r => r.cmdName + ":" + r.funCode + ":" + r.refAddr).ToArray());
            io.module.ID = "NOSUCH";
            Assert.False(Document.LoadModReg(io));
        }

        [Fact]
        public void UiLanguageIsSavedListedAndLoadedWithEnglishFallBack()
        {
            ArrayList keys = new ArrayList { "btnOpen", "btnClose" };
            // An empty language name saves the English base table.
            Assert.True(Document.SaveUILanguage("7017", "", keys, new ArrayList { "Open", "Close" }, true));
            Assert.True(Document.SaveUILanguage("7017", "Deutsch", keys, new ArrayList { "Öffnen", "Schließen" }, true));
            // Choosing Deutsch in the config is what LoadLanguageList reports as index 1 below.
            new INI(Config, true).WriteINI("OS", "language", "Deutsch");

            ArrayList k = new ArrayList(), v = new ArrayList();
            Assert.True(Document.LoadLanguage("7017", "Deutsch", ref k, ref v));
            Assert.Equal(keys, k);
            Assert.Equal(new ArrayList { "Öffnen", "Schließen" }, v);
            k.Clear(); v.Clear();
            // An unknown language falls back to the English values.
            Assert.True(Document.LoadLanguage("7017", "Klingon", ref k, ref v));
            Assert.Equal(new ArrayList { "Open", "Close" }, v);

            ArrayList list = new ArrayList();
            int index = -1;
            Document.LoadLanguageList(ref list, ref index);
            // English is listed first, then Deutsch.
            Assert.Equal(new ArrayList { "English", "Deutsch" }, list);
            Assert.Equal(1, index);
        }

        [Fact]
        public void LogsAppendTheirLines()
        {
            Document.TLog("T0TLOG", "first event");
            // DLog with false writes a flat file under log_report named after the source; with
            // true it writes the hourly log, as TLog does.
            Document.DLog("T0DLOG", "second event", false);
            Document.DLog("T0DLOG", "third event", true);
            CIO io = new CIO();
            io.module.ID = "T0CIO";
            io.TLog("fourth event");
            // With useProtocol 1, LogProtocol writes to a file named from the module ID, ModbusRTU
            // and the current month, day and hour.
            io.useProtocol = 1;
            io.LogProtocol("01 03 00 00 00 01 84 0A");
            Assert.Contains("-> first event", File.ReadAllText(Support.HourLog("T0TLOG")));
            Assert.Contains("-> second event", File.ReadAllText(Support.App("log_report/T0DLOG.txt")));
            Assert.Contains("-> third event", File.ReadAllText(Support.HourLog("T0DLOG")));
            Assert.Contains("-> fourth event", File.ReadAllText(Support.HourLog("T0CIO")));
            System.DateTime n = System.DateTime.Now;
            Assert.Contains("01 03 00 00 00 01 84 0A", File.ReadAllText(Support.App("log_report/T0CIO_ModbusRTU_" + n.Month + "_" + n.Day + "_" + n.Hour + ".txt")));
        }
    }
}
