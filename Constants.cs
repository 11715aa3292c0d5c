namespace LANNOTRA
{
    /// <summary>
    /// Status codes of the module exchanges. RIGHTCMD is success; TIMEOUT is a port that cannot
    /// be written at all, which ends a search. A module that stays silent is not TIMEOUT.
    /// </summary>
    public enum DCONERROR { RIGHTCMD = 0, TIMEOUT = 12 }

    /// <summary>Protocol codes (also the interface type 0 of a serial port).</summary>
    public enum INTERFACE { DCON = 0, ModBUS_RTU = 1, ASCII = 2 }

    /// <summary>Baud index into Var.BaudRateSelection: 10 is 115200.</summary>
    public enum BAUDRATE { MODULE_DEFAULT = 10 }

    public enum CHECKSUM { DISABLE = 0, ENABLE = 1 }

    public enum DATABIT { MODULE_DEFAULT = 8, N81 = 8, E81 = 8, O81 = 8 }

    /// <summary>UART parity codes: 0 None, 1 Odd, 2 Even.</summary>
    public enum PARITY { MODULE_DEFAULT = 0, N81 = 0, O81 = 1, E81 = 2 }

    public enum STOPBIT { MODULE_DEFAULT = 1, N81 = 1, N82 = 2, E81 = 1, O81 = 1 }

    public enum PARITYCODE { N81 = 1, N82 = 2, O81 = 3, E81 = 4 }

    public enum SUPPORTED_PARITY { None = 0, Even = 2, Odd = 3 }

    /// <summary>Minimum lengths of a module ID, a name reply and a firmware reply.</summary>
    public enum MODULESTR { PREFIXLENGHT = 3, MODUBS_RTU = 3, FIRMLENGTH = 0 }

    public enum MODULETYPE { BUILTINIO = 3 }

    public enum MODULEADD { DEFAULT = 0, MCU = 0, MAX = 255, RUN_CONTACT = 128, OFFSET = 1 }

    public enum SLOTINDEX { NOT_IN_BACKPLANE = -1, SLOT_IO_I = 0, SLOT_IO_II = 1, SLOT_IO_III = 3 }

    public enum COMPORT { COM1 = 1, COM2 = 2 }

    public enum BASICSTATUS { FALSE = 0, TRUE = 1, LLC_OFF = 0 }

    public enum COMMANDDEBUG { OFF = 0, ON = 1 }

    public enum CmdDebugType { SPECIFIC = 1 }

    public enum DialSwitch { On = 1 }

    public enum JumpSwitch { IGNORE = 0 }

    /// <summary>Firmware thresholds in the form Utility.ToFirmware gives ("A4.20" is 0xA420).</summary>
    public enum DCONFIRM
    {
        RU87P_RUN = 0x0102,
        REMOTE_i8K_TYPE = 0xA202,
        _8KE8_20 = 0xA220,
        _REAL_SLOT_ID = 0xA410,
        _UP_6050_BOAR = 0xA420,
        _UP_8KWM_w_MCU = 0xA500
    }

    public enum RUSLOTSTATUS { CONFIG_MODE = 1 }

    public enum SLOTSTATUS { EMPTY_SLOT = 0, SLOT_USING = 1 }

    public enum SLOTTYPE { I84KW = 1 }

    public enum COMBO { I8015T = 95, I8017HID = 127, I8082ID = 130 }

    public enum PlatformType { Windows = 0, WinXVB = 1, WinPPCE = 2, WinXP = 3, Palmos = 4, WinCE = 5 }

    /// <summary>Slot and command results of an auto-configuration run.</summary>
    public static class AutoConfig
    {
        public const int SLOTOK = 0;
        public const int SLOTEMPTY = 1;
        public const int SLOTWRONGID = 2;
        public const int SLOTLOSTIO = 3;
        public const int SLOTCMDFAIL = 5;
        public const int SLOTCMDFORMATERR = 6;
        public const int CMDNOEXECUTE = 0;
        public const int CMDOK = 1;
        public const int CMDFAILED = 2;
        public const int CMDNORESPONSE = 3;
        public const int CMDCHECKSUMERROR = 5;
    }

    public static class Constant
    {
        public const short ERR_NoError = 0;
    }
}
