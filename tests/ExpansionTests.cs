/*
 * Tests how SearchNormal and SearchRU register expansion units and their slot modules; Found
 * reports each one as ID@address/slot. An RU-87P4 gets an ruList of four slot addresses, while an
 * 8K unit's slot modules share its address and are numbered by slot. Each test resets Support,
 * sets fresh search options and collects results in the found list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xunit;

namespace LANNOTRA.Tests
{
    public class ExpansionTests
    {
        private readonly List<CIO> found = new List<CIO>();

        public ExpansionTests()
        {
            Support.Reset();
            Support.Options(11, 8, 6);
        }

        private string[] Found()
        {
            // Slot -1 marks a module that is not in a slot; " ru87K" flags a module found inside
            // an RU-87P4.
            return found.Select(io => io.module.ID + "@" + io.netAddress + "/" + io.slotLocate + (io.module.ru87K ? " ru87K" : "")).ToArray();
        }

        [Fact]
        public void SearchNormalRegistersAnRU87P4WithItsSlots()
        {
            Support.Search(found, Utility.SearchNormal, "COM11 2 RU-87P4 9600 N 1 0 DCON 1.05 D=81 S0=00 S1=01 S2=02 S3=02 I0=7017 I1=7060",
                "COM11 3 7017 9600 N 1 0 DCON B1.03", "COM11 4 7051 9600 N 1 0 DCON C1.00", "COM11 5 7044 9600 N 1 0 DCON E1.00",
                "COM11 7 7065 9600 N 1 0 DCON D1.00");
            // The 7017 at address 3, the unit's first following address, is reported as slot 0 of
            // the unit, while 7051, 7044 and 7065 stay plain modules.
            Assert.Equal(new[] { "RU-87P4@2/-1", "7017@3/0 ru87K", "7051@4/-1", "7044@5/-1", "7065@7/-1" }, Found());
            CIO unit = found[0];
            Assert.True(unit.module.autoConfig);
            // slotStatus is taken from S0 to S3 in order.
            Assert.Equal(new short[] { 0, 1, 2, 2 }, unit.module.slotStatus);
            // The slot addresses follow the unit's own address: 2 gives 3 to 6.
            Assert.Equal(new[] { 3, 4, 5, 6 }, unit.ruList.Select(r => (int)r.netAddress));
            Assert.True(unit.ruList.All(r => r.module.autoConfig));
        }

        [Fact]
        public void SearchRURegistersAHighUnitWithSlotsByRunContact()
        {
            Utility.sOption.endAddress = 6;
            Utility.SearchRun = true;
            Support.Search(found, () =>
            {
                Thread search = new Thread(Utility.SearchRU) { IsBackground = true };
                search.Start();
                // Waits up to 300 x 50 ms for three modules, then stops the search and gives it 3
                // s to end.
                for (int i = 0; i < 300 && found.Count < 3; i++) Thread.Sleep(50);
                Utility.StopSearch();
                Assert.True(search.Join(3000));
            }, "COM11 130 RU-87P4 9600 N 1 0 DCON 1.05 D=01 S0=02 S1=02 S2=02 S3=02", "COM11 2 7017 9600 N 1 0 DCON B1.03", "COM11 3 7051 9600 N 1 0 DCON C1.00");
            Assert.Equal(new[] { "RU-87P4@130/-1", "7017@2/-1", "7051@3/-1" }, Found());
            Assert.False(found[0].module.autoConfig);
            // The unit at 130 lists slot addresses 2 to 5 and is not marked for auto-config.
            Assert.Equal(new[] { 2, 3, 4, 5 }, found[0].ruList.Select(r => (int)r.netAddress));
        }

        [Fact]
        public void EightKUnitsNameTheirSlotModulesAndMayEndTheSearch()
        {
            const string slots = "9600 N 1 0 DCON A2.30 G0=01707F120000 G3=01707F120000 T=1220 J1=1";
            Support.Search(found, Utility.SearchNormal, "COM11 1 8KE4 " + slots, "COM11 3 7017 9600 N 1 0 DCON B1.03");
            Assert.Equal(new[] { "8KE4@1/-1", "8017@1/0", "8017H/HS@1/1", "8120@1/2" }, Found());
            Assert.Equal(4, found[0].module.slotCount);
            Assert.Equal("8-channel analog input, 87K form", found[1].module.ioDescr);
            // Slot modules take the unit's firmware and are marked remote8K.
            Assert.True(found.Skip(1).All(io => io.module.remote8K && io.module.Firmware == "A2.30"));
            // With J1=1 the search stops after this unit, so the 7017 at address 3 is never found.
            Assert.False(Utility.SearchRun);

            // J1=0 lets the search go on to the 7017; this 8411 names slot 1 8017HS rather than
            // 8017H/HS.
            Support.Search(found, Utility.SearchNormal, "COM11 1 8411 " + slots.Replace("J1=1", "J1=0"), "COM11 3 7017 9600 N 1 0 DCON B1.03");
            Assert.Equal(new[] { "8411@1/-1", "8017@1/0", "8017HS@1/1", "8120@1/2", "7017@3/-1" }, Found());

            // Newer firmware: each slot is named by its own real slot ID, or by its slot ID when it has none.
            Support.Search(found, Utility.SearchNormal, "COM11 1 8411 9600 N 1 0 DCON A5.00 G0=080080000000 G3=080080000000 T=2200 R0=8041",
                "COM11 3 7017 9600 N 1 0 DCON B1.03");
            Assert.Equal(new[] { "8411@1/-1", "8041@1/0", "8080@1/1", "7017@3/-1" }, Found());
        }
    }
}
