using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace LANNOTRA.Tests
{
    /// <summary>Paths in the app folder beside the tests, and a clean start of the shared state.</summary>
    public static class Support
    {
        public static string App(string relative)
        {
            return Path.Combine(Platform.GetAppPath(), relative);
        }

        public static void Reset()
        {
            foreach (ClientInterface c in IOAPI.InterfaceContainer)
            {
                if (c._IOPort.IsOpen) c._IOPort.Close();
            }
            IOAPI.InterfaceContainer.Clear();
            Utility.sOption = new SearchComportOption();
            Utility.objList.Clear();
            Var.Init();
        }

        /// <summary>Starts the stand-in modules of these table lines.</summary>
        public static ModuleBus Bus(params string[] table)
        {
            File.WriteAllLines("table.txt", table);
            return ModuleBus.Start("table.txt");
        }

        /// <summary>
        /// Search options for the port: addresses 0..end, a 60 ms timeout, these baud indexes.
        /// </summary>
        public static void Options(short port, short end, params int[] bauds)
        {
            Utility.sOption.portNumber = port;
            Utility.sOption.startAddress = 0;
            Utility.sOption.endAddress = end;
            Utility.sOption.useTimeout = 60;
            Utility.sOption.baudrate = new ArrayList(bauds);
        }

        /// <summary>Runs the search on the options' port with these stand-in modules; found gets what FindIO reports.</summary>
        public static void Search(List<CIO> found, Action search, params string[] table)
        {
            found.Clear();
            Action<CIO> h = io => found.Add(io);
            EventCenter.IOFound += h;
            using (Bus(table))
            {
                Xunit.Assert.True(Utility.OpenCom(Utility.sOption.portNumber));
                search();
                Utility.CloseCom(Utility.sOption.portNumber);
            }
            EventCenter.IOFound -= h;
        }

        /// <summary>Every line of the log file that Document.TLog/DLog and CIO.TLog name for id.</summary>
        public static string HourLog(string id)
        {
            DateTime now = DateTime.Now;
            return App("log_report/" + id + "_Log_" + now.Month + "_" + now.Day + "_" + now.Hour + ".txt");
        }
    }
}
