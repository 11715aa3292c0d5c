/*
 * Exports, reloads and logs the command set of one I/O module, kept in the module's Modbus pool,
 * DCON pool and service-command list. SaveModbusPool and SaveDCONPool order those pools and can
 * write them as code-snippet list files and readable tables under the application folder; SortDCON
 * decides the DCON order and leaves a hasDefined flag on each entry that SaveDCONPool then reads
 * and clears as it writes. After either save, UpdateSupportIO rebuilds the supported and
 * non-supported module lists by matching module ini names against the generated files. The class
 * also opens and closes the TCP link, reloads a Modbus ini table, keeps a de-duplicated list of
 * service commands and appends hourly log files.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Collections.Generic;
namespace LANNOTRA {
    /// <summary>
    /// Holds the link settings, command pools and register lists for one module, plus the file
    /// export and logging routines that work on them. The file paths are all built from
    /// Platform.GetAppPath() and module.ID, so module.ID must be set before any save, load or log
    /// call.
    /// </summary>
    public class CIO {
        //20130607Add
        public double oneLoopTime = 0.0f;
        public bool updateFinished = false;
        public bool stopUpdate = false;
        public Int16 failedCnt = 0;
        public bool needRefresh = false;
        /* Interface */
        public Int16 useInterface;
        public Int16 netAddress;
        public Int16 slotLocate;
        /* Protocol */
        public Int16 useProtocol;
        public Int16 supportedProtocol;
        public Int16 eepSet_Protocol;
        public Int16 wantSetProtocol;
        /* Communication setting */
        public Int16 usePort;
        public Int32 useBaudrate;
        public Int16 useDataBit;
        public Int16 useParity;
        public Int16 useStopBit;
        public Int16 useChecksum;
        public string communicationParaStr;
        public Int16 parityIndex;
        /* TCP setting */
        public TcpClient tcpClient;
        public NetworkStream netStream;
        public string IP;
        public Int16 DHCP;
        public string Gateway;
        public string Mask;
        public string MAC;
        public Int32 tcpPort;
        public Int16 useTimeout;
        public Int16 delayTime;
        public Int16 retry;
        public Int16 ifDebug;
        public Int16 cmdIndex;
        public List<CIO> ruList = new List<CIO>();
        public bool isOffline;
        public bool isRemote;
        public bool isINIT;
        public Int16 TT;
        public Int16 FF;
        public Int16 CC;
        public bool wdtTimeout = false;
        public bool useTerminal = false;
        /// <summary>
        /// Per-instance timer that GetTicks reads; TLog creates its own timer instead of using this
        /// one.
        /// </summary>
        private HiPerfTimer hTimer = new HiPerfTimer();
        /// <summary>
        /// Modbus command entries that SaveModbusPool groups and writes; LoadModbusTable appends to
        /// it and never clears it.
        /// </summary>
        public ModbusCmdPool modPool = new ModbusCmdPool();
        /// <summary>
        /// DCON command entries that SortDCON orders; it relies on the index and Count members used
        /// there.
        /// </summary>
        public DCONCmdPool dconPool = new DCONCmdPool();

        public List<string> dconTitleList = new List<string>();
        public List<string> dconCmdList = new List<string>();
        public List<string> dconRecList = new List<string>();
        public bool hasDCONCmdList = false;
        /// <summary>
        /// Set by LoadModbusTable to whether the module's Modbus ini table was found.
        /// </summary>
        public bool hasModbusTable = false;
        public bool hasDCONTable = false;

        public IOStruct module = new IOStruct();

        public List<MemoryReg> diRegs = new List<MemoryReg>();
        public List<MemoryReg> doRegs = new List<MemoryReg>();
        public List<MemoryReg> aiRegs = new List<MemoryReg>();
        public List<MemoryReg> aoRegs = new List<MemoryReg>();

        /// <summary>
        /// Service commands keyed by logName; AddServiceCmd keeps one entry per name and
        /// SaveServiceCmd exports them in list order.
        /// </summary>
        public List<CmdDebug> serviceList = new List<CmdDebug>();

        /// <summary>
        /// Save ModbusCommand Pool in ini and textfile format.
        /// </summary>
        /// <param name="needUpdate">If true, a ModbusTable.txt file will output too.</param>
        /// <param name="showFile">If true, pop a notepad to show the ModbusTable.txt file after generated.</param>
        public List<ModbusReg> SaveModbusPool(bool needUpdate, bool showFile) {
            // Same path as refPath below, and the same path ReWorkFile rewrites, so the file
            // opened at the end is the last table written there.
            string modTablePath = Platform.GetAppPath() + "\\modbus\\" + module.ID + "_ModbusTable.txt";
            List<RegPair> sortedList = new List<RegPair>();
            List<RegPair> doList = new List<RegPair>();
            List<RegPair> diList = new List<RegPair>();
            List<RegPair> aiList = new List<RegPair>();
            List<RegPair> aoList = new List<RegPair>();
            List<ModbusReg> orderedModPool = new List<ModbusReg>();
            
            // Output of the code-snippet list that the update branch writes, one block of four Add
            // calls per pool entry.
            string refList = Platform.GetAppPath() + "\\modbus\\codeList\\" + module.ID + "_ModbusCmdList.ini";
            // Intermediate ini that collects register names per group; ReWorkFile reads it back
            // and then deletes it.
            string refFile = Platform.GetAppPath() + "\\modbus\\" + module.ID + "_ModbusTable.ini";

            string refPath = Platform.GetAppPath() + "\\modbus\\" + module.ID + "_ModbusTable.txt";

            INI modFile = new INI(refFile, true);

            // The two branches do different work: the update branch writes files and returns an
            // empty list, and only the other branch fills the returned ordered pool.
            if (needUpdate) {
                // Opened with append set to false, so any earlier table for this module is
                // replaced.
                StreamWriter tableWriter = new StreamWriter(refPath, false, System.Text.Encoding.Default);
                string rawAddr = string.Empty;
                //初始化表头
                tableWriter.WriteLine("#region " + module.ID);
                tableWriter.WriteLine("case " + '\"' + module.ID + '\"' + ":");
                tableWriter.WriteLine("hasCmd = false;");
                tableWriter.WriteLine("switch (cmdTitle)");
                tableWriter.WriteLine("{");
                // The list file is also overwritten, so it only holds the current pool's entries.
                StreamWriter listWriter = new StreamWriter(refList, false, System.Text.Encoding.Default);
                listWriter.WriteLine("#region " + module.ID);
                listWriter.WriteLine("case \"" + module.ID + "\":");
                foreach (ModbusReg cr in modPool) {
                    listWriter.WriteLine("titleList.Add(\"" + cr.cmdName + "\");");
                    string rtuCmd = cr.cmd;
                    // The ASCII form is the RTU text with its spaces removed behind a colon, e.g.
                    // "01 03 00 0A" becomes ":0103000A".
                    string asciiCmd = ":" + rtuCmd.Replace(" ", "");
                    listWriter.WriteLine("rtuList.Add(\"" + rtuCmd + "\");");
                    listWriter.WriteLine("asciiList.Add(\"" + asciiCmd + "\");");
                    listWriter.WriteLine("modRecList.Add(\"" + cr.rec + "\");");
                    // Standard Modbus function codes pick the register group and the
                    // reference-number offset; codes outside these cases get list and table lines
                    // but no ini entry.
                    switch (cr.funCode) {
                        case 1:
                        case 5:
                        case 15:
                            // Coil group has no offset, so refAddr 7 is stored as "00007".
                            rawAddr = string.Format("{0:D5}", cr.refAddr);

                            modFile.WriteINI("DO_Registers", cr.cmdName, rawAddr);
                            break;
                        case 3:
                        case 6:
                        case 16:
                            // Holding-register group adds 40000, so refAddr 12 is stored as
                            // "40012"; D5 pads to five digits but does not cut longer numbers.
                            rawAddr = string.Format("{0:D5}", 40000 + cr.refAddr);
                            modFile.WriteINI("AO_Registers", cr.cmdName, rawAddr);
                            break;
                        case 2:
                            // Input group adds 10000, e.g. refAddr 3 gives "10003".
                            rawAddr = string.Format("{0:D5}", 10000 + cr.refAddr);
                            modFile.WriteINI("DI_Registers", cr.cmdName, rawAddr);
                            break;
                        case 4:
                            // Input-register group adds 30000, e.g. refAddr 25 gives "30025".
                            rawAddr = string.Format("{0:D5}", 30000 + cr.refAddr);
                            modFile.WriteINI("AI_Registers", cr.cmdName, rawAddr);
                            break;
                        // Code 0x46 entries carry no address, so the ini only records their names
                        // with the value "None".
                        case 0x46:
                            modFile.WriteINI("0x46_Registers", cr.cmdName, "None");
                            break;
                    }
                    
                    // Each entry becomes a case label that sets functionCode in hex and refAddr in
                    // decimal inside the generated switch text.
                    tableWriter.WriteLine("case \"" + cr.cmdName + "\":");
                    tableWriter.WriteLine("functionCode = 0x" + cr.funCode.ToString("X") + ";");
                    tableWriter.WriteLine("refAddr = " + cr.refAddr.ToString() + ";");
                    tableWriter.WriteLine("break;");
                }
                listWriter.WriteLine("break;");
                
                listWriter.WriteLine("#endregion " + module.ID);
                listWriter.Flush();
                listWriter.Close();

                tableWriter.WriteLine("}");
                tableWriter.WriteLine("break;");
                tableWriter.WriteLine("#endregion " + module.ID);
                tableWriter.Flush();
                tableWriter.Close();

                // Must run after both writers are closed; when the ini exists it overwrites the
                // same txt path with a sorted listing and deletes the ini.
                ReWorkFile(refFile);
            } else {
                // Groups entries by function code in the same way as the update branch, keeping a
                // reference to each ModbusReg so the result is the original objects reordered.
                foreach (ModbusReg p in modPool) {
                    switch (p.funCode) {
                        case 1://read 0x01;
                        case 5://write 0x05;
                        case 15://write 0x0F;
                            RegPair DO = new RegPair();
                            DO.Key = p.cmdName;
                            DO.Val = p.refAddr;
                            DO.mod = p;
                            doList.Add(DO);
                            break;
                        case 3://read 0x03;
                        case 6://write 0x06;
                        case 16://write 0x10;
                            RegPair AO = new RegPair();
                            AO.Key = p.cmdName;
                            AO.Val = p.refAddr;
                            AO.mod = p;
                            aoList.Add(AO);
                            break;
                        case 2://read 0x02;
                            RegPair DI = new RegPair();
                            DI.Key = p.cmdName;
                            DI.Val = p.refAddr;
                            DI.mod = p;
                            diList.Add(DI);
                            break;
                        case 4://read 0x04;
                            RegPair AI = new RegPair();
                            AI.Key = p.cmdName;
                            AI.Val = p.refAddr;
                            AI.mod = p;
                            aiList.Add(AI);
                            break;
                        case 0x46:
                            RegPair x46 = new RegPair();
                            x46.Key = p.cmdName;
                            // 0x46 entries are never sorted, so their Val is only a marker and
                            // they keep pool order.
                            x46.Val = -1;
                            x46.mod = p;
                            sortedList.Add(x46);
                            break;
                    }
                }
                // Result order is 0x46 entries, then DO, DI, AO and AI groups; entries with other
                // function codes are left out of the returned list.
                if (sortedList.Count > 0) {
                    foreach (RegPair rp in sortedList)
                        orderedModPool.Add(rp.mod);
                }

                // Sorts each group by refAddr ascending; List.Sort is not stable, so entries with
                // equal addresses may swap.
                doList.Sort(delegate(RegPair x, RegPair y) { return x.Val.CompareTo(y.Val); });
                if (doList.Count > 0) {
                    foreach (RegPair rp in doList)
                        orderedModPool.Add(rp.mod);
                }

                diList.Sort(delegate(RegPair x, RegPair y) { return x.Val.CompareTo(y.Val); });
                if (diList.Count > 0) {
                    foreach (RegPair rp in diList)
                        orderedModPool.Add(rp.mod);
                }

                aoList.Sort(delegate(RegPair x, RegPair y) { return x.Val.CompareTo(y.Val); });
                if (aoList.Count > 0) {
                    foreach (RegPair rp in aoList)
                        orderedModPool.Add(rp.mod);
                }

                aiList.Sort(delegate(RegPair x, RegPair y) { return x.Val.CompareTo(y.Val); });
                if (aiList.Count > 0) {
                    foreach (RegPair rp in aiList)
                        orderedModPool.Add(rp.mod);
                }
            }
            
            // Runs in both branches, so the Modbus support lists are rebuilt even when no table
            // was written.
            UpdateSupportIO(1); //20130606, 更新支援的IO清單。
            // Opens the table path whether or not this call wrote it, so it shows whatever table
            // is already on disk.
            if (showFile) {
                System.Diagnostics.Process myProcess = new System.Diagnostics.Process();
                myProcess.StartInfo.FileName = modTablePath;
                myProcess.Start();
            }
            return orderedModPool;
        }

        /// <summary>
        /// Turns the grouped ini written by SaveModbusPool into a readable table sorted by
        /// reference number, then deletes the ini; nothing is written if the ini is missing, but
        /// the delete check still runs.
        /// </summary>
        private void ReWorkFile(string iniFile) {

            List<RegPair> _0x46List = new List<RegPair>();
            bool got_0x46 = false;
            List<RegPair> doList = new List<RegPair>();
            bool gotDO = false;
            List<RegPair> diList = new List<RegPair>();
            bool gotDI = false;
            List<RegPair> aiList = new List<RegPair>();
            bool gotAI = false;
            List<RegPair> aoList = new List<RegPair>();
            bool gotAO = false;

            string refPath = Platform.GetAppPath() + "\\modbus\\" + module.ID + "_ModbusTable.txt";

            List<string> lineStrs = new List<string>();

            // Without the ini there is nothing to sort, so the txt table on disk is left
            // untouched.
            FileInfo fileInfo = new FileInfo(iniFile);
            if (fileInfo.Exists) {
                StreamReader iniReader = new StreamReader(iniFile, System.Text.Encoding.Default);
                // Reads line by line with one flag per section; a section header turns its own
                // flag on and all others off, and later lines containing "=" are taken as
                // name=value pairs of that section.
                while (!iniReader.EndOfStream) {
                    string line = iniReader.ReadLine();
                    // The header test runs before the pair test on the same line, so the header
                    // itself is checked for "=" too and is skipped because it has none.
                    if (line.IndexOf(@"[0x46_Registers]") >= 0) {
                        got_0x46 = true;
                        gotDO = false;
                        gotDI = false;
                        gotAI = false;
                        gotAO = false;
                    }

                    if (got_0x46) {
                        // Only the name before "=" is kept for 0x46 entries, since their value is
                        // "None".
                        if (line.IndexOf("=") >= 0) {
                            string[] part0x46 = line.Split('=');
                            RegPair r46 = new RegPair();
                            r46.Key = part0x46[0];
                            r46.Val = -1;
                            _0x46List.Add(r46);
                        }
                    }
                    if (line.IndexOf(@"[DI_Registers]") >= 0) {
                        got_0x46 = false;
                        gotDI = true;
                        gotDO = false;
                        gotAI = false;
                        gotAO = false;
                    }

                    if (gotDI) {
                        if (line.IndexOf("=") >= 0) {
                            string[] partDI = line.Split('=');
                            RegPair rDI = new RegPair();
                            rDI.Key = partDI[0];
                            // Values are the five-digit decimal strings written earlier, so
                            // "40012" parses to 40012; a value that is not a number makes Convert
                            // throw.
                            rDI.Val = Convert.ToInt32(partDI[1]);
                            diList.Add(rDI);
                        }
                    }
                    if (line.IndexOf(@"[DO_Registers]") >= 0) {
                        got_0x46 = false;
                        gotDI = false;
                        gotDO = true;
                        gotAI = false;
                        gotAO = false;
                    }

                    if (gotDO) {
                        if (line.IndexOf("=") >= 0) {
                            string[] partDO = line.Split('=');
                            RegPair rDO = new RegPair();
                            rDO.Key = partDO[0];
                            rDO.Val = Convert.ToInt32(partDO[1]);
                            doList.Add(rDO);
                        }
                    }
                    if (line.IndexOf(@"[AI_Registers]") >= 0) {
                        got_0x46 = false;
                        gotDI = false;
                        gotDO = false;
                        gotAI = true;
                        gotAO = false;
                    }

                    if (gotAI) {
                        if (line.IndexOf("=") >= 0) {
                            string[] partAI = line.Split('=');
                            RegPair rAI = new RegPair();
                            rAI.Key = partAI[0];
                            rAI.Val = Convert.ToInt32(partAI[1]);
                            aiList.Add(rAI);
                        }
                    }
                    if (line.IndexOf(@"AO_Registers") >= 0) {
                        got_0x46 = false;
                        gotDI = false;
                        gotDO = false;
                        gotAI = false;
                        gotAO = true;
                    }

                    if (gotAO) {
                        if (line.IndexOf("=") >= 0) {
                            string[] partAO = line.Split('=');
                            RegPair rAO = new RegPair();
                            rAO.Key = partAO[0];
                            rAO.Val = Convert.ToInt32(partAO[1]);
                            aoList.Add(rAO);
                        }
                    }
                }
                // The reader is closed before the writer below opens, because both the ini and the
                // txt table belong to the same module folder.
                iniReader.Close();

                // Same path as the table SaveModbusPool just wrote, so the case-snippet text there
                // is replaced by this listing.
                StreamWriter tableWriter = new StreamWriter(refPath, false, System.Text.Encoding.Default);
                // 0x46 names get the placeholder address "XXXXX", e.g. "XXXXX = name".
                if (_0x46List.Count > 0) {
                    tableWriter.WriteLine("\n\n********************************[0x46_Registers]********************************");
                    foreach (RegPair rp in _0x46List)
                        tableWriter.WriteLine("XXXXX = " + rp.Key);
                }

                // Each group is sorted by its full reference number, which keeps refAddr order
                // because every value in a group shares the same offset; output order is 0x46, DO,
                // DI, AO, AI and empty groups get no header.
                doList.Sort(
                    delegate(RegPair x, RegPair y) {
                        return x.Val.CompareTo(y.Val);
                    }
                );
                if (doList.Count > 0) {
                    tableWriter.WriteLine("\n\n********************************[DO_Registers]********************************");
                    foreach (RegPair rp in doList)
                        tableWriter.WriteLine(string.Format("{0:D5}", rp.Val) + " = " + rp.Key);
                }

                diList.Sort(
                    delegate(RegPair x, RegPair y) {
                        return x.Val.CompareTo(y.Val);
                    }
                );
                if (diList.Count > 0) {
                    tableWriter.WriteLine("\n\n********************************[DI_Registers]********************************");
                    foreach (RegPair rp in diList)
                        tableWriter.WriteLine(string.Format("{0:D5}", rp.Val) + " = " + rp.Key);
                }

                aoList.Sort(
                    delegate(RegPair x, RegPair y) {
                        return x.Val.CompareTo(y.Val);
                    }
                );
                if (aoList.Count > 0) {
                    tableWriter.WriteLine("\n\n********************************[AO_Registers]********************************");
                    foreach (RegPair rp in aoList)
                        tableWriter.WriteLine(string.Format("{0:D5}", rp.Val) + " = " + rp.Key);
                }

                aiList.Sort(
                    delegate(RegPair x, RegPair y) {
                        return x.Val.CompareTo(y.Val);
                    }
                );
                if (aiList.Count > 0) {
                    tableWriter.WriteLine("\n\n********************************[AI_Registers]********************************");
                    foreach (RegPair rp in aiList)
                        tableWriter.WriteLine(string.Format("{0:D5}", rp.Val) + " = " + rp.Key);
                }

                tableWriter.Flush();
                tableWriter.Close();
            }

            // The ini is removed after use, so each update starts from a fresh INI file.
            FileInfo delFileInfo = new FileInfo(iniFile);
            if (delFileInfo.Exists)
                delFileInfo.Delete();
        }

        /// <summary>
        /// Save DCONCommand Pool in ini and textfile format.
        /// </summary>
        /// <param name="needUpdate">If true, a DCONCmdTable.txt file will output too.</param>
        /// <param name="showFile">If true, pop a notepad to show the DCONCmdTable.txt file after generated.</param>
        public List<DCONReg> SaveDCONPool(bool needUpdate, bool showFile) {
            //20130117, DCONPool Reordered.
            bool allowWDT = false;
            // Set from the MODULE_PROTOCOL entries in the first pass; the last such entry seen
            // decides it.
            bool allowProtocol = false;


            string refList = Platform.GetAppPath() + "\\dcon\\codeList\\" + module.ID + "_DCONCmdList.ini";
            string refFile = Platform.GetAppPath() + "\\dcon\\" + module.ID + "_DCONCmdTable.txt";

            // Counts entries actually written, shown in the closing region line next to the pool
            // size in the opening line.
            int cnt = 0;

            // SortDCON runs on every call, resetting and re-setting hasDefined on all pool entries
            // even when needUpdate is false.
            List<DCONReg> dCONPool = SortDCON();

            // Output order is the three fixed identity commands, other accepted commands, the
            // protocol pair, the remaining accepted commands, then the watchdog block.
            if (needUpdate) {
                StreamWriter listWriter = new StreamWriter(refList, false, System.Text.Encoding.Default);
                StreamWriter tableWriter = new StreamWriter(refFile, false, System.Text.Encoding.Default);
                // The count here is the sorted pool size, which can differ from the saved count
                // written at the end.
                listWriter.WriteLine("#region " + module.ID + " // cmd count = " + dCONPool.Count);
                listWriter.WriteLine("case \"" + module.ID + "\":");

                listWriter.WriteLine("io.dconTitleList.Add(\"GET_MODULE_NAME\");");
                listWriter.WriteLine("io.dconCmdList.Add(\"$00M\");");
                // The expected reply embeds module.ID, e.g. ID "X" gives "!00X".
                listWriter.WriteLine("io.dconRecList.Add(\"" + string.Format("!00{0}", module.ID) + "\");");
                tableWriter.WriteLine(formatStr("$00M", 16, "=> ") + "GET_MODULE_NAME");

                listWriter.WriteLine("io.dconTitleList.Add(\"GET_MODULE_FIRMWARE\");");
                listWriter.WriteLine("io.dconRecList.Add(\"" + string.Format("!00{0}", module.Firmware) + "\");");
                listWriter.WriteLine("io.dconCmdList.Add(\"$00F\");");
                tableWriter.WriteLine(formatStr("$00F", 16, "=> ") + "GET_MODULE_FIRMWARE");

                listWriter.WriteLine("io.dconTitleList.Add(\"GET_MODULE_CONFIG\");");
                listWriter.WriteLine("io.dconCmdList.Add(\"$002\");");
                // Each of netAddress, TT, CC and FF is written as two hex digits in that order,
                // e.g. 1, 0x40, 0x09, 0 gives "!01400900".
                listWriter.WriteLine("io.dconRecList.Add(\"" + string.Format("!{0:X2}{1:X2}{2:X2}{3:X2}", this.netAddress, this.TT, this.CC, this.FF) + "\");");
                tableWriter.WriteLine(formatStr("$002", 16, "=> ") + "GET_MODULE_CONFIG");

                // Accounts for the three fixed entries written above.
                cnt += 3;
                // First pass: clears hasDefined on entries already handled here so the second pass
                // skips them; only SET_MODULE_CONFIG is written in this pass, and regardless of
                // its recStatus.
                foreach (DCONReg dr in dCONPool) {
                    if (dr.cmdName == "GET_MODULE_NAME") {
                        dr.hasDefined = false;
                        continue;
                    }
                    if (dr.cmdName == "GET_MODULE_FIRMWARE") {
                        dr.hasDefined = false;
                        continue;
                    }
                    if (dr.cmdName == "GET_MODULE_CONFIG") {
                        dr.hasDefined = false;
                        continue;
                    }
                    if (dr.cmdName == "SET_MODULE_CONFIG") {
                        listWriter.WriteLine("io.dconTitleList.Add(\"" + dr.cmdName + "\");");
                        listWriter.WriteLine("io.dconCmdList.Add(\"" + dr.cmd + "\");");
                        listWriter.WriteLine("io.dconRecList.Add(\"" + dr.rec + "\");");
                        tableWriter.WriteLine(formatStr(dr.cmd, 16, "=> ") + dr.cmdName);
                        cnt++;
                        dr.hasDefined = false;
                        continue;
                    }
                    // A protocol entry with a clean status is dropped from the second pass and
                    // replaced by the fixed pair below; one with an error keeps its flag and is
                    // then rejected by the status test in the second pass.
                    if (dr.cmdName.IndexOf("MODULE_PROTOCOL") >= 0) {
                        if (dr.recStatus == "No Error") {
                            allowProtocol = true; //20130117, Protocol Flag Raised.
                            dr.hasDefined = false;
                        }
                        else {
                            allowProtocol = false;
                            dr.hasDefined = true;
                        }
                    }
                }
                // The fixed pair replaces whatever protocol commands the pool held.
                if (allowProtocol) {
                    listWriter.WriteLine("io.dconTitleList.Add(\"GET_MODULE_PROTOCOL\");");
                    listWriter.WriteLine("io.dconCmdList.Add(\"$00P\");");
                    // Both values are written as decimal, e.g. useProtocol 1 and supportedProtocol
                    // 3 give "!0013".
                    listWriter.WriteLine("io.dconRecList.Add(\"" + string.Format("!00{0}{1}", this.useProtocol, this.supportedProtocol) + "\");");
                    tableWriter.WriteLine(formatStr("$00P", 16, "=> ") + "GET_MODULE_PROTOCOL");

                    listWriter.WriteLine("io.dconTitleList.Add(\"SET_MODULE_PROTOCOL\");");
                    listWriter.WriteLine("io.dconCmdList.Add(\"$00P1\");");
                    listWriter.WriteLine("io.dconRecList.Add(\"!00\");");
                    tableWriter.WriteLine(formatStr("$00P1", 16, "=> ") + "SET_MODULE_PROTOCOL");

                    cnt += 2;
                }

                // Second pass: visits only entries still flagged, which after SortDCON and the
                // first pass are the ones not yet written.
                foreach (DCONReg dr in dCONPool) {
                    if (!dr.hasDefined)
                        continue;
                    // Watchdog entries are never written one by one; any one of them turns on the
                    // fixed five-command block below.
                    if (dr.cmdName.IndexOf("WDT") >= 0
                        || dr.cmdName.IndexOf("HOST_OK") >= 0) {
                        allowWDT = true; //20130117, WDT Flag Raised.
                        dr.hasDefined = false;
                    } else {
                        // Only entries whose recorded status is "No Error" are exported; others
                        // keep their flag and are skipped.
                        if (dr.recStatus == "No Error") {
                            listWriter.WriteLine("io.dconTitleList.Add(\"" + dr.cmdName + "\");");
                            listWriter.WriteLine("io.dconCmdList.Add(\"" + dr.cmd + "\");");
                            listWriter.WriteLine("io.dconRecList.Add(\"" + dr.rec + "\");");
                            tableWriter.WriteLine(formatStr(dr.cmd, 16, "=> ") + dr.cmdName);
                            cnt++;
                            dr.hasDefined = false;
                        }
                        else {
                            dr.hasDefined = true;
                            continue;
                        }
                    }
                }
                // Adds five fixed watchdog commands, counted by the +5 below, whenever the pool
                // had any WDT or HOST_OK entry.
                if (allowWDT) {
                    listWriter.WriteLine("io.dconTitleList.Add(\"GET_WDT_TIMER_ENABLE\");");
                    listWriter.WriteLine("io.dconCmdList.Add(\"~002\");");
                    listWriter.WriteLine("io.dconRecList.Add(\"!00FA\");");
                    tableWriter.WriteLine(formatStr("~002", 16, "=> ") + "GET_WDT_TIMER_ENABLE");

                    listWriter.WriteLine("io.dconTitleList.Add(\"SET_WDT_TIMER_ENABLE\");");
                    listWriter.WriteLine("io.dconCmdList.Add(\"~0030FA\");");
                    listWriter.WriteLine("io.dconRecList.Add(\"!00\");");
                    tableWriter.WriteLine(formatStr("~0030FA", 16, "=> ") + "SET_WDT_TIMER_ENABLE");

                    listWriter.WriteLine("io.dconTitleList.Add(\"READ_WDT_STATUS\");");
                    listWriter.WriteLine("io.dconCmdList.Add(\"~000\");");
                    listWriter.WriteLine("io.dconRecList.Add(\"!0000\");");
                    tableWriter.WriteLine(formatStr("~000", 16, "=> ") + "READ_WDT_STATUS");

                    listWriter.WriteLine("io.dconTitleList.Add(\"CLEAR_WDT_ALARM\");");
                    listWriter.WriteLine("io.dconCmdList.Add(\"~001\");");
                    listWriter.WriteLine("io.dconRecList.Add(\"!00\");");
                    tableWriter.WriteLine(formatStr("~001", 16, "=> ") + "CLEAR_WDT_ALARM");

                    listWriter.WriteLine("io.dconTitleList.Add(\"HOST_OK\");");
                    listWriter.WriteLine("io.dconCmdList.Add(\"~**\");");
                    tableWriter.WriteLine(formatStr("~**", 16, "=> ") + "HOST_OK");

                    listWriter.WriteLine("io.dconRecList.Add(\"\");"); //No response for cmd "~**".

                    cnt += 5;
                }

                // The generated block ends by setting hasDCONCmdList on the object it targets.
                listWriter.WriteLine("io.hasDCONCmdList = true;");
                listWriter.WriteLine("break;");
                listWriter.WriteLine("#endregion " + module.ID + " //save count = " + cnt.ToString());
                listWriter.Flush();
                listWriter.Close();
                tableWriter.Flush();
                tableWriter.Close();
                // Support lists for DCON are rebuilt only when files were written.
                UpdateSupportIO(0); //20130606, 更新支援的IO清單。
            }
            
            // Opens the table path whether or not this call rewrote it.
            if (showFile) {
                System.Diagnostics.Process myProcess = new System.Diagnostics.Process();
                myProcess.StartInfo.FileName = refFile;
                myProcess.Start();
            }
            // Returns the sorted pool; after an update pass most written entries have hasDefined
            // cleared, and rejected ones still have it set.
            return dCONPool;
        }

        /// <summary>
        /// Pads the command to a fixed column and appends the separator, e.g. "$00M" with length 16
        /// becomes "$00M" plus 12 spaces and "=&gt; "; a longer command is left unpadded.
        /// </summary>
        private string formatStr(string raw, int length, string seperator) {
            return raw.PadRight(length, ' ') + seperator;
        }

        /// <summary>
        /// Save the DCONCmdTable after reordered by priority.
        /// Priority :
        /// Output Commands ("OUTPUT_ALL_DO", "OUTPUT_CURRENT_VALUE", "OUTPUT_LATCHED_STATUS")
        /// >> GET_XXX_Commands, SET_XXX_Commands, READ_XXX_Commands, and else.
        /// </summary>
        private List<DCONReg> SortDCON() {
            // Orders the DCON pool into a new list: OUTPUT commands each followed by a matching
            // GET or READ, leftover OUTPUT, SET pairs, leftover SET, CLEAR pairs, leftover CLEAR,
            // leftover READ, leftover GET, other names, then watchdog names. hasDefined marks
            // "already placed" here, and every entry in the result ends with it set.
            List<DCONReg> setCmdPool = new List<DCONReg>();
            List<DCONReg> getCmdPool = new List<DCONReg>();
            List<DCONReg> readCmdPool = new List<DCONReg>();
            List<DCONReg> optCmdPool = new List<DCONReg>();
            List<DCONReg> clrCmdPool = new List<DCONReg>();
            List<DCONReg> otherCmdPool = new List<DCONReg>();
            List<DCONReg> wdtPool = new List<DCONReg>();
            List<DCONReg> orderedPool = new List<DCONReg>();

            // An empty pool returns an empty list.
            if (dconPool.Count > 0) {
                for (int i = 0; i < dconPool.Count; i++) {
                    DCONReg dr = dconPool[i];
                    // Clears the flag first so the placed-or-not tests below start fresh on every
                    // call.
                    dr.hasDefined = false;
                    // The bucket is chosen by the text before the first underscore, e.g.
                    // "SET_ALL_DO" goes to the SET bucket.
                    string[] part = dr.cmdName.Split('_');
                    // Watchdog names go straight to the last group already flagged, so the pairing
                    // loops below never pick them.
                    if (dr.cmdName.IndexOf("WDT") >= 0 || dr.cmdName.IndexOf("HOST_OK") >= 0) {
                        dr.hasDefined = true;
                        wdtPool.Add(dr);
                    } else {
                        // Entries with a recorded error are left out of the result, except
                        // GET_MODULE_NAME, which is kept whatever its status.
                        if (dr.cmdName == "GET_MODULE_NAME" || dr.recStatus == "No Error") {
                            switch (part[0]) {
                                case "GET":
                                    getCmdPool.Add(dr);
                                    break;
                                case "SET":
                                    setCmdPool.Add(dr);
                                    break;
                                case "READ":
                                    readCmdPool.Add(dr);
                                    break;
                                case "OUTPUT":
                                    optCmdPool.Add(dr);
                                    break;
                                case "CLEAR":
                                    clrCmdPool.Add(dr);
                                    break;
                                default:
                                    otherCmdPool.Add(dr);
                                    break;
                            }
                        }
                    }
                }

                // A command is paired with a GET or READ that has the same suffix; the cut keeps
                // the leading underscore on both sides, e.g. "OUTPUT_ALL_DO" and "GET_ALL_DO" both
                // give "_ALL_DO".
                if (optCmdPool.Count > 0) {
                    foreach (DCONReg opt in optCmdPool) {
                        string header = opt.cmdName.Substring(6); //"OUTPUT_"
                        foreach (DCONReg get in getCmdPool) {
                            string body = get.cmdName.Substring(3); //"GET_"
                            // A GET already placed by an earlier command is skipped, so each GET
                            // or READ is paired at most once.
                            if (body != header || get.hasDefined)
                                continue;
                            // Once the command is placed it takes no second partner, so a matching
                            // GET is chosen over a matching READ.
                            if (!opt.hasDefined) {
                                opt.hasDefined = true;
                                orderedPool.Add(opt);
                                get.hasDefined = true;
                                orderedPool.Add(get);
                            }
                        }
                        foreach (DCONReg read in readCmdPool) {
                            string body = read.cmdName.Substring(4); //"READ_"
                            if (body != header || read.hasDefined)
                                continue;
                            if (!opt.hasDefined) {
                                opt.hasDefined = true;
                                orderedPool.Add(opt);
                                read.hasDefined = true;
                                orderedPool.Add(read);
                            }
                        }
                    }
                }
                // OUTPUT commands with no partner are appended right after the OUTPUT pairs.
                if (optCmdPool.Count > 0) {
                    foreach (DCONReg opt in optCmdPool) {
                        if (!opt.hasDefined) {
                            opt.hasDefined = true;
                            orderedPool.Add(opt);
                        }
                    }
                }

                // SET commands pair the same way; Substring(3) turns "SET_X" into "_X" to match
                // "GET_X" or "READ_X".
                if (setCmdPool.Count > 0) {
                    foreach (DCONReg set in setCmdPool) {
                        string header = set.cmdName.Substring(3); //"SET_"
                        foreach (DCONReg get in getCmdPool) {
                            string body = get.cmdName.Substring(3); //"GET_"
                            if (body != header || get.hasDefined)
                                continue;
                            if (!set.hasDefined) {
                                set.hasDefined = true;
                                orderedPool.Add(set);
                                get.hasDefined = true;
                                orderedPool.Add(get);
                            }
                        }
                        foreach (DCONReg read in readCmdPool) {
                            string body = read.cmdName.Substring(4); //"READ_"
                            if (body != header || read.hasDefined)
                                continue;
                            if (!set.hasDefined) {
                                set.hasDefined = true;
                                orderedPool.Add(set);
                                read.hasDefined = true;
                                orderedPool.Add(read);
                            }
                        }
                    }
                }
                if (setCmdPool.Count > 0) {
                    foreach (DCONReg set in setCmdPool) {
                        if (!set.hasDefined) {
                            set.hasDefined = true;
                            orderedPool.Add(set);
                        }
                    }

                }

                // CLEAR uses Substring(5) so "CLEAR_X" gives "_X" as well.
                if (clrCmdPool.Count > 0) {
                    foreach (DCONReg clr in clrCmdPool) {
                        string header = clr.cmdName.Substring(5); //"CLEAR_"
                        foreach (DCONReg get in getCmdPool) {
                            string body = get.cmdName.Substring(3); //"GET_"
                            if (body != header || get.hasDefined)
                                continue;
                            if (!clr.hasDefined) {
                                
                                clr.hasDefined = true;
                                orderedPool.Add(clr);
                                get.hasDefined = true;
                                orderedPool.Add(get);
                            }
                        }
                        foreach (DCONReg read in readCmdPool) {
                            string body = read.cmdName.Substring(4); //"READ_"
                            if (body != header || read.hasDefined)
                                continue;
                            if (!clr.hasDefined) {
                                clr.hasDefined = true;
                                orderedPool.Add(clr);
                                read.hasDefined = true;
                                orderedPool.Add(read);
                            }
                        }
                    }
                }
                if (clrCmdPool.Count > 0) {
                    foreach (DCONReg clr in clrCmdPool) {
                        if (!clr.hasDefined) {
                            clr.hasDefined = true;
                            orderedPool.Add(clr);
                        }
                    }
                }

                // READ and GET commands not taken by any pairing come after all pairs, READ first.
                if (readCmdPool.Count > 0) {
                    foreach (DCONReg read in readCmdPool) {
                        if (!read.hasDefined) {
                            read.hasDefined = true;
                            orderedPool.Add(read);
                        }
                    }
                }

                if (getCmdPool.Count > 0) {
                    foreach (DCONReg get in getCmdPool) {
                        if (!get.hasDefined) {
                            get.hasDefined = true;
                            orderedPool.Add(get);
                        }
                    }
                }

                // The default and watchdog groups come last, flagged like the others, so
                // SaveDCONPool writes them too.
                if (otherCmdPool.Count > 0) {
                    foreach (DCONReg other in otherCmdPool) {
                        other.hasDefined = true;
                        orderedPool.Add(other);
                    }
                }

                // Watchdog entries were flagged when bucketed, so they are added unchanged.
                if (wdtPool.Count > 0) {
                    foreach (DCONReg wdt in wdtPool) {
                        orderedPool.Add(wdt);
                    }
                }
            }
            return orderedPool;
        }

        /// <summary>
        /// Load ModbusCommand From FileName.ini; Command with Cmd and Rec will be loaded in a pair.
        /// </summary>
        public bool LoadModbusTable() {
            // Reads the ini as fixed five-line records: a bracketed name line, then function code,
            // sub-code and address lines, and a fifth line that is not used.
            string refPath = Platform.GetAppPath() + "\\modbus\\" + module.ID + "_ModbusTable.ini";
            List<string> cmdString = new List<string>();
            FileInfo fileInfo = new FileInfo(refPath);
            if (fileInfo.Exists) {
                hasModbusTable = true;
                StreamReader fileOpen = new StreamReader(refPath, System.Text.Encoding.Default);
                while (!fileOpen.EndOfStream) {
                    string newLine = fileOpen.ReadLine();
                    cmdString.Add(newLine);
                }
                fileOpen.Close();
                // The line count must be a multiple of five, since each step reads lines i to i+3.
                if (cmdString.Count > 0) {
                    for (int i = 0; i < cmdString.Count; i += 5) {
                        ModbusReg newMod = new ModbusReg();
                        // Strips the first and last character, e.g. "[READ_AI]" gives "READ_AI".
                        newMod.cmdName = cmdString[i].Substring(1, cmdString[i].Length - 2);
                        string[] Code = cmdString[i + 1].Split('=');
                        // Values after "=" are parsed as hex, e.g. "=10" gives 16.
                        newMod.funCode = Convert.ToUInt16(Code[1], 16);
                        string[] subCode = cmdString[i + 2].Split('=');
                        newMod.subCode = Convert.ToUInt16(subCode[1], 16);
                        string[] Addr = cmdString[i + 3].Split('=');
                        // The address is hex too, so "=0A" gives refAddr 10.
                        newMod.refAddr = Convert.ToUInt16(Addr[1], 16);
                        newMod.hasRecorded = true;

                        // Entries are appended, so loading twice puts duplicates in modPool.
                        modPool.Add(newMod);
                    }
                }
            } else {
                hasModbusTable = false;
            }
            return hasModbusTable;
        }

        /// <summary>
        /// Open an interface if using TCP format, set timeout as a negative value.
        /// </summary>
        public bool OpenTCP() {
            // Only interface 1 opens a socket; any other value returns false without touching
            // tcpClient.
            bool sta;
            if (useInterface == 1) {
                try {
                    tcpClient = new TcpClient();
                    // Connect blocks until the host answers or the attempt fails with an
                    // exception.
                    tcpClient.Connect(IP, tcpPort);
                    netStream = tcpClient.GetStream();
                    // Short pause after getting the stream before the caller starts using it.
                    System.Threading.Thread.Sleep(10);
                    sta = true;
                } catch (System.IO.IOException) {
                    sta = false;
                } catch (SocketException) {
                    // A refused or unreachable host: the client is closed again.
                    tcpClient.Close();
                    sta = false;
                }
            } else {
                sta = false;
            }
            return sta;
        }

        /// <summary>
        /// Passes through to the per-instance timer.
        /// </summary>
        public double GetTicks() {
            return hTimer.GetTicks();
        }

        /// <summary>
        /// Close interface if using TCP format.
        /// </summary>
        public void CloseTCP() {
            // Closes only for interface 1 and assumes OpenTCP has created both client and stream.
            if (useInterface == 1) {
                tcpClient.Close();
                netStream.Close();
            }
        }

        /// <summary>
        /// 取得特殊指令表。
        /// </summary>
        /// <param name="cmdName">name of the command to find</param>
        /// <param name="data">returns the found command</param>
        public bool GetServiceCmd(string cmdName, ref CmdDebug data) {
            // Linear search for the first entry whose logName equals cmdName; data is left
            // unchanged when nothing matches.
            bool found = false;
            if (serviceList.Count > 0) {
                foreach (CmdDebug cmd in serviceList) {
                    if (cmd.logName == cmdName) {
                        data = cmd;
                        found = true;
                        break;
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// 加入特殊指令。
        /// </summary>
        public bool AddServiceCmd(CmdDebug newCmd) {
            bool exists = false;
            CmdDebug cmpCmd = new CmdDebug("");
            // The throwaway command only gives the ref parameter a value.
            exists = GetServiceCmd(newCmd.logName, ref cmpCmd);
            if (!exists)
                serviceList.Add(newCmd);
            // Returns true when the name already existed, which means nothing was added.
            return exists;
        }

        /// <summary>
        /// 儲存特殊指令表到檔案。
        /// </summary>
        /// <param name="path">檔案路徑</param>
        /// <param name="file">指令表檔名</param>
        /// <param name="id">project指令表的寫入ID</param>
        public void SaveServiceCmd(string path, string file, string id) {
            // Builds the generated code lines and the CSV rows in memory and writes them after the
            // loop.
            List<string> memoRec = new List<string>();
            List<string> tempFile = new List<string>();
            // Both files are truncated on every call, so protocol 0 leaves them empty.
            StreamWriter saveCSV = new StreamWriter(path + file, false, System.Text.Encoding.Default);
            StreamWriter codeWriter = new StreamWriter(path + id + ".cs", false, System.Text.Encoding.Default);
            if (useProtocol == 0) {
            } else if (useProtocol == 1) {
                // CSV header row; 0x46 rows have four columns and the others six.
                memoRec.Add("Command Name,Command Type,Command,Response,Function Code, Referent Address");

                tempFile.Add("#region " + id);
                tempFile.Add("case \"" + id + "\":");
                tempFile.Add("hasCmd = false; ");
                tempFile.Add("switch (cmdTitle) ");
                tempFile.Add("{");

                if (serviceList.Count > 0) {
                    foreach (CmdDebug cmdD in serviceList) {
                        tempFile.Add("case \"" + cmdD.logName + "\":");
                        // The command is a space-separated hex byte string; token 1 is the
                        // function code and tokens 2 and 3 the address bytes.
                        string[] part = cmdD.cmd.Split(' ');
                        string rawCmd = string.Empty;
                        // Drops the last two tokens, e.g. "01 03 00 0A 00 01 A4 09" gives "01 03
                        // 00 0A 00 01".
                        for (int i = 0; i < part.Length - 2; i++)
                            if (i == part.Length - 3) rawCmd += part[i];
                            else rawCmd += part[i] + " ";
                        // Code 46 uses token 2 alone as a hex address and writes no code or
                        // address columns to the CSV.
                        if (part[1] == "46") {
                            tempFile.Add("functionCode = 0x" + part[1] + ";");
                            tempFile.Add("refAddr = 0x" + part[2] + ";");
                            tempFile.Add("rawCmd = \"" + rawCmd + "\";");
                            memoRec.Add(cmdD.logName + "," + cmdD.cmdType + "," + cmdD.cmd + "," + cmdD.rec);
                        } else {
                            tempFile.Add("functionCode = 0x" + part[1] + ";");
                            // Joins tokens 2 and 3 as hex and adds one, e.g. "00" and "0A" give
                            // 0x000A + 1 = 11.
                            tempFile.Add("refAddr = " + (Convert.ToUInt16(part[2] + part[3], 16) + 1) + ";");
                            tempFile.Add("rawCmd = \"" + rawCmd + "\";");
                            memoRec.Add(cmdD.logName + "," + cmdD.cmdType + "," + cmdD.cmd + "," + cmdD.rec + "," + part[1] + "," + ((Convert.ToUInt16(part[2] + part[3], 16)) + 1));
                        }

                        tempFile.Add("break;");
                    }
                }
                tempFile.Add("}");
                tempFile.Add("break;");
                tempFile.Add("#endregion " + id);

                foreach (string s in tempFile) {
                    codeWriter.WriteLine(s);
                }
                foreach (string s in memoRec) {
                    saveCSV.WriteLine(s);
                }
            }
            // Writers are closed outside the protocol test, so the files exist even when nothing
            // was written.
            codeWriter.Flush();
            codeWriter.Close();
            saveCSV.Flush();
            saveCSV.Close();
        }

        /// <summary>
        /// Path of the last log written; TLog and LogProtocol share it and the writer.
        /// </summary>
        private string logFile = string.Empty;
        private StreamWriter wLog;
        public void TLog(string eventStr) {
            // Month, day and hour without padding, so each hour gets its own file.
            string timeStr = System.DateTime.Now.Month.ToString() + "_" + System.DateTime.Now.Day.ToString() + "_" + System.DateTime.Now.Hour.ToString();
            string logName = Platform.GetAppPath() + "//log_report//" + module.ID + "_Log_" + timeStr + ".txt";
            string logMsg = string.Empty;
            try {
                if (logName != logFile) {
                    logFile = logName;
                }
                // A new append-mode writer per call, closed right after the single line is
                // written.
                wLog = new StreamWriter(logFile, true, System.Text.Encoding.Default);
                if (wLog != null) {
                    HiPerfTimer hpTimer = new HiPerfTimer();
                    string Msg = hpTimer.TimeStamp();
                    logMsg = Msg + "-> " + eventStr;
                    // The line is stamped with the wall-clock time; the timer stamp only ends up
                    // in logMsg, which is printed on IO errors.
                    wLog.WriteLine(System.DateTime.Now.ToLongTimeString() + "-> " + eventStr);
                }
                wLog.Close();
            } catch (System.IO.IOException eri) {
                // IO errors are reported to the console and the event is dropped.
                Console.WriteLine("ei0 {0}", eri.Message);
                Console.WriteLine("ei file = {0}", logName);
                Console.WriteLine("ei msg = {0}", logMsg);
            }
        }
        public void LogProtocol(string eventStr) {
            string timeStr = System.DateTime.Now.Month.ToString() + "_" + System.DateTime.Now.Day.ToString() + "_" + System.DateTime.Now.Hour.ToString();
            // Same hourly scheme but named by the current protocol text; useProtocol must be a
            // valid index into Var.protocolStr.
            string logName = Platform.GetAppPath() + "//log_report//" + module.ID + "_" + Var.protocolStr[useProtocol] + "_" + timeStr + ".txt";
            string logMsg = string.Empty;
            try {
                if (logName != logFile) {
                    logFile = logName;
                }
                // Writes the event text as given, with no time stamp.
                wLog = new StreamWriter(logFile, true, System.Text.Encoding.Default);
                if (wLog != null) {
                    wLog.WriteLine(eventStr);
                }
                wLog.Close();
            } catch (System.IO.IOException eri) {
                Console.WriteLine("ei0 {0}", eri.Message);
                Console.WriteLine("ei file = {0}", logName);
                Console.WriteLine("ei msg = {0}", logMsg);
            }
        }

        /// <summary>
        /// 用途 :Save Supported List And ModuleName Table.
        /// Condition :
        /// ~Save current supported I/O into SupportList.txt;
        /// ~Save NonSupport I/O lists into NonSupportList.txt.
        /// </summary>
        private void UpdateSupportIO(int protocol) {
            // Module ini names come from the shared module folder; the generated files are looked
            // up in the DCON or Modbus folder.
            string ModuleINIPath = Platform.GetAppPath() + "\\system\\module\\";
            string supportPath = Platform.GetAppPath() + "\\";
            string product = string.Empty;
            // Protocol values below 1 select DCON and all others Modbus.
            if (protocol < 1) {
                //DCON
                supportPath += "dcon\\";
                product = "dcon_";
            } else {
                //modbus
                supportPath += "modbus\\";
                product = "modbus_";
            }
            List<string> ModList = new List<string>();
            List<string> IOList = new List<string>();
            List<string> nonSupport = new List<string>();
            List<string> Support = new List<string>();
            // Bare file names of each folder; a missing folder gives an empty list.
            ModList = FileNameList(ModuleINIPath);
            IOList = FileNameList(supportPath);
            bool Block = false;
            string modName = string.Empty;
            string[] IONameList;
            string prefix;
            bool listed;
            // A module is supported when some file in the protocol folder has its name before the
            // first underscore equal to the ini's base name, e.g. "X.ini" matches
            // "X_DCONCmdTable.txt".
            foreach (string mod in ModList) {
                string[] iniList = mod.Split('.');
                // Only names with exactly one dot and an ini extension count, any case; other
                // files are skipped.
                if (iniList.Length == 2 && iniList[1].ToLower() == "ini") {
                    modName = iniList[0];
                    Block = false;
                    foreach (string IO in IOList) {
                        IONameList = IO.Split('_');
                        if (modName == IONameList[0]) {
                            listed = false;
                            foreach (string name in Support) {
                                if (name == modName) {
                                    listed = true;
                                    break;
                                }
                            }
                            // Support is kept free of duplicates, and Block stops the module from
                            // being checked against the non-supported list.
                            if (!listed) {
                                Support.Add(modName);
                                Block = true;
                            }
                        }
                    }
                } else
                    Block = true;
                // An ini module with no generated file is listed as non-supported only when its
                // name prefix is not in the list below.
                if (!Block) {
                    // Needs a name of at least two characters; "PDS" is tested on the whole name.
                    prefix = modName.Substring(0, 2);
                    // DCON accepts fewer prefixes than Modbus; "87" and "97" are only excluded on
                    // the Modbus side.
                    if (protocol <1) {
                        if (prefix != "80"
                                        && prefix != "ET" && prefix != "iP"
                                        && prefix != "84" && prefix != "88"
                                        && prefix!= "8K"  && prefix != "81"
                                        && prefix != "91" && prefix != "WD"
                                        && prefix != "US" && prefix != "RU"
                                        && !modName.StartsWith("PDS"))
                    nonSupport.Add(modName);
                    } else {
                        if (prefix != "80" && prefix != "87" && prefix != "97"
                                        && prefix != "ET" && prefix != "iP"
                                        && prefix != "84" && prefix != "88"
                                        && prefix!= "8K"  && prefix != "81"
                                        && prefix != "91" && prefix != "WD"
                                        && prefix != "US" && prefix != "RU"
                                        && !modName.StartsWith("PDS"))
                    nonSupport.Add(modName);
                    }
                }
            }
            // Both lists are rewritten in full on every call; an empty list leaves an empty file.
            StreamWriter supportWriter = new StreamWriter(supportPath + product + "SupportList.txt", false, System.Text.Encoding.Default);
            if (Support.Count > 0) {
                foreach (string str in Support)
                    supportWriter.WriteLine(str);
            }
            StreamWriter nonSupportWriter = new StreamWriter(supportPath + product + "NonSupportList.txt", false, System.Text.Encoding.Default);
            if (nonSupport.Count > 0) {
                foreach (string str in nonSupport)
                    nonSupportWriter.WriteLine(str);
            }
            supportWriter.Flush();
            supportWriter.Close();
            nonSupportWriter.Flush();
            nonSupportWriter.Close();
        }

        /// <summary>
        /// Generic in-place quicksort over an inclusive index range.
        /// </summary>
        public static class Helper {
            public static void QuickSort<T>(ref T[] array, int left, int right)
                where T : IComparable<T> {
                int i = left;
                int j = right;
                // Pivot is the middle element of the range, e.g. left 0 and right 9 give index 4.
                T pivot = array[(left + right) / 2];
                while (i <= j) {
                    while (array[i].CompareTo(pivot) < 0) i++;
                    while (array[j].CompareTo(pivot) > 0) j--;
                    // Swaps out-of-place pairs and moves both indexes past them, so the loop ends
                    // when they cross.
                    if (i <= j) Swap(ref array[i++], ref array[j--]);
                }
                // Recurses on both sides that still have more than one element.
                if (j > left) QuickSort(ref array, left, j);
                if (i < right) QuickSort(ref array, i, right);
            }
            public static void Swap<T>(ref T a, ref T b) {
                T temp = a;
                a = b;
                b = temp;
            }
        }
        /// <summary>
        /// Returns names only, not full paths, of files directly in the folder; subfolders are not
        /// searched.
        /// </summary>
        private List<string> FileNameList(string DirectoryPath) {
            try {
                List<string> list = new List<string>();
                if (DirectoryExists(DirectoryPath)) {
                    DirectoryInfo dirInfo = new DirectoryInfo(DirectoryPath);
                    FileInfo[] files = dirInfo.GetFiles();
                    foreach (FileInfo file in files) {
                        list.Add(file.Name);
                    }
                }
                return list;
            }
            catch (Exception e) {
                throw e;
            }
        }
        /// <summary>
        /// Wraps Directory.Exists, which returns false for a missing or inaccessible path.
        /// </summary>
        private bool DirectoryExists(string DirectoryPath) {
            try {
                return System.IO.Directory.Exists(DirectoryPath);
            } catch (Exception e) {
                throw e;
            }
        }
    }
}
