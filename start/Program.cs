/*
 * Runs one search against the simulated module bus. It sends library messages and found modules to
 * the console, opens the configured port and runs the normal search, then saves the result and
 * closes the port. All of this happens inside the bus's using block, so the pseudo-terminals and
 * COM links are removed on every exit, including the early return of 1.
 */
using System;

namespace LANNOTRA
{
    /// <summary>
    /// Starts the stand-in modules of the table file, starts the library, searches the configured
    /// port with the saved search options and saves what it found to system/io.ini.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            using (ModuleBus bus = ModuleBus.Start(args.Length > 0 ? args[0] : "modules.txt"))
            {
                // The handlers are attached before Init and the search, so every message and found
                // module from then on reaches the console.
                EventCenter.MessageRaised += (message, title) => Console.WriteLine("[" + title + "] " + message);
                EventCenter.IOFound += Print;
                Utility.Init();
                short port = Utility.sOption.portNumber;
                Console.WriteLine("Searching COM" + port + ", addresses " + Utility.sOption.startAddress + " to " + Utility.sOption.endAddress);
                if (!Utility.OpenCom(port))
                {
                    Console.WriteLine("Can not open COM" + port);
                    return 1;
                }
                Utility.SearchNormal();
                Document.SaveSearchIOInfo();
                Utility.CloseCom(port);
                Console.WriteLine("Saved " + IOAPI.GetClient((short)INTERFACE.DCON, port).Count + " modules to " + Platform.GetAppPath() + "/system/io.ini");
            }
            return 0;
        }

        private static void Print(CIO io)
        {
            // Indexes become text here: useBaudrate 10 gives BaudRateSelection[10] = 115200,
            // useParity 0, 1 or 2 picks N, O or E from "NOE", and useProtocol 1 gives "ModbusRTU".
            Console.WriteLine(string.Format("Found {0} at address {1}: {2} bit/s, {3}{4}{5}, checksum {6}, {7}, firmware {8}",
                io.module.ID, io.netAddress, Var.BaudRateSelection[io.useBaudrate], io.useDataBit, "NOE"[io.useParity], io.useStopBit,
                io.useChecksum == (short)CHECKSUM.ENABLE ? "on" : "off", Var.protocolStr[io.useProtocol], io.module.Firmware));
        }
    }
}
