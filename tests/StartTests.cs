/*
 * Runs Program.Main on a one-line start file with a fresh config.ini and an absent io.ini. It
 * checks the exit code, the console report of the found module, and that io.ini is written with
 * the module's device name.
 */
using System.IO;
using Xunit;

namespace LANNOTRA.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartListsTheModulesAndSavesThem()
        {
            Support.Reset();
            string config = Support.App("system/config.ini");
            File.Delete(config);
            INI ini = new INI(config, true);
            ini.WriteINI("COM", "start", "0");
            ini.WriteINI("COM", "end", "2");
            ini.WriteINI("COM", "timeout", "40");
            // Writes keys cc3 through ccA, because i is formatted as hex. Only cc6 is "1".
            for (int i = 3; i <= 10; i++) ini.WriteINI("COM", "cc" + i.ToString("X"), i == 6 ? "1" : "0");
            File.WriteAllText("start.txt", "COM1 1 7017 9600 N 1 0 DCON B1.03\n");
            File.Delete(Support.App("system/io.ini"));
            // Keeps the real console so it can be restored after Main, whose output goes to the
            // StringWriter meanwhile.
            TextWriter console = System.Console.Out;
            StringWriter output = new StringWriter();
            System.Console.SetOut(output);
            int ret = Program.Main(new[] { "start.txt" });
            System.Console.SetOut(console);
            Assert.Equal(0, ret);
            Assert.Contains("Found 7017 at address 1: 9600 bit/s, 8N1, checksum off, DCON, firmware B1.03", output.ToString());
            Assert.Contains("DeviceName=I-7017", File.ReadAllText(Support.App("system/io.ini")));
        }
    }
}
