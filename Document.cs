/*
 * Static helpers keep the utility's settings and data in INI files under the application folder
 * and in a per-user registry key. Search options live in system\config.ini, per-module
 * descriptions in system\module, scan results in system\io.ini, UI text in language, and slot
 * command lists in the auto-config folder. Init runs first: it settles the auto-config and
 * remote-config folders from config.ini and the registry, then loads config.ini into
 * Utility.sOption or writes a default one. Scan results move between IOAPI.InterfaceContainer and
 * io.ini through SaveSearchIOInfo and LoadSearchIOInfo. LoadAutoConfigCmd sends each slot's stored
 * commands to the module found there, records statuses in configArr and reports each slot through
 * EventCenter.OnAutoConfig; SaveSlotAutoConfigCmd writes configArr back.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Win32;



namespace LANNOTRA
{
    /// <summary>
    /// All members are static, so the path fields, configArr and the loaded search options are
    /// shared by every caller. The path fields start from the application folder when the type is
    /// first used; Init later replaces autoConfigPath and remoteConfigPath.
    /// </summary>
    public static class Document
    {
        #region "Document API"

        public static string icoPath = Platform.GetAppPath() + "\\ico\\utility.ico";

        /// <summary>
        /// config.ini holds the SYSTEM, COM, AUTOCONFIG and OS sections that are read and written
        /// below.
        /// </summary>
        private static string configPath = Platform.GetAppPath() + "\\system\\config.ini";

        /// <summary>
        /// Folder paths end with a backslash so callers can append a file name directly; file paths
        /// such as configPath do not.
        /// </summary>
        public static string modulePath = Platform.GetAppPath() + "\\system\\module\\";

        private static string dconPath = Platform.GetAppPath() + "\\system\\dcon.ini";

        /// <summary>
        /// Scan results file, written by SaveSearchIOInfo and read by LoadSearchIOInfo with the
        /// same section and key names.
        /// </summary>
        private static string searchIOPath = Platform.GetAppPath() + "\\system\\io.ini";

        /// <summary>
        /// TLog and DLog append their text files directly inside this folder.
        /// </summary>
        public static string logPath = Platform.GetAppPath() + "\\log_report\\";

        /// <summary>
        /// Holds List.ini, the UI_&lt;language&gt;.ini text tables and one key-list file per module
        /// ID.
        /// </summary>
        private static string languagePath = Platform.GetAppPath() + "\\language\\";

        /// <summary>
        /// Starting value only; Init replaces it first from config.ini and then from the registry.
        /// </summary>
        public static string autoConfigPath = Platform.GetAppPath() + "\\auto_config\\";

        /// <summary>
        /// Init creates this default folder, then may replace the path with the registry's Remote
        /// value.
        /// </summary>
        public static string remoteConfigPath = Platform.GetAppPath() + "\\remote_config\\";

        public static string imgPath = Platform.GetAppPath() + "\\system\\image\\";

        /// <summary>
        /// LoadModReg looks here for &lt;module ID&gt;.ini.
        /// </summary>
        public static string modbusPath = Platform.GetAppPath() + "\\cmd_Config\\modbus\\";

        /// <summary>
        /// When false, the missing-module message in LoadModuleINI gets a contact line appended.
        /// </summary>
        public static bool OEM = false;

        /// <summary>
        /// Must run before the other loaders, because it creates Utility.sOption, which
        /// LoadSearchOption fills and SaveSearchOption reads. Path resolution takes two passes:
        /// config.ini's AUTOCONFIG path first, then the registry value, which wins whenever the key
        /// exists. Registry defaults are written only when the key, or one of its two values, is
        /// absent.
        /// </summary>
        public static void Init()
        {
            // Local switch; set it to true to trace the config path and the chosen auto-config
            // path through TLog.
            bool dbg = false;

            // Taken before the registry may overwrite remoteConfigPath, so the default can still
            // be written back when the Remote value is missing.
            string remoteDefaultPath = remoteConfigPath;

            // Default written to the registry's Path value. It is the plain application path, not
            // the value from config.ini.
            string pathInReg = Platform.GetAppPath() + "\\auto_config\\";

            // Subkey under HKEY_CURRENT_USER, so each Windows user has their own Path and Remote
            // values.
            string softList_Path = "SOFTWARE\\Apps\\Dcon_Utility";

            // FileUtil.MKDir gets the default remote path before the registry is read, so a
            // registry Remote value does not change which folder it is given.
            FileUtil.MKDir(Document.remoteConfigPath);

            //Open registry

            RegistryKey r = Registry.CurrentUser;
            RegistryKey exePath;



            //check INI file exist or not
            FileInfo fi = new FileInfo(configPath);

            //If dbg then print every INI file path

            if (dbg == true)
            {
                TLog("OEM", "configPath " + configPath);
            }

            // GetAutoConfigPath returns "\" when config.ini has no AUTOCONFIG path. That value, an
            // empty value, or a folder that does not exist all fall back to auto_config under the
            // application folder.
            autoConfigPath = GetAutoConfigPath();
            if ((autoConfigPath == "\\") || (autoConfigPath == "") || !FileUtil.DirectoryExists(autoConfigPath))
            {
                autoConfigPath = Platform.GetAppPath() + "\\auto_config\\";
            }

            //load config file
            //Read config.ini for search device config (defaults initially on creation)
            Utility.sOption = new SearchComportOption();

            //If file exists open it
            if (fi.Exists)
            {
                // Text that Convert.ToBoolean or Convert.ToInt16 rejects throws inside
                // LoadSearchOption. The exception is reported here, and the options keep whatever
                // was set before the throw.
                try
                {
                    LoadSearchOption();
                }
                catch (Exception ex)
                {
                    EventCenter.Raise(ex.Message, "Exception when tring to load search options");
                }
            }
            else //Create it from defaults and save
            {
                // With no config.ini, the defaults held by the new SearchComportOption are written
                // to configPath.
                try
                {
                    SaveSearchOption();
                }
                catch (Exception ex)
                {
                    EventCenter.Raise(ex.Message, "Exception when tring to save search options");
                }
            }

            // OpenSubKey opens the key read-only and returns null when it is absent, so the writes
            // below reopen the key with CreateSubKey.
            exePath = r.OpenSubKey(softList_Path);
            if (exePath != null)
            {
                // A missing value takes the default that is written to the registry.
                autoConfigPath = (string)exePath.GetValue("Path");
                // Unlike the config.ini path above, a registry value is taken as it is, with no
                // check that the folder exists.
                remoteConfigPath = (string)exePath.GetValue("Remote");
                exePath.Close();
                if (autoConfigPath == null)
                {
                    autoConfigPath = pathInReg;
                    exePath = r.CreateSubKey(softList_Path);
                    exePath.SetValue("Path", pathInReg);
                    exePath.Close();
                }
                if (remoteConfigPath == null)
                {
                    remoteConfigPath = remoteDefaultPath;
                    exePath = r.CreateSubKey(softList_Path);
                    exePath.SetValue("Remote", remoteDefaultPath);
                    exePath.Close();
                }

                if (dbg == true)
                {
                    TLog("OEM", autoConfigPath);
                }
            }
            else
            {
                // First run for this user: the key is created with both defaults, while
                // autoConfigPath keeps the value already derived from config.ini.
                exePath = r.CreateSubKey(softList_Path);
                exePath.SetValue("Path", pathInReg);
                exePath.SetValue("Remote", remoteDefaultPath);
                exePath.Close();
            }

        }

        private static StreamWriter tLogW;

        private static StreamWriter dLogW;

        private static string tLogFile = string.Empty;

        private static string dLogFile = string.Empty;

        #endregion

        /// <summary>
        /// Reads &lt;module ID&gt;.ini from modbusPath as a comma-separated list in which each
        /// register takes four items: a quoted name, a NAME=value function code, an item not read
        /// here, and a NAME=value register address. Each parsed register is marked recorded and
        /// added to io.modPool. Returns false, leaving the pool untouched, when the file does not
        /// exist. A list whose length is not a multiple of four throws on the last partial group.
        /// </summary>
        public static bool LoadModReg(CIO io)
        {
            List<string> contentList = new List<string>();
            FileInfo fi = new FileInfo(modbusPath + io.module.ID + ".ini");
            if (fi.Exists)
            {
                Log logFile = new Log(modbusPath, io.module.ID + ".ini");
                contentList = logFile.ReadAll(-1, ',', -1, false);

                // Steps by four, so item i is the name, and items i + 1 and i + 3 hold the code
                // and the address.
                for (int i = 0; i < contentList.Count; i += 4)
                {
                    ModbusReg reg = new ModbusReg();

                    //String byte format -> change to int
                    reg.cmdName = contentList[i].Substring(1, contentList[i].Length - 2);  //string == String'ready'
                    String[] cmdString = contentList[i + 1].Split('=');                     //after split => "CMD"="1"
                    // The text after '=' must be a number from 0 to 65535, or Convert.ToUInt16
                    // throws. There is no catch here, so the caller gets the exception.
                    reg.funCode = Convert.ToUInt16(cmdString[1]);                           //register funct code

                    String[] addrString = contentList[i + 3].Split('=');
                    reg.refAddr = Convert.ToUInt16(addrString[1]);

                    reg.hasRecorded = true;
                    io.modPool.Add(reg);
                }

                // Set once after the loop, even when the list was empty and no register was added.
                io.modPool.hasFile = true;

                return true;
            }

            return false;
        }
        public static bool SaveModReg(CIO io)
        {

            return false;
        }
        /// <summary>
        /// Fills o.module's channel counts, description, DLL, namespace and class from the module's
        /// INI in modulePath, whose section name equals the file's base name. Returns false for a
        /// missing file, for a DESCRIPTION left at its fallback, or for any exception. The missing
        /// file and the exception are reported through EventCenter.Raise; the unsupported
        /// description is not.
        /// </summary>
        public static bool LoadModuleINI(string id, ref CIO o)
        {
            INI ini;
            FileInfo fi;
            string msg;
            try
            {
                fi = new FileInfo(modulePath + id + ".ini");
                // For moduleType 1, a '7' is inserted after the first character of both the file
                // name and the section name, so "8017" becomes "87017". Only the local id changes;
                // the caller's string does not.
                if (o.module.moduleType == 1)
                {
                    fi = new FileInfo(modulePath + id.Substring(0, 1) + "7" + id.Substring(1) + ".ini");
                    id = id.Substring(0, 1) + "7" + id.Substring(1);
                }
                else
                {
                    // A slash cannot appear in a Windows file name, so this one ID is mapped to a
                    // file and section name that use an underscore instead.
                    if (id == "8017H/HS")
                    {
                        id = "8017H_HS";
                    }
                    fi = new FileInfo(modulePath + id + ".ini");
                }
                if (fi.Exists)
                {
                    ini = new INI(modulePath + id + ".ini", false);
                    msg = string.Empty;
                    // Each read's third argument is its fallback, so a module file that lacks a
                    // channel count gives 0.
                    ini.ReadINI(id, "DI_CHANNEL_COUNT", "0", ref msg);
                    o.module.diCh = Convert.ToInt16(msg);
                    ini.ReadINI(id, "DO_CHANNEL_COUNT", "0", ref msg);
                    o.module.doCh = Convert.ToInt16(msg);
                    ini.ReadINI(id, "AI_CHANNEL_COUNT", "0", ref msg);
                    o.module.aiCh = Convert.ToInt16(msg);
                    ini.ReadINI(id, "AO_CHANNEL_COUNT", "0", ref msg);
                    o.module.aoCh = Convert.ToInt16(msg);
                    ini.ReadINI(id, "COUNT_FREQ_CHANNEL_COUNT", "0", ref msg);
                    o.module.cfCh = Convert.ToInt16(msg);
                    ini.ReadINI(id, "PWM_CHANNEL_COUNT", "0", ref msg);
                    o.module.pwmCh = Convert.ToInt16(msg);
                    ini.ReadINI(id, "DESCRIPTION", "0", ref msg);
                    o.module.ioDescr = msg;
                    // The fallback "0" marks a module this utility cannot handle. The counts read
                    // above stay set on o.module even though false is returned.
                    if (msg == "0")
                    {
                        o.module.ioDescr = "NOT SUPPORTED Module";
                        return false;
                    }
                    // remote8K selects a separate DLL and class pair; NAMESPACE is shared by both
                    // variants.
                    if (o.module.remote8K == true)
                    {
                        ini.ReadINI(id, "REMOTE8KDLL", "0", ref msg);
                    }
                    else
                    {
                        ini.ReadINI(id, "FORMDLL", "0", ref msg);
                    }
                    o.module.moduleDLL = msg;

                    ini.ReadINI(id, "NAMESPACE", "0", ref msg);
                    o.module.moduleNameSpace = msg;
                    if (o.module.remote8K == true)
                    {
                        ini.ReadINI(id, "REMOTE8KCLASS", "0", ref msg);
                    }
                    else
                    {
                        ini.ReadINI(id, "CLASS", "0", ref msg);
                    }
                    o.module.moduleClass = msg;
                    return true;
                }
                else
                {
                    msg = "Can not find " + id + ".ini at path" + modulePath + "\n";
                    if (!OEM)
                    {
                        msg = msg + "Please mail to service@vendor.example";
                    }
                    EventCenter.Raise(msg, "Not Supported Module " + id);
                    return false;
                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Not Supported Module " + id);
                return false;
            }
        }
        /// <summary>
        /// Writes o.module's fields back under the section and key names that LoadModuleINI reads,
        /// but only into a module file that already exists. Otherwise it reports through
        /// EventCenter.Raise and returns false. The id is used as given, without the moduleType or
        /// slash mapping that LoadModuleINI applies. It first makes sure the ID is listed in the
        /// file's MODULE index.
        /// </summary>
        public static bool SaveModuleINI(string id, CIO o)
        {
            INI ini;
            string msg = string.Empty;
            FileInfo fi = new FileInfo(modulePath + id + ".ini");
            if (fi.Exists)
            {
                bool found = false;
                ini = new INI(modulePath + id + ".ini", true);
                // MODULE holds TOTAL and entries M000, M001 and so on, and an absent ID is
                // appended at index TOTAL. With TOTAL 3, a new ID goes to M003 and TOTAL becomes
                // 4.
                ini.ReadINI("MODULE", "TOTAL", "0", ref msg);
                int i = Convert.ToInt32(msg);
                // Scans every entry instead of stopping at the first match; found only records
                // whether any entry equals id.
                for (int j = 0; j < i; j++)
                {
                    ini.ReadINI("MODULE", "M" + string.Format("{0:000}", j), "0", ref msg);
                    if (msg == id)
                    {
                        found = true;
                    }
                }
                if (!found)
                {
                    ini.WriteINI("MODULE", "TOTAL", (i + 1).ToString());
                    ini.WriteINI("MODULE", "M" + string.Format("{0:000}", i), id);
                }

                ini.WriteINI(id, "DI_CHANNEL_COUNT", o.module.diCh.ToString());
                ini.WriteINI(id, "DI_CHANNEL_COUNT", o.module.diCh.ToString());
                ini.WriteINI(id, "DO_CHANNEL_COUNT", o.module.doCh.ToString());
                ini.WriteINI(id, "AI_CHANNEL_COUNT", o.module.aiCh.ToString());
                ini.WriteINI(id, "AO_CHANNEL_COUNT", o.module.aoCh.ToString());
                ini.WriteINI(id, "COUNT_FREQ_CHANNEL_COUNT", o.module.cfCh.ToString());
                ini.WriteINI(id, "PWM_CHANNEL_COUNT", o.module.pwmCh.ToString());
                ini.WriteINI(id, "DESCRIPTION", o.module.ioDescr);
                // Remote modules keep their DLL and class under the keys LoadModuleINI reads.
                ini.WriteINI(id, o.module.remote8K ? "REMOTE8KDLL" : "FORMDLL", o.module.moduleDLL);
                ini.WriteINI(id, "NAMESPACE", o.module.moduleNameSpace);
                ini.WriteINI(id, o.module.remote8K ? "REMOTE8KCLASS" : "CLASS", o.module.moduleClass);
                return true;
            }
            else
            {
                EventCenter.Raise("Can not save " + id + ".ini at path" + modulePath, "Save module ini file failed");
                return false;
            }
        }
        public static bool FileExist(string file)
        {
            FileInfo fi = new FileInfo(file);
            return fi.Exists;
        }



        /// <summary>
        /// Stores the path in config.ini's AUTOCONFIG section, which Init reads through
        /// GetAutoConfigPath. autoConfigPath itself is not changed here, and the result is always
        /// true.
        /// </summary>
        public static bool SetAutoConfigPath(string path)
        {
            INI ini = new INI(configPath, true);
            ini.WriteINI("AUTOCONFIG", "path", path);
            return true;

        }
        /// <summary>
        /// Returns "\" when the key is absent. Init treats that value, like an empty string, as not
        /// set.
        /// </summary>
        public static string GetAutoConfigPath()
        {
            string tmp = string.Empty;
            INI ini = new INI(configPath, false);
            ini.ReadINI("AUTOCONFIG", "path", "\\", ref tmp);
            return tmp;
        }

        /// <summary>
        /// LoadSearchOption reads this key into Utility.WhatsNew with a fallback of True, so
        /// writing False keeps it off on later loads.
        /// </summary>
        public static void DisableWhatsNew()
        {
            INI ini = new INI(Document.configPath, true);
            ini.WriteINI("SYSTEM", "whatsnew", "False");
        }

        #region "Search Option"

        /// <summary>
        /// Reads config.ini's SYSTEM flags into Utility and its COM section into Utility.sOption,
        /// which Init must already have created. After each group it repairs combinations that
        /// would leave nothing to search: an inverted address range, no checksum mode, no protocol,
        /// or no frame format. Convert calls throw on malformed text; when the call comes from
        /// Init, that exception is caught and reported there.
        /// </summary>
        public static bool LoadSearchOption()
        {
            //checking for CC check box (baudrate) try catch not needed
            bool dbg = false;

            // Becomes true once any baud-rate code reads as selected.
            bool notZero = false;
            string tmp = string.Empty;
            INI ini = new INI(configPath, false);
            ini.ReadINI("SYSTEM", "debug", "False", ref tmp);
            Utility.Debug = Convert.ToBoolean(tmp);
            ini.ReadINI("SYSTEM", "usb", "False", ref tmp);
            Utility.USB = Convert.ToBoolean(tmp);
            ini.ReadINI("SYSTEM", "editor", "False", ref tmp);
            Utility.Editor = Convert.ToBoolean(tmp);
            ini.ReadINI("SYSTEM", "language", "English", ref tmp);
            Utility.Language = tmp;
            ini.ReadINI("SYSTEM", "whatsnew", "True", ref tmp);
            Utility.WhatsNew = Convert.ToBoolean(tmp);


            ini.ReadINI("COM", "port", "1", ref tmp);

            // The stored port is used only if IOAPI.pacPortList has an entry named "COM" plus that
            // number. Otherwise the first listed port is taken, and port 1 is used when the list
            // is empty. For example, port=3 with only COM1 listed gives COM1's portNum.
            if (IOAPI.pacPortList.Count > 0)
            {
                bool hit = false;
                foreach (pacCOM pc in IOAPI.pacPortList)
                {
                    if (pc.portName == "COM" + tmp)
                    {
                        hit = true;
                        Utility.sOption.portNumber = Convert.ToInt16(tmp);
                        break;
                    }
                }
                if (!hit)
                {
                    Utility.sOption.portNumber = (short)IOAPI.pacPortList[0].portNum;
                }
            }
            else
            {
                Utility.sOption.portNumber = 1;
            }
            ini.ReadINI("COM", "start", "1", ref tmp);
            if (dbg)
            {
                TLog("LoadSearchOption", "start " + tmp);
            }
            Utility.sOption.startAddress = Convert.ToInt16(tmp);
            ini.ReadINI("COM", "end", "1", ref tmp);
            if (dbg)
            {
                TLog("LoadSearchOption", "end " + tmp);
            }
            Utility.sOption.endAddress = Convert.ToInt16(tmp);
            // A start above the end is treated as a damaged file and replaced by the full default
            // range from MODULEADD; the two values are not swapped.
            if (Utility.sOption.endAddress < Utility.sOption.startAddress) //sanity check 
            {
                Utility.sOption.startAddress = (short)MODULEADD.DEFAULT;
                Utility.sOption.endAddress = (short)MODULEADD.MAX;
            }
            ini.ReadINI("COM", "timeout", "300", ref tmp);
            if (dbg)
            {
                TLog("LoadSearchOption", "timeout " + tmp);
            }
            Utility.sOption.useTimeout = Convert.ToInt16(tmp);
            Utility.sOption.baudrate.Clear();
            // Codes run from 10 down to 3, each stored under "cc" plus the code in hex, so 10
            // reads ccA and 9 reads cc9, and they are added highest first. A missing key falls
            // back to "1" and counts as selected. Only keys that are all present with other values
            // give an empty list, which then falls back to codes 10 and 6.
            for (int i = 10; i > 2; i--)
            {
                ini.ReadINI("COM", "cc" + string.Format("{0:X}", i), "1", ref tmp);
                if (tmp == "1")
                {
                    notZero = true;
                    Utility.sOption.baudrate.Add(i); //ARRAY LIST OF SELECTED BAUD RATE
                }
            }
            if (!notZero)
            {
                Utility.sOption.baudrate.Add(10); //nothing selected - use default baud rates
                Utility.sOption.baudrate.Add(6);
            }

            ini.ReadINI("COM", "check0", "True", ref tmp);
            Utility.sOption.noChecksum = Convert.ToBoolean(tmp);
            ini.ReadINI("COM", "check1", "True", ref tmp);
            Utility.sOption.needChecksum = Convert.ToBoolean(tmp);

            if (!Utility.sOption.noChecksum && !Utility.sOption.needChecksum)
            {
                //file is corrupt - set to a good state
                Utility.sOption.noChecksum = true;
            }

            ini.ReadINI("COM", "dcon", "True", ref tmp);
            Utility.sOption.useDCON = Convert.ToBoolean(tmp);
            ini.ReadINI("COM", "rtu", "True", ref tmp);
            Utility.sOption.useRTU = Convert.ToBoolean(tmp);
            ini.ReadINI("COM", "ascii", "True", ref tmp);
            Utility.sOption.useASCII = Convert.ToBoolean(tmp);

            //Check file values are not corrupt
            if (!Utility.sOption.useDCON && !Utility.sOption.useRTU && !Utility.sOption.useASCII)
            {
                //file is corrupt - set to a good state
                //DCON forced
                Utility.sOption.useDCON = true;
            }

            ini.ReadINI("COM", "n81", "True", ref tmp);
            Utility.sOption.useN81 = Convert.ToBoolean(tmp);
            ini.ReadINI("COM", "n82", "True", ref tmp);
            Utility.sOption.useN82 = Convert.ToBoolean(tmp);
            ini.ReadINI("COM", "even", "True", ref tmp);
            Utility.sOption.useEven = Convert.ToBoolean(tmp);

            ini.ReadINI("COM", "odd", "True", ref tmp);
            Utility.sOption.useOdd = Convert.ToBoolean(tmp);

            //Check file values are not corrupt
            if (!Utility.sOption.useN81 && !Utility.sOption.useN82 && !Utility.sOption.useEven && !Utility.sOption.useOdd)
            {
                //file is corrupt - set to a good state; N81 forced
                Utility.sOption.useN81 = true;
            }

            // Returns true whenever it gets this far; failures show up only as exceptions.
            return true;
        }


        /// <summary>
        /// Writes Utility.sOption into config.ini's COM section, and sets SYSTEM's language to
        /// English; the debug, usb, editor and whatsnew flags are not written. Baud codes are
        /// cleared first, so deselected codes read as 0 rather than hitting the missing-key
        /// fallback of 1, which LoadSearchOption would treat as selected.
        /// </summary>
        public static bool SaveSearchOption()
        {
            INI ini = new INI(configPath, true);

            ini.WriteINI("SYSTEM", "language", "English");
            ini.WriteINI("COM", "port", Utility.sOption.portNumber.ToString());
            ini.WriteINI("COM", "start", Utility.sOption.startAddress.ToString());
            ini.WriteINI("COM", "end", Utility.sOption.endAddress.ToString());
            ini.WriteINI("COM", "timeout", Utility.sOption.useTimeout.ToString());

            // Clears cc3 through ccA, the same eight keys that LoadSearchOption scans.
            for (int i = 3; i <= 10; i++)
            {
                ini.WriteINI("COM", "cc" + string.Format("{0:X}", i), "0");
            }
            for (int j = 0; j < Utility.sOption.baudrate.Count; j++)
            {
                // Each list element goes through ToString and Convert.ToInt16, so it must hold a
                // whole number. It is written back as a hex key, so 10 marks ccA.
                short speed = Convert.ToInt16(Utility.sOption.baudrate[j].ToString());
                ini.WriteINI("COM", "cc" + string.Format("{0:X}", speed), "1");
            }

            ini.WriteINI("COM", "check0", Utility.sOption.noChecksum.ToString());
            ini.WriteINI("COM", "check1", Utility.sOption.needChecksum.ToString());
            ini.WriteINI("COM", "dcon", Utility.sOption.useDCON.ToString());
            ini.WriteINI("COM", "rtu", Utility.sOption.useRTU.ToString());
            ini.WriteINI("COM", "ascii", Utility.sOption.useASCII.ToString());

            ini.WriteINI("COM", "n81", Utility.sOption.useN81.ToString());
            ini.WriteINI("COM", "n82", Utility.sOption.useN82.ToString());
            ini.WriteINI("COM", "even", Utility.sOption.useEven.ToString());
            ini.WriteINI("COM", "odd", Utility.sOption.useOdd.ToString());

            ini.WriteINI("COM", "rts_toggle", Utility.sOption.needRTSToggle.ToString());
            ini.WriteINI("COM", "set_rts", Utility.sOption.needSetRTS.ToString());

            return true;
        }

        #endregion

        #region "IO SEARCH RESULT"

        /// <summary>
        /// Writes IOAPI.InterfaceContainer to io.ini as nested sections: Interface_NN for each
        /// interface, Interface_NN_Device_NNN for each device, and ..._Service_NN for each entry in
        /// the device's command list. LoadSearchIOInfo reads the same keys back. The method ends
        /// with ini.Save on searchIOPath and returns true.
        /// </summary>
        public static bool SaveSearchIOInfo()
        {
            // Names are indexed by (int)Utility.OSPlatform; only indices 0 to 3 carry names, and
            // the rest of the array stays null.
            string[] platform = new string[10];

            platform[0] = "PC";
            platform[1] = "WINPAC";
            platform[2] = "XPE";
            platform[3] = "CE_XPE";


            INI ini = new INI(searchIOPath, false);
            ini.WriteINI("System", "Hardware", platform[(int)Utility.OSPlatform]);
            ini.WriteINI("System", "Utility", Utility.GetVersion());
            ini.WriteINI("System", "Date", DateTime.Now.ToShortDateString());
            //port
            int interfaceCount = IOAPI.InterfaceContainer.Count;
            ini.WriteINI("Driver", "InterfaceCount", interfaceCount.ToString());
            //Main loop
            for (int i = 0; i < interfaceCount; i++)
            {
                ClientInterface client = IOAPI.InterfaceContainer[i];
                int deviceCount = client.Count;
                ini.WriteINI("Interface_" + string.Format("{0:00}", i), "DeviceCount", deviceCount.ToString());
                ini.WriteINI("Interface_" + string.Format("{0:00}", i), "InterfaceType", client.interfaceType.ToString());
                ini.WriteINI("Interface_" + string.Format("{0:00}", i), "Port", client.portIndex.ToString());
                // Line settings are written as the ToString text of the port's properties.
                // LoadSearchIOInfo maps parity and stop bits back from names such as Odd and Two.
                ini.WriteINI("Interface_" + string.Format("{0:00}", i), "Baudrate", client._IOPort.BaudRate.ToString());
                ini.WriteINI("Interface_" + string.Format("{0:00}", i), "Databit", client._IOPort.DataBits.ToString());
                ini.WriteINI("Interface_" + string.Format("{0:00}", i), "Parity", client._IOPort.Parity.ToString());
                ini.WriteINI("Interface_" + string.Format("{0:00}", i), "Stopbit", client._IOPort.StopBits.ToString());

                for (int j = 0; j < deviceCount; j++)
                {
                    // {0:00} and {0:000} pad the indexes, so device 12 of interface 3 is stored in
                    // section Interface_03_Device_012.
                    string header = "Interface_" + string.Format("{0:00}", i) + "_Device_" + string.Format("{0:000}", j);
                    CIO io = client[j];
                    //use protocol" 0:dcon 1:modbus
                    if (io.useProtocol == (short)Utility.USE_PROTOCOL.U_DCON)
                    {
                        // LoadSearchIOInfo removes this two-character prefix when it reads the
                        // name back.
                        ini.WriteINI(header, "DeviceName", "I-" + io.module.ID);
                    }
                    else
                    {
                        ini.WriteINI(header, "DeviceName", "M-" + io.module.ID);
                    }

                    ini.WriteINI(header, "IOType", io.module.moduleType.ToString());
                    // ServiceCount comes from module.serviceCnt, but the service sections below
                    // follow cmdList.Count. LoadSearchIOInfo reads back only ServiceCount
                    // services, so the two need to agree for a full round trip.
                    ini.WriteINI(header, "ServiceCount", io.module.serviceCnt.ToString());
                    ini.WriteINI(header, "NetID", io.netAddress.ToString());
                    ini.WriteINI(header, "Slot", io.slotLocate.ToString());
                    ini.WriteINI(header, "Description", io.module.ioDescr);
                    ini.WriteINI(header, "AICh", io.module.aiCh.ToString());
                    ini.WriteINI(header, "AOCh", io.module.aoCh.ToString());
                    ini.WriteINI(header, "DICh", io.module.diCh.ToString());
                    ini.WriteINI(header, "DOCh", io.module.doCh.ToString());
                    ini.WriteINI(header, "CFCh", io.module.cfCh.ToString());
                    ini.WriteINI(header, "Timeout", io.useTimeout.ToString());
                    CmdStruct serviceList = io.module.cmdList;

                    int cmdListCnt = (short)serviceList.Count;
                    for (int k = 0; k < cmdListCnt; k++)
                    {
                        string serv = header + "_Service_" + string.Format("{0:00}", k);
                        ServiceCmd cmd = io.module.cmdList[k];
                        ini.WriteINI(serv, "ServiceType", cmd.serviceType.ToString());
                        ini.WriteINI(serv, "ReadCmd", cmd.readCmd);
                        ini.WriteINI(serv, "ReadRegType", cmd.readRegType.ToString());
                        ini.WriteINI(serv, "ReadRegOffset", cmd.readRegOffset.ToString());
                        ini.WriteINI(serv, "ReadDataSize", cmd.readRegDataSize.ToString());
                        ini.WriteINI(serv, "ReadRegCount", cmd.readRegCount.ToString());
                        // Type codes are written as two-digit hex, so 26 becomes 1A, and
                        // LoadSearchIOInfo reads them back with base 16.
                        ini.WriteINI(serv, "ReadTypeCode", string.Format("{0:X2}", cmd.readTypeCode));

                        ini.WriteINI(serv, "WriteCmd", cmd.writeCmd);
                        ini.WriteINI(serv, "WriteRegType", cmd.writeRegType.ToString());
                        ini.WriteINI(serv, "WriteRegOffset", cmd.writeRegOffset.ToString());
                        ini.WriteINI(serv, "WriteDataSize", cmd.writeRegDataSize.ToString());
                        ini.WriteINI(serv, "WriteRegCount", cmd.writeRegCount.ToString());
                        ini.WriteINI(serv, "WriteTypeCode", string.Format("{0:X2}", cmd.writeTypeCode));

                        ini.WriteINI(serv, "UpdateInterval", cmd.updateInterval.ToString());
                    }
                }
            }
            ini.Save(searchIOPath);
            return true;
        }

        /// <summary>
        /// Rebuilds IOAPI.InterfaceContainer from io.ini, but only when the container is empty; if
        /// anything is already loaded, it returns true without reading. Returns false when the file
        /// lists no interfaces. Each serial interface is created through IOAPI.uart_Create and then
        /// filled with CIO objects built from its device and service sections. There is no catch,
        /// so a malformed number throws to the caller.
        /// </summary>
        public static bool LoadSearchIOInfo()
        {
            string msg = string.Empty;

            if (IOAPI.InterfaceContainer.Count == 0)
            {
                INI ini = new INI(searchIOPath, false);
                IOAPI.InterfaceContainer.Clear();
                int iChTotal = 0;
                ini.ReadINI("Driver", "InterfaceCount", "0", ref msg);
                iChTotal = Convert.ToInt32(msg);
                if (iChTotal == 0)
                {
                    return false;
                }
                //Main loop of reading IO
                for (int i = 0; i < iChTotal; i++)
                {
                    short useSlot = 0;
                    short useInterface = 0;
                    // These starting values match the fallbacks used by the reads below, such as
                    // 115200 baud and 8 data bits.
                    int useBaudrate = 115200;
                    byte useDataBit = 8;
                    byte useParity = 0;
                    byte useStopBit = 1;

                    ini.ReadINI("Interface_" + string.Format("{0:00}", i), "InterfaceType", "0", ref msg);
                    useInterface = Convert.ToInt16(msg);
                    // Only type 0, meaning a serial port, creates an interface. Other types are
                    // skipped with their devices.
                    if (useInterface == 0)//port
                    {
                        ini.ReadINI("Interface_" + string.Format("{0:00}", i), "Port", "0", ref msg);
                        useSlot = Convert.ToInt16(msg);
                        ini.ReadINI("Interface_" + string.Format("{0:00}", i), "Baudrate", "115200", ref msg);
                        useBaudrate = Convert.ToInt32(msg);
                        ini.ReadINI("Interface_" + string.Format("{0:00}", i), "Databit", "8", ref msg);
                        useDataBit = Convert.ToByte(msg);
                        ini.ReadINI("Interface_" + string.Format("{0:00}", i), "Parity", "0", ref msg);
                        // Parity names map to 0 for None, 1 for Odd and 2 for Even; any other
                        // text, including the fallback "0", gives 0.
                        if (msg == "None")
                        {
                            useParity = 0;
                        }
                        else if (msg == "Odd")
                        {
                            useParity = 1;
                        }
                        else if (msg == "Even")
                        {
                            useParity = 2;
                        }
                        else
                        {
                            useParity = 0;
                        }
                        ini.ReadINI("Interface_" + string.Format("{0:00}", i), "Stopbit", "1", ref msg);
                        // Any text other than One or Two, including the fallback "1", gives one
                        // stop bit.
                        if (msg == "One")
                        {
                            useStopBit = 1;
                        }
                        else if (msg == "Two")
                        {
                            useStopBit = 2;
                        }
                        else
                        {
                            useStopBit = 1;
                        }
                        IOAPI.uart_Create(useSlot, useBaudrate, useDataBit, useParity, useStopBit);
                    }
                    else
                    {
                        //not used
                        ini.ReadINI("Interface_" + string.Format("{0:00}", i), "IP", "192.168.0.1", ref msg);
                        continue;
                    }
                    // The interface that uart_Create has just appended takes this entry's devices.
                    ClientInterface deviceContainer = IOAPI.InterfaceContainer[IOAPI.InterfaceContainer.Count - 1];
                    // DeviceCount sets how many device sections are read for this interface.
                    ini.ReadINI("Interface_" + string.Format("{0:00}", i), "DeviceCount", "0", ref msg);
                    int iDeviceCnt = Convert.ToInt32(msg);
                    for (int j = 0; j < iDeviceCnt; j++)
                    {
                        string header = "Interface_" + string.Format("{0:00}", i) + "_Device_" + string.Format("{0:000}", j);
                        CIO o = new CIO();
                        o.usePort = useSlot;
                        // The stored rate in bits per second is turned into the index form that
                        // CIO keeps, through Var.GetBaudIndex.
                        o.useBaudrate = Var.GetBaudIndex(useBaudrate);
                        o.useDataBit = useDataBit;
                        o.useParity = useParity;
                        o.useStopBit = useStopBit;

                        ini.ReadINI(header, "DeviceName", "0", ref msg);
                        // SaveSearchIOInfo writes "I-" (DCON) or "M-" (Modbus) before the module ID.
                        o.module.ID = msg.StartsWith("I-") || msg.StartsWith("M-") ? msg.Substring(2) : msg;
                        ini.ReadINI(header, "Description", "0", ref msg);
                        o.module.ioDescr = msg;
                        ini.ReadINI(header, "IOType", "0", ref msg);
                        o.module.moduleType = Convert.ToInt16(msg);
                        ini.ReadINI(header, "ServiceCount", "0", ref msg);
                        o.module.serviceCnt = Convert.ToInt16(msg);
                        ini.ReadINI(header, "NetID", "0", ref msg);
                        o.netAddress = Convert.ToInt16(msg);
                        ini.ReadINI(header, "Slot", "0", ref msg);
                        o.slotLocate = Convert.ToInt16(msg);
                        ini.ReadINI(header, "AICh", "0", ref msg);
                        o.module.aiCh = Convert.ToInt16(msg);
                        ini.ReadINI(header, "AOCh", "0", ref msg);
                        o.module.aoCh = Convert.ToInt16(msg);
                        ini.ReadINI(header, "DICh", "0", ref msg);
                        o.module.diCh = Convert.ToInt16(msg);
                        ini.ReadINI(header, "DOCh", "0", ref msg);
                        o.module.doCh = Convert.ToInt16(msg);
                        ini.ReadINI(header, "CFCh", "0", ref msg);
                        o.module.cfCh = Convert.ToInt16(msg);
                        ini.ReadINI(header, "Timeout", "0", ref msg);
                        o.useTimeout = Convert.ToInt16(msg);
                        // The list is cleared before services are added, so each new CIO holds
                        // only the services stored in the file.
                        o.module.cmdList.Clear();
                        CmdStruct serviceList = o.module.cmdList;

                        //Now load service list
                        int serviceCnt = o.module.serviceCnt;
                        // The loop count comes from ServiceCount, not from how many service
                        // sections exist. A missing section still yields a service, filled with
                        // the "0" fallbacks.
                        for (int k = 0; k < serviceCnt; k++)
                        {
                            string serv = header + "_Service_" + string.Format("{0:00}", k);
                            ServiceCmd cmd = new ServiceCmd();
                            ini.ReadINI(serv, "ServiceType", "0", ref msg);
                            cmd.serviceType = Convert.ToInt16(msg);
                            ini.ReadINI(serv, "ReadCmd", "0", ref msg);
                            cmd.readCmd = msg;
                            ini.ReadINI(serv, "ReadRegType", "0", ref msg);
                            cmd.readRegType = Convert.ToInt16(msg);
                            ini.ReadINI(serv, "ReadRegOffset", "0", ref msg);
                            cmd.readRegOffset = Convert.ToInt16(msg);
                            ini.ReadINI(serv, "ReadDataSize", "0", ref msg);
                            cmd.readRegDataSize = Convert.ToInt16(msg);
                            ini.ReadINI(serv, "ReadRegCount", "0", ref msg);
                            cmd.readRegCount = Convert.ToInt16(msg);
                            ini.ReadINI(serv, "ReadTypeCode", "0", ref msg);
                            // Parsed as hex to match the {0:X2} text that SaveSearchIOInfo writes,
                            // so "1A" gives 26.
                            cmd.readTypeCode = Convert.ToInt16(msg, 16);

                            ini.ReadINI(serv, "WriteCmd", "0", ref msg);
                            cmd.writeCmd = msg;
                            ini.ReadINI(serv, "WriteRegType", "0", ref msg);
                            cmd.writeRegType = Convert.ToInt16(msg);
                            ini.ReadINI(serv, "WriteRegOffset", "0", ref msg);
                            cmd.writeRegOffset = Convert.ToInt16(msg);
                            ini.ReadINI(serv, "WriteDataSize", "0", ref msg);
                            cmd.writeRegDataSize = Convert.ToInt16(msg);
                            ini.ReadINI(serv, "WriteRegCount", "0", ref msg);

                            cmd.writeRegCount = Convert.ToInt16(msg);
                            ini.ReadINI(serv, "WriteTypeCode", "0", ref msg);
                            cmd.writeTypeCode = Convert.ToInt16(msg, 16);

                            ini.ReadINI(serv, "UpdateInterval", "0", ref msg);
                            cmd.updateInterval = Convert.ToUInt32(msg);

                            serviceList.Add(cmd);
                        }

                        //Load counter & frequency channel info
                        string config_header = header + "_Config";
                        ini.ReadINI(config_header, "TOTAL", "0", ref msg);
                        int cnt = Convert.ToInt32(msg);

                        // Added to the interface just created, so devices keep the file's order
                        // under their port.
                        deviceContainer.Add(o);
                    }
                }
            }

            return true;
        }


        #endregion

        #region "Log"

        /// <summary>
        /// Appends one line to an hourly file in logPath. For month M, day D and hour H the name is
        /// &lt;id&gt;_Log_M_D_H.txt, with no zero padding. The file is opened and closed on each
        /// call. Only IOException is caught, and in that case the error, the file name and the
        /// message go to the console.
        /// </summary>
        public static void TLog(string id, string eventStr)
        {
            //Create a per hour log file for debug purpose


            string timeStamp = System.DateTime.Now.Month.ToString() + "_" + System.DateTime.Now.Day.ToString() + "_" + System.DateTime.Now.Hour.ToString();
            string file = logPath + id + "_Log_" + timeStamp + ".txt";
            string str = string.Empty;
            try
            {
                // Opens the file in append mode with the system's default encoding.
                StreamWriter tLogW = new StreamWriter(file, true, Encoding.Default);
                if (tLogW != null)
                {
                    HiPerfTimer timer = new HiPerfTimer();
                    timeStamp = timer.TimeStamp();
                    str = timeStamp + "-> " + eventStr;

                    // The line is stamped with DateTime's long time text; the HiPerfTimer stamp
                    // goes only into str, which appears only in the console output on error.
                    tLogW.WriteLine(System.DateTime.Now.ToLongTimeString() + "-> " + eventStr);
                }
                tLogW.Close();
            }
            catch (IOException e)
            {
                Console.WriteLine("ei0 {0}", e.Message);
                Console.WriteLine("ei file = {0}", file);
                Console.WriteLine("ei msg = {0}", str);
            }

        }


        //log name defined by function called
        public static void DLog(string id, string eventStr, bool hasTimeStamp)
        {
            // With hasTimeStamp, the name follows TLog's hourly pattern; without it, every call
            // for the same id appends to <id>.txt.
            string timeStamp = System.DateTime.Now.Month.ToString() + "_" + System.DateTime.Now.Day.ToString() + "_" + System.DateTime.Now.Hour.ToString();
            string file = string.Empty;

            if (hasTimeStamp)
            {
                file = logPath + id + "_Log_" + timeStamp + ".txt";
            }
            else
            {
                file = logPath + id + ".txt";
            }

            string str = string.Empty;
            try
            {
                StreamWriter w = new StreamWriter(file, true, Encoding.Default);
                if (w != null)
                {
                    HiPerfTimer timer = new HiPerfTimer();
                    timeStamp = timer.TimeStamp();
                    str = timeStamp + "-> " + eventStr;

                    w.WriteLine(System.DateTime.Now.ToLongTimeString() + "-> " + eventStr);
                }
                w.Close();
            }
            catch (IOException e)
            {
                Console.WriteLine("ei0 {0}", e.Message);
                Console.WriteLine("ei file = {0}", file);
                Console.WriteLine("ei msg = {0}", str);
            }

        }

        #endregion

        #region "Language"

        /// <summary>
        /// Appends one module's UI text to key and val. Key names come from
        /// languagePath\&lt;id&gt;.ini, section &lt;id&gt;, entries U000 onward. Each value comes
        /// from the LANGUAGE section of UI_&lt;language&gt;.ini. Returns false when the module file
        /// in modulePath is absent or the key list has TOTAL 0. Both lists are appended to, not
        /// cleared, and stay parallel: entry n of val is the text for entry n of key.
        /// </summary>
        public static bool LoadLanguage(string id, string language, ref ArrayList key, ref ArrayList val)
        {
            string msg = string.Empty;
            string file = languagePath + "UI_English.ini";
            string useConfigFile = string.Empty;
            //read if ini exist or not
            FileInfo fi = new FileInfo(Document.configPath);
            // When config.ini exists but its OS section has no language, English is used whatever
            // the caller passed. A set OS language leaves the argument as it is.
            if (fi.Exists)
            {
                INI ini = new INI(Document.configPath, true);
                ini.ReadINI("OS", "language", "0", ref msg);
                if (msg == "0")
                {
                    //not set yet
                    language = "English";
                }
            }
            //LANGUAGE
            if (language == string.Empty)
            {
                language = "English";
            }
            // For example, German looks for UI_German.ini and falls back to UI_English.ini if that
            // file is not there.
            useConfigFile = languagePath + "UI_" + language + ".ini";
            fi = new FileInfo(useConfigFile);
            if (!fi.Exists)
            {
                //use english instead of error
                useConfigFile = file;
            }

            fi = new FileInfo(Document.modulePath + id + ".ini");

            if (fi.Exists)
            {
                INI iniLanguage = new INI(Document.languagePath + id + ".ini", false);
                iniLanguage.ReadINI(id, "TOTAL", "0", ref msg);
                if (msg == "0")
                {
                    return false;
                }

                int cnt = Convert.ToInt32(msg);
                string ukey = string.Empty;
                string uval = string.Empty;
                INI ini = new INI(useConfigFile, false);
                for (int j = 0; j < cnt; j++)
                {
                    iniLanguage.ReadINI(id, "U" + string.Format("{0:000}", j), "0", ref msg);
                    ukey = msg;
                    // Entries left at the fallback "0" are skipped, so key and val can receive
                    // fewer than TOTAL items.
                    if (ukey != "0")
                    {
                        key.Add(ukey);
                        // A key that is absent from the UI file yields "0" as its text.
                        ini.ReadINI("LANGUAGE", ukey, "0", ref uval);
                        val.Add(uval);
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Appends each name listed in language\List.ini (LANGUAGE section, TOTAL, then L000, L001
        /// and so on) to list. It sets currentIndex to the position of the name that matches
        /// config.ini's OS language. With no match, currentIndex keeps the caller's value; with
        /// duplicate names, the last match wins. Returns true unless a Convert call throws.
        /// </summary>
        public static bool LoadLanguageList(ref ArrayList list, ref int currentIndex)
        {
            INI ini;
            string msg = string.Empty;
            string language = string.Empty;
            ini = new INI(configPath, true);
            //LANGUAGE
            ini.ReadINI("OS", "language", "0", ref language);
            INI iniLanguage = new INI(languagePath + "List.ini", true);
            iniLanguage.ReadINI("LANGUAGE", "TOTAL", "0", ref msg);
            int cnt = Convert.ToInt32(msg);

            for (int k = 0; k < cnt; k++)
            {
                //CONFIG
                iniLanguage.ReadINI("LANGUAGE", "L" + string.Format("{0:000}", k), "0", ref msg);
                if (msg == language)
                {
                    currentIndex = k;
                }
                list.Add(msg);
            }

            return true;
        }


        /// <summary>
        /// Saves a module's UI text: its key list to languagePath\&lt;id&gt;.ini and its values to
        /// UI_&lt;language&gt;.ini, after registering the language in List.ini. Once the module
        /// file's LANGUAGE flag reads SAVED, later calls return early unless needSave is true.
        /// Returns false without writing text when the module file in modulePath is absent, though
        /// List.ini may already have been updated by then.
        /// </summary>
        public static bool SaveUILanguage(string id, string language, ArrayList key, ArrayList val, bool needSave)
        {
            INI ini;
            string msg = string.Empty;

            bool foundLanguage = false;

            // An empty language becomes English without being added to List.ini.
            if (language == string.Empty) { language = "English"; }
            else
            {
                ini = new INI(Document.languagePath + "List.ini", true);
                ini.ReadINI("LANGUAGE", "TOTAL", "0", ref msg);
                int cnt = Convert.ToInt32(msg);
                for (int k = 0; k < cnt; k++)
                {
                    ini.ReadINI("LANGUAGE", "L" + string.Format("{0:000}", k), "0", ref msg);
                    if (msg == language)
                    {
                        foundLanguage = true;
                        break;
                    }
                }
                // A new language is appended at index TOTAL: with three languages listed, it is
                // stored as L003 and TOTAL becomes 4.
                if (foundLanguage == false)
                {
                    ini.WriteINI("LANGUAGE", "TOTAL", (cnt + 1).ToString());
                    ini.WriteINI("LANGUAGE", "L" + string.Format("{0:000}", cnt), language);
                }
            }

            bool moduleFileExists = FileExist(Document.modulePath + id + ".ini");
            if (moduleFileExists == true)
            {
                INI ini2 = new INI(Document.modulePath + id + ".ini", true);
                ini2.ReadINI(id, "LANGUAGE", "NOTSAVED", ref msg);
                if (needSave == false && msg == "SAVED")
                {
                    return true;
                }

                INI iniLanguage = new INI(Document.languagePath + id + ".ini", false);
                // key and val must be the same length and hold strings, because they are indexed
                // together and cast below.
                iniLanguage.WriteINI(id, "TOTAL", key.Count.ToString());
                for (int i = 0; i < key.Count; i++)
                {
                    //all control and text
                    iniLanguage.WriteINI(id, "U" + string.Format("{0:000}", i), (string)key[i]);
                }
                iniLanguage.Save("");
                INI ini3 = new INI(Document.languagePath + "UI_" + language + ".ini", false);
                for (int j = 0; j < key.Count; j++)
                {
                    //all text properties
                    ini3.WriteINI("LANGUAGE", (string)key[j], (string)val[j]);
                }
                ini3.Save("");
                // The flag is written only after both files, so a throw before this point leaves
                // it unset.
                ini2.WriteINI(id, "LANGUAGE", "SAVED");
                return true;
            }
            return false;
        }

        #endregion

        #region "Module List"

        /// <summary>
        /// Fills idList from module_list.ini in modulePath, section 87K, where TOTAL and the entry
        /// names are hex. TOTAL 0C gives 12 IDs, read from ID00 to ID0B, so idList must have room
        /// for that many. cnt is left as passed when TOTAL is 0. Returns true whenever the file
        /// exists, whatever it holds.
        /// </summary>
        public static bool LoadModuleList(string[] idList, ref int cnt)
        {
            string msg = string.Empty;
            FileInfo fi = new FileInfo(modulePath + "module_list.ini");
            INI ini;
            if (fi.Exists)
            {
                ini = new INI(modulePath + "module_list.ini", false);
                ini.ReadINI("87K", "TOTAL", "0", ref msg);
                if (msg != "0")
                {
                    cnt = Convert.ToInt32(msg, 16);
                    for (int i = 0; i < cnt; i++)
                    {
                        ini.ReadINI("87K", "ID" + string.Format("{0:X2}", i), "0", ref msg);
                        idList[i] = msg;
                    }
                }
                return true;
            }
            return false;

        }


        #endregion

        #region "Auto Config"
        /// <summary>
        /// Reads one slot's stored commands from an auto-config file into configCmd, and its module
        /// ID into ID, then returns the command count. An empty file name means autoConfig.ini.
        /// Returns 0 and leaves ID alone when the file or the slot's ID is missing. TOTAL is hex
        /// and entries run C00, C01 and so on: TOTAL 0A fills configCmd[0] to [9] from C00 to C09,
        /// so configCmd must hold at least that many.
        /// </summary>
        public static short GetSlotAutoConfigCmd(string file, int slot, ref string ID, string[] configCmd)
        {
            short totalMsg = 0;
            string msg = string.Empty;
            if (file == string.Empty)
            {
                file = autoConfigINI;
            }
            FileInfo fi = new FileInfo(autoConfigPath + file);
            if (fi.Exists)
            {
                INI ini = new INI(autoConfigPath + file, false);


                // Sections are named Slot plus the decimal slot number, such as Slot0 or Slot7.
                ini.ReadINI("Slot" + slot.ToString(), "ID", "0", ref msg);
                if (msg != "0")
                {
                    ID = msg;
                    ini.ReadINI("Slot" + slot.ToString(), "TOTAL", "0", ref msg);
                    totalMsg = Convert.ToInt16(msg, 16);
                    for (int i = 0; i < totalMsg; i++)
                    {
                        ini.ReadINI("Slot" + slot.ToString(), "C" + string.Format("{0:X2}", i), "0", ref msg);
                        configCmd[i] = msg;
                    }
                }
            }
            return totalMsg;
        }

        /// <summary>
        /// One AutoConfigStruct per slot, read back by SaveSlotAutoConfigCmd. LoadAutoConfigCmd
        /// replaces it with a new array sized by Platform.GetSlotCount before it checks the file.
        /// </summary>
        public static AutoConfigStruct[] configArr;
        /// <summary>
        /// Runs an auto-config file against the modules in the slots. It opens the slot port at
        /// 115200 baud. For each slot it reads the stored commands, checks their format, asks the
        /// module in the slot for its name, and sends the commands only when that name equals the
        /// file's ID. Each slot's result is stored in configArr and announced through
        /// EventCenter.OnAutoConfig. Returns false for an empty name or a failed port open, and
        /// otherwise whether the file exists.
        /// </summary>
        public static bool LoadAutoConfigCmd(string file)
        {
            short totalMsg = 0;
            string msg = string.Empty;
            if (file == string.Empty)
            {
                return false;
            }
            INI ini;

            short usePort = 0;

            // The PC uses port 0, and the other three named platforms use port 1. Any other
            // platform value keeps 0.
            if (Utility.OSPlatform == Platform.HardwarePlatform.PC)
            {
                usePort = 0;
            }
            else if (Utility.OSPlatform == Platform.HardwarePlatform.WINPAC)
            {
                usePort = 1;
            }
            else if (Utility.OSPlatform == Platform.HardwarePlatform.XPE)
            {
                usePort = 1;
            }
            else if (Utility.OSPlatform == Platform.HardwarePlatform.CE_XPE)
            {
                usePort = 1;
            }

            configArr = new AutoConfigStruct[Platform.GetSlotCount()];
            FileInfo fi = new FileInfo(autoConfigPath + file);
            if (fi.Exists)
            {
                try
                {
                    // The port is opened with the module-default frame settings. If the open
                    // fails, the else branch closes the port and returns false.
                    if (IOAPI.uart_Open(usePort, 115200, (byte)DATABIT.MODULE_DEFAULT, (byte)PARITY.MODULE_DEFAULT, (byte)STOPBIT.MODULE_DEFAULT) == Constant.ERR_NoError)
                    {
                        ini = new INI(autoConfigPath + file, false);
                        for (short slot = 0; slot < Platform.GetSlotCount(); slot++)
                        {
                            Thread.Sleep(20);
                            AutoConfigStruct o = new AutoConfigStruct();
                            // -1 means no status yet; after the slot is handled it becomes SLOTOK
                            // if nothing else was set.
                            o.SlotStatus = -1;
                            ini.ReadINI("Slot" + slot.ToString(), "ID", "0", ref msg);
                            if (msg != "0")
                            {
                                o.ConfigID = msg;
                                ini.ReadINI("Slot" + slot.ToString(), "TOTAL", "0", ref msg);
                                // TOTAL is parsed as hexadecimal here, matching
                                // SaveSlotAutoConfigCmd, which writes it with {0:X2}.
                                totalMsg = Convert.ToInt16(msg, 16);
                                // Each stored command is hex text: its first two digits encode its
                                // first character, the two digits before its last character encode
                                // an end character, and the last character is a type letter.
                                for (int i = 0; i < totalMsg; i++)
                                {
                                    ini.ReadINI("Slot" + slot.ToString(), "C" + string.Format("{0:X2}", i), "0", ref msg);
                                    o.ConfigCmd.Add(msg);

                                    string ErrCmd = string.Empty;
                                    string TmpCmd = string.Empty;
                                    string TmpStr = o.ConfigCmd[i];
                                    // For example, in "2401M21R" the first pair 24 is '$', the
                                    // pair 21 before the end is '!', and the type is R. An end
                                    // other than ! or > marks the slot as a format error.
                                    ErrCmd = System.Convert.ToChar(System.Convert.ToInt16(TmpStr.Substring(TmpStr.Length - 3, 2), 16)).ToString();
                                    if (ErrCmd != "!" && ErrCmd != ">")
                                    {
                                        //Discard(Drop) these commands
                                        o.SlotStatus = AutoConfig.SLOTCMDFORMATERR;
                                    }
                                    // The first character must be @, #, $, ~ or %. A format error
                                    // marks the whole slot, and because SlotStatus stays set,
                                    // later commands of the same slot also get status 4.
                                    TmpCmd = System.Convert.ToChar(System.Convert.ToInt16(TmpStr.Substring(0, 2), 16)).ToString();
                                    if ((TmpCmd != "@") && (TmpCmd != "#") && (TmpCmd != "$") && (TmpCmd != "~") && (TmpCmd != "%"))
                                    {
                                        //Discard(Drop) these commands
                                        o.SlotStatus = AutoConfig.SLOTCMDFORMATERR;
                                    }

                                    // CmdType holds the last letter; R and P drive the skipping in
                                    // the send loop below.
                                    o.CmdType.Add(TmpStr.Substring(TmpStr.Length - 1, 1));//Get last character

                                    //o.DebugCmd[i] hold command which you want to send to module,e.g. @7070000A,87068D
                                    //o.ConfigCmd[i] can be read only
                                    o.DebugCmd.Add("" + System.Convert.ToChar(System.Convert.ToInt16(TmpStr.Substring(0, 2), 16)) + "00" + TmpStr.Substring(2, TmpStr.Length - 5));   // hold command to send ,first part
                                    // For "2401M21R", the line above stores "$0001M": the decoded
                                    // first character, then "00", then the middle digits copied as
                                    // text, not decoded.
                                    o.DebugRec.Add("");  //hold response

                                    if (o.SlotStatus == AutoConfig.SLOTCMDFORMATERR)
                                    {
                                        o.CmdExecuteStatus.Add(4);
                                    }
                                    else
                                    {
                                        o.CmdExecuteStatus.Add(AutoConfig.CMDNOEXECUTE);
                                    }
                                }
                            }

                            // Platform.IsSlot decides whether a module is present. An empty slot
                            // gets SLOTLOSTIO when the file names a module for it, and SLOTOK
                            // otherwise.
                            if (Platform.IsSlot(slot))//if have module ,in port 0 of winpac or pc
                            {
                                try
                                {
                                    string ID = string.Empty;

                                    // A fresh CIO with module defaults, one retry and a 100 ms
                                    // timeout probes the slot for its module name.
                                    CIO io = new CIO();
                                    io.useBaudrate = (int)BAUDRATE.MODULE_DEFAULT;
                                    io.useDataBit = (short)DATABIT.MODULE_DEFAULT;
                                    io.useParity = (short)PARITY.MODULE_DEFAULT;
                                    io.useStopBit = (short)STOPBIT.MODULE_DEFAULT;
                                    io.netAddress = (short)MODULEADD.DEFAULT;
                                    io.retry = 1;
                                    io.useTimeout = 100;
                                    io.slotLocate = slot;
                                    io.usePort = usePort;

                                    Platform.ChangeToSlot((byte)slot);
                                    //Get module name in sloti
                                    short ret = Protocol.GetModuleName(slot, ref io);
                                    // If the name query fails, nothing below runs, so the status
                                    // stays -1 and later becomes SLOTOK.
                                    if (ret == Constant.ERR_NoError)
                                    {
                                        ID = io.module.ID;
                                        o.ScanedID = io.module.ID;

                                        // Commands are sent only when the file's ID equals the
                                        // scanned name exactly; any other name gives SLOTWRONGID,
                                        // or SLOTEMPTY when the file has no ID for this slot.
                                        if (o.ConfigID == ID)    //ID is a module name,e.g. 7017
                                        {
                                            if (totalMsg > 0)
                                            {

                                                // Set after an R-type command so that exactly one
                                                // following command is not sent.
                                                bool skipSendCmd = false;

                                                //Fill relative information in CIO structure for SendCmd function
                                                io.module.ID = ID;
                                                io.slotLocate = slot;
                                                io.usePort = usePort;
                                                // DCON sends each command singly, with checksum
                                                // off and a 200 ms timeout, overriding the 100 ms
                                                // used for the name probe.
                                                io.useProtocol = (short)INTERFACE.DCON;//不需要連續命令
                                                io.useTimeout = 200;
                                                io.useChecksum = (short)CHECKSUM.DISABLE;

                                                // i can also be advanced inside the body, so some
                                                // stored commands are passed over with no send and
                                                // no status change.
                                                for (int i = 0; i < totalMsg; i++)
                                                {
                                                    string Response = string.Empty;
                                                    short responseLen = 0;
                                                    short chktype = 0;


                                                    // Each command gets its own debug object named
                                                    // Slot_<n>_Cmd_<i>.
                                                    CmdDebug debug = new CmdDebug("Slot_" + slot.ToString() + "_Cmd_" + i.ToString());
                                                    try
                                                    {
                                                        if (!skipSendCmd)
                                                        {
                                                            Platform.ChangeToSlot((byte)slot);
                                                            // ret is reused from GetModuleName. A send that
                                                            // throws sets PORT_FAILED, a failed command, below.
                                                            ret = IOAPI.doDCONCmd(io, debug, ref responseLen, o.DebugCmd[i], ref Response, ref chktype);
                                                        }

                                                    }
                                                    catch (Exception e)
                                                    {
                                                        Console.WriteLine("SendCmd Exception " + i + "  " + o.DebugCmd[i] + "  " + skipSendCmd + "  " + e.Message);
                                                        ret = IOAPI.PORT_FAILED;
                                                    }

                                                    // A command that was not sent keeps an empty
                                                    // response and its initial status.
                                                    if (!skipSendCmd)
                                                    {
                                                        o.DebugRec[i] = Response;

                                                        // Return codes that are not listed leave the command
                                                        // status at CMDNOEXECUTE. BUSY leaves it
                                                        // unchanged on purpose.
                                                        switch (ret)
                                                        {
                                                            case IOAPI.BUSY:
                                                                break;

                                                            case Constant.ERR_NoError:
                                                                // A reply starting with ? is a rejection, and a bare
                                                                // ! with nothing after it is also a failure; any
                                                                // other reply counts as success.
                                                                if (Response.Substring(0, 1) == "?")
                                                                {
                                                                    o.CmdExecuteStatus[i] = AutoConfig.CMDFAILED;
                                                                    o.SlotStatus = AutoConfig.SLOTCMDFAIL;
                                                                }
                                                                else if (Response.Substring(0, 1) == "!" && Response.Length == 1)
                                                                {
                                                                    o.SlotStatus = AutoConfig.SLOTCMDFAIL;
                                                                    o.CmdExecuteStatus[i] = AutoConfig.CMDFAILED;
                                                                }
                                                                else
                                                                {
                                                                    o.CmdExecuteStatus[i] = AutoConfig.CMDOK;
                                                                }
                                                                break;

                                                            case IOAPI.PORT_FAILED:
                                                                o.CmdExecuteStatus[i] = AutoConfig.CMDFAILED;
                                                                o.SlotStatus = AutoConfig.SLOTCMDFAIL;
                                                                break;

                                                            case IOAPI.NO_RESPONSE:
                                                                o.CmdExecuteStatus[i] = AutoConfig.CMDNORESPONSE;
                                                                o.SlotStatus = AutoConfig.SLOTCMDFAIL;
                                                                break;

                                                            case IOAPI.CHECKSUM_ERROR:
                                                                o.CmdExecuteStatus[i] = AutoConfig.CMDCHECKSUMERROR;
                                                                o.SlotStatus = AutoConfig.SLOTCMDFAIL;
                                                                break;

                                                        }
                                                    }



                                                    // This applies from the second command onward, so
                                                    // command 0 never skips. An R command makes the next
                                                    // command unsent. At that unsent command, the R
                                                    // reply minus its first character is compared with
                                                    // the unsent command minus its first three
                                                    // characters; on a match, four more commands are
                                                    // passed over. With R at 2, command 3 is not sent,
                                                    // and on a match the loop resumes at 8. A P command
                                                    // that succeeded passes over the next two commands.
                                                    if (i > 0)
                                                    {
                                                        if (o.CmdType[i] == "R" && !skipSendCmd)
                                                        {
                                                            skipSendCmd = true;
                                                        }
                                                        else if (skipSendCmd == true)
                                                        {
                                                            skipSendCmd = false;
                                                            if (o.DebugRec[i - 1].Substring(1) == o.DebugCmd[i].Substring(3))
                                                            {
                                                                i += 4;
                                                            }
                                                        }
                                                        else if (o.CmdType[i] == "P" && !skipSendCmd)
                                                        {
                                                            if (ret == Constant.ERR_NoError)
                                                            {
                                                                i += 2;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (o.ConfigID == string.Empty)
                                            {
                                                o.SlotStatus = AutoConfig.SLOTEMPTY;
                                            }
                                            else
                                            {
                                                o.SlotStatus = AutoConfig.SLOTWRONGID;
                                            }
                                        }
                                    }
                                }
                                catch (IOException)
                                {
                                    // Only IOException is caught here. Any other exception leaves
                                    // the slot loop, is reported by the outer catch, and the port
                                    // is then closed.
                                    Console.WriteLine("Exception ccxxffgg");
                                    o.SlotStatus = AutoConfig.SLOTCMDFAIL;
                                }
                            }
                            else
                            {
                                if (o.ConfigID != string.Empty)
                                {
                                    o.SlotStatus = AutoConfig.SLOTLOSTIO;
                                }
                                else if (o.ConfigID == string.Empty)
                                {
                                    o.SlotStatus = AutoConfig.SLOTOK;
                                }
                            }

                            try
                            {
                                Thread.Sleep(20);
                                if (o.SlotStatus == -1)
                                {
                                    o.SlotStatus = AutoConfig.SLOTOK;
                                }
                                configArr[slot] = o;
                                // The event fires after the slot is stored, so handlers can read
                                // configArr[slot]. An exception from a handler is only written to
                                // the console, and the next slot still runs.
                                EventCenter.OnAutoConfig(slot, o);
                            }
                            catch (Exception e)
                            {
                                Console.WriteLine("OnAutoConfig Exception " + e.Message);
                            }
                        }
                    }
                    else
                    {
                        IOAPI.uart_Close(usePort);
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    EventCenter.Raise("Exception to load " + autoConfigPath + file + ex.Message, "Can not load auto configuration commands ");

                }
                // The port is closed after a completed run and after an exception alike.
                IOAPI.uart_Close(usePort);
            }
            // Returns true after any run on an existing file, even one stopped midway by an
            // exception.
            return fi.Exists;
        }

        /// <summary>
        /// Summarises an auto-config file without touching hardware. It builds a SYSTEM_UNIT line,
        /// a COMMENTS line and one Slot&lt;n&gt;=&lt;ID&gt; line for each slot up to
        /// Platform.GetSlotCount that has an ID. A missing file gives an empty list. An exception
        /// is reported, and the lines gathered so far are returned.
        /// </summary>
        public static List<string> LoadConfigComments(string file)
        {
            string msg = string.Empty;
            INI ini;

            List<string> configList = new List<string>();

            FileInfo fi = new FileInfo(autoConfigPath + file);
            if (fi.Exists)
            {
                try
                {
                    ini = new INI(autoConfigPath + file, false);
                    ini.ReadINI("SYSTEM", "UNIT", "0", ref msg);
                    configList.Add("SYSTEM_UNIT = " + msg);
                    ini.ReadINI("COMMENTS", "Description", "0", ref msg);
                    configList.Add("COMMENTS = " + msg);
                    for (short slot = 0; slot < Platform.GetSlotCount(); slot++)
                    {
                        Thread.Sleep(20);
                        ini.ReadINI("Slot" + slot.ToString(), "ID", "0", ref msg);
                        if (msg != "0")
                        {
                            configList.Add("Slot" + slot.ToString() + "=" + msg);
                        }
                    }
                }
                catch (Exception ex)
                {
                    EventCenter.Raise("Exception to load " + autoConfigPath + file + ex.Message, "Can not load auto configuration commands ");
                }
            }
            return configList;
        }


        /// <summary>
        /// Writes configArr into an auto-config file, autoConfig.ini when the name is empty. For
        /// each of slots 0 to 7 that holds at least one command, it writes a Slot&lt;n&gt;_Comments
        /// section from the ConfigDescrName and ConfigDescr pairs, then ID, a hex TOTAL and entries
        /// C00, C01 and so on. Null slots and slots without commands are not written. configArr
        /// must be filled first; any exception, including one from a null array, is reported
        /// through EventCenter.Raise.
        /// </summary>
        public static void SaveSlotAutoConfigCmd(string file)
        {
            if (file == string.Empty)
            {
                file = autoConfigINI;
            }
            try
            {
                INI ini = new INI(autoConfigPath + file, false);
                for (int slot = 0; slot < 8; slot++)
                {
                    if (configArr[slot] != null)
                    {
                        if (configArr[slot].ConfigCmd.Count > 0)
                        {
                            for (int i = 0; i < configArr[slot].ConfigDescrName.Count; i++)
                            {
                                ini.WriteINI("Slot" + slot.ToString() + "_Comments", configArr[slot].ConfigDescrName[i], configArr[slot].ConfigDescr[i]);
                            }
                            ini.WriteINI("Slot" + slot.ToString(), "ID", configArr[slot].ConfigID);
                            // TOTAL is two-digit hex, matching the base-16 parse in the loaders:
                            // 12 commands write 0C and entries C00 to C0B.
                            ini.WriteINI("Slot" + slot.ToString(), "TOTAL", string.Format("{0:X2}", configArr[slot].ConfigCmd.Count));
                            for (int j = 0; j < configArr[slot].ConfigCmd.Count; j++)
                            {
                                ini.WriteINI("Slot" + slot.ToString(), "C" + string.Format("{0:X2}", j), configArr[slot].ConfigCmd[j]);
                            }
                        }
                    }
                }
                ini.Save(autoConfigPath + file);
            }
            catch (Exception ex)
            {
                EventCenter.Raise("Exception to save " + autoConfigPath + file + " " + ex.Message, "SaveSlotAutoConfigCmd failed");

            }
        }

        /// <summary>
        /// Default file name for GetSlotAutoConfigCmd and SaveSlotAutoConfigCmd when they get an
        /// empty name; LoadAutoConfigCmd returns false instead.
        /// </summary>
        static string autoConfigINI = "autoConfig.ini";
        #endregion


    }
}
