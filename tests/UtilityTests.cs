/*
 * Tests the static Utility helpers: number parsing and fixed-width formatting, float bit patterns,
 * command and firmware parsing, bit and address conversion, plug-in loading and removal, a
 * registry setting, the version and tick counters. TestPlugin stands in for a module plug-in in
 * another assembly. It counts its instances and records the CIO it is started with, so tests can
 * check how often LoadIO created it and with what.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using Xunit;

namespace LANNOTRA.Tests
{
    /// <summary>A module plug-in as another assembly would hold it.</summary>
    public class TestPlugin : IPlugin
    {
        /// <summary>
        /// Static, so it counts across all tests. Tests compare before and after values rather than
        /// expecting an absolute number.
        /// </summary>
        public static int Created;
        public CIO Io;
        public bool Started;

        public TestPlugin()
        {
            Created++;
        }

        /// <summary>
        /// Stores the CIO handed over and marks the plug-in started. The plug-in test checks both
        /// to see that LoadIO ran it with the given module.
        /// </summary>
        public void Execute(CIO io, bool ifOffline)
        {
            Io = io;
            Started = true;
        }

        public CIO GetIO()
        {
            return Io;
        }
    }

    public class UtilityTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so Reset runs before every test. The static
        /// plug-in list and search options therefore start empty.
        /// </summary>
        public UtilityTests()
        {
            Support.Reset();
        }

        [Fact]
        public void Str2FloatTakesEitherDecimalSeparator()
        {
            // The provider says "." yet "1,5" parses, and the reverse holds below. Str2Float
            // accepts either separator whatever the provider.
            Var.provider = new NumberFormatInfo { NumberDecimalSeparator = "." };
            Assert.Equal(1.5f, Utility.Str2Float("1,5"));
            Var.provider = new NumberFormatInfo { NumberDecimalSeparator = "," };
            Assert.Equal(1.5f, Utility.Str2Float("1.5"));
            Assert.Equal(2.25f, Utility.Str2Float("2,25"));
        }

        [Fact]
        public void NumbersFormatToFixedWidths()
        {
            Assert.Equal("3.14", Utility.Float2Str(3.14159f, 1, 2));
            Assert.Equal("00042", Utility.Float2Str(42f, 3, 0));
            Assert.Equal("", Utility.Float2Str(1f, 5, 1));
            Assert.Equal(new[] { "0001.50", "002.2500", "0002.2500" },
                new[] { Utility.Float2Str(1.5f, 4, 2), Utility.Float2Str(2.25f, 3, 4), Utility.Float2Str(2.25f, 4, 4) });
            Assert.Equal("03.142", Utility.Double2Str(3.14159, 2, 3));
            Assert.Equal("0.5000", Utility.Double2Str(0.5, 3, 4));
            // Hex pads with zeros to the width. Width 0 gives no padding, and width 9 yields an
            // empty string.
            Assert.Equal("00FF", Utility.Hex(255, 4));
            Assert.Equal("FF", Utility.Hex(255, 0));
            Assert.Equal("", Utility.Hex(255, 9));
        }

        [Fact]
        public void FloatBitsRoundTrip()
        {
            // 0x3F800000 is the IEEE 754 single-precision bit pattern of 1.0. The -2.5 case checks
            // that Hex2Float inverts FloatToHex.
            Assert.Equal(0x3F800000u, Utility.FloatToHex(1f));
            Assert.Equal(-2.5f, Utility.Hex2Float(Utility.FloatToHex(-2.5f)));
        }

        [Fact]
        public void CommandKindsAndFirmware()
        {
            // "$" and "~" commands count as DCON and ":" commands as ASCII. For these inputs the
            // two checks never agree.
            Assert.True(Utility.IsDCON("$01M"));
            Assert.True(Utility.IsDCON("~**"));
            Assert.False(Utility.IsDCON(":010300"));
            Assert.True(Utility.IsASCII(":010300"));
            Assert.False(Utility.IsASCII("$01M"));
            // The separator is dropped and the rest is read as hex: "1.2A" gives 0x12A and "A4,31"
            // gives 0xA431. Non-hex text gives 0.
            Assert.Equal(0x12A, Utility.ToFirmware("1.2A"));
            Assert.Equal(0xA431, Utility.ToFirmware("A4,31"));
            Assert.Equal(0xB1, Utility.ToFirmware("B1"));
            Assert.Equal(0, Utility.ToFirmware("x.y"));
        }

        [Fact]
        public void BitsAndAddresses()
        {
            // Least significant bit first: 5 is 0101 in binary, giving {1,0,1,0}. 0x81 sets the
            // first and last of eight bits, and BitToLong reverses toBinary.
            Assert.Equal(new byte[] { 1, 0, 1, 0 }, Utility.ToBitArray(5, 4));
            byte[] bits = new byte[8];
            Utility.toBinary(0x81, 8, bits);
            Assert.Equal(new byte[] { 1, 0, 0, 0, 0, 0, 0, 1 }, bits);
            Assert.Equal(0x81u, Utility.BitToLong(bits, 8));
            // Expected results: "300" clamps to "255", "042" loses its leading zero, and "12a"
            // yields "1".
            Assert.Equal("1", Utility.GetValidAddress("12a"));
            Assert.Equal("255", Utility.GetValidAddress("300"));
            Assert.Equal("42", Utility.GetValidAddress("042"));
            int[] a = { 5, 3, 9, 1, 5, 0 };
            // Sorts in place over the inclusive range 0..Length-1, keeping the duplicate 5.
            CIO.Helper.QuickSort(ref a, 0, a.Length - 1);
            Assert.Equal(new[] { 0, 1, 3, 5, 5, 9 }, a);
        }

        [Fact]
        public void PluginIsCreatedOnceStartedAndRemoved()
        {
            // The module INI names this test assembly's namespace and class, so LoadModuleINI and
            // LoadIO can find TestPlugin.
            File.WriteAllText(Document.modulePath + "T0PLUG.ini", "[T0PLUG]\nDESCRIPTION=plug-in test\nNAMESPACE=LANNOTRA.Tests\nCLASS=TestPlugin\n");
            CIO io = new CIO { usePort = 3, netAddress = 4 };
            io.module.ID = "T0PLUG";
            Assert.True(Document.LoadModuleINI("T0PLUG", ref io));
            string dll = typeof(TestPlugin).Assembly.Location;
            int before = TestPlugin.Created;
            Assert.True(Utility.LoadIO(dll, io, false));
            // A second CIO with the same port, address and module creates no new instance. Created
            // rises by one and objList holds a single plug-in.
            Assert.True(Utility.LoadIO(dll, new CIO { usePort = 3, netAddress = 4, module = io.module }, false));
            Assert.Equal(before + 1, TestPlugin.Created);
            TestPlugin p = Assert.IsType<TestPlugin>(Assert.Single(Utility.objList));
            Assert.True(p.Started);
            Assert.Same(io, p.GetIO());

            // Set beforehand so the test can see RemovePlugIn clear it.
            Utility.SearchRun = true;
            // A different address or a different port finds nothing. Only the original io is
            // removed.
            Assert.False(Utility.RemovePlugIn(new CIO { netAddress = 5, module = io.module }));
            Assert.False(Utility.RemovePlugIn(new CIO { usePort = 2, netAddress = 4, module = io.module }));
            Assert.True(Utility.RemovePlugIn(io));
            Assert.Empty(Utility.objList);
            Assert.False(Utility.SearchRun);
        }

        [Fact]
        public void LoadDllStartsTheClassWithoutAModule()
        {
            string dll = typeof(TestPlugin).Assembly.Location;
            // LoadDLL creates a class by namespace and name without any CIO. An unknown class
            // returns false and raises a message naming the namespace and DLL path.
            Assert.True(Utility.LoadDLL(dll, "LANNOTRA.Tests", "TestPlugin"));
            string raised = null;
            Action<string, string> h = (m, t) => raised = t;
            EventCenter.MessageRaised += h;
            Assert.False(Utility.LoadDLL(dll, "LANNOTRA.Tests", "NoSuchClass"));
            EventCenter.MessageRaised -= h;
            Assert.Equal("Load DLL LANNOTRA.Tests from " + dll, raised);
        }

        [Fact]
        public void BrowserFixCreatesTheRegistryKey()
        {
            string key = @"Microsoft\Internet Explorer\MAIN\FeatureControl\FEATURE_BROWSER_EMULATION";
            // Both keys are deleted first, so only what IEbrowserFix creates remains. The false
            // argument avoids an exception when a key is missing.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Wow6432Node\" + key, false);
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\" + key, false);
            Utility.IEbrowserFix();
            // A 64-bit process writes under Wow6432Node, a 32-bit one under the plain path.
            Assert.Equal(Environment.Is64BitProcess, Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\" + key) != null);
            Assert.Equal(!Environment.Is64BitProcess, Registry.LocalMachine.OpenSubKey(@"SOFTWARE\" + key) != null);
        }

        [Fact]
        public void VersionAndTicks()
        {
            Assert.Equal(typeof(Utility).Assembly.GetName().Version.ToString(), Utility.GetVersion());
            CIO io = new CIO();
            uint t0 = Utility.Ticks();
            double c0 = io.GetTicks();
            // After a 30 ms sleep, both counters must advance by 20 to 5000, so the test treats
            // them as milliseconds. The wide range allows for timer resolution and slow machines.
            Thread.Sleep(30);
            Assert.InRange(Utility.Ticks() - t0, 20u, 5000u);
            Assert.InRange(io.GetTicks() - c0, 20.0, 5000.0);
        }
    }
}
