/*
 * Tests of the serial layer: Utility.OpenCom and CloseCom, DCON exchanges through IOAPI.doDCONCmd
 * under changing line settings, and saving and rebuilding the search result in io.ini. In
 * DconExchange the port is opened once, and each later change of format or baud rate holds for all
 * following sends, so the order of sends matters. Send wraps one exchange with a fresh CIO and
 * returns doDCONCmd's status: 0 for a reply, 15 when no valid reply comes back, 17 for a checksum
 * error.
 */
using System.IO;
using System.IO.Ports;
using Xunit;

namespace LANNOTRA.Tests
{
    public class PortTests
    {
        public PortTests()
        {
            Support.Reset();
        }

        [Fact]
        public void OpenComAndCloseCom()
        {
            using (Support.Bus("COM8 1 7017 9600 N 1 0 DCON B1.03"))
            {
                Assert.True(Utility.OpenCom(8));
                Assert.True(Utility.PortOpen);
                // The client for port 8 holds the SerialPort that OpenCom opened.
                SerialPort sp = IOAPI.GetClient(0, 8)._IOPort;
                Assert.True(sp.IsOpen);
                Utility.SearchRun = true;
                // CloseCom closes the port and also clears SearchRun.
                Utility.CloseCom(8);
                Assert.False(sp.IsOpen);
                Assert.False(Utility.SearchRun);
                // Only COM8 is described here; opening COM9 fails and PortOpen reads false.
                Assert.False(Utility.OpenCom(9));
                Assert.False(Utility.PortOpen);
            }
        }

        private static short Send(int address, short checksum, string cmd, ref string reply, ref short sumError)
        {
            // A fresh CIO for each call; checksum sets useChecksum, with 1 expecting checksummed
            // replies.
            CIO io = new CIO { usePort = 8, netAddress = (short)address, useChecksum = checksum, useTimeout = 150 };
            CmdDebug m = new CmdDebug("test");
            short status = 0;
            // reply is cleared so that a failed exchange leaves no text from the previous one.
            reply = "";
            return IOAPI.doDCONCmd(io, m, ref status, cmd, ref reply, ref sumError);
        }

        [Fact]
        public void DconExchangeChecksumsAndLineSettings()
        {
            using (Support.Bus("COM8 1 7017 9600 N 1 0 DCON B1.03", "COM8 2 7060 9600 N 1 1 DCON A2.10",
                "COM8 3 7051 9600 N 1 1 DCON C1.00 badsum", "COM8 4 7065 9600 E 1 0 DCON D1.00", "COM8 6 7044 9600 N 2 0 DCON E1.00"))
            {
                // Opens COM8 at 9600 with 8 data bits, parity code 0 and one stop bit, matching
                // module 1.
                Assert.Equal(0, IOAPI.uart_Open(8, 9600, 8, 0, 1));
                string reply = "";
                short sum = 0;
                CIO io = new CIO { usePort = 8, netAddress = 1, useTimeout = 150 };
                CmdDebug m = new CmdDebug("GetName");
                short status = 0;
                Assert.Equal(0, IOAPI.doDCONCmd(io, m, ref status, "$01M", ref reply, ref sum));
                // doDCONCmd also records the command and the reply on the CmdDebug.
                Assert.Equal(new[] { "!017017", "$01M", "!017017" }, new[] { reply, m.cmd, m.rec });
                Assert.Equal(0, Send(2, 1, "$02M", ref reply, ref sum));
                Assert.Equal("!027060", reply);
                // Module 3 answers with a bad checksum: the call returns 17 and also sets sumError
                // to 17.
                Assert.Equal(17, Send(3, 1, "$03M", ref reply, ref sum));
                Assert.Equal(17, sum);
                // No module at address 9, and module 2 sent without checksum, both give 15.
                Assert.Equal(15, Send(9, 0, "$09M", ref reply, ref sum));
                Assert.Equal(15, Send(2, 0, "$02M", ref reply, ref sum));

                // Modules 4 (even parity) and 6 (two stop bits) don't answer under no parity and
                // one stop bit.
                Assert.Equal(15, Send(4, 0, "$04M", ref reply, ref sum));
                Assert.Equal(15, Send(6, 0, "$06M", ref reply, ref sum));
                // With two stop bits module 6 now answers, and module 1, set for one stop bit,
                // still does.
                IOAPI.uart_ChangeFormat(8, 8, 0, 2);
                Assert.Equal(0, Send(6, 0, "$06M", ref reply, ref sum));
                Assert.Equal(0, Send(1, 0, "$01M", ref reply, ref sum));
                // Parity code 2 is even: module 4 answers and module 1 no longer does.
                IOAPI.uart_ChangeFormat(8, 8, 2, 1);
                Assert.Equal(0, Send(4, 0, "$04M", ref reply, ref sum));
                Assert.Equal(15, Send(1, 0, "$01M", ref reply, ref sum));
                // At 19200, module 4, which runs at 9600, stops answering.
                IOAPI.uart_ChangeBaudrate(8, 19200);
                Assert.Equal(15, Send(4, 0, "$04M", ref reply, ref sum));
            }
        }

        [Fact]
        public void SearchResultIsSavedAndRebuilt()
        {
            // Creates the port-8 client with parity code 2 and stop bits 2, which reload below as
            // Parity.Even and StopBits.Two.
            IOAPI.uart_Create(8, 9600, 8, 2, 2);
            CIO io = new CIO { usePort = 8, netAddress = 5, slotLocate = -1, useTimeout = 200 };
            io.module.ID = "7017";
            io.module.ioDescr = "analog input";
            io.module.aiCh = 8;
            io.module.serviceCnt = 1;
            io.module.cmdList.Add(new ServiceCmd { serviceType = 2, readCmd = "#05", readTypeCode = 0x1A, writeCmd = "#05N", updateInterval = 500 });
            // Adding the CIO to the client is what puts it in the file SaveSearchIOInfo writes.
            IOAPI.GetClient(0, 8).Add(io);
            Assert.True(Document.SaveSearchIOInfo());

            IOAPI.InterfaceContainer.Clear();
            Assert.True(Document.LoadSearchIOInfo());
            ClientInterface c = Assert.Single(IOAPI.InterfaceContainer);
            Assert.Equal(new object[] { (short)8, 9600, Parity.Even, StopBits.Two }, new object[] { c.portIndex, c._IOPort.BaudRate, c._IOPort.Parity, c._IOPort.StopBits });
            CIO back = Assert.Single(c);
            // 9600 is stored as baud code 6; address, slot, timeout and framing codes survive
            // unchanged.
            Assert.Equal(new object[] { "7017", "analog input", (short)8, (short)5, (short)-1, (short)200, 6, (short)2, (short)2 },
                new object[] { back.module.ID, back.module.ioDescr, back.module.aiCh, back.netAddress, back.slotLocate, back.useTimeout, back.useBaudrate, back.useParity, back.useStopBit });
            ServiceCmd s = Assert.Single(back.module.cmdList);
            Assert.Equal(new object[] { (short)2, "#05", (short)0x1A, "#05N", 500u }, new object[] { s.serviceType, s.readCmd, s.readTypeCode, s.writeCmd, s.updateInterval });
            // Loading again while the interface is already present still leaves a single one.
            Assert.True(Document.LoadSearchIOInfo());
            Assert.Single(IOAPI.InterfaceContainer);

            // An interface that is not a serial port is skipped with its devices.
            File.WriteAllText(Support.App("system/io.ini"), "[Driver]\nInterfaceCount=2\n[Interface_00]\nInterfaceType=1\nDeviceCount=1\n"
                + "[Interface_00_Device_000]\nDeviceName=I-7017\n[Interface_01]\nPort=9\nDeviceCount=1\n[Interface_01_Device_000]\nDeviceName=M-7051\n");
            IOAPI.InterfaceContainer.Clear();
            Assert.True(Document.LoadSearchIOInfo());
            c = Assert.Single(IOAPI.InterfaceContainer);
            // The device name M-7051 loads as module ID 7051.
            Assert.Equal("9 7051", c.portIndex + " " + Assert.Single(c).module.ID);
        }
    }
}
