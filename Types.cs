using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;

namespace LANNOTRA
{
    /// <summary>
    /// What a search scans. The initial values are the ones Document.LoadSearchOption falls back
    /// on for a missing key. baudrate holds indexes into Var.BaudRateSelection, not bit/s.
    /// </summary>
    public class SearchComportOption
    {
        public short portNumber = 1;
        public short startAddress = 1;
        public short endAddress = 1;
        public short useTimeout = 300;
        public ArrayList baudrate = new ArrayList { 10, 9, 8, 7, 6, 5, 4, 3 };
        public bool noChecksum = true;
        public bool needChecksum = true;
        public bool useDCON = true;
        public bool useRTU = true;
        public bool useASCII = true;
        public bool useN81 = true;
        public bool useN82 = true;
        public bool useEven = true;
        public bool useOdd = true;
        public bool needRTSToggle = Utility.RTS_TOGGLE;
        public bool needSetRTS = false;
    }

    /// <summary>
    /// Per-address record of the combinations that found a module: one flag per baud index
    /// (0..10) and per protocol code (0..3), each BASICSTATUS.FALSE or TRUE.
    /// </summary>
    public struct SearchTrace
    {
        public short[] baud;
        public short[] protocol;
        public bool n81;
        public bool e81;
        public bool o81;
        public bool n82;
        public bool checkEnable;
        public bool checksmDisable;
    }

    /// <summary>A serial port the system reports: "COM" + portNum.</summary>
    public class pacCOM
    {
        public string portName;
        public int portNum;
    }

    /// <summary>
    /// One serial port (interface type 0) and the modules found on it.
    /// </summary>
    public class ClientInterface : List<CIO>
    {
        public short interfaceType;
        public short portIndex;
        public SerialPort _IOPort;
    }

    /// <summary>Expansion-unit slot data: module ID code and slot type per slot.</summary>
    public class SlotIO
    {
        public int[] id = new int[8];
        public int[] type = new int[8];
    }

    /// <summary>One slot of an auto-configuration file and the result of running it.</summary>
    public class AutoConfigStruct
    {
        public int SlotStatus = -1;
        public string ConfigID = string.Empty;
        public string ScanedID = string.Empty;
        public List<string> ConfigCmd = new List<string>();
        public List<string> CmdType = new List<string>();
        public List<string> DebugCmd = new List<string>();
        public List<string> DebugRec = new List<string>();
        public List<int> CmdExecuteStatus = new List<int>();
        public List<string> ConfigDescrName = new List<string>();
        public List<string> ConfigDescr = new List<string>();
    }

    /// <summary>A UDP link (remote address, port, local address). Nothing sends through it yet.</summary>
    public class UDPInterface
    {
        public string remoteIP;
        public string remotePort;
        public string localIP;

        public UDPInterface(string remoteIP, string remotePort, string localIP)
        {
            this.remoteIP = remoteIP;
            this.remotePort = remotePort;
            this.localIP = localIP;
        }
    }

    /// <summary>A module plug-in, created by name from the assembly the module's INI names.</summary>
    public interface IPlugin
    {
        void Execute(CIO io, bool ifOffline);
        CIO GetIO();
    }
}
