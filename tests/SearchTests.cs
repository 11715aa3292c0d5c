/*
 * Tests the three search modes and SearchINITIO against a bus described by text lines: port,
 * address, module ID, baud, parity, stop bits, checksum flag, protocol and firmware, with P=
 * giving a supported protocol. The Search helper runs a search, checks that what was found is
 * exactly the port-10 client's list, and returns sorted rows of ID, address, baud code, parity,
 * stop bit, checksum, protocol, firmware and supported protocol. In those rows 9600, 19200 and
 * 115200 show as 6, 7 and 10; N, O and E as 0, 1 and 2; and DCON, RTU and ASCII as 0, 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xunit;

namespace LANNOTRA.Tests
{
    public class SearchTests
    {
        private static readonly string[] Table = {
            "COM10 1 7017 9600 N 1 0 DCON B1.03",
            "COM10 2 7017 19200 N 2 1 DCON B7.07",
            "COM10 3 7060 115200 O 1 1 DCON A2.10 P=01",
            "COM10 4 7051 19200 N 2 0 RTU C1.00",
            "COM10 6 7065 9600 E 1 0 ASCII D1.00",
            "COM10 130 7044 9600 N 1 0 DCON E1.00" };

        private readonly List<CIO> found = new List<CIO>();

        public SearchTests()
        {
            Support.Reset();
            // Options shared by every test in this class; the SearchRU test replaces them.
            Support.Options(10, 6, 10, 7, 6);
        }

        /// <summary>Runs the search with the stand-in modules and gives what FindIO reported.</summary>
        private string[] Search(Action search, params string[] table)
        {
            Support.Search(found, search, table);
            // Every reported module must also sit in the port-10 client, in the same order.
            Assert.Equal(found, IOAPI.GetClient(0, 10));
            return found.Select(io => string.Join(" ", io.module.ID, io.netAddress, io.useBaudrate, io.useParity, io.useStopBit,
                io.useChecksum, io.useProtocol, io.module.Firmware, io.supportedProtocol)).OrderBy(s => s).ToArray();
        }

        [Fact]
        public void SearchNormalFindsEachModuleOnce()
        {
            Assert.Equal(new[] { "7017 1 6 0 1 0 0 B1.03 0", "7017 2 7 0 2 1 0 B7.07 0", "7051 4 7 0 2 0 1 C1.00 1", "7060 3 10 1 1 1 0 A2.10 1", "7065 6 6 2 1 0 2 D1.00 2" },
                Search(Utility.SearchNormal, Table));
            // SearchRun is false once SearchNormal has returned.
            Assert.False(Utility.SearchRun);
        }

        [Fact]
        public void SearchComportTakesTheFirstFramingOfEachKind()
        {
            // The 7044, the only module with even parity, is not found, and every row reports
            // parity 0 and one stop bit.
            Assert.Equal(new[] { "7017 1 6 0 1 0 0 B1.03 0", "7051 4 7 0 1 0 1 C1.00 1", "7060 3 10 0 1 1 0 A2.10 0", "7065 6 6 0 1 0 2 D1.00 2" },
                Search(Utility.SearchComport, "COM10 1 7017 9600 N 1 0 DCON B1.03", "COM10 3 7060 115200 N 1 1 DCON A2.10",
                    "COM10 4 7051 19200 N 1 0 RTU C1.00", "COM10 6 7065 9600 N 1 0 ASCII D1.00", "COM10 5 7044 9600 E 1 0 DCON E1.00"));
        }

        [Fact]
        public void SearchRUProbesTheHighHalfAndRunsUntilStopped()
        {
            Support.Options(10, 4, 6);
            Utility.SearchRun = true;
            string[] result = Search(() =>
            {
                Thread search = new Thread(Utility.SearchRU) { IsBackground = true };
                search.Start();
                // Waits up to 300 x 50 ms for all four modules before stopping the search.
                for (int i = 0; i < 300 && found.Count < 4; i++) Thread.Sleep(50);
                Utility.StopSearch();
                Assert.True(search.Join(3000));
            }, "COM10 1 7017 9600 N 1 0 DCON B1.03", "COM10 3 7051 9600 N 2 0 RTU C1.00", "COM10 4 7065 9600 E 1 0 ASCII D1.00", "COM10 130 7044 9600 O 1 1 DCON E1.00");
            // The 7044 at 130 is found here, with odd parity and checksum.
            Assert.Equal(new[] { "7017 1 6 0 1 0 0 B1.03 0", "7044 130 6 1 1 1 0 E1.00 0", "7051 3 6 0 2 0 1 C1.00 1", "7065 4 6 2 1 0 2 D1.00 2" }, result);
        }

        [Fact]
        public void StopSearchEndsARunningSearch()
        {
            // An end address of 255 keeps the search going long enough that it is still running
            // after 300 ms.
            Utility.sOption.endAddress = 255;
            using (Support.Bus(Table))
            {
                Assert.True(Utility.OpenCom(10));
                Thread search = new Thread(Utility.SearchNormal) { IsBackground = true };
                search.Start();
                Thread.Sleep(300);
                // SearchNormal keeps SearchRun set while it runs.
                Assert.True(Utility.SearchRun);
                Utility.StopSearch();
                Assert.True(search.Join(3000));
                Utility.CloseCom(10);
            }
        }

        [Fact]
        public void SearchInitIOWritesTheConfigurationAndRestoresIt()
        {
            using (ModuleBus bus = Support.Bus("COM10 0 7017 9600 N 1 0 DCON B1.03"))
            {
                CIO io = new CIO { usePort = 10, netAddress = 7, useBaudrate = 10, useParity = 2, useTimeout = 100 };
                io.module.ID = "7017";
                string id = "";
                int err = 5;
                // The module answers at address 0. Afterwards err is 0, the ID and firmware have
                // been read, and the bus module holds "000600" under key "2".
                Assert.True(Utility.SearchINITIO(io, ref id, ref err));
                Assert.Equal(0, err);
                Assert.Equal("7017", id);
                Assert.Equal("B1.03", io.module.Firmware);
                Assert.Equal("000600", bus.Modules[0].Replies["2"]);
                // The CIO's own address, baud and parity are the same as before the call.
                Assert.Equal(new[] { 7, 10, 2 }, new[] { io.netAddress, io.useBaudrate, io.useParity });
            }
            using (Support.Bus("COM10 1 7017 9600 N 1 0 DCON B1.03"))
            {
                CIO io = new CIO { usePort = 10, useTimeout = 100 };
                io.module.ID = "7017";
                string id = "";
                int err = 5;
                // With the module at address 1 instead of 0, the call fails with err -1.
                Assert.False(Utility.SearchINITIO(io, ref id, ref err));
                Assert.Equal(-1, err);
            }
        }
    }
}
