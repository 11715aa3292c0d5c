/*
 * Tests for CIO's register pools, service commands, TCP link and DCON command list loading. They
 * work on files under the app folder, read back through Support.App. ModbusModule builds one fixed
 * six-register module that feeds both SaveModbusPool tests, so their expected orders come from the
 * same data. File checks go through Lines, which drops blank lines, so only non-empty content is
 * compared. The DCON test first checks the order SaveDCONPool returns, then makes a saving call
 * and checks the code list, table and support lists it writes.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace LANNOTRA.Tests
{
    public class CIOTests
    {
        /// <summary>
        /// Builds a register from a name, function code and reference address; the command text
        /// formats the code as two hex digits, so function code 4 gives "01 04 00 00".
        /// </summary>
        private static ModbusReg Reg(string name, ushort fun, ushort addr)
        {
            return new ModbusReg { cmdName = name, funCode = fun, refAddr = addr, cmd = "01 " + fun.ToString("X2") + " 00 00", rec = "ok" };
        }

        /// <summary>
        /// One register for each of function codes 4, 2, 5, 3, 0x46 and 15, so every section of the
        /// Modbus table gets at least one entry and DO gets two.
        /// </summary>
        private static CIO ModbusModule(string id)
        {
            CIO io = new CIO();
            io.module.ID = id;
            io.modPool.AddRange(new[] { Reg("ReadAI", 4, 2), Reg("ReadDI", 2, 1), Reg("WriteDO", 5, 7), Reg("ReadAO", 3, 0), Reg("Name", 0x46, 0), Reg("WriteDO2", 15, 3) });
            return io;
        }

        private static string[] Lines(string relative)
        {
            // Lines that are empty or only whitespace are dropped before comparing.
            return File.ReadAllLines(Support.App(relative)).Where(l => l.Trim() != "").ToArray();
        }

        [Fact]
        public void SaveModbusPoolWritesTheSortedTable()
        {
            CIO io = ModbusModule("T0MB");
            // With the saving flag set the call returns an empty list, which the test asserts.
            Assert.Empty(io.SaveModbusPool(true, false));
            // Sections come out as 0x46, DO, DI, AO, AI. Each address is printed as five digits
            // with a kind prefix: DI 1 as 10001, AO 0 as 40000, AI 2 as 30002. DO addresses have
            // no prefix and sort ascending (3 before 7), and the 0x46 entry has no address.
            Assert.Equal(new[] {
                "********************************[0x46_Registers]********************************", "XXXXX = Name",
                "********************************[DO_Registers]********************************", "00003 = WriteDO2", "00007 = WriteDO",
                "********************************[DI_Registers]********************************", "10001 = ReadDI",
                "********************************[AO_Registers]********************************", "40000 = ReadAO",
                "********************************[AI_Registers]********************************", "30002 = ReadAI" },
                Lines("modbus/T0MB_ModbusTable.txt"));
            // Only the .txt table is written; the .ini table must not appear.
            Assert.False(File.Exists(Support.App("modbus/T0MB_ModbusTable.ini")));
            Assert.Contains("titleList.Add(\"ReadAI\");", Lines("modbus/codeList/T0MB_ModbusCmdList.ini"));
            Assert.True(File.Exists(Support.App("modbus/modbus_SupportList.txt")));
        }

        [Fact]
        public void SaveModbusPoolWithoutUpdateOrdersByKindAndAddress()
        {
            // Without saving, the call returns the pool in table order: kind first, then address
            // within a kind.
            List<ModbusReg> order = ModbusModule("T0MB").SaveModbusPool(false, false);
            Assert.Equal(new[] { "Name", "WriteDO2", "WriteDO", "ReadDI", "ReadAO", "ReadAI" }, order.Select(r => r.cmdName));
        }

        [Fact]
        public void LoadModbusTableReadsFiveLineBlocks()
        {
            // Each register takes five lines: section name, FunCode, SubCode, Addr and Rec.
            // FunCode and Addr are hex, so 46 loads as 70 and 000A as 10.
            File.WriteAllLines(Support.App("modbus/T0LMT_ModbusTable.ini"), new[] { "[ReadAI]", "FunCode=04", "SubCode=00", "Addr=000A", "Rec=", "[Name]", "FunCode=46", "SubCode=01", "Addr=0000", "Rec=" });
            CIO io = new CIO();
            io.module.ID = "T0LMT";
            Assert.True(io.LoadModbusTable());
            Assert.Equal(new[] { "ReadAI:4:0:10", "Name:70:1:0" }, io.modPool.Select(r => r.cmdName + ":" + r.funCode + ":" + r.subCode + ":" + r.refAddr));
            // A module ID with no table file makes the load return false.
            io.module.ID = "NOSUCH";
            Assert.False(io.LoadModbusTable());
        }

        private static DCONReg D(string name, string status)
        {
            // The command text ends in the name's length; recStatus decides whether SaveDCONPool
            // keeps the entry.
            return new DCONReg { cmdName = name, cmd = "$01" + name.Length, rec = "!01", recStatus = status };
        }

        [Fact]
        public void SaveDconPoolOrdersWritesFixedEntriesAndSupportLists()
        {
            CIO io = new CIO { netAddress = 1, TT = 0x0D, CC = 9, FF = 0, useProtocol = 0, supportedProtocol = 1 };
            io.module.ID = "7017";
            io.module.Firmware = "B1.03";
            io.dconPool.AddRange(new[] { D("GET_MODULE_NAME", ""), D("READ_AI", "No Error"), D("SET_TYPE", "No Error"), D("GET_TYPE", "No Error"),
                D("OUTPUT_DO", "No Error"), D("READ_DO", "No Error"), D("CLEAR_LATCH", "Error"), D("HOST_OK", ""), D("ENABLE_LEDS", "No Error"), D("GET_MODULE_PROTOCOL", "No Error") });
            // CLEAR_LATCH, the one entry with status "Error", is dropped. Entries with an empty
            // status, such as GET_MODULE_NAME and HOST_OK, are kept, and the rest come back in a
            // fixed order rather than the order added.
            Assert.Equal(new[] { "OUTPUT_DO", "READ_DO", "SET_TYPE", "GET_TYPE", "READ_AI", "GET_MODULE_NAME", "GET_MODULE_PROTOCOL", "ENABLE_LEDS", "HOST_OK" },
                io.SaveDCONPool(false, false).Select(r => r.cmdName));

            // PDS-782 gets an empty module file before saving; the test expects it to be absent
            // from the non-support list, like 8017.
            File.WriteAllText(Document.modulePath + "PDS-782.ini", "");
            io.SaveDCONPool(true, false);
            // The title of each io.dconTitleList line is taken from between its first pair of
            // quotes.
            string[] titles = Lines("dcon/codeList/7017_DCONCmdList.ini").Where(l => l.StartsWith("io.dconTitleList")).Select(l => l.Split('"')[1]).ToArray();
            // Saving puts fixed entries (module name, firmware, config, protocol get and set)
            // ahead of the pool, and the watchdog entries before HOST_OK. GET_MODULE_NAME and
            // GET_MODULE_PROTOCOL, which are also in the pool, appear only once.
            Assert.Equal(new[] { "GET_MODULE_NAME", "GET_MODULE_FIRMWARE", "GET_MODULE_CONFIG", "GET_MODULE_PROTOCOL", "SET_MODULE_PROTOCOL",
                "OUTPUT_DO", "READ_DO", "SET_TYPE", "GET_TYPE", "READ_AI", "ENABLE_LEDS", "GET_WDT_TIMER_ENABLE", "SET_WDT_TIMER_ENABLE", "READ_WDT_STATUS", "CLEAR_WDT_ALARM", "HOST_OK" }, titles);
            string list = File.ReadAllText(Support.App("dcon/codeList/7017_DCONCmdList.ini"));
            // The config reply packs netAddress, TT, CC and FF as two hex digits each: 1, 0x0D, 9
            // and 0 give "!010D0900".
            Assert.Contains("io.dconRecList.Add(\"!010D0900\");", list);
            Assert.Contains("io.dconRecList.Add(\"!0001\");", list);
            // The firmware reply is written for address 00, as is the first table line checked
            // below ("$00M").
            Assert.Contains("io.dconRecList.Add(\"!00B1.03\");", list);
            Assert.Equal("$00M            => GET_MODULE_NAME", Lines("dcon/7017_DCONCmdTable.txt")[0]);
            Assert.Contains("7017", Lines("dcon/dcon_SupportList.txt"));
            string[] non = Lines("dcon/dcon_NonSupportList.txt");
            Assert.Contains("7060", non);
            Assert.DoesNotContain("8017", non);
            Assert.DoesNotContain("PDS-782", non);
        }

        [Fact]
        public void ServiceCommandsAreKeptOnceAndSaved()
        {
            CIO io = new CIO { useProtocol = 1 };
            CmdDebug ai = new CmdDebug("Read AI") { cmd = "01 04 00 0A 00 01 XX YY", rec = "01 04 02 00 10 XX YY", cmdType = 1 };
            // AddServiceCmd returns false when it adds a new name and true when the name is
            // already held.
            Assert.False(io.AddServiceCmd(ai));
            // A second "Read AI" is reported as present and does not replace the first, as
            // Assert.Same below shows.
            Assert.True(io.AddServiceCmd(new CmdDebug("Read AI")));
            Assert.False(io.AddServiceCmd(new CmdDebug("Name") { cmd = "01 46 00 XX YY", rec = "r" }));
            CmdDebug found = null;
            Assert.True(io.GetServiceCmd("Read AI", ref found));
            Assert.Same(ai, found);
            // A miss returns false and leaves the ref argument as it was.
            Assert.False(io.GetServiceCmd("none", ref found));
            Assert.Same(ai, found);

            string dir = Support.App("modbus/");
            io.SaveServiceCmd(dir, "T0SVC.csv", "T0SVC");
            // Rows whose command carries a function code add it and a reference address: "01 04 00
            // 0A ..." gives code 04 and address 0x000A + 1 = 11. The "01 46" row has neither
            // column.
            Assert.Equal(new[] { "Command Name,Command Type,Command,Response,Function Code, Referent Address",
                "Read AI,1,01 04 00 0A 00 01 XX YY,01 04 02 00 10 XX YY,04,11", "Name,0,01 46 00 XX YY,r" }, File.ReadAllLines(dir + "T0SVC.csv"));
            string code = File.ReadAllText(dir + "T0SVC.cs");
            Assert.Contains("refAddr = 11;", code);
            // The generated code drops the trailing "XX YY" placeholders from the raw command, and
            // the command without an address gets refAddr = 0x00.
            Assert.Contains("rawCmd = \"01 04 00 0A 00 01\";", code);
            Assert.Contains("refAddr = 0x00;", code);
            // With useProtocol 0, both files are written empty.
            io.useProtocol = 0;
            io.SaveServiceCmd(dir, "T0SVC.csv", "T0SVC");
            Assert.Equal("", File.ReadAllText(dir + "T0SVC.csv") + File.ReadAllText(dir + "T0SVC.cs"));
        }

        [Fact]
        public void TcpLinkOpensAndClosesOnlyForInterfaceOne()
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            CIO io = new CIO { useInterface = 1, IP = "127.0.0.1", tcpPort = ((IPEndPoint)listener.LocalEndpoint).Port };
            Assert.True(io.OpenTCP());
            TcpClient peer = listener.AcceptTcpClient();
            io.CloseTCP();
            // A zero-byte read shows that CloseTCP shut the connection down rather than leaving it
            // open.
            Assert.Equal(0, peer.GetStream().Read(new byte[1], 0, 1));
            listener.Stop();
            // Once the listener is stopped, the connect fails and OpenTCP returns false.
            Assert.False(io.OpenTCP());
            Assert.False(new CIO { useInterface = 0 }.OpenTCP());
        }

        [Fact]
        public void LoadDconCmdPairsTitlesAndCommands()
        {
            CIO io = new CIO();
            io.module.ID = "7003";
            DCONCmdList.LoadDCONCmd(io);
            Assert.True(io.hasDCONCmdList);
            // Titles and commands are parallel lists, paired by index.
            Assert.Equal(io.dconTitleList.Count, io.dconCmdList.Count);
            Assert.Equal(new[] { "GET_MODULE_NAME", "$00M", "SET_MODULE_CONFIG", "%0001000700" },
                new[] { io.dconTitleList[0], io.dconCmdList[0], io.dconTitleList[3], io.dconCmdList[3] });
            CIO other = new CIO();
            other.module.ID = "7017";
            DCONCmdList.LoadDCONCmd(other);
            // 7017 has no DCON command list here, so the flag stays false and the lists stay
            // empty.
            Assert.False(other.hasDCONCmdList);
            Assert.Empty(other.dconTitleList);
            CIO last = new CIO();
            last.module.ID = "tDA1P1R1";
            DCONCmdList.LoadDCONCmd(last);
            // The title's IndexOf position is used to pick the command from dconCmdList, since
            // both lists share indexes.
            Assert.Equal("$0060", last.dconCmdList[last.dconTitleList.IndexOf("READ_CH0_LAST_AO")]);
        }
    }
}
