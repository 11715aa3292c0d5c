using System;
using System.Globalization;

namespace LANNOTRA
{
    /// <summary>Global search settings and tables.</summary>
    public static class Var
    {
        public static bool quitSearch;
        /// <summary>Bit/s by baud index: 3..10 are 1200..115200.</summary>
        public static int[] BaudRateSelection;
        public static NumberFormatInfo provider;
        /// <summary>Protocol names by protocol code (INTERFACE).</summary>
        public static string[] protocolStr;

        static Var()
        {
            Init();
        }

        public static void Init()
        {
            quitSearch = false;
            BaudRateSelection = new int[] { 110, 300, 600, 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };
            provider = CultureInfo.CurrentCulture.NumberFormat;
            protocolStr = new string[] { "DCON", "ModbusRTU", "ModbusASCII" };
        }

        /// <summary>The baud index of a bit rate, -1 for a rate not in the table.</summary>
        public static int GetBaudIndex(int baudrate)
        {
            return Array.IndexOf(BaudRateSelection, baudrate);
        }
    }
}
