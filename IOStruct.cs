using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace LANNOTRA
{
    /// <summary>What a module is: its name, firmware, channel counts, plug-in and services.</summary>
    public class IOStruct
    {
        public string ID = string.Empty;
        public string Aliases = string.Empty;
        public string Firmware = string.Empty;
        public string ParentFirmware = string.Empty;
        public short moduleType;
        public string moduleNameSpace = string.Empty;
        public string moduleClass = string.Empty;
        public string moduleDLL = string.Empty;
        public string ioDescr = string.Empty;
        public short[] slotStatus = new short[0];
        public short slotCount;
        public bool autoConfig;
        public bool ru87K;
        public bool remote8K;
        public short diCh;
        public short doCh;
        public short aiCh;
        public short aoCh;
        public short cfCh;
        public short pwmCh;
        public short serviceCnt;
        public CmdStruct cmdList = new CmdStruct();
    }

    public class CmdStruct : List<ServiceCmd>
    {
    }

    /// <summary>One service of a module: its read and write commands and register layout.</summary>
    public class ServiceCmd
    {
        public short serviceType;
        public string readCmd = string.Empty;
        public short readRegType;
        public short readRegOffset;
        public short readRegDataSize;
        public short readRegCount;
        public short readTypeCode;
        public string writeCmd = string.Empty;
        public short writeRegType;
        public short writeRegOffset;
        public short writeRegDataSize;
        public short writeRegCount;
        public short writeTypeCode;
        public uint updateInterval;
    }

    /// <summary>A command sent to a module and the reply, under the name it is logged by.</summary>
    public class CmdDebug
    {
        public string logName;
        public short cmdType;
        public string cmd = string.Empty;
        public string rec = string.Empty;

        public CmdDebug(string logName)
        {
            this.logName = logName;
        }
    }

    /// <summary>A Modbus command: its frame, reply, function code and register address.</summary>
    public class ModbusReg
    {
        public string cmdName = string.Empty;
        public string cmd = string.Empty;
        public string rec = string.Empty;
        public ushort funCode;
        public ushort subCode;
        public ushort refAddr;
        public bool hasRecorded;
    }

    public class ModbusCmdPool : List<ModbusReg>
    {
        public bool hasFile;
    }

    /// <summary>A DCON command, its reply and the reply's status ("No Error" when it passed).</summary>
    public class DCONReg
    {
        public string cmdName = string.Empty;
        public string cmd = string.Empty;
        public string rec = string.Empty;
        public string recStatus = string.Empty;
        public bool hasDefined;
    }

    public class DCONCmdPool : List<DCONReg>
    {
    }

    /// <summary>A command name with its register address (-1 for none), for sorting.</summary>
    public class RegPair
    {
        public string Key;
        public int Val;
        public ModbusReg mod;
    }

    /// <summary>A module's I/O register.</summary>
    public class MemoryReg
    {
    }

    /// <summary>High-resolution time for logs and loop timing.</summary>
    public class HiPerfTimer
    {
        public string TimeStamp()
        {
            return DateTime.Now.ToString("HH:mm:ss.fff");
        }

        /// <summary>Milliseconds on the high-resolution clock.</summary>
        public double GetTicks()
        {
            return Stopwatch.GetTimestamp() * 1000.0 / Stopwatch.Frequency;
        }
    }
}
