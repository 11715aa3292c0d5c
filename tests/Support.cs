using System;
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

        /// <summary>Every line of the log file that Document.TLog/DLog and CIO.TLog name for id.</summary>
        public static string HourLog(string id)
        {
            DateTime now = DateTime.Now;
            return App("log_report/" + id + "_Log_" + now.Month + "_" + now.Day + "_" + now.Hour + ".txt");
        }
    }
}
