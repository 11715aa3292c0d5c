using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace LANNOTRA.Tests
{
    public class BackplaneTests
    {
        private static readonly string[] Slots = {
            "SLOT0 0 8017 115200 N 1 0 DCON A1.00 builtin",
            "SLOT1 0 87017 115200 N 1 0 DCON A1.10",
            "SLOT2 0 87051 115200 N 1 0 DCON A1.20",
            "SLOT4 0 87017 115200 N 1 0 DCON A1.10",
            "SLOT5 0 87017 115200 N 1 0 DCON A1.10" };

        /// <summary>
        /// xUnit creates a new instance for each test, so this reset and the auto-config folder
        /// apply before every test; the third test writes its files into that folder.
        /// </summary>
        public BackplaneTests()
        {
            Support.Reset();
            Document.autoConfigPath = Support.App("auto_config/");
        }

        [Fact]
        public void SearchBackPlaneRegistersBuiltInAndSerialSlotModules()
        {
            List<CIO> found = new List<CIO>();
            Action<CIO> h = io => found.Add(io);
            using (Support.Bus(Slots))
            {
                short port = 0;
                Assert.True(Utility.OpenBackPlaneCom(ref port));
                EventCenter.IOFound += h;
                Utility.SearchBackPlane();
                EventCenter.IOFound -= h;
                // Slot 0 is reported through its built-in ID, and the other slots answer over the
                // line. Each 87017 carries the same description, the 87051 an empty one, and the
                // empty slot 3 is not reported.
                Assert.Equal(new[] { "8017@0 3 8-channel analog input board", "87017@1 -1 8-channel analog input, 87K form", "87051@2 -1 ", "87017@4 -1 8-channel analog input, 87K form", "87017@5 -1 8-channel analog input, 87K form" },
                    found.Select(io => io.module.ID + "@" + io.slotLocate + " " + io.module.moduleType + " " + io.module.ioDescr));

                CIO one = new CIO();
                // The single-slot form returns the ID it finds, or "" for the empty slot 3.
                Assert.Equal("87051", Utility.SearchBackPlane(2, ref one));
                Assert.Equal("", Utility.SearchBackPlane(3, ref one));
                Utility.CloseBackPlaneCom();
                Assert.False(IOAPI.GetClient(0, 0)._IOPort.IsOpen);
            }
        }

        [Fact]
        public void SearchXVBoardFindsTheBoardModule()
        {
            using (Support.Bus("COM0 0 XV107 115200 N 1 0 RTU 1.00"))
            {
                Assert.True(Utility.OpenCom(0));
                Utility.sOption.useTimeout = 100;
                Utility.SearchXVBoard();
                CIO io = Assert.Single(IOAPI.GetClient(0, 0));
                // supportedProtocol 1 is the RTU code that matches the table line, and slotLocate
                // is -1 here, unlike the slot numbers reported by the backplane search.
                Assert.Equal(new object[] { "XV107", "1.00", (short)1, (short)-1 }, new object[] { io.module.ID, io.module.Firmware, io.supportedProtocol, io.slotLocate });
                Utility.CloseCom(0);
            }
        }

        /// <summary>A stored command: lead and end markers as hex, then the command type.</summary>
        private static string Stored(char lead, string body, char end, char type)
        {
            // '$' is 0x24 and '!' is 0x21, so Stored('$', "2", '!', 'N') gives "24221N".
            return ((int)lead).ToString("X2") + body + ((int)end).ToString("X2") + type;
        }

        [Fact]
        public void AutoConfigurationRunsSlotsAndIsSavedAndReadBack()
        {
            string file = Document.autoConfigPath + "T0AUTO.ini";
            StringBuilder sb = new StringBuilder("[SYSTEM]\nUNIT=PC\n[COMMENTS]\nDescription=test set\n");
            // Slot 1 sends "$2" and then "%00400A00"; the second, sent as "%0000400A00", replaces
            // the configuration reply of the slot 1 module.
            sb.Append("[Slot1]\nID=87017\nTOTAL=02\nC00=" + Stored('$', "2", '!', 'N') + "\nC01=" + Stored('%', "00400A00", '!', 'N') + "\n");
            // Slot 2 expects 87017, but the table puts an 87051 there, which yields SLOTWRONGID.
            sb.Append("[Slot2]\nID=87017\nTOTAL=01\nC00=" + Stored('$', "2", '!', 'N') + "\n");
            // Slot 3 is empty yet lists 11 commands, so the keys run up to C0A; this gives
            // SLOTLOSTIO and a read-back count of 11.
            sb.Append("[Slot3]\nID=87017\nTOTAL=0B\n");
            for (int i = 0; i < 11; i++) sb.Append("C" + i.ToString("X2") + "=" + Stored('$', "2", '!', 'N') + "\n");
            // The end marker 'A' in place of '!' makes the slot 4 command count as badly formed.
            sb.Append("[Slot4]\nID=87017\nTOTAL=01\nC00=" + Stored('$', "2", 'A', 'N') + "\n");
            // The module answers "$00Z" with "?00", so the command fails and the slot reports
            // SLOTCMDFAIL.
            sb.Append("[Slot5]\nID=87017\nTOTAL=01\nC00=" + Stored('$', "Z", '!', 'N') + "\n");
            File.WriteAllText(file, sb.ToString());

            // Reports are keyed by slot, so only the last report for each slot is kept.
            Dictionary<short, AutoConfigStruct> report = new Dictionary<short, AutoConfigStruct>();
            Action<short, AutoConfigStruct> h = (slot, o) => report[slot] = o;
            EventCenter.AutoConfigReported += h;
            using (ModuleBus bus = Support.Bus(Slots))
            {
                Assert.True(Document.LoadAutoConfigCmd("T0AUTO.ini"));
                // Modules[1] is the SLOT1 line; Dcon stored text.Substring(5, 6) of "%0000400A00",
                // which is "400A00".
                Assert.Equal("400A00", bus.Modules[1].Replies["2"]);
            }
            EventCenter.AutoConfigReported -= h;
            // Slot 0 holds a module but has no section and reports SLOTEMPTY; slots 6 and 7 have
            // neither and report SLOTOK.
            Assert.Equal(new[] { AutoConfig.SLOTEMPTY, AutoConfig.SLOTOK, AutoConfig.SLOTWRONGID, AutoConfig.SLOTLOSTIO, AutoConfig.SLOTCMDFORMATERR, AutoConfig.SLOTCMDFAIL, AutoConfig.SLOTOK, AutoConfig.SLOTOK },
                Enumerable.Range(0, 8).Select(s => report[(short)s].SlotStatus));
            Assert.Equal(new[] { AutoConfig.CMDOK, AutoConfig.CMDOK }, report[1].CmdExecuteStatus);
            // The first reply is "!00" followed by the default configuration "00", then "0A" (the
            // baud index 10 of 115200), then "00".
            Assert.Equal(new[] { "!00000A00", "!00" }, report[1].DebugRec);
            // The address 00 is inserted after the lead character of each stored command.
            Assert.Equal(new[] { "$002", "%0000400A00" }, report[1].DebugCmd);
            Assert.Equal(AutoConfig.CMDFAILED, report[5].CmdExecuteStatus[0]);
            Assert.Equal("87051", report[2].ScanedID);

            // The saved copy is read back through the bus-free file functions.
            Document.SaveSlotAutoConfigCmd("T0SAVED.ini");
            string id = "";
            string[] cmds = new string[16];
            Assert.Equal(11, Document.GetSlotAutoConfigCmd("T0SAVED.ini", 3, ref id, cmds));
            Assert.Equal("87017", id);
            Assert.Equal(Stored('$', "2", '!', 'N'), cmds[10]);
            Assert.Equal(2, Document.GetSlotAutoConfigCmd("T0SAVED.ini", 1, ref id, cmds));
            Assert.Equal(Stored('%', "00400A00", '!', 'N'), cmds[1]);
            Assert.Equal(0, Document.GetSlotAutoConfigCmd("T0SAVED.ini", 0, ref id, cmds));
            Assert.Equal(new[] { "SYSTEM_UNIT = PC", "COMMENTS = test set", "Slot1=87017", "Slot2=87017", "Slot3=87017", "Slot4=87017", "Slot5=87017" }, Document.LoadConfigComments("T0AUTO.ini"));
            // The saved file keeps the slot IDs, but its unit and comment entries read back as
            // "0".
            Assert.Equal(new[] { "SYSTEM_UNIT = 0", "COMMENTS = 0", "Slot1=87017", "Slot2=87017", "Slot3=87017", "Slot4=87017", "Slot5=87017" }, Document.LoadConfigComments("T0SAVED.ini"));
        }
    }
}
