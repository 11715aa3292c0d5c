using System.IO;
using Xunit;
namespace LANNOTRA.Tests
{
    public class PortTests
    {
        [Fact]
        public void DconReply()
        {
            System.Console.Error.WriteLine("PRELOAD=" + System.Environment.GetEnvironmentVariable("LD_PRELOAD") + " cwd=" + System.Environment.CurrentDirectory); File.WriteAllText("table.txt", "COM7 1 7017 9600 N 1 0 DCON B1.03\nCOM7 2 7060 115200 O 2 1 DCON A2.10\nCOM7 3 7051 19200 N 2 0 RTU C1.00\nCOM7 5 7065 9600 E 1 0 ASCII D1.00\n");
            using (ModuleBus bus = ModuleBus.Start("table.txt"))
            {
                IOAPI.InterfaceContainer.Clear();
                Assert.Equal(0, IOAPI.uart_Open(7, 9600, 8, 0, 1));
                CIO io = new CIO { usePort = 7, netAddress = 1, useTimeout = 200 };
                string id = "";
                Assert.Equal(0, Protocol.GetModuleName(io, ref id));
                Assert.Equal("7017", id);
                io.netAddress = 2; io.useChecksum = 1;
                IOAPI.uart_Open(7, 115200, 8, 1, 2);
                Assert.Equal(0, Protocol.GetModuleName(io, ref id));
                Assert.Equal("7060", id);
                io = new CIO { usePort = 7, netAddress = 3, useTimeout = 200, useProtocol = 1 };
                IOAPI.uart_Open(7, 19200, 8, 0, 2);
                Assert.Equal(0, Protocol.GetModuleName(io, ref id));
                Assert.Equal("7051", id);
                io = new CIO { usePort = 7, netAddress = 5, useTimeout = 200, useProtocol = 2 };
                IOAPI.uart_Open(7, 9600, 8, 2, 1);
                Assert.Equal(0, Protocol.GetModuleName(io, ref id));
                Assert.Equal("7065", id);
                IOAPI.uart_ChangeFormat(7, 8, 0, 1);
                Assert.Equal(15, Protocol.GetModuleName(io, ref id));
                IOAPI.uart_Close(7);
            }
        }
    }
}
