/*
 * Finds DCON, Modbus RTU and Modbus ASCII I/O modules on serial ports and backplane slots,
 * registers each one with the client for its port, and also loads module plugins and converts
 * numbers to and from text and raw bits. A serial search builds a CIO for every address, baud
 * index, protocol and frame format that sOption enables. It then hands the CIO to GetIOName or
 * queries the name directly. Each find goes through AddIOToSearchPort, which records it in the
 * checkSearch trace, fills in firmware, INI data and protocol, adds it to the port's client and
 * raises FindIO. The searches share static state: SearchRun and Var.quitSearch stop them,
 * checkSearch lets VerifySearch skip combinations already found, addressOffset makes them step
 * over an expansion unit's slot addresses, and jumper steers SearchRU between the two address
 * halves. Init must run before any search, and OpenCom must have set PortOpen before
 * SearchComport, SearchNormal or SearchRU will probe anything.
 */
namespace LANNOTRA
{
	using System;
	using System.IO;
	using System.Reflection;
	using System.Data;
	using System.Threading;
	using System.Collections.Generic;
	using Microsoft.Win32;

	/// <summary>
	/// Shared state and helpers for finding I/O modules on serial ports and backplane slots. Every
	/// search routine here reads and writes these static fields, so only one search can run at a
	/// time.
	/// </summary>
	public static class Utility
	{
		/// <summary>
		/// Protocol a module is used with: 0 DCON, 1 Modbus.
		/// </summary>
		public enum USE_PROTOCOL { U_DCON = 0 }

		public static string UseLanguage = string.Empty;
		/// <summary>
		/// Plugin handlers loaded by LoadIO. Entries are matched against a CIO through GetIO(), so
		/// each entry stands for one module configuration.
		/// </summary>
		public static List<IPlugin> objList = new List<IPlugin>();
		/// <summary>
		/// Filled by Init from Platform.HWID on the embedded platforms it lists. On any other
		/// platform, or when detection throws before that step, it stays empty.
		/// </summary>
		public static string PacName = string.Empty;
		/// <summary>
		/// Kept as a short so it compares directly with the (short)PlatformType casts used across
		/// this class. The default of Windows holds until Init runs, and Init puts it back to
		/// Windows when detection throws. The backplane helpers then take their fallback port and
		/// slot range.
		/// </summary>
		public static short OSPlatform = (short)PlatformType.Windows;
		/// <summary>
		/// Address step for the next probe. GetIOName sets it to an expansion unit's slot count, so
		/// the search loops skip the addresses of that unit's slots. The loops reset it to 1 after
		/// they use it.
		/// </summary>
		private static short addressOffset = 1;
		private static short ruOffset = 4;
		/// <summary>
		/// Settings read by the serial searches: port, address range, list of baud indexes,
		/// timeout, and which protocols, checksum modes and frame formats to try. SearchComport and
		/// SearchRU may rewrite startAddress, so a caller that reuses these options after a search
		/// can see a changed start.
		/// </summary>
		public static SearchComportOption sOption = new SearchComportOption();
		/// <summary>
		/// Shared run flag. The searches poll it together with Var.quitSearch before each probe.
		/// StopSearch and CloseCom clear it, and RemovePlugIn clears it when the plugin list
		/// becomes empty. SearchComport and SearchNormal overwrite it with GetIOName's result, so a
		/// timeout there stops the scan the same way a user stop does.
		/// </summary>
		public static bool SearchRun = false;
		/// <summary>
		/// Set by OpenCom from the result of opening ServicePort. SearchComport, SearchNormal and
		/// SearchRU skip all probing while it is false and only clear SearchRun.
		/// </summary>
		public static bool PortOpen = false;
		/// <summary>
		/// OpenCom stores this port and CloseCom closes it. It is 1 until the first OpenCom call,
		/// so a CloseCom before any OpenCom closes port 1.
		/// </summary>
		public static short ServicePort = 1;
		/// <summary>
		/// In SearchRU this picks which half of the address space is probed next. True means the
		/// address 128 higher, false means the base address.
		/// </summary>
		private static bool jumper = true;
		/// <summary>
		/// Reset to false at the start of SearchNormal and SearchRU. SearchRU sets it after each
		/// low-half round and clears it again at the next high-half round.
		/// </summary>
		private static bool oneTurn = false;
		private static CIO searchedIO = new CIO();
		public static UDPInterface udpClient = new UDPInterface("", "", "");
		/// <summary>
		/// Per-address record of which baud, protocol, checksum and parity combinations have
		/// already found a module. It is indexed by net address, so an address must lie in 0..255.
		/// </summary>
		private static SearchTrace[] checkSearch = new SearchTrace[256];
		/// <summary>
		/// AddIOToSearchPort reads this for every module it publishes and sets that module's
		/// ifDebug to COMMANDDEBUG.ON or OFF. Changing it during a search affects only the modules
		/// found afterwards.
		/// </summary>
		public static bool Debug = true;
		public static bool WhatsNew = true;
		public static bool Editor = false;
		public static bool USB = false;
		public static bool LogProtocol = false;
		public static bool RTS_TOGGLE = false;
		public static string Language = "English";

        /// <summary>
        /// Static initializers run in declaration order when the class is first used. The assembly,
        /// its name, and the public name and version strings are therefore read once and do not
        /// change afterwards.
        /// </summary>
        static Assembly assem = Assembly.GetExecutingAssembly();
        static AssemblyName assemN = assem.GetName();
        public static string assemName = assemN.Name;
        public static string assemVer = assemN.Version.ToString();

		/// <summary>
		/// Re-reads the executing assembly's version on each call. The string matches assemVer,
		/// which was read once when the class was initialized.
		/// </summary>
		public static string GetVersion()
		{
            Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            AssemblyName asmName = asm.GetName();
            return asmName.Version.ToString();
		}


		/// <summary>
		/// Passes straight through to Platform.Ticks().
		/// </summary>
		public static uint Ticks()
		{
			return Platform.Ticks();
		}

		/// <summary>
		/// Must run before any search. It initialises Var, detects the platform, loads the port
		/// list and initialises Document. A failure in detection leaves OSPlatform as Windows. A
		/// failure in Document.Init is only written to the console, so startup continues either
		/// way.
		/// </summary>
		public static void Init()
		{
			// Var.Init runs outside any try block. If it throws, Init ends there, and neither
			// platform detection nor Document.Init takes place.
			Var.Init();

			try
			{
				OSPlatform = (short)Platform.GetPlatForm();
				if (OSPlatform == (short)PlatformType.WinXVB
						|| OSPlatform == (short)PlatformType.WinPPCE
						|| OSPlatform == (short)PlatformType.WinXP
						|| OSPlatform == (short)PlatformType.Palmos)
				{
					// Only the listed embedded platforms report a hardware ID. On the others
					// PacName stays empty.
					PacName = Platform.HWID;
				}
				// The port list is loaded in the same try as detection. If GetPlatForm throws, the
				// list is never loaded. If the list load throws after detection succeeded, the
				// catch still sets OSPlatform back to Windows and the detected platform is
				// discarded.
				IOAPI.LoadPacPortList();
            }
			catch(Exception e)
			{
				OSPlatform = (short)PlatformType.Windows;
				Console.WriteLine("Exception to get platform ID " + e.Message);
			}

			try
			{
				Document.Init();
			}
			catch(Exception e)
			{
				Console.WriteLine("Exception at Document Init " + e.Message);
			}
		}

        /// <summary>
        /// IntPtr.Size reports the pointer size of the running process. A 32-bit process on 64-bit
        /// Windows therefore returns false, and IEbrowserFix then writes under the path without
        /// Wow6432Node.
        /// </summary>
        public static bool Is64bit()
        {
            return (IntPtr.Size == 8);
        }

        /// <summary>
        /// Writes a FEATURE_BROWSER_EMULATION value for the program's executable name under HKLM.
        /// The value depends on the Windows version. On versions not matched below the key is
        /// opened but no value is written. Every exception, including a lack of rights to HKLM, is
        /// written to the console and then dropped.
        /// </summary>
        public static void IEbrowserFix()
        {
            try
            {
                // 先找看該程式是否已在登錄檔內
                RegistryKey rkLocalMachine;
                string subKeyPath = "";
                // The 64-bit case writes under Wow6432Node, the part of HKLM that 32-bit programs
                // see on 64-bit Windows.
                if (Is64bit())
                    subKeyPath = @"SOFTWARE\Wow6432Node\Microsoft\Internet Explorer\MAIN\FeatureControl\" + @"FEATURE_BROWSER_EMULATION";
                else
                    subKeyPath = @"SOFTWARE\Microsoft\Internet Explorer\MAIN\FeatureControl\" + @"FEATURE_BROWSER_EMULATION";

                // The first open is read-only. It only tests whether the key exists, and a null
                // result means the key has to be created.
                rkLocalMachine = Registry.LocalMachine.OpenSubKey(subKeyPath, false);

                if (rkLocalMachine == null)
                {
                    // CreateSubKey creates every key on the path that does not exist yet and
                    // returns a handle. If even this returns null, the block below is skipped and
                    // nothing is written.
                    rkLocalMachine = Registry.LocalMachine.CreateSubKey(subKeyPath);
                }

                if (rkLocalMachine != null)
                {
                    //輔助軟體
                    string appName = "DCON_Utility_Pro.exe";
                    // GetFileName on a bare file name returns it unchanged. appName2 therefore
                    // holds the same text as appName and is the value name written below.
                    string appName2 = Path.GetFileName(appName);

                    //檢查是否已存在該機碼
                    object o = rkLocalMachine.GetValue(appName2);

                    // The first open was read-only, so the key is closed and reopened writable
                    // before SetValue. The result of GetValue above is not used in deciding what
                    // to write.
                    rkLocalMachine.Close();
                    // This reopen asks for write access, and this is the step that needs rights to
                    // HKLM. Without them the exception goes to the catch and no value is written.
                    rkLocalMachine = Registry.LocalMachine.OpenSubKey(subKeyPath, true);
                    // Creates the key if it does not exist and closes that handle at once. All
                    // writing goes through the handle opened on the previous line.
                    Registry.LocalMachine.CreateSubKey(subKeyPath).Close();

                    //判斷現在作業系統為哪個版本:要選擇哪一個IE 的core
                    System.Version ver = System.Environment.OSVersion.Version;

                    // 0x2328 is 9000, 0x2710 is 10000 and 0x1F40 is 8000 in decimal. These match
                    // the trailing comments.
                    if (ver.Major == 6 & ver.Minor == 1)
                    {		//Windows 7 or Windows Server 2008 R2
                        rkLocalMachine.SetValue(appName2, 0x2328, RegistryValueKind.DWord);//9000
                    }
                    else if (ver.Major == 6 & ver.Minor == 2)
                    { 		//Windows 8 or Windows Server 2012
                        rkLocalMachine.SetValue(appName2, 0x2710, RegistryValueKind.DWord); //10000
                    }
                    else if (ver.Major == 5 & ver.Minor == 1)
                    {		//Windows XP
                        rkLocalMachine.SetValue(appName2, 0x1F40, RegistryValueKind.DWord); //8000
                    }

                    //關閉連結
                    rkLocalMachine.Close();
                }
            }
            catch (Exception e)
            {
                // This overload treats the exception type name as a composite format string and
                // passes TargetSite and the exception as its two format arguments.
                Console.WriteLine(e.GetType().ToString(), e.TargetSite.ToString(), e);
            }
        }

		/// <summary>
		/// Creates the type "dllName.dllClass" from the assembly and runs it once with no CIO. The
		/// instance is not added to objList, so RemovePlugIn cannot find it later. Any failure,
		/// including a missing type, is raised through EventCenter and gives false.
		/// </summary>
		public static bool LoadDLL(string path, string dllName, string dllClass)
		{
			try
			{
				// LoadFrom takes a file path. An unreadable or absent file throws and ends in the
				// catch below, which returns false.
				Assembly assem = Assembly.LoadFrom(path);
				// CreateInstance returns null for an unknown type name. The Execute call then
				// throws and is handled by the catch below.
				IPlugin pObj = (IPlugin)assem.CreateInstance(dllName + "." + dllClass);

				// The plugin gets no CIO and offline set to false. Nothing in this method keeps a
				// reference to the instance after Execute returns.
				pObj.Execute(null, false);

				return true;
			}
			catch(Exception e)
			{
				// Errors are reported through EventCenter and not rethrown, so the caller only
				// sees the false result.
				EventCenter.Raise(e.Message, "Load DLL " + dllName + " from " + path);
				return false;
			}
		}

		/// <summary>
		/// Loads and starts the module's plugin only when no entry in objList matches on all ten
		/// compared fields. A match still returns true without creating a new instance. On any
		/// exception the module's port is closed, so a failure here also ends the link used by the
		/// other modules on that port.
		/// </summary>
		public static bool LoadIO(string path, CIO io, bool ifOffline)
		{
			try
			{
				bool equalIO = false;
				// An empty list skips the comparison, leaves equalIO false and so always loads a
				// new plugin.
				if (objList.Count > 0)
				{
					foreach(IPlugin xobj in objList)
					{
						CIO xio = xobj.GetIO();
						// Timeout, slotLocate and parityIndex are not compared. Two CIOs that
						// differ only in those count as the same module, and the second is not
						// loaded.
						if (xio.usePort == io.usePort
							&& xio.useBaudrate == io.useBaudrate
							&& xio.module.ID == io.module.ID
							&& xio.useProtocol == io.useProtocol
							&& xio.netAddress == io.netAddress
							&& xio.useChecksum == io.useChecksum
							&& xio.useParity == io.useParity
							&& xio.useDataBit == io.useDataBit
							&& xio.useStopBit == io.useStopBit
							&& xio.isOffline == io.isOffline)
						{
							equalIO = true;
							break;
						}
					}
				}

				if (!equalIO)
				{
					// The assembly file is touched only when a new plugin is needed. The matching
					// path above returns true without loading anything.
					Assembly assem = Assembly.LoadFrom(path);
					// Only an online module has updates turned back on. An offline entry keeps its
					// stopUpdate value.
					if (!io.isOffline)
						io.stopUpdate = false;
					// The type name comes from the module's INI data, as
					// "moduleNameSpace.moduleClass".
					IPlugin pObj = (IPlugin)assem.CreateInstance(io.module.moduleNameSpace + "." + io.module.moduleClass);

					// ifOffline goes to the plugin as given. It is separate from io.isOffline,
					// which took part in the duplicate check above.
					pObj.Execute(io, ifOffline);
					// The count is taken before the new entry is added, so the first plugin loaded
					// into an empty list logs 0.
					Document.TLog("DebugRU", "objList count = " + objList.Count.ToString() + "  LoadIO " + io.module.ID);
					// The entry is added only after Execute returns. A plugin whose Execute throws
					// is never kept in the list.
					objList.Add(pObj);
				}

				return true;
			}
			catch(Exception e)
			{
				IOAPI.uart_Close(io.usePort);
				// The message names the plugin path and the module ID. The catch also covers a
				// null from CreateInstance, because Execute on null throws.
				EventCenter.Raise(path + "\n  " + e.Message, "Load IO " + io.module.ID + " from " + path);
				return false;
			}
		}

		/// <summary>
		/// Removes the first entry that matches on the ten fields that LoadIO compares. The loop
		/// exits right after RemoveAt, so the list is not enumerated after it changes.
		/// </summary>
		public static bool RemovePlugIn(CIO io)
		{
			// ifRemove stays false when no entry matches, and that includes an empty list.
			bool ifRemove = false;
			// ct advances once for each entry that does not match. At a match it therefore equals
			// the index of xobj in objList, and RemoveAt removes exactly that entry.
			int ct = 0;

			foreach(IPlugin xobj in objList)
			{
				CIO xio = xobj.GetIO();
				if (xio.usePort == io.usePort
					&& xio.useBaudrate == io.useBaudrate
					&& xio.module.ID == io.module.ID
					&& xio.useProtocol == io.useProtocol
					&& xio.netAddress == io.netAddress
					&& xio.useChecksum == io.useChecksum
					&& xio.useParity == io.useParity
					&& xio.useDataBit == io.useDataBit
					&& xio.useStopBit == io.useStopBit
					&& xio.isOffline == io.isOffline)
				{
					ifRemove = true;
					objList.RemoveAt(ct);
					break;
				}

				ct ++;
			}

			// Emptying the list also clears SearchRun, which makes any search loop that is still
			// polling the flag stop.
			if (objList.Count == 0)
				SearchRun = false;
			return ifRemove;
		}

		/// <summary>
		/// Reinterprets the IEEE-754 bits of the float as a uint. No numeric conversion takes
		/// place. For example, 1.0f gives 0x3F800000. Hex2Float does the reverse.
		/// </summary>
		public static uint FloatToHex(float fVal)
    	{
        	// Buffer.BlockCopy works on arrays, so the value is wrapped in one-element arrays. The
        	// 4 is the byte size of both a float and a uint.
        	uint[] ival = new uint[1];
        	float[] fval = new float[1];
        	fval[0] = fVal;
        	Buffer.BlockCopy(fval, 0, ival, 0, 4);
        	return ival[0];
    	}

		#region Open/Close Backplane Com
		/// <summary>
		/// On the listed platforms the port is forced to 0 or 1 and written back through the ref.
		/// On other platforms the caller's port is used unchanged.
		/// </summary>
		public static bool OpenBackPlaneCom(ref short port)
		{
			if (OSPlatform == (short)PlatformType.WinPPCE)
				port = 0;
			else if (OSPlatform == (short)PlatformType.WinXVB
					|| OSPlatform == (short)PlatformType.WinCE
					|| OSPlatform == (short)PlatformType.WinXP)
				port = 1;

			// Only RIGHTCMD counts as success, and any other return raises the event and returns
			// false. PortOpen and ServicePort are left as they are, unlike in OpenCom.
			if (IOAPI.uart_Open(port) == (int)DCONERROR.RIGHTCMD)
			{
				return true;
			}

			EventCenter.Raise("Can not open Backplane Comport " + port.ToString(),
								"Exception at OpenBackPlaneCom");
			return false;
		}

		/// <summary>
		/// Selects the slot, then reads the module name there. It returns the ID only when the read
		/// succeeds and the ID is at least PREFIXLENGHT characters long. Otherwise it returns an
		/// empty string. The search trace is cleared first.
		/// </summary>
		public static string SearchBackPlane(short slot, ref CIO io)
		{
			ResetSearchTrace();
			short ret = (short)DCONERROR.RIGHTCMD;
			// The byte cast keeps only the low eight bits of slot. The ID string that ChangeToSlot
			// returns is not used here, unlike in the parameterless SearchBackPlane.
			Platform.ChangeToSlot((byte)slot);
			// io is filled in place through ref, so the caller sees whatever GetModuleName wrote
			// even when this method returns an empty string.
			ret = Protocol.GetModuleName(slot, ref io);
			if (ret == (short)DCONERROR.RIGHTCMD)
			{
				string id = io.module.ID;
				if (id != string.Empty && id.Length >= (int)MODULESTR.PREFIXLENGHT)
				{
					return id;
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// Closes the same port that OpenBackPlaneCom would pick. Platforms not listed close port
		/// 0.
		/// </summary>
		public static void CloseBackPlaneCom()
		{
			short port = 0;
			if (OSPlatform == (short)PlatformType.WinPPCE)
				port = 0;
			else if (OSPlatform == (short)PlatformType.WinXVB
					|| OSPlatform == (short)PlatformType.WinCE
					|| OSPlatform == (short)PlatformType.WinXP)
				port = 1;

			IOAPI.uart_Close(port);
		}

		/// <summary>
		/// Scans every backplane slot and registers each module found. On WinXVB, WinCE and WinXP
		/// the slot range is shifted up by one on both ends. The number of slots scanned therefore
		/// stays GetSlotCount(). For example, with MIN_SLOT 0 and 4 slots, slots 1..4 are scanned
		/// instead of 0..3.
		/// </summary>
		public static void SearchBackPlane()
		{
			// ret is overwritten by each slot's query, so only the current slot's result is ever
			// tested.
			short ret = (short)DCONERROR.RIGHTCMD;
			// These defaults, MIN_SLOT to MAX_SLOT on port 0, stay in force for platforms other
			// than the ones listed below.
			byte s1 = (byte)Platform.MIN_SLOT;
			short port = 0;
			byte max = (byte)Platform.MAX_SLOT;
			ResetSearchTrace();
			if (OSPlatform == (short)PlatformType.WinPPCE)
			{
				s1 = (byte)Platform.MIN_SLOT;
				port = 0;
				// WinPPCE keeps the MIN_SLOT start and only replaces the MAX_SLOT end with the
				// live slot count.
				max = (byte)Platform.GetSlotCount();
			}
			else if (OSPlatform == (short)PlatformType.WinXVB
					|| OSPlatform == (short)PlatformType.WinCE
					|| OSPlatform == (short)PlatformType.WinXP)
			{
				port = 1;
				s1 = (byte)(Platform.MIN_SLOT + 1);
				max = (byte)(Platform.GetSlotCount() + 1);
			}
			// Empties the client list for this port before filling it, so a rescan does not leave
			// stale entries.
			ClearIO((short)INTERFACE.DCON, port);
			// max is exclusive. For example, with MIN_SLOT 0 on WinPPCE and a slot count of 8,
			// slots 0 to 7 are scanned.
			for (byte i = s1; i < max; i ++)
			{
				// ChangeToSlot runs for every slot before its CIO is built. The slot is therefore
				// already selected when GetModuleName runs in the else branch.
				string id = Platform.ChangeToSlot(i);
				CIO io = new CIO();
				io.module.ID = "";
				io.usePort = port;
				// Each slot gets a fresh CIO with module-default serial settings, checksum off and
				// the search timeout, so nothing found in one slot carries into the next.
				io.useTimeout = sOption.useTimeout;
				io.useBaudrate = (int)BAUDRATE.MODULE_DEFAULT;
				io.useChecksum = (short)CHECKSUM.DISABLE;
				io.useDataBit = (int)DATABIT.MODULE_DEFAULT;
				io.useStopBit = (int)STOPBIT.MODULE_DEFAULT;
				io.useParity = (int)PARITY.MODULE_DEFAULT;
				// A non-empty result from ChangeToSlot marks a built-in module. It is registered
				// straight from its INI data and the slot is never queried over serial.
				if (id != string.Empty)
				{
					io.module.ID = id;
					// AddIOToSearchPort recomputes moduleType from the first two characters of the
					// ID, so this value holds only until then.
					io.module.moduleType = (short)MODULETYPE.BUILTINIO;
					io.slotLocate = i;
					// The INI data is looked up by the ID that ChangeToSlot returned. It fills io
					// before the module is published.
					Document.LoadModuleINI(io.module.ID, ref io);
					AddIOToSearchPort(io);
				}
				else
				{
					// The module is queried here by slot number i instead of by a net address.
					ret = Protocol.GetModuleName(i, ref io);
					if (ret == (short)DCONERROR.RIGHTCMD)
					{
						string s2 = io.module.ID;
						// moduleType -1 is set before LoadModuleINI, which may change it.
						// AddIOToSearchPort sets it again from the ID prefix.
						io.module.moduleType = -1;
						if (s2 != string.Empty && s2.Length >= (int)MODULESTR.PREFIXLENGHT)
						{
							// isRemote false and slotLocate i mark the module as sitting in this
							// backplane slot.
							io.isRemote = false;
							io.slotLocate = i;
							Document.LoadModuleINI(s2, ref io);
							AddIOToSearchPort(io);
						}
					}
				}
			}
		}

		/// <summary>
		/// Probes the board's own MCU with Modbus RTU at module-default settings on a
		/// platform-chosen port. On platforms other than WinXVB and Palmos the port stays 0.
		/// </summary>
		public static void SearchXVBoard()
		{
			short ret = (short)DCONERROR.RIGHTCMD;
			short port = 0;
			ResetSearchTrace();
			// The platform is read again through GetPlatForm and not from OSPlatform, so the port
			// choice does not depend on Init having run. On paths other than WinXVB, GetPlatForm
			// is called twice.
			if (Platform.GetPlatForm() == (short)PlatformType.WinXVB)
				port = (short)COMPORT.COM2;
			else if(Platform.GetPlatForm() == (short)PlatformType.Palmos)
				port = (short)COMPORT.COM1;
			ClearIO((short)INTERFACE.DCON, port);
			string id = string.Empty;
			CIO io = new CIO();
			io.module.ID = "";
			// slotLocate -1 keeps this probe outside any backplane slot, and the net address is
			// the MCU constant.
			io.slotLocate = -1;
			io.usePort = port;
			io.netAddress = (int)MODULEADD.MCU;
			io.useTimeout = sOption.useTimeout;
			io.useProtocol = (short)INTERFACE.ModBUS_RTU;
			io.useBaudrate = (short)BAUDRATE.MODULE_DEFAULT;
			io.useDataBit = (int)DATABIT.MODULE_DEFAULT;
			io.useParity = (short)PARITY.MODULE_DEFAULT;
			io.useStopBit = (int)STOPBIT.MODULE_DEFAULT;
			io.useChecksum = (short)CHECKSUM.DISABLE;
			// The UART frame format must be set before the query. Otherwise the request goes out
			// with whatever format the port had last.
			IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
			// This overload takes the whole CIO and writes the reply straight into io.module.ID
			// through ref, so no separate result string is needed.
			ret = Protocol.GetModuleName(io, ref io.module.ID);
			if (ret == (short)DCONERROR.RIGHTCMD)
			{
				string s2 = io.module.ID;
				io.module.moduleType = -1;
				// An ID shorter than PREFIXLENGHT is treated as no answer and is not published.
				if (s2 != string.Empty && s2.Length >= (int)MODULESTR.PREFIXLENGHT)
				{
					Document.LoadModuleINI(s2, ref io);
					AddIOToSearchPort(io);
				}
			}
		}
		#endregion

		#region Search
		/// <summary>
		/// Only clears the flag. Running searches notice it at their next poll of SearchRun, so a
		/// query already in progress finishes first.
		/// </summary>
		public static void StopSearch()
		{
			// The two log lines record the flag before and after it is cleared. The log therefore
			// shows whether a stop arrived while a search was running.
			Document.TLog("StopSearch", "aaa SearchRun =" + SearchRun);
			SearchRun = false;
            Document.TLog("StopSearch", "bbb SearchRun =" + SearchRun);
		}

        /// <summary>
        /// Closes ServicePort. The port argument is not used.
        /// </summary>
        public static void CloseCom(int port)
        {
            try
            {
                // Clearing SearchRun first makes a running search stop at its next poll. The port
                // is closed without waiting for that, and PortOpen keeps its value.
                Utility.SearchRun = false;
                IOAPI.uart_Close(ServicePort);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CloseCom exception " + e.ToString());
            }
        }

        /// <summary>
        /// Stores the port as ServicePort even when opening fails. The 100 ms pause after a
        /// successful open comes before the first command.
        /// </summary>
        public static bool OpenCom(int port)
        {
            // ServicePort changes before the open is tried, so a later CloseCom targets this port
            // even when the open failed.
            ServicePort = (short)port;
            try
            {
                if (IOAPI.uart_Open(ServicePort) == (int)DCONERROR.RIGHTCMD)
                {
                    PortOpen = true;
                	Thread.Sleep(100);
                    return true;
                }
                else
                {
                    // PortOpen is set to false on a refused open, which makes the next serial
                    // search skip probing.
                    PortOpen = false;
                    return false;
                }
            }
            catch (Exception e)
            {
                // A throw from uart_Open leaves PortOpen unchanged, unlike the refused-open branch
                // above.
                EventCenter.Raise(e.Message, "Can not open Backplane Comport " + port.ToString());
                return false;
            }
        }

        /// <summary>
        /// Checks whether a module at the default address accepts configuration writes. It reads
        /// the configuration with "$002", writes a changed copy with "%00", and then writes the
        /// original values back. errCode is 0 on success, -1 when the name or configuration read
        /// fails, -2 when the write is refused, and -3 when opening the port throws. On the paths
        /// that reach the end, the CIO's address, baud, parity, data bits, stop bits and checksum
        /// are restored and the port is closed.
        /// </summary>
        public static bool SearchINITIO(CIO tempIO, ref string resultID, ref int errCode)
        {
            short ret = (short)DCONERROR.RIGHTCMD;
            errCode = 0;
            // The saved copies let the end of the method restore the caller's serial settings.
            // useProtocol, supportedProtocol and Firmware are not saved, so they keep the values
            // set during the probe.
            short oriAddr = tempIO.netAddress;
            int oriBaud = tempIO.useBaudrate;
            short oriParity = tempIO.useParity;
            short oriData = tempIO.useDataBit;
            short oriStop = tempIO.useStopBit;
            short oriChecksum = tempIO.useChecksum;

            try
            {
                // The probe uses module-default framing with checksum off, whatever the CIO held
                // before.
                tempIO.useDataBit = (short)DATABIT.MODULE_DEFAULT;
                tempIO.useParity = (short)PARITY.MODULE_DEFAULT;
                tempIO.useStopBit = (short)STOPBIT.MODULE_DEFAULT;
                tempIO.useChecksum = (short)CHECKSUM.DISABLE;

                // Module IDs starting with "70", "t" or "GPS" are opened at 9600 with baud index
                // 6. Other IDs are opened at 115200 only when their baud is MODULE_DEFAULT. For
                // any other baud the port is not opened here. The Substring calls throw when the
                // ID is shorter than two characters, and that ends in errCode -3.
                if (tempIO.module.ID.Substring(0, 2) == "70" || tempIO.module.ID.Substring(0, 1) == "t" ||
                   tempIO.module.ID.StartsWith("GPS", StringComparison.Ordinal))
                {
                    // useBaudrate stores index 6 while the port opens at 9600 given by value. The
                    // index and the rate are kept in separate forms.
                    tempIO.useBaudrate = 6;
                    IOAPI.uart_Open(tempIO.usePort, 9600, (byte)DATABIT.MODULE_DEFAULT,
                                    (byte)PARITY.MODULE_DEFAULT, (byte)STOPBIT.MODULE_DEFAULT);
                }
                else if (tempIO.useBaudrate == (short)BAUDRATE.MODULE_DEFAULT)
                {
                    // The assignment keeps MODULE_DEFAULT. The 115200 rate is passed to uart_Open
                    // by value and is not looked up from the index.
                    tempIO.useBaudrate = (short)BAUDRATE.MODULE_DEFAULT;

                    IOAPI.uart_Open(tempIO.usePort, 115200, (byte)DATABIT.MODULE_DEFAULT,
                                        (byte)PARITY.MODULE_DEFAULT, (byte)STOPBIT.MODULE_DEFAULT);
                }
            }
            catch (Exception e)
            {
                errCode = -3;				//Open Port Fail
                tempIO.netAddress = oriAddr;
                EventCenter.Raise(e.Message, "Open Comport " + tempIO.usePort.ToString() + " failed");
                return false;
            }

            // All following queries go to the default address, whatever address the module was
            // configured with.
            tempIO.netAddress = (int)MODULEADD.DEFAULT;
            // isOffline is false only while the queries run. Every path after this point sets it
            // back to true before returning.
            tempIO.isOffline = false;
            // m is replaced before each later DCON command, so this first CmdDebug is not passed
            // to any call.
            CmdDebug m = new CmdDebug("GetINITPin");
            bool result = false;
            string fm = string.Empty;
            // resultID receives the module name through ref, so the caller has it even when a
            // later step fails.
            ret = Protocol.GetModuleName(tempIO, ref resultID);
            if (ret == (short)DCONERROR.RIGHTCMD)
            {
                // The return code is not checked. fm starts empty, and whatever the call leaves in
                // it is stored as the firmware.
                Protocol.GetFirmware(tempIO, ref fm);
                tempIO.module.Firmware = fm;

                #region save original setting
                byte priAddr = 0;
                byte priProtocol = 0;
                m = new CmdDebug("GetModuleProtocol");
                // The return code is not checked. If the call does not write priProtocol,
                // supportedProtocol becomes 0.
                Protocol.GetModuleProtocol(tempIO, ref m, ref priAddr, ref priProtocol);
                tempIO.supportedProtocol = priProtocol;
                // The configuration commands that follow are DCON strings, so the protocol is
                // forced to DCON for them.
                tempIO.useProtocol = (short)INTERFACE.DCON;
                short IOstatus = (short)DCONERROR.RIGHTCMD;	//IO is busy or not
                short crc = (short)DCONERROR.RIGHTCMD;			//Check sum error
                string cmd1 = string.Empty;

                m = new CmdDebug("GetModuleConfig");
                byte typeCode = 0;
                byte dataFormat = 0;
                byte baudCode = 0;
                byte oldAddr = 0;
                byte testBaudCode = 0;
                // The reply is parsed as four two-digit hex fields at characters 1-2, 3-4, 5-6 and
                // 7-8. A shorter reply makes Substring throw, and nothing in this method catches
                // that.
                short readRet = IOAPI.doDCONCmd(tempIO, m, ref IOstatus, "$002", ref cmd1, ref crc);
                if (readRet == (short)DCONERROR.RIGHTCMD)
                {
                    oldAddr = Convert.ToByte(cmd1.Substring(1, 2), 16);
                    typeCode = Convert.ToByte(cmd1.Substring(3, 2), 16);
                    baudCode = Convert.ToByte(cmd1.Substring(5, 2), 16);
                    dataFormat = Convert.ToByte(cmd1.Substring(7, 2), 16);

                    // The third field, the baud code, is changed for the test write. Values below 6
                    // become 0x0A, and others are lowered by one. For example, 0x0A gives 0x09 and
                    // 0x03 gives 0x0A. Writing a value different from the current one shows that the
                    // module really accepted the write.
                    if (baudCode < 6)
                        testBaudCode = 0x0a;
                    else
                        testBaudCode = (byte)(baudCode - 1);
                    m = new CmdDebug("SetModuleConfig");
                    // The command goes to address 00 and carries the old address, type code, test
                    // baud code and data format. For example, fields 01, 08, 0A and 40 give
                    // "%0001080940".
                    cmd1 = string.Format("%00{0:X2}{1:X2}{2:X2}{3:X2}", oldAddr, typeCode, testBaudCode, dataFormat);
                    // cmd1 is both the command and the reply buffer. After the call it holds the
                    // reply, so the restore below builds a new command string.
                    short sRet = IOAPI.doDCONCmd(tempIO, m, ref IOstatus, cmd1, ref cmd1, ref crc);
                    #endregion

                    if (sRet == (short)DCONERROR.RIGHTCMD)
                    {
                        //Return to original setting
                        cmd1 = string.Format("%00{0:X2}{1:X2}{2:X2}{3:X2}", oldAddr, typeCode, baudCode, dataFormat);
                        // The result of the restore write is not checked. Success is reported as
                        // soon as the test write was accepted.
                        IOAPI.doDCONCmd(tempIO, m, ref IOstatus, cmd1, ref cmd1, ref crc);
                        result = true;
                        errCode = (short)DCONERROR.RIGHTCMD;
                        tempIO.isOffline = true;
                        // The port is closed here and again at the end of the method.
                        IOAPI.uart_Close(tempIO.usePort);
                        tempIO.netAddress = oriAddr;
                    }
                    else
                    {
                        result = false;
                        errCode = -2;				//Set Communication Parameter Fail
                        tempIO.isOffline = true;
                        IOAPI.uart_Close(tempIO.usePort);
                        tempIO.netAddress = oriAddr;
                    }
                }
                else
                {
                    // This path returns early, after restoring only the address and closing the
                    // port.
                    errCode = -1;				//identify specific ini file fail
                    tempIO.netAddress = oriAddr;
                    tempIO.isOffline = true;
                    IOAPI.uart_Close(tempIO.usePort);
                    return false;
                }
            }
            else
            {
                // No configuration was read on this path. The code drops through to the full
                // restore below and closes the port there.
                errCode = -1;				//identify specific ini file fail
                result = false;
            }

            // This block puts back every serial setting saved at the start. The port is closed
            // here even when the success branch already closed it.
            tempIO.netAddress = oriAddr;
            tempIO.useBaudrate = oriBaud;
            tempIO.useParity = oriParity;
            tempIO.useDataBit = oriData;
            tempIO.useStopBit = oriStop;
            tempIO.useChecksum = oriChecksum;
            tempIO.isOffline = true;
            IOAPI.uart_Close(tempIO.usePort);
            return result;
        }

        /// <summary>
        /// Gives all 256 address records fresh zero-filled arrays, with 11 baud slots and 4
        /// protocol slots, and clears every flag. Each search calls this first, so VerifySearch
        /// never skips a probe because of an earlier run.
        /// </summary>
        private static void ResetSearchTrace()
        {
            // Fresh arrays replace the old ones instead of being cleared in place, so nothing from
            // the previous search survives in any entry.
            for (int i = 0; i < 256; i++)
            {
                checkSearch[i].baud = new short[11];
                checkSearch[i].protocol = new short[4];
                checkSearch[i].n81 = false;
                checkSearch[i].e81 = false;
                checkSearch[i].o81 = false;
                checkSearch[i].n82 = false;
                checkSearch[i].checkEnable = false;
                checkSearch[i].checksmDisable = false;
            }
        }

        /// <summary>
        /// Exhaustive scan in the order address, then baud rate, then protocol. For DCON, only the
        /// first enabled format among N81, N82, Even and Odd is tried for each checksum setting,
        /// because the format checks form an else-if chain. RTU and ASCII work the same way. A
        /// false result from GetIOName, such as a timeout, clears SearchRun and ends the whole
        /// scan.
        /// </summary>
        public static void SearchComport()
        {
            // The flag is set before the PortOpen check, so with the port closed the method only
            // sets the flag and then clears it.
            Utility.SearchRun = true;
            short port = sOption.portNumber;
            short ret = (short)DCONERROR.RIGHTCMD;
            string resultID = string.Empty;
            ResetSearchTrace();
            if (PortOpen)
            {
                // Clearing the port's client first removes the modules found by an earlier scan on
                // this port before new ones are added.
                ClearIO((short)INTERFACE.DCON, port);
                // A reversed range starts from the default address instead, and the end address is
                // kept.
                if (sOption.startAddress > sOption.endAddress)
                {
                    sOption.startAddress = (int)MODULEADD.DEFAULT;
                }

                // Both ends are inclusive. Addresses above 255 would index past checkSearch when
                // VerifySearch runs and would throw.
                for (short i = sOption.startAddress; i <= sOption.endAddress; i++)
                {
                    // Every level polls SearchRun and Var.quitSearch, so a stop takes effect
                    // between probes.
                    if (!SearchRun || Var.quitSearch) break;
                    for (short j = 0; j < sOption.baudrate.Count; j++)
                    {
                        if (!SearchRun || Var.quitSearch) break;
                        int baudIndex = (int)sOption.baudrate[j];
                        // Var.BaudRateSelection maps the stored index to the rate the UART is set
                        // to. An index outside that table throws.
                        int baudrate = Var.BaudRateSelection[baudIndex];
                        // sOption.baudrate holds indexes into Var.BaudRateSelection, not baud
                        // rates. The index is what gets stored in io.useBaudrate.
                        IOAPI.uart_ChangeBaudrate(port,
                                                 baudrate);
                        // The DCON, RTU and ASCII blocks are separate ifs. With all three enabled,
                        // every baud rate is tried with each protocol at the same address.
                        if (sOption.useDCON)
                        {
                            // noChecksum and needChecksum are tested separately, so both checksum
                            // passes run when both options are set.
                            if (sOption.noChecksum)
                            {
                                if (sOption.useN81)
                                {
                                    // This break leaves the baud-rate loop and not just this
                                    // block. The address loop then sees the flags and ends as
                                    // well.
                                    if (!SearchRun || Var.quitSearch) break;
                                    CIO io = new CIO();
                                    io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                    io.usePort = port;
                                    io.netAddress = i;
                                    io.useTimeout = sOption.useTimeout;
                                    io.useProtocol = (short)INTERFACE.DCON;
                                    io.useChecksum = (short)CHECKSUM.DISABLE;
                                    io.useBaudrate = baudIndex;
                                    io.useDataBit = (int)DATABIT.N81;
                                    io.useParity = (int)PARITY.N81;
                                    io.useStopBit = (int)STOPBIT.N81;
                                    // Writing the result into SearchRun makes a timeout from
                                    // GetIOName behave like a stop request.
                                    SearchRun = GetIOName(io);
                                    if (!SearchRun || Var.quitSearch) return;
                                }
                                else if (sOption.useN82)
                                {
                                    if (!SearchRun || Var.quitSearch) break;
                                    CIO io = new CIO();
                                    io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                    io.usePort = port;
                                    io.netAddress = i;
                                    io.useTimeout = sOption.useTimeout;
                                    io.useProtocol = (short)INTERFACE.DCON;
                                    io.useChecksum = (short)CHECKSUM.DISABLE;
                                    io.useBaudrate = baudIndex;
                                    // Data bits and parity come from the N81 members, and only the
                                    // stop bit differs from the N81 probe.
                                    io.useDataBit = (int)DATABIT.N81;
                                    io.useParity = (int)PARITY.N81;
                                    io.useStopBit = (int)STOPBIT.N82;
                                    SearchRun = GetIOName(io);
                                    if (!SearchRun || Var.quitSearch) return;
                                }
                                else if (sOption.useEven)
                                {
                                    if (!SearchRun || Var.quitSearch) break;
                                    CIO io = new CIO();
                                    io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                    io.usePort = port;
                                    io.netAddress = i;
                                    io.useTimeout = sOption.useTimeout;
                                    io.useProtocol = (short)INTERFACE.DCON;
                                    io.useChecksum = (short)CHECKSUM.DISABLE;
                                    io.useBaudrate = baudIndex;
                                    // Even parity uses the E81 members for all three settings, so
                                    // checkSearch records it under e81.
                                    io.useDataBit = (int)DATABIT.E81;
                                    io.useParity = (int)PARITY.E81;
                                    io.useStopBit = (int)STOPBIT.E81;
                                    SearchRun = GetIOName(io);
                                    if (!SearchRun || Var.quitSearch) return;
                                }
                                else if (sOption.useOdd)
                                {
                                    if (!SearchRun || Var.quitSearch) break;
                                    CIO io = new CIO();
                                    io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                    io.usePort = port;
                                    io.netAddress = i;
                                    io.useTimeout = sOption.useTimeout;
                                    io.useProtocol = (short)INTERFACE.DCON;
                                    io.useChecksum = (short)CHECKSUM.DISABLE;
                                    io.useBaudrate = baudIndex;
                                    io.useDataBit = (int)DATABIT.O81;
                                    io.useParity = (int)PARITY.O81;
                                    io.useStopBit = (int)STOPBIT.O81;
                                    SearchRun = GetIOName(io);
                                    if (!SearchRun || Var.quitSearch) return;
                                }
                            }
                            if (sOption.needChecksum)
                            {
                                if (sOption.useN81)
                                {
                                    if (!SearchRun || Var.quitSearch) break;
                                    CIO io = new CIO();
                                    io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                    io.usePort = port;
                                    io.netAddress = i;
                                    io.useTimeout = sOption.useTimeout;
                                    io.useProtocol = (short)INTERFACE.DCON;
                                    io.useBaudrate = baudIndex;
                                    io.useDataBit = (int)DATABIT.N81;
                                    io.useParity = (int)PARITY.N81;
                                    io.useStopBit = (int)STOPBIT.N81;
                                    // The checksum pass builds the same formats with
                                    // CHECKSUM.ENABLE. A module answering in both modes is
                                    // therefore recorded once for each mode.
                                    io.useChecksum = (short)CHECKSUM.ENABLE;
                                    SearchRun = GetIOName(io);
                                    if (!SearchRun || Var.quitSearch) return;
                                }
                                else if (sOption.useN82)
                                {
                                    if (!SearchRun || Var.quitSearch) break;
                                    CIO io = new CIO();
                                    io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                    io.usePort = port;
                                    io.netAddress = i;
                                    io.useTimeout = sOption.useTimeout;
                                    io.useProtocol = (short)INTERFACE.DCON;
                                    io.useBaudrate = baudIndex;
                                    io.useDataBit = (int)DATABIT.N81;
                                    io.useParity = (int)PARITY.N81;
                                    io.useStopBit = (int)STOPBIT.N82;
                                    io.useChecksum = (short)CHECKSUM.ENABLE;
                                    SearchRun = GetIOName(io);
                                    if (!SearchRun || Var.quitSearch) return;
                                }
                                else if (sOption.useEven)
                                {
                                    if (!SearchRun || Var.quitSearch) break;
                                    CIO io = new CIO();
                                    io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                    io.usePort = port;
                                    io.netAddress = i;
                                    io.useTimeout = sOption.useTimeout;
                                    io.useProtocol = (short)INTERFACE.DCON;
                                    io.useBaudrate = baudIndex;
                                    io.useDataBit = (int)DATABIT.E81;
                                    io.useParity = (int)PARITY.E81;
                                    io.useStopBit = (int)STOPBIT.E81;
                                    io.useChecksum = (short)CHECKSUM.ENABLE;
                                    SearchRun = GetIOName(io);
                                    if (!SearchRun || Var.quitSearch) return;
                                }
                                else if (sOption.useOdd)
                                {
                                    if (!SearchRun || Var.quitSearch) break;
                                    CIO io = new CIO();
                                    io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                    io.usePort = port;
                                    io.netAddress = i;
                                    io.useTimeout = sOption.useTimeout;
                                    io.useProtocol = (short)INTERFACE.DCON;
                                    io.useBaudrate = baudIndex;
                                    io.useDataBit = (int)DATABIT.O81;
                                    io.useParity = (int)PARITY.O81;
                                    io.useStopBit = (int)STOPBIT.O81;
                                    io.useChecksum = (short)CHECKSUM.ENABLE;
                                    SearchRun = GetIOName(io);
                                    if (!SearchRun || Var.quitSearch) return;
                                }
                            }
                        }

                        // RTU and ASCII finds do not go through GetIOName, so VerifySearch never
                        // skips these probes. AddIOToSearchPort still records them in checkSearch
                        // through ConfirmSearch.
                        if (sOption.useRTU)
                        {
                            if (sOption.useN81)
                            {
                                if (!SearchRun || Var.quitSearch) break;
                                CIO io = new CIO();
                                io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                io.usePort = port;
                                io.netAddress = i;
                                io.useTimeout = sOption.useTimeout;
                                io.useProtocol = (short)INTERFACE.ModBUS_RTU;
                                io.useBaudrate = baudIndex;
                                io.useDataBit = (int)DATABIT.N81;
                                io.useParity = (int)PARITY.N81;
                                io.useStopBit = (int)STOPBIT.N81;
                                io.useChecksum = (short)CHECKSUM.DISABLE;
                                // The UART frame is set before each Modbus query, so the port
                                // never carries the format of an earlier probe into this one.
                                IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                                // The reply ID comes back in resultID, one string reused by every
                                // Modbus probe in this scan.
                                ret = Protocol.GetModuleName(io, ref resultID);
                                // RTU with N81 accepts an ID of at least MODUBS_RTU characters.
                                // The other RTU and ASCII formats below need a longer ID. A reply
                                // exactly MODUBS_RTU long is therefore only accepted here.
                                if (ret == (short)DCONERROR.RIGHTCMD &&
                                   resultID.Length >= (int)MODULESTR.MODUBS_RTU)
                                {
                                    // The ID is taken from the reply only after the length test,
                                    // so a probe that gets no answer adds nothing.
                                    io.module.ID = resultID;
                                    AddIOToSearchPort(io);
                                }
                            }
                            else if (sOption.useN82)
                            {
                                if (!SearchRun || Var.quitSearch) break;
                                CIO io = new CIO();
                                io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                io.usePort = port;
                                io.netAddress = i;
                                io.useTimeout = sOption.useTimeout;
                                io.useProtocol = (short)INTERFACE.ModBUS_RTU;
                                io.useBaudrate = baudIndex;
                                io.useDataBit = (int)DATABIT.N81;
                                io.useParity = (int)PARITY.N81;
                                io.useChecksum = (short)CHECKSUM.DISABLE;
                                io.useStopBit = (int)STOPBIT.N82;
                                IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                                ret = Protocol.GetModuleName(io, ref resultID);
                                if (ret == (short)DCONERROR.RIGHTCMD &&
                                   resultID.Length > (int)MODULESTR.MODUBS_RTU)
                                {
                                    io.module.ID = resultID;
                                    AddIOToSearchPort(io);
                                }
                            }
                            else if (sOption.useEven)
                            {
                                if (!SearchRun || Var.quitSearch) break;
                                CIO io = new CIO();
                                io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                io.usePort = port;
                                io.netAddress = i;
                                io.useTimeout = sOption.useTimeout;
                                io.useProtocol = (short)INTERFACE.ModBUS_RTU;
                                io.useBaudrate = baudIndex;
                                io.useDataBit = (int)DATABIT.E81;
                                io.useChecksum = (short)CHECKSUM.DISABLE;
                                io.useParity = (int)PARITY.E81;
                                io.useStopBit = (int)STOPBIT.E81;
                                IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                                ret = Protocol.GetModuleName(io, ref resultID);
                                if (ret == (short)DCONERROR.RIGHTCMD &&
                                   resultID.Length > (int)MODULESTR.MODUBS_RTU)
                                {
                                    io.module.ID = resultID;
                                    AddIOToSearchPort(io);
                                }
                            }
                            else if (sOption.useOdd)
                            {
                                if (!SearchRun || Var.quitSearch) break;
                                CIO io = new CIO();
                                io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                io.usePort = port;
                                io.netAddress = i;
                                io.useTimeout = sOption.useTimeout;
                                io.useProtocol = (short)INTERFACE.ModBUS_RTU;
                                io.useBaudrate = baudIndex;
                                io.useDataBit = (int)DATABIT.O81;
                                io.useChecksum = (short)CHECKSUM.DISABLE;
                                io.useParity = (int)PARITY.O81;
                                io.useStopBit = (int)STOPBIT.O81;
                                IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                                ret = Protocol.GetModuleName(io, ref resultID);
                                if (ret == (short)DCONERROR.RIGHTCMD &&
                                   resultID.Length > (int)MODULESTR.MODUBS_RTU)
                                {
                                    io.module.ID = resultID;
                                    AddIOToSearchPort(io);
                                }
                            }
                        }

                        if (sOption.useASCII)
                        {
                            if (sOption.useN81)
                            {
                                if (!SearchRun || Var.quitSearch) break;
                                CIO io = new CIO();
                                io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                io.usePort = port;
                                io.netAddress = i;
                                io.useTimeout = sOption.useTimeout;
                                io.useProtocol = (short)INTERFACE.ASCII;
                                io.useBaudrate = baudIndex;
                                io.useDataBit = (int)DATABIT.N81;
                                io.useParity = (int)PARITY.N81;
                                io.useStopBit = (int)STOPBIT.N81;
                                io.useChecksum = (short)CHECKSUM.DISABLE;
                                IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                                ret = Protocol.GetModuleName(io, ref resultID);
                                if (ret == (short)DCONERROR.RIGHTCMD &&
                                   resultID.Length > (int)MODULESTR.MODUBS_RTU)
                                {
                                    io.module.ID = resultID;
                                    AddIOToSearchPort(io);
                                }
                            }
                            else if (sOption.useN82)
                            {
                                if (!SearchRun || Var.quitSearch) break;
                                CIO io = new CIO();
                                io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                io.usePort = port;
                                io.netAddress = i;
                                io.useTimeout = sOption.useTimeout;
                                io.useProtocol = (short)INTERFACE.ASCII;
                                io.useBaudrate = baudIndex;
                                io.useDataBit = (int)DATABIT.N81;
                                io.useParity = (int)PARITY.N81;
                                io.useChecksum = (short)CHECKSUM.DISABLE;
                                io.useStopBit = (int)STOPBIT.N82;
                                IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                                ret = Protocol.GetModuleName(io, ref resultID);
                                if (ret == (short)DCONERROR.RIGHTCMD &&
                                   resultID.Length > (int)MODULESTR.MODUBS_RTU)
                                {
                                    io.module.ID = resultID;
                                    AddIOToSearchPort(io);
                                }
                            }
                            else if (sOption.useEven)
                            {
                                if (!SearchRun || Var.quitSearch) break;
                                CIO io = new CIO();
                                io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                io.usePort = port;
                                io.netAddress = i;
                                io.useTimeout = sOption.useTimeout;
                                io.useProtocol = (short)INTERFACE.ASCII;
                                io.useBaudrate = baudIndex;
                                io.useDataBit = (int)DATABIT.E81;
                                io.useParity = (int)PARITY.E81;
                                io.useChecksum = (short)CHECKSUM.DISABLE;
                                io.useStopBit = (int)STOPBIT.E81;
                                IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                                ret = Protocol.GetModuleName(io, ref resultID);
                                if (ret == (short)DCONERROR.RIGHTCMD &&
                                   resultID.Length > (int)MODULESTR.MODUBS_RTU)
                                {
                                    io.module.ID = resultID;
                                    AddIOToSearchPort(io);
                                }
                            }
                            else if (sOption.useOdd)
                            {
                                if (!SearchRun || Var.quitSearch) break;
                                CIO io = new CIO();
                                io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                io.usePort = port;
                                io.netAddress = i;
                                io.useTimeout = sOption.useTimeout;
                                io.useProtocol = (short)INTERFACE.ASCII;
                                io.useBaudrate = baudIndex;
                                io.useDataBit = (int)DATABIT.O81;
                                io.useParity = (int)PARITY.O81;
                                io.useChecksum = (short)CHECKSUM.DISABLE;
                                io.useStopBit = (int)STOPBIT.O81;
                                IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                                ret = Protocol.GetModuleName(io, ref resultID);
                                if (ret == (short)DCONERROR.RIGHTCMD &&
                                   resultID.Length > (int)MODULESTR.MODUBS_RTU)
                                {
                                    io.module.ID = resultID;
                                    AddIOToSearchPort(io);
                                }
                            }
                        }
                    }
                }
            }
            // Cleared on every exit path that falls out of the loops. The early returns leave
            // SearchRun as GetIOName set it.
            Utility.SearchRun = false;
        }

        /// <summary>
        /// Address-by-address scan that tries every enabled format at each address, not only the
        /// first. When GetIOName finds an expansion unit it sets addressOffset to the unit's slot
        /// count. Later probes in the same baud pass then use offset + addressOffset and leave the
        /// baud loop. After the pass startindex moves on by that step, and the step goes back to 1.
        /// For example, a 4-slot unit found at address 5 moves the next round to address 9.
        /// </summary>
        public static void SearchNormal()
        {
            // SearchRun is set here, and the while loop below runs only while it stays true.
            Utility.SearchRun = true;
            short port = sOption.portNumber;
            // ret2 and resultID2 belong to the second, one-stop-bit query of a module that
            // answered with two stop bits.
            short ret = -1;
            short ret2 = -1;
            string resultID = string.Empty;
            string resultID2 = string.Empty;
            // startindex is the base address of the current round. offset copies it at the top of
            // each round.
            short startindex = 0;
            short offset = sOption.startAddress;
            ResetSearchTrace();
            // Resetting oneTurn, jumper and addressOffset clears anything that a previous SearchRU
            // or SearchNormal left in the shared fields.
            oneTurn = false;
            jumper = true;
            addressOffset = 1;                  //default step length
            if (PortOpen)
            {
                ClearIO((short)INTERFACE.DCON, port);
                startindex = sOption.startAddress;
                // The loop ends when the address passes endAddress, when it reaches MODULEADD.MAX,
                // or when a stop is requested.
                while (Utility.SearchRun)
                {
                    // offset stays fixed for the whole baud pass, so all probes in one round use
                    // the same base address.
                    offset = startindex;
                    // Clearing the flag here lets the check on the next line end the loop. This is
                    // how passing endAddress stops the scan.
                    if (offset > sOption.endAddress)
                    {
                        Utility.SearchRun = false;
                    }
                    if (!SearchRun || Var.quitSearch) break;

                    for (short j = 0; j < sOption.baudrate.Count; j++)
                    {
                        if (!SearchRun || Var.quitSearch) break;
                        int baudIndex = (int)sOption.baudrate[j];
                        int baudrate = Var.BaudRateSelection[baudIndex];
                        IOAPI.uart_ChangeBaudrate(port,
                                                 baudrate);
                        // DCON probes in this scan go through GetIOName. It skips combinations
                        // already confirmed at this address and handles expansion units.
                        if (sOption.useDCON)
                        {
                            if (sOption.noChecksum)
                            {
                                // N81 and N82 share one probe. When both are enabled the probe
                                // uses N82, and no separate N81 DCON probe is made in this scan.
                                if (sOption.useN81 || sOption.useN82)
                                {
                                    if (!SearchRun || Var.quitSearch) break;
                                    CIO io = new CIO();
                                    io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                    io.usePort = port;
                                    if (addressOffset > 1)
                                        io.netAddress = (short)(offset + addressOffset);
                                    else
                                        io.netAddress = offset;
                                    io.useTimeout = sOption.useTimeout;
                                    io.useProtocol = (short)INTERFACE.DCON;
                                    io.useChecksum = (short)CHECKSUM.DISABLE;
                                    io.useBaudrate = baudIndex;
                                    io.useDataBit = (int)DATABIT.MODULE_DEFAULT;
                                    io.useParity = (int)PARITY.MODULE_DEFAULT;
                                    if (sOption.useN82)
                                    {
                                        // parityIndex 1 is what the N82 combinations store here.
                                        // The other combinations use SUPPORTED_PARITY names.
                                        io.parityIndex = 1;
                                        io.useStopBit = (int)STOPBIT.N82;
                                    }
                                    else
                                    {
                                        io.useStopBit = (int)STOPBIT.MODULE_DEFAULT;
                                        io.parityIndex = (short)SUPPORTED_PARITY.None;
                                    }
                                    io.isRemote = false;
                                    io.isOffline = false;
                                    // GetIOName may set addressOffset when the reply names an
                                    // expansion unit. The test below reacts to that before
                                    // anything else.
                                    SearchRun = GetIOName(io);
                                    // break leaves the baud-rate loop at once. After an expansion
                                    // unit is found, no other baud, protocol or format is probed
                                    // at this address.
                                    if (addressOffset > 1)
                                    {
                                        // Only this first DCON branch clears jumper. SearchNormal
                                        // itself never reads jumper.
                                        jumper = false;
                                        break;
                                    }
                                    if (!SearchRun || Var.quitSearch) return;
                                }

                                // Even and Odd are separate ifs here and not an else-if chain, so
                                // every enabled format is probed at the address.
                                if (sOption.useEven)
                                {
                                    if (!SearchRun || Var.quitSearch) break;
                                    CIO io = new CIO();
                                    io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                    io.usePort = port;
                                    if (addressOffset > 1)
                                        io.netAddress = (short)(offset + addressOffset);
                                    else
                                        io.netAddress = offset;
                                    io.useTimeout = sOption.useTimeout;
                                    io.useProtocol = (short)INTERFACE.DCON;
                                    io.useChecksum = (short)CHECKSUM.DISABLE;
                                    io.useBaudrate = baudIndex;
                                    io.useDataBit = (int)DATABIT.MODULE_DEFAULT;
                                    io.useParity = (int)PARITY.E81;
                                    io.parityIndex = (short)SUPPORTED_PARITY.Even;
                                    io.useStopBit = (int)STOPBIT.MODULE_DEFAULT;
                                    io.isRemote = false;
                                    io.isOffline = false;
                                    SearchRun = GetIOName(io);
                                    if (addressOffset > 1)
                                    {
                                        break;
                                    }
                                    if (!SearchRun || Var.quitSearch) return;
                                }

                                if (sOption.useOdd)
                                {
                                    if (!SearchRun || Var.quitSearch) break;
                                    CIO io = new CIO();
                                    io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                    io.usePort = port;
                                    if (addressOffset > 1)
                                        io.netAddress = (short)(offset + addressOffset);
                                    else
                                        io.netAddress = offset;
                                    io.useTimeout = sOption.useTimeout;
                                    io.useProtocol = (short)INTERFACE.DCON;
                                    io.useChecksum = (short)CHECKSUM.DISABLE;
                                    io.useBaudrate = baudIndex;
                                    io.useDataBit = (int)DATABIT.MODULE_DEFAULT;
                                    io.useParity = (int)PARITY.O81;
                                    io.parityIndex = (short)SUPPORTED_PARITY.Odd;
                                    io.useStopBit = (int)STOPBIT.MODULE_DEFAULT;
                                    io.isRemote = false;
                                    io.isOffline = false;
                                    SearchRun = GetIOName(io);
                                    if (addressOffset > 1)
                                    {
                                        break;
                                    }
                                    if (!SearchRun || Var.quitSearch) return;
                                }
                            }
                            // With checksum on, the same format groups are probed again. A module
                            // already found without checksum is still probed here, because
                            // VerifySearch tracks the two checksum modes with separate flags.
                            if (sOption.needChecksum)
                            {
                                if (sOption.useN81 || sOption.useN82)
                                {
                                    if (!SearchRun || Var.quitSearch) break;
                                    CIO io = new CIO();
                                    io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                    io.usePort = port;
                                    if (addressOffset > 1)
                                        io.netAddress = (short)(offset + addressOffset);
                                    else
                                        io.netAddress = offset;
                                    io.useTimeout = sOption.useTimeout;
                                    io.useProtocol = (short)INTERFACE.DCON;
                                    io.useBaudrate = baudIndex;
                                    io.useDataBit = (int)DATABIT.MODULE_DEFAULT;
                                    io.useParity = (int)PARITY.MODULE_DEFAULT;
                                    if (sOption.useN82)
                                    {
                                        io.parityIndex = 1;
                                        io.useStopBit = (int)STOPBIT.N82;
                                    }
                                    else
                                    {
                                        io.parityIndex = (short)SUPPORTED_PARITY.None;
                                        io.useStopBit = (int)STOPBIT.MODULE_DEFAULT;
                                    }
                                    io.useChecksum = (short)CHECKSUM.ENABLE;
                                    io.isRemote = false;
                                    io.isOffline = false;
                                    SearchRun = GetIOName(io);
                                    if (addressOffset > 1)
                                    {
                                        break;
                                    }
                                    if (!SearchRun || Var.quitSearch) return;
                                }

                                if (sOption.useEven)
                                {
                                    if (!SearchRun || Var.quitSearch) break;
                                    CIO io = new CIO();
                                    io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                    io.usePort = port;
                                    if (addressOffset > 1)
                                        io.netAddress = (short)(offset + addressOffset);
                                    else
                                        io.netAddress = offset;
                                    io.useTimeout = sOption.useTimeout;
                                    io.useProtocol = (short)INTERFACE.DCON;
                                    io.useBaudrate = baudIndex;
                                    io.useDataBit = (int)DATABIT.MODULE_DEFAULT;
                                    io.useParity = (int)PARITY.E81;
                                    io.parityIndex = (short)SUPPORTED_PARITY.Even;
                                    io.useStopBit = (int)STOPBIT.MODULE_DEFAULT;
                                    io.useChecksum = (short)CHECKSUM.ENABLE;
                                    io.isRemote = false;
                                    io.isOffline = false;
                                    SearchRun = GetIOName(io);
                                    if (addressOffset > 1)
                                    {
                                        break;
                                    }
                                    if (!SearchRun || Var.quitSearch) return;
                                }
                                if (sOption.useOdd)
                                {
                                    if (!SearchRun || Var.quitSearch) break;
                                    CIO io = new CIO();
                                    io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                    io.usePort = port;
                                    if (addressOffset > 1)
                                        io.netAddress = (short)(offset + addressOffset);
                                    else
                                        io.netAddress = offset;
                                    io.useTimeout = sOption.useTimeout;
                                    io.useProtocol = (short)INTERFACE.DCON;
                                    io.useBaudrate = baudIndex;
                                    io.useDataBit = (int)DATABIT.MODULE_DEFAULT;
                                    io.useParity = (int)PARITY.O81;
                                    io.parityIndex = (short)SUPPORTED_PARITY.Odd;
                                    io.useStopBit = (int)STOPBIT.MODULE_DEFAULT;
                                    io.useChecksum = (short)CHECKSUM.ENABLE;
                                    io.isRemote = false;
                                    io.isOffline = false;
                                    SearchRun = GetIOName(io);
                                    if (addressOffset > 1)
                                    {
                                        break;
                                    }
                                    if (!SearchRun || Var.quitSearch) return;
                                }
                            }
                        }

                        // The Modbus probes query the name directly and call AddIOToSearchPort
                        // themselves. They never set addressOffset, so these branches have no
                        // expansion-unit break.
                        if (sOption.useRTU)
                        {
                            if (sOption.useN81 || sOption.useN82)
                            {
                                if (!SearchRun || Var.quitSearch) break;
                                CIO io = new CIO();
                                io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                io.usePort = port;
                                if (addressOffset > 1)
                                    io.netAddress = (short)(offset + addressOffset);
                                else
                                    io.netAddress = offset;
                                io.useTimeout = sOption.useTimeout;
                                io.useProtocol = (short)INTERFACE.ModBUS_RTU;
                                io.useBaudrate = baudIndex;
                                io.useDataBit = (int)DATABIT.MODULE_DEFAULT;
                                io.useParity = (int)PARITY.MODULE_DEFAULT;
                                if (sOption.useN82)
                                {
                                    io.parityIndex = 1;
                                    io.useStopBit = (int)STOPBIT.N82;
                                }
                                else
                                {
                                    io.parityIndex = (short)SUPPORTED_PARITY.None;
                                    io.useStopBit = (int)STOPBIT.MODULE_DEFAULT;
                                }
                                io.useChecksum = (short)CHECKSUM.DISABLE;
                                io.isRemote = false;
                                io.isOffline = false;
                                IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                                ret = Protocol.GetModuleName(io, ref resultID);
                                if (ret == (short)DCONERROR.RIGHTCMD &&
                                   resultID.Length >= (int)MODULESTR.MODUBS_RTU)
                                {
                                    // A module that answers with 2 stop bits is asked again with 1
                                    // stop bit. When it also answers then, it is recorded as N81.
                                    // Otherwise the port is switched back to N82 so that the
                                    // stored format matches the UART.
                                    if (io.useParity == (short)PARITY.MODULE_DEFAULT &&
                                       io.useStopBit == (short)STOPBIT.N82)
                                    {
                                        // This break leaves the baud-rate loop before
                                        // AddIOToSearchPort runs. On a stop between the two
                                        // queries, the module from the first query is not
                                        // published.
                                        if (!SearchRun || Var.quitSearch) break;
                                        io.parityIndex = (short)SUPPORTED_PARITY.None;
                                        io.useStopBit = (short)STOPBIT.MODULE_DEFAULT;
                                        IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                                        // ret2 and resultID2 keep the second reply apart from the
                                        // first. Only its success matters, and its ID is not
                                        // stored.
                                        ret2 = Protocol.GetModuleName(io, ref resultID2);
                                        if (ret2 == (short)DCONERROR.RIGHTCMD &&
                                           resultID2.Length >= (int)MODULESTR.MODUBS_RTU)
                                        {
                                            io.useParity = (short)PARITY.MODULE_DEFAULT;
                                            io.useStopBit = (short)STOPBIT.N81;
                                            io.parityIndex = (short)SUPPORTED_PARITY.None;
                                        }
                                        else
                                        {
                                            io.useParity = (short)PARITY.MODULE_DEFAULT;
                                            io.useStopBit = (short)STOPBIT.N82;
                                            io.parityIndex = 1;
                                            IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                                        }
                                    }
                                    // The ID stored is the one from the first, two-stop-bit reply.
                                    io.module.ID = resultID;
                                    AddIOToSearchPort(io);
                                }
                            }

                            if (sOption.useEven)
                            {
                                if (!SearchRun || Var.quitSearch) break;
                                CIO io = new CIO();
                                io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                io.usePort = port;
                                if (addressOffset > 1)
                                    io.netAddress = (short)(offset + addressOffset);
                                else
                                    io.netAddress = offset;
                                io.useTimeout = sOption.useTimeout;
                                io.useProtocol = (short)INTERFACE.ModBUS_RTU;
                                io.useBaudrate = baudIndex;
                                io.useDataBit = (int)DATABIT.MODULE_DEFAULT;
                                io.useChecksum = (short)CHECKSUM.DISABLE;
                                io.useParity = (int)PARITY.E81;
                                io.parityIndex = (short)SUPPORTED_PARITY.Even;
                                io.useStopBit = (int)STOPBIT.MODULE_DEFAULT;
                                io.isRemote = false;
                                io.isOffline = false;
                                IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                                ret = Protocol.GetModuleName(io, ref resultID);
                                if (ret == (short)DCONERROR.RIGHTCMD &&
                                   resultID.Length >= (int)MODULESTR.MODUBS_RTU)
                                {
                                    io.module.ID = resultID;
                                    AddIOToSearchPort(io);
                                }
                            }

                            if (sOption.useOdd)
                            {
                                if (!SearchRun || Var.quitSearch) break;
                                CIO io = new CIO();
                                io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                io.usePort = port;
                                if (addressOffset > 1)
                                    io.netAddress = (short)(offset + addressOffset);
                                else
                                    io.netAddress = offset;
                                io.useTimeout = sOption.useTimeout;
                                io.useProtocol = (short)INTERFACE.ModBUS_RTU;
                                io.useBaudrate = baudIndex;
                                io.useDataBit = (int)DATABIT.MODULE_DEFAULT;
                                io.useChecksum = (short)CHECKSUM.DISABLE;
                                io.useParity = (int)PARITY.O81;
                                io.parityIndex = (short)SUPPORTED_PARITY.Odd;
                                io.useStopBit = (int)STOPBIT.MODULE_DEFAULT;
                                io.isRemote = false;
                                io.isOffline = false;
                                IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                                ret = Protocol.GetModuleName(io, ref resultID);
                                if (ret == (short)DCONERROR.RIGHTCMD &&
                                   resultID.Length >= (int)MODULESTR.MODUBS_RTU)
                                {
                                    io.module.ID = resultID;
                                    AddIOToSearchPort(io);
                                }
                            }
                        }

                        if (sOption.useASCII)
                        {
                            if (sOption.useN81 || sOption.useN82)
                            {
                                if (!SearchRun || Var.quitSearch) break;
                                CIO io = new CIO();
                                io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                io.usePort = port;
                                if (addressOffset > 1)
                                    io.netAddress = (short)(offset + addressOffset);
                                else
                                    io.netAddress = offset;
                                io.useTimeout = sOption.useTimeout;
                                io.useProtocol = (short)INTERFACE.ASCII;
                                io.useBaudrate = baudIndex;
                                io.useDataBit = (int)DATABIT.MODULE_DEFAULT;
                                io.useParity = (int)PARITY.MODULE_DEFAULT;
                                if (sOption.useN82)
                                {
                                    io.useStopBit = (int)STOPBIT.N82;
                                    io.parityIndex = 1;
                                }
                                else
                                {
                                    io.parityIndex = (short)SUPPORTED_PARITY.None;
                                    io.useStopBit = (int)STOPBIT.MODULE_DEFAULT;
                                }
                                io.useChecksum = (short)CHECKSUM.DISABLE;
                                io.isRemote = false;
                                io.isOffline = false;
                                IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                                ret = Protocol.GetModuleName(io, ref resultID);
                                if (ret == (short)DCONERROR.RIGHTCMD &&
                                   resultID.Length >= (int)MODULESTR.MODUBS_RTU)
                                {
                                    if (io.useParity == (short)PARITY.MODULE_DEFAULT &&
                                       io.useStopBit == (short)STOPBIT.N82)
                                    {
                                        if (!SearchRun || Var.quitSearch) break;
                                        io.useStopBit = (short)STOPBIT.MODULE_DEFAULT;
                                        io.parityIndex = (short)SUPPORTED_PARITY.None;
                                        IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                                        ret2 = Protocol.GetModuleName(io, ref resultID2);
                                        if (ret2 == (short)DCONERROR.RIGHTCMD &&
                                           resultID2.Length >= (int)MODULESTR.MODUBS_RTU)
                                        {
                                            io.useParity = (short)PARITY.MODULE_DEFAULT;
                                            io.useStopBit = (short)STOPBIT.N81;
                                            io.parityIndex = (short)SUPPORTED_PARITY.None;
                                        }
                                        else
                                        {
                                            io.useParity = (short)PARITY.MODULE_DEFAULT;
                                            io.useStopBit = (short)STOPBIT.N82;
                                            io.parityIndex = 1;
                                            IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                                        }
                                    }

                                    io.module.ID = resultID;
                                    AddIOToSearchPort(io);
                                }
                            }

                            if (sOption.useEven)
                            {
                                if (!SearchRun || Var.quitSearch) break;
                                CIO io = new CIO();
                                io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                io.usePort = port;
                                if (addressOffset > 1)
                                    io.netAddress = (short)(offset + addressOffset);
                                else
                                    io.netAddress = offset;
                                io.useTimeout = sOption.useTimeout;
                                io.useProtocol = (short)INTERFACE.ASCII;
                                io.useBaudrate = baudIndex;
                                io.useDataBit = (int)DATABIT.MODULE_DEFAULT;
                                io.useParity = (int)PARITY.E81;
                                io.parityIndex = (short)SUPPORTED_PARITY.Even;
                                io.useChecksum = (short)CHECKSUM.DISABLE;
                                io.useStopBit = (int)STOPBIT.MODULE_DEFAULT;
                                io.isRemote = false;
                                io.isOffline = false;
                                IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                                ret = Protocol.GetModuleName(io, ref resultID);
                                if (ret == (short)DCONERROR.RIGHTCMD &&
                                   resultID.Length >= (int)MODULESTR.MODUBS_RTU)
                                {
                                    io.module.ID = resultID;
                                    AddIOToSearchPort(io);
                                }
                            }

                            if (sOption.useOdd)
                            {
                                if (!SearchRun || Var.quitSearch) break;
                                CIO io = new CIO();
                                io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                io.usePort = port;
                                if (addressOffset > 1)
                                    io.netAddress = (short)(offset + addressOffset);
                                else
                                    io.netAddress = offset;
                                io.useTimeout = sOption.useTimeout;
                                io.useProtocol = (short)INTERFACE.ASCII;
                                io.useBaudrate = baudIndex;
                                io.useDataBit = (int)DATABIT.MODULE_DEFAULT;
                                io.useParity = (int)PARITY.O81;
                                io.parityIndex = (short)SUPPORTED_PARITY.Odd;
                                io.useChecksum = (short)CHECKSUM.DISABLE;
                                io.useStopBit = (int)STOPBIT.MODULE_DEFAULT;
                                io.isRemote = false;
                                io.isOffline = false;
                                IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                                ret = Protocol.GetModuleName(io, ref resultID);
                                if (ret == (short)DCONERROR.RIGHTCMD &&
                                   resultID.Length >= (int)MODULESTR.MODUBS_RTU)
                                {
                                    io.module.ID = resultID;
                                    AddIOToSearchPort(io);
                                }
                            }
                        }
                    }

                    // Both branches advance by addressOffset. The first one also resets the step
                    // to 1 after an expansion unit has been skipped.
                    if (addressOffset > 1)
                    {
                        startindex += addressOffset;
                        addressOffset = 1;
                    }
                    else
                    {
                        startindex += addressOffset;
                    }
                    if (!SearchRun || Var.quitSearch) break;

                    // offset is compared here and not startindex, so the address just probed
                    // decides whether MAX was reached.
                    if (offset >= (int)MODULEADD.MAX)
                    {
                        Utility.SearchRun = false;
                        break;
                    }
                }
            }
            // The flag is cleared on every path that leaves the while loop without returning.
            Utility.SearchRun = false;
        }

        /// <summary>
        /// Scans two address halves in alternation. It probes startindex + 128 when jumper is true
        /// and startindex when it is false, and it advances startindex only after the low probe.
        /// For example, start 3 gives 131, 3, 132, 4 and so on. Unlike SearchComport and
        /// SearchNormal it does not set SearchRun itself, so the caller must set it first. A false
        /// result from GetIOName in the DCON branches returns at once but leaves SearchRun set.
        /// </summary>
        public static void SearchRU()
        {
            // port is read once, so a change to sOption.portNumber during the scan has no effect
            // on it.
            short port = sOption.portNumber;
            short ret = -1;
            short ret2 = -1;
            string resultID = string.Empty;
            string resultID2 = string.Empty;
            // result holds GetIOName's answer. Unlike in SearchComport and SearchNormal, SearchRun
            // is not overwritten by it.
            bool result = false;

            short startindex = 0;
            short offset = sOption.startAddress;
            ResetSearchTrace();
            oneTurn = false;
            // jumper starts true, so the first probe of each base address is in the high half.
            jumper = true;
            addressOffset = 1;                  //default step length
            if (PortOpen)
            {
                ClearIO((short)INTERFACE.DCON, port);
                // A start address above 128 is folded into the low half. For example, 130 becomes
                // 2. The high half is reached through the +128 probe.
                if (sOption.startAddress > 128)
                    sOption.startAddress = (short)(sOption.startAddress - 128);

                // The check runs after the fold. For example, a start of 130 with end 5 becomes 2,
                // which is not above the end, so it is kept.
                if (sOption.startAddress > sOption.endAddress)
                {
                    sOption.startAddress = (int)MODULEADD.DEFAULT;
                }
                startindex = sOption.startAddress;

                // The loop condition also reads Var.quitSearch, so a quit request ends the loop
                // even while SearchRun is true.
                while (Utility.SearchRun && !Var.quitSearch)
                {
                    if (jumper)
                    {
                        offset = (short)(startindex + 128);
                        // Running past MAX, or past endAddress + 128, in the high half restarts
                        // both counters at DEFAULT + 128.
                        if (offset >= (int)MODULEADD.MAX || offset >sOption.endAddress + 128)
                        {
                            // startindex is set to the same high value. The low-half round that
                            // follows probes DEFAULT + 128 as well, unless that value is above
                            // endAddress, which ends the scan.
                            startindex = (int)MODULEADD.DEFAULT + 128;
                            offset = (int)MODULEADD.DEFAULT + 128;
                        }
                        if (oneTurn)
                        {
                            oneTurn = false;
                        }
                        if (!SearchRun || Var.quitSearch)
                        {
                            Document.TLog("StopSearch", "00033");
                            return;
                        }
                    }
                    else
                    {
                        offset = startindex;
                        // Reaching 128 in the low half sends startindex back to the default
                        // address for the next round.
                        if (offset >= 128)
                        {
                            // Only startindex goes back here. offset keeps its value, so the
                            // current round still probes it.
                            startindex = (int)MODULEADD.DEFAULT;
                        }
                        // The scan ends only when a low-half address passes endAddress. In the
                        // high half the same limit, shifted by 128, restarts the counters instead.
                        if (offset > sOption.endAddress)
                        {
                            Utility.SearchRun = false;
                        }
                        if (!SearchRun || Var.quitSearch)
                        {
                            Document.TLog("StopSearch", "00032");
                            return;
                        }
                    }

                    if (!SearchRun || Var.quitSearch)
                    {
                        Document.TLog("StopSearch", "00031");
                        return;
                    }

                    for(short j = 0; j < sOption.baudrate.Count; j++)
                    {
                        if (!SearchRun || Var.quitSearch)
                        {
                            Document.TLog("StopSearch", "00030");
                            return;
                        }

                        // Logs the run flag, the address and the baud loop index for each pass
                        // under the StopSearch tag.
                        Document.TLog("StopSearch", string.Format("SearchRun {0}, aa {1}, cc{2}", SearchRun, offset, j));

                        int baudIndex = (int)sOption.baudrate[j];
                        int baudrate = Var.BaudRateSelection[baudIndex];
                        IOAPI.uart_ChangeBaudrate(port,
                                                 baudrate);
                        // The DCON probes mirror SearchNormal's, but a false result from GetIOName
                        // returns instead of being stored, and an expansion find also changes
                        // which half comes next.
                        if (sOption.useDCON)
                        {
                            if (sOption.noChecksum)
                            {
                                if (sOption.useN81 || sOption.useN82)
                                {
                                    if (!SearchRun || Var.quitSearch)
                                    {
                                        Document.TLog("StopSearch", "00029");
                                        return;
                                    }
                                    CIO io = new CIO();
                                    io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                    io.usePort = port;
                                    if (addressOffset > 1)
                                        io.netAddress = (short)(offset + addressOffset);
                                    else
                                        io.netAddress = offset;
                                    io.useTimeout = sOption.useTimeout;
                                    io.useProtocol = (short)INTERFACE.DCON;
                                    io.useChecksum = (short)CHECKSUM.DISABLE;
                                    io.useBaudrate = baudIndex;
                                    io.useDataBit = (int)DATABIT.MODULE_DEFAULT;
                                    io.useParity = (int)PARITY.MODULE_DEFAULT;
                                    if (sOption.useN82)
                                    {
                                        io.parityIndex = 1;
                                        io.useStopBit = (int)STOPBIT.N82;
                                    }
                                    else
                                    {
                                        io.useStopBit = (int)STOPBIT.MODULE_DEFAULT;
                                        io.parityIndex = (short)SUPPORTED_PARITY.None;
                                    }
                                    io.isRemote = false;
                                    io.isOffline = false;
                                    result = GetIOName(io);
                                    if (addressOffset > 1)
                                    {
                                        // A find in the high half sets jumper false, and the
                                        // end-of-round flip makes it true again after startindex
                                        // has moved on. The low probe of that base is skipped. For
                                        // example, a 4-slot unit found at 133 from base 5 makes
                                        // the next probe 137.
                                        jumper = false;
                                        break;
                                    }
                                    if (!SearchRun || Var.quitSearch)
                                    {
                                        Document.TLog("StopSearch", "00028");
                                        return;
                                    }
                                    else if (!result)
                                    {
                                        return;
                                    }
                                }

                                if (sOption.useEven)
                                {
                                    if (!SearchRun || Var.quitSearch)
                                    {
                                        Document.TLog("StopSearch", "00027");
                                        return;
                                    }
                                    CIO io = new CIO();
                                    io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                    io.usePort = port;
                                    if (addressOffset > 1)
                                        io.netAddress = (short)(offset + addressOffset);
                                    else
                                        io.netAddress = offset;
                                    io.useTimeout = sOption.useTimeout;
                                    io.useProtocol = (short)INTERFACE.DCON;
                                    io.useChecksum = (short)CHECKSUM.DISABLE;
                                    io.useBaudrate = baudIndex;
                                    io.useDataBit = (int)DATABIT.MODULE_DEFAULT;
                                    io.useParity = (int)PARITY.E81;
                                    io.parityIndex = (short)SUPPORTED_PARITY.Even;
                                    io.useStopBit = (int)STOPBIT.MODULE_DEFAULT;
                                    io.isRemote = false;
                                    io.isOffline = false;
                                    result = GetIOName(io);
                                    if (addressOffset > 1)
                                    {
                                        break;
                                    }
                                    if (!SearchRun || Var.quitSearch)
                                    {
                                        Document.TLog("StopSearch", "00026");
                                        return;
                                    }
                                    else if (!result)
                                    {
                                        return;
                                    }
                                }

                                if (sOption.useOdd)
                                {
                                    if (!SearchRun || Var.quitSearch)
                                    {
                                        Document.TLog("StopSearch", "00025");
                                        return;
                                    }
                                    CIO io = new CIO();
                                    io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                    io.usePort = port;
                                    if (addressOffset > 1)
                                        io.netAddress = (short)(offset + addressOffset);
                                    else
                                        io.netAddress = offset;
                                    io.useTimeout = sOption.useTimeout;
                                    io.useProtocol = (short)INTERFACE.DCON;
                                    io.useChecksum = (short)CHECKSUM.DISABLE;
                                    io.useBaudrate = baudIndex;
                                    io.useDataBit = (int)DATABIT.MODULE_DEFAULT;
                                    io.useParity = (int)PARITY.O81;
                                    io.parityIndex = (short)SUPPORTED_PARITY.Odd;
                                    io.useStopBit = (int)STOPBIT.MODULE_DEFAULT;
                                    io.isRemote = false;
                                    io.isOffline = false;
                                    result = GetIOName(io);
                                    if (addressOffset > 1)
                                    {
                                        break;
                                    }
                                    if (!SearchRun || Var.quitSearch)
                                    {
                                        Document.TLog("StopSearch", "00024");
                                        return;
                                    }
                                    else if (!result)
                                    {
                                        return;
                                    }
                                }
                            }
                            if (sOption.needChecksum)
                            {
                                if (sOption.useN81 || sOption.useN82)
                                {
                                    if (!SearchRun || Var.quitSearch)
                                    {
                                        Document.TLog("StopSearch", "00023");
                                        return;
                                    }
                                    CIO io = new CIO();
                                    io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                    io.usePort = port;
                                    if (addressOffset > 1)
                                        io.netAddress = (short)(offset + addressOffset);
                                    else
                                        io.netAddress = offset;
                                    io.useTimeout = sOption.useTimeout;
                                    io.useProtocol = (short)INTERFACE.DCON;
                                    io.useBaudrate = baudIndex;
                                    io.useDataBit = (int)DATABIT.MODULE_DEFAULT;
                                    io.useParity = (int)PARITY.MODULE_DEFAULT;
                                    if (sOption.useN82)
                                    {
                                        io.parityIndex = 1;
                                        io.useStopBit = (int)STOPBIT.N82;
                                    }
                                    else
                                    {
                                        io.parityIndex = (short)SUPPORTED_PARITY.None;
                                        io.useStopBit = (int)STOPBIT.MODULE_DEFAULT;
                                    }
                                    io.useChecksum = (short)CHECKSUM.ENABLE;
                                    io.isRemote = false;
                                    io.isOffline = false;
                                    result = GetIOName(io);
                                    if (addressOffset > 1)
                                    {
                                        break;
                                    }
                                    if (!SearchRun || Var.quitSearch)
                                    {
                                        Document.TLog("StopSearch", "00022");
                                        return;
                                    }
                                    else if (!result)
                                    {
                                        return;
                                    }
                                }

                                if (sOption.useEven)
                                {
                                    if (!SearchRun || Var.quitSearch)
                                    {
                                        Document.TLog("StopSearch", "00021");
                                        return;
                                    }
                                    CIO io = new CIO();
                                    io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                    io.usePort = port;
                                    if (addressOffset > 1)
                                        io.netAddress = (short)(offset + addressOffset);
                                    else
                                        io.netAddress = offset;
                                    io.useTimeout = sOption.useTimeout;
                                    io.useProtocol = (short)INTERFACE.DCON;
                                    io.useBaudrate = baudIndex;
                                    io.useDataBit = (int)DATABIT.MODULE_DEFAULT;
                                    io.useParity = (int)PARITY.E81;
                                    io.parityIndex = (short)SUPPORTED_PARITY.Even;
                                    io.useStopBit = (int)STOPBIT.MODULE_DEFAULT;
                                    io.useChecksum = (short)CHECKSUM.ENABLE;
                                    io.isRemote = false;
                                    io.isOffline = false;
                                    result = GetIOName(io);
                                    if (addressOffset > 1)
                                    {
                                        break;
                                    }
                                    if (!SearchRun || Var.quitSearch)
                                    {
                                        Document.TLog("StopSearch", "00020");
                                        return;
                                    }
                                    else if (!result)
                                    {
                                        return;
                                    }
                                }
                                if (sOption.useOdd)
                                {
                                    if (!SearchRun || Var.quitSearch)
                                    {
                                        Document.TLog("StopSearch", "00019");
                                        return;
                                    }
                                    CIO io = new CIO();
                                    io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                    io.usePort = port;
                                    if (addressOffset > 1)
                                        io.netAddress = (short)(offset + addressOffset);
                                    else
                                        io.netAddress = offset;
                                    io.useTimeout = sOption.useTimeout;
                                    io.useProtocol = (short)INTERFACE.DCON;
                                    io.useBaudrate = baudIndex;
                                    io.useDataBit = (int)DATABIT.MODULE_DEFAULT;
                                    io.useParity = (int)PARITY.O81;
                                    io.parityIndex = (short)SUPPORTED_PARITY.Odd;
                                    io.useStopBit = (int)STOPBIT.MODULE_DEFAULT;
                                    io.useChecksum = (short)CHECKSUM.ENABLE;
                                    io.isRemote = false;
                                    io.isOffline = false;
                                    result = GetIOName(io);
                                    if (addressOffset > 1)
                                    {
                                        break;
                                    }
                                    if (!SearchRun || Var.quitSearch)
                                    {
                                        Document.TLog("StopSearch", "00018");
                                        return;
                                    }
                                    else if (!result)
                                    {
                                        return;
                                    }
                                }
                            }
                        }

                        // The Modbus branches in this scan publish what answers and check the
                        // flags after each add. They never change addressOffset or jumper.
                        if (sOption.useRTU)
                        {
                            if (sOption.useN81 || sOption.useN82)
                            {
                                if (!SearchRun || Var.quitSearch)
                                {
                                    Document.TLog("StopSearch", "00017");
                                    return;
                                }
                                CIO io = new CIO();
                                io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                io.usePort = port;
                                if (addressOffset > 1)
                                    io.netAddress = (short)(offset + addressOffset);
                                else
                                    io.netAddress = offset;
                                io.useTimeout = sOption.useTimeout;
                                io.useProtocol = (short)INTERFACE.ModBUS_RTU;
                                io.useBaudrate = baudIndex;
                                io.useDataBit = (int)DATABIT.MODULE_DEFAULT;
                                io.useParity = (int)PARITY.MODULE_DEFAULT;
                                if (sOption.useN82)
                                {
                                    io.parityIndex = 1;
                                    io.useStopBit = (int)STOPBIT.N82;
                                }
                                else
                                {
                                    io.parityIndex = (short)SUPPORTED_PARITY.None;
                                    io.useStopBit = (int)STOPBIT.MODULE_DEFAULT;
                                }
                                io.useChecksum = (short)CHECKSUM.DISABLE;
                                io.isRemote = false;
                                io.isOffline = false;
                                IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                                ret = Protocol.GetModuleName(io, ref resultID);
                                if (ret == (short)DCONERROR.RIGHTCMD &&
                                   resultID.Length >= (int)MODULESTR.MODUBS_RTU)
                                {
                                    if (io.useParity == (short)PARITY.MODULE_DEFAULT &&
                                       io.useStopBit == (short)STOPBIT.N82)
                                    {
                                        if (!SearchRun || Var.quitSearch)
                                        {
                                            Document.TLog("StopSearch", "00016");
                                            return;
                                        }
                                        io.parityIndex = (short)SUPPORTED_PARITY.None;
                                        io.useStopBit = (short)STOPBIT.MODULE_DEFAULT;
                                        IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                                        ret2 = Protocol.GetModuleName(io, ref resultID2);
                                        if (ret2 == (short)DCONERROR.RIGHTCMD &&
                                           resultID2.Length >= (int)MODULESTR.MODUBS_RTU)
                                        {
                                            io.useParity = (short)PARITY.MODULE_DEFAULT;
                                            io.useStopBit = (short)STOPBIT.N81;
                                            io.parityIndex = (short)SUPPORTED_PARITY.None;
                                        }
                                        else
                                        {
                                            io.useParity = (short)PARITY.MODULE_DEFAULT;
                                            io.useStopBit = (short)STOPBIT.N82;
                                            io.parityIndex = 1;
                                            IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                                        }
                                    }

                                    io.module.ID = resultID;
                                    AddIOToSearchPort(io);
                                    // Checked right after publishing, so a stop raised while the
                                    // module was being added ends the scan before the next probe.
                                    if (!SearchRun || Var.quitSearch)
                                    {
                                        Document.TLog("StopSearch", "00015");
                                        return;
                                    }
                                }
                            }

                            if (sOption.useEven)
                            {
                                if (!SearchRun || Var.quitSearch)
                                {
                                    Document.TLog("StopSearch", "00014");
                                    return;
                                }
                                CIO io = new CIO();
                                io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                io.usePort = port;
                                if (addressOffset > 1)
                                    io.netAddress = (short)(offset + addressOffset);
                                else
                                    io.netAddress = offset;
                                io.useTimeout = sOption.useTimeout;
                                io.useProtocol = (short)INTERFACE.ModBUS_RTU;
                                io.useBaudrate = baudIndex;
                                io.useDataBit = (int)DATABIT.MODULE_DEFAULT;
                                io.useChecksum = (short)CHECKSUM.DISABLE;
                                io.useParity = (int)PARITY.E81;
                                io.parityIndex = (short)SUPPORTED_PARITY.Even;
                                io.useStopBit = (int)STOPBIT.MODULE_DEFAULT;
                                io.isRemote = false;
                                io.isOffline = false;
                                IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                                ret = Protocol.GetModuleName(io, ref resultID);
                                if (ret == (short)DCONERROR.RIGHTCMD &&
                                   resultID.Length >= (int)MODULESTR.MODUBS_RTU)
                                {
                                    io.module.ID = resultID;
                                    AddIOToSearchPort(io);
                                    if (!SearchRun || Var.quitSearch)
                                    {
                                        Document.TLog("StopSearch", "00013");
                                        return;
                                    }
                                }
                            }

                            if (sOption.useOdd)
                            {
                                if (!SearchRun || Var.quitSearch)
                                {
                                    Document.TLog("StopSearch", "00012");
                                    return;
                                }
                                CIO io = new CIO();
                                io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                io.usePort = port;
                                if (addressOffset > 1)
                                    io.netAddress = (short)(offset + addressOffset);
                                else
                                    io.netAddress = offset;
                                io.useTimeout = sOption.useTimeout;
                                io.useProtocol = (short)INTERFACE.ModBUS_RTU;
                                io.useBaudrate = baudIndex;
                                io.useDataBit = (int)DATABIT.MODULE_DEFAULT;
                                io.useChecksum = (short)CHECKSUM.DISABLE;
                                io.useParity = (int)PARITY.O81;
                                io.parityIndex = (short)SUPPORTED_PARITY.Odd;
                                io.useStopBit = (int)STOPBIT.MODULE_DEFAULT;
                                io.isRemote = false;
                                io.isOffline = false;
                                IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                                ret = Protocol.GetModuleName(io, ref resultID);
                                if (ret == (short)DCONERROR.RIGHTCMD &&
                                   resultID.Length >= (int)MODULESTR.MODUBS_RTU)
                                {
                                    io.module.ID = resultID;
                                    AddIOToSearchPort(io);
                                    if (!SearchRun || Var.quitSearch)
                                    {
                                        Document.TLog("StopSearch", "00011");
                                        return;
                                    }
                                }
                            }
                        }

                        if (sOption.useASCII)
                        {
                            if (sOption.useN81 || sOption.useN82)
                            {
                                if (!SearchRun || Var.quitSearch)
                                {
                                    Document.TLog("StopSearch", "00010");
                                    return;
                                }
                                CIO io = new CIO();
                                io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                io.usePort = port;
                                if (addressOffset > 1)
                                    io.netAddress = (short)(offset + addressOffset);
                                else
                                    io.netAddress = offset;
                                io.useTimeout = sOption.useTimeout;
                                io.useProtocol = (short)INTERFACE.ASCII;
                                io.useBaudrate = baudIndex;
                                io.useDataBit = (int)DATABIT.MODULE_DEFAULT;
                                io.useParity = (int)PARITY.MODULE_DEFAULT;
                                if (sOption.useN82)
                                {
                                    io.useStopBit = (int)STOPBIT.N82;
                                    io.parityIndex = 1;
                                }
                                else
                                {
                                    io.parityIndex = (short)SUPPORTED_PARITY.None;
                                    io.useStopBit = (int)STOPBIT.MODULE_DEFAULT;
                                }
                                io.useChecksum = (short)CHECKSUM.DISABLE;
                                io.isRemote = false;
                                io.isOffline = false;
                                IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                                ret = Protocol.GetModuleName(io, ref resultID);
                                if (ret == (short)DCONERROR.RIGHTCMD &&
                                   resultID.Length >= (int)MODULESTR.MODUBS_RTU)
                                {
                                    if (io.useParity == (short)PARITY.MODULE_DEFAULT &&
                                       io.useStopBit == (short)STOPBIT.N82)
                                    {
                                        if (!SearchRun || Var.quitSearch)
                                        {
                                            Document.TLog("StopSearch", "00009");
                                            return;
                                        }
                                        io.useStopBit = (short)STOPBIT.MODULE_DEFAULT;
                                        io.parityIndex = (short)SUPPORTED_PARITY.None;
                                        IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                                        ret2 = Protocol.GetModuleName(io, ref resultID2);
                                        // A stop during the second query returns before its result
                                        // is read, so this module is not published.
                                        if (!SearchRun || Var.quitSearch)
                                        {
                                            Document.TLog("StopSearch", "00008");
                                            return;
                                        }
                                        if (ret2 == (short)DCONERROR.RIGHTCMD &&
                                           resultID2.Length >= (int)MODULESTR.MODUBS_RTU)
                                        {
                                            io.useParity = (short)PARITY.MODULE_DEFAULT;
                                            io.useStopBit = (short)STOPBIT.N81;
                                            io.parityIndex = (short)SUPPORTED_PARITY.None;
                                        }
                                        else
                                        {
                                            io.useParity = (short)PARITY.MODULE_DEFAULT;
                                            io.useStopBit = (short)STOPBIT.N82;
                                            io.parityIndex = 1;
                                            IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                                        }
                                    }

                                    io.module.ID = resultID;
                                    AddIOToSearchPort(io);
                                    if (!SearchRun || Var.quitSearch)
                                    {
                                        Document.TLog("StopSearch", "00007");
                                        return;
                                    }
                                }
                            }

                            if (sOption.useEven)
                            {
                                if (!SearchRun || Var.quitSearch)
                                {
                                    Document.TLog("StopSearch", "00006");
                                    return;
                                }
                                CIO io = new CIO();
                                io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                io.usePort = port;
                                if (addressOffset > 1)
                                    io.netAddress = (short)(offset + addressOffset);
                                else
                                    io.netAddress = offset;
                                io.useTimeout = sOption.useTimeout;
                                io.useProtocol = (short)INTERFACE.ASCII;
                                io.useBaudrate = baudIndex;
                                io.useDataBit = (int)DATABIT.MODULE_DEFAULT;
                                io.useParity = (int)PARITY.E81;
                                io.parityIndex = (short)SUPPORTED_PARITY.Even;
                                io.useChecksum = (short)CHECKSUM.DISABLE;
                                io.useStopBit = (int)STOPBIT.MODULE_DEFAULT;
                                io.isRemote = false;
                                io.isOffline = false;
                                IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                                ret = Protocol.GetModuleName(io, ref resultID);
                                if (ret == (short)DCONERROR.RIGHTCMD &&
                                   resultID.Length >= (int)MODULESTR.MODUBS_RTU)
                                {
                                    io.module.ID = resultID;
                                    AddIOToSearchPort(io);
                                    if (!SearchRun || Var.quitSearch)
                                    {
                                        Document.TLog("StopSearch", "00004");
                                        return;
                                    }
                                }
                            }

                            if (sOption.useOdd)
                            {
                                if (!SearchRun || Var.quitSearch)
                                {
                                    Document.TLog("StopSearch", "00004");
                                    return;
                                }
                                CIO io = new CIO();
                                io.slotLocate = (short)SLOTINDEX.NOT_IN_BACKPLANE;
                                io.usePort = port;
                                if (addressOffset > 1)
                                    io.netAddress = (short)(offset + addressOffset);
                                else
                                    io.netAddress = offset;
                                io.useTimeout = sOption.useTimeout;
                                io.useProtocol = (short)INTERFACE.ASCII;
                                io.useBaudrate = baudIndex;
                                io.useDataBit = (int)DATABIT.MODULE_DEFAULT;
                                io.useParity = (int)PARITY.O81;
                                io.parityIndex = (short)SUPPORTED_PARITY.Odd;
                                io.useChecksum = (short)CHECKSUM.DISABLE;
                                io.useStopBit = (int)STOPBIT.MODULE_DEFAULT;
                                io.isRemote = false;
                                io.isOffline = false;
                                IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                                ret = Protocol.GetModuleName(io, ref resultID);
                                if (ret == (short)DCONERROR.RIGHTCMD &&
                                   resultID.Length >= (int)MODULESTR.MODUBS_RTU)
                                {
                                    io.module.ID = resultID;
                                    AddIOToSearchPort(io);
                                    if (!SearchRun || Var.quitSearch)
                                    {
                                        Document.TLog("StopSearch", "00003");
                                        return;
                                    }
                                }
                            }
                        }
                    }

                    // The address moves on only after the low-half probe, so each base address is
                    // tried once in each half.
                    if (!jumper)
                    {
                        oneTurn = true;
                        if (addressOffset > 1)
                        {
                            startindex += addressOffset;
                            addressOffset = 1;
                        }
                        else
                        {
                            startindex += addressOffset;
                        }
                    }
                    // The flip comes after the advance above, so the next high probe uses the new
                    // base address.
                    jumper = !jumper;

                    if (!SearchRun || Var.quitSearch)
                    {
                        Document.TLog("StopSearch", "00002");
                        return;
                    }

                    // On reaching MAX only the stop check runs in this block. The scan itself goes
                    // on through the wrap rules below.
                    if (offset >= (int)MODULEADD.MAX )
                    {
                        if (!SearchRun || Var.quitSearch)
                        {
                            Document.TLog("StopSearch", "00001");
                            return;
                        }
                    }

                    // These wrap rules keep offset inside the two halves. At 255 or above,
                    // startindex drops to 127. At exactly 128 it restarts at the default address.
                    if (offset >= 255)
                    {
                        // After a high-half probe at 255 or above, the next round is a low-half
                        // one, and it probes 127.
                        startindex = 127;
                    }

                    if (offset == 128)
                    {
                        // After a low-half round at 128, startindex was already reset to DEFAULT
                        // and then advanced by one. This puts it back to DEFAULT, so the next
                        // high-half probe is DEFAULT + 128.
                        startindex = (int)MODULEADD.DEFAULT;
                    }
                }
            }
            Utility.SearchRun = false;
        }
        #endregion

        /// <summary>
        /// Makes the decimal separator match Var.provider before parsing. For example, "1,5" is
        /// read as 1.5 under a "." provider, and "1.5" is read as 1.5 under a "," provider. Every
        /// matching character is swapped, so a thousands separator would also be turned into a
        /// decimal point. Unparsable input throws.
        /// </summary>
        public static float Str2Float(string fStr)
        {
            float fv = 0;
            string tmp = string.Empty;

            if (Var.provider.NumberDecimalSeparator == ".")
            {
                if (fStr.IndexOf(",") >= 0)
                {
                    tmp = fStr.Replace(',', '.');
                }
                else
                {
                    tmp = fStr;
                }
                // fStr must not be null, because IndexOf runs on it before any conversion. Text
                // such as "abc" throws a FormatException from Convert.ToSingle.
                fv = Convert.ToSingle(tmp, Var.provider);
            }
            else
            {
                if (fStr.IndexOf(".") >= 0)
                {
                    tmp = fStr.Replace('.', ',');
                }
                else
                {
                    tmp = fStr;
                }
                fv = Convert.ToSingle(tmp, Var.provider);
            }

            return fv;
        }

        /// <summary>
        /// Numpoint is the number of zero-padded integer digits, 1 to 4, and decimal_point is the
        /// number of fractional digits, 0 to 4. For example, (3.14159, 1, 2) gives "3.14".
        /// decimal_point 0 ignores Numpoint and always pads to five digits, so 42 gives "00042".
        /// Any other combination returns an empty string. The result always uses '.' whatever the
        /// culture.
        /// </summary>
        public static string Float2Str(Single fv, int Numpoint, int decimal_point)
        {
            string tmp = string.Empty;
            switch (decimal_point)
            {
                case 0: 
                    // The five-zero pattern rounds to a whole number, so 41.6 gives "00042" and -3
                    // gives "-00003".
                    tmp = String.Format("{0:00000}", fv);
                    break;
                case 1:
                    // A Numpoint outside 1 to 4 matches none of the branches and leaves tmp empty.
                    if (Numpoint == 1)
                        tmp = String.Format("{0:0.0}", fv);
                    else if (Numpoint == 2)
                        tmp = String.Format("{0:00.0}", fv);
                    else if (Numpoint == 3)
                        tmp = String.Format("{0:000.0}", fv);
                    else if (Numpoint == 4)
                        tmp = String.Format("{0:0000.0}", fv);

                    break;
                case 2:
                    // Zero placeholders only set a minimum width. For example, 123.456 with
                    // Numpoint 1 and two decimals gives "123.46" and is not cut to one integer
                    // digit.
                    if(Numpoint == 1)
                        tmp = String.Format("{0:0.00}", fv);
                    else if (Numpoint == 2)
                        tmp = String.Format("{0:00.00}", fv);
                    else if (Numpoint == 3)
                        tmp = String.Format("{0:000.00}", fv);
                    else if (Numpoint == 4)
                        tmp = String.Format("{0:0000.00}", fv);
                    break;
                case 3:
                    if(Numpoint == 1)
                        tmp = String.Format("{0:0.000}", fv);
                    else if (Numpoint == 2)
                        tmp = String.Format("{0:00.000}", fv);
                    else if (Numpoint == 3)
                        tmp = String.Format("{0:000.000}", fv);
                    else if (Numpoint == 4)
                        tmp = String.Format("{0:0000.000}", fv);
                    break;
                case 4:
                    if (Numpoint == 1)
                        tmp = String.Format("{0:0.0000}", fv);
                    else if (Numpoint == 2)
                        tmp = String.Format("{0:00.0000}", fv);
                    else if (Numpoint == 3)
                        tmp = String.Format("{0:000.0000}", fv);
                    else if (Numpoint == 4)
                        tmp = String.Format("{0:0000.0000}", fv);
                    break;
            }

            // Under a culture with a comma separator, String.Format gives "3,14", and the replace
            // turns that into "3.14". The patterns have no grouping, so no other comma can appear.
            if (tmp.IndexOf(",") >= 0)
            {
                return tmp.Replace(',', '.');
            }
            else
                return tmp;
        }

        /// <summary>
        /// Same format as Float2Str with fewer width options. Any Numpoint other than 1 picks the
        /// one wider pattern for that number of decimals. decimal_point 4 always uses "0.0000", and
        /// values outside 0..4 give an empty string.
        /// </summary>
        public static string Double2Str(double fv, int Numpoint, int decimal_point)
        {
            string tmp = string.Empty;
            switch (decimal_point)
            {
                case 0:
                    tmp = String.Format("{0:00000}", fv);
                    break;
                case 1:
                    // For example, 2.5 with Numpoint 2 and one decimal gives "0002.5", and with
                    // Numpoint 1 it gives "2.5".
                    if (Numpoint == 1)
                        tmp = String.Format("{0:0.0}", fv);
                    else
                        tmp = String.Format("{0:0000.0}", fv);
                    break;
                case 2:
                    // For example, 1.5 with Numpoint 3 and two decimals gives "001.50".
                    if (Numpoint == 1)
                        tmp = String.Format("{0:0.00}", fv);
                    else
                        tmp = String.Format("{0:000.00}", fv);
                    break;
                case 3:
                    // With three decimals the wider pattern has only two integer digits, so 1.5
                    // gives "01.500".
                    if (Numpoint == 1)
                        tmp = String.Format("{0:0.000}", fv);
                    else
                        tmp = String.Format("{0:00.000}", fv);
                    break;
                case 4:
                    tmp = String.Format("{0:0.0000}", fv);
                    break;
            }

            if (tmp.IndexOf(",") >= 0)
            {
                return tmp.Replace(',', '.');
            }
            else
                return tmp;
        }

        /// <summary>
        /// Returns true when this address has already produced a module with the same baud index,
        /// protocol, checksum and parity. GetIOName then skips the query. Each attribute is checked
        /// on its own, so values confirmed in separate finds can combine into a match never seen
        /// together. baud must be below 11 and protocol below 4, or the index throws.
        /// </summary>
        private static bool VerifySearch(CIO io)
        {
            short add = io.netAddress;
            short prot = io.useProtocol;
            short baud = (short)io.useBaudrate;
            short checksum = (short)io.useChecksum;
            short parity = 0;
            // A parity that fits none of these cases leaves the code at 0.
            if (io.useParity == (int)PARITY.N81 &&
                io.useStopBit == (int)STOPBIT.N81)
            {
                parity = (int)PARITYCODE.N81;
            }
            else if (io.useParity == (int)PARITY.N81 &&
                    io.useStopBit == (int)STOPBIT.N82)
            {
                parity = (int)PARITYCODE.N82;
            }
            else if (io.useParity == (int)PARITY.O81)
            {
                // O81 and E81 are matched on parity alone, so their stop-bit setting does not
                // change the code.
                parity = (int)PARITYCODE.O81;
            }
            else if (io.useParity == (int)PARITY.E81)
            {
                parity = (int)PARITYCODE.E81;
            }

            // Example: after a module at address 3 was found with baud index 5, DCON, checksum off
            // and N81, a probe at 3 with those settings returns true and is skipped. One with E81
            // returns false at the e81 test and is sent.
            if (checkSearch[add].baud[baud] == (int)BASICSTATUS.FALSE)
                return false;
            if (checkSearch[add].protocol[prot] == (int)BASICSTATUS.FALSE)
                return false;
            // Checksum is tracked with two flags, one for each mode, so a module found with
            // checksum off does not cover probes with checksum on.
            if (checkSearch[add].checksmDisable == false &&
               checksum == (int)CHECKSUM.DISABLE)
                return false;
            if (checkSearch[add].checkEnable == false &&
               checksum == (int)CHECKSUM.ENABLE)
                return false;
            if (checkSearch[add].n81 == false &&
               parity == (int)PARITYCODE.N81)
                return false;
            if (checkSearch[add].o81 == false &&
               parity == (int)PARITYCODE.O81)
                return false;
            if (checkSearch[add].e81 == false &&
               parity == (int)PARITYCODE.E81)
                return false;
            if (checkSearch[add].n82 == false &&
               parity == (int)PARITYCODE.N82)
                return false;
            return true;
        }

        /// <summary>
        /// Marks the address's baud, protocol, checksum and parity flags for VerifySearch. Flags
        /// are only set, never cleared, until ResetSearchTrace runs.
        /// </summary>
        private static void ConfirmSearch(CIO io)
        {
            // The parity code is worked out here in the same way as in VerifySearch, so both
            // methods map a probe to the same flag.
            short add = io.netAddress;
            short prot = io.useProtocol;
            short baud = (short)io.useBaudrate;
            short checksum = (short)io.useChecksum;
            short parity = 0;
            if (io.useParity == (int)PARITY.N81 &&
               io.useStopBit == (int)STOPBIT.N81)
            {
                parity = (int)PARITYCODE.N81;
            }
            else if (io.useParity == (int)PARITY.N81 &&
                    io.useStopBit == (int)STOPBIT.N82)
            {
                parity = (int)PARITYCODE.N82;
            }
            else if (io.useParity == (int)PARITY.O81)
            {
                parity = (int)PARITYCODE.O81;
            }
            else if (io.useParity == (int)PARITY.E81)
            {
                parity = (int)PARITYCODE.E81;
            }

            // Each assignment is guarded by a test that the entry is still unset, so a flag that
            // is already set stays as it is.
            if (checkSearch[add].baud[baud] == (int)BASICSTATUS.FALSE)
                checkSearch[add].baud[baud] = (int)BASICSTATUS.TRUE;
            if (checkSearch[add].protocol[prot] == (int)BASICSTATUS.FALSE)
                checkSearch[add].protocol[prot] = (int)BASICSTATUS.TRUE;

            if (checksum == (int)CHECKSUM.DISABLE &&
               checkSearch[add].checksmDisable == false)
            {
                checkSearch[add].checksmDisable = true;
            }

            if (checksum == (int)CHECKSUM.ENABLE &&
               checkSearch[add].checkEnable == false)
            {
                checkSearch[add].checkEnable = true;
            }

            if (parity == (int)PARITYCODE.N81 &&
               checkSearch[add].n81 == false)
            {
                checkSearch[add].n81 = true;
            }
            if (parity == (int)PARITYCODE.O81 &&
               checkSearch[add].o81 == false)
            {
                checkSearch[add].o81 = true;
            }
            if (parity == (int)PARITYCODE.E81 &&
               checkSearch[add].e81 == false)
            {
                checkSearch[add].e81 = true;
            }
            if (parity == (int)PARITYCODE.N82 &&
               checkSearch[add].n82 == false)
            {
                checkSearch[add].n82 = true;
            }
        }

        /// <summary>
        /// Queries one address and format and registers what answers. The return value tells the
        /// caller whether to keep searching. A timeout gives false, and any other failed or short
        /// reply gives true. Expansion units also register each slot module and set addressOffset,
        /// so the caller skips those addresses.
        /// </summary>
        private static bool GetIOName(CIO io)
        {
            // notfinish starts true. It turns false only on a timeout or for one of the units
            // after which the search cannot go on.
            bool notfinish = true;
            bool ifVerify = false;
            short ret = -1;
            short ret2 = -1;
            string rId = string.Empty;
            string sId = string.Empty;
            CmdDebug m;
            // runOffon and bitArr receive the DIP switch data. bitArr stays all zeros for units
            // whose branch does not read the switches.
            byte runOffon = 0;
            byte[] bitArr = new byte[8];

            ifVerify = VerifySearch(io);
            // The combination is already confirmed, so nothing is sent and the search simply
            // continues.
            if (ifVerify)
                return notfinish;
            // The frame is changed only when a probe is really sent. Skipped combinations leave
            // the UART as it was.
            IOAPI.uart_ChangeFormat(io.usePort, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
            ret = Protocol.GetModuleName(io, ref rId);
            // A failed reply other than TIMEOUT, or one shorter than MODUBS_RTU, skips all the
            // blocks below and returns true, so the caller moves on to the next combination.
            if (ret == (short)DCONERROR.RIGHTCMD &&
                rId.Length >= (int)MODULESTR.MODUBS_RTU)
            {
                // The INI is loaded by the reply ID before io.module.ID is set. AddIOToSearchPort
                // loads it again later by alias.
                Document.LoadModuleINI(rId, ref io);
                // Same N82-then-N81 double check as in the search loops.
                if (io.useParity == (int)PARITY.MODULE_DEFAULT &&
                   io.useStopBit == (int)STOPBIT.N82)
                {
                    io.useStopBit = (int)STOPBIT.MODULE_DEFAULT;
                    io.parityIndex = (short)SUPPORTED_PARITY.None;
                    IOAPI.uart_ChangeFormat(io.usePort, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                    ret2 = Protocol.GetModuleName(io, ref sId);
                    if (ret2 == (short)DCONERROR.RIGHTCMD &&
                       sId.Length >= (int)MODULESTR.MODUBS_RTU)
                    {
                        io.useParity = (short)PARITY.MODULE_DEFAULT;
                        io.useStopBit = (short)STOPBIT.N81;
                        io.parityIndex = (short)SUPPORTED_PARITY.None;
                    }
                    else
                    {
                        io.useParity = (short)PARITY.MODULE_DEFAULT;
                        io.useStopBit = (short)STOPBIT.N82;
                        io.parityIndex = 1;
                        IOAPI.uart_ChangeFormat(io.usePort, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                    }
                }

                io.module.ID = rId;
                string fm = string.Empty;
                ushort fmVal = 0;
                if (rId != string.Empty)
                {
                    // These ten IDs are expansion units. Each of their slots gets its own CIO, and
                    // slot modules are published after the unit itself.
                    if (rId == "RU-87P1" ||
                       rId == "RU-87P2" ||
                       rId == "RU-87P4" ||
                       rId == "RU-87P8" ||
                       rId == "ET-87P4" ||
                       rId == "ET-87P8" ||
                       rId == "USB-87P1" ||
                       rId == "USB-87P2" ||
                       rId == "USB-87P4" ||
                       rId == "USB-87P8")
                    {
                        //1. Get Current Firmware
                        io.module.moduleType = -1;                      //periferal module
                        // Firmware is read first because the slot address rule below depends on
                        // its value.
                        Protocol.GetFirmware(io, ref fm);
                        io.module.Firmware = fm;
                        // ToFirmware turns text such as "1.2A" into 0x12A, and the cast keeps the
                        // low 16 bits of the result.
                        fmVal = (ushort)ToFirmware(io.module.Firmware);
                        short slotID = -1;
                        string[] sArray = rId.Split('-');
                        // The slot count is the digit after "87P" in the ID. For example,
                        // "RU-87P4" splits into "87P4", and character 3 is "4".
                        short slotCount = Convert.ToInt16(sArray[1].Substring(3, 1));
                        // slotStatus starts all zero. A slot whose status query fails keeps 0 and
                        // is later checked as a hot-swap slot.
                        io.module.slotStatus = new short[slotCount];
                        io.module.slotCount = slotCount;
                        // ET units skip the DIP read, so bitArr keeps its zeros for them and bit 0
                        // tests false.
                        if (rId.Substring(0,2) == "RU" || 
                           rId.Substring(0, 3) == "USB")
                        {
                            m = new CmdDebug("GetRUDipSwitch");
                            ret = RU87Protocol.GetRUDipSwitch(io, ref m, ref runOffon, bitArr);
                            if (ret == (int)DCONERROR.RIGHTCMD)
                            {
                                // DIP switch bit 7 turns auto-configuration on. If the DIP read
                                // fails, autoConfig keeps its default.
                                if (bitArr[7] == (int)DialSwitch.On)
                                {
                                    io.module.autoConfig = true;
                                }
                                else
                                {
                                    io.module.autoConfig = false;           //default
                                }
                            }
                        }
                        else if (rId.IndexOf("ET-87P") >= 0)
                        {
                            io.module.autoConfig = true;
                        }

                        //2. Confirm hotplug status by slot
                        for (short ruSlot = 0; ruSlot < slotCount; ruSlot ++)
                        {
                            m = new CmdDebug("GetHotSwapSlotStatus_" + ruSlot.ToString());
                            m.cmdType = (short)CmdDebugType.SPECIFIC;
                            // A failed read stores nothing, so that slot keeps status 0.
                            ret = RU87Protocol.GetHotSwapSlotStatus(io, ref m, ruSlot, ref slotID);
                            if (ret == (int)DCONERROR.RIGHTCMD)
                            {
                                io.module.slotStatus[ruSlot] = slotID;
                            }
                        }

                        //3. Add RU module to searchList
                        AddIOToSearchPort(io);

                        //3.1 Add hotplug slot to searchList and all of RU IO List
                        for (short ruSlot = 0; ruSlot < slotCount; ruSlot++)
                        {
                            // Each slot gets its own CIO carrying the unit's port, protocol and
                            // serial format, because it answers on the same line.
                            CIO ruIO = new CIO();
                            ruIO.usePort = io.usePort;                   //the same com port
                            ruIO.module.moduleType = io.module.moduleType;
                            ruIO.useTimeout = io.useTimeout;
                            ruIO.useProtocol = io.useProtocol;
                            ruIO.useBaudrate = io.useBaudrate;
                            ruIO.useDataBit = io.useDataBit;
                            ruIO.useParity = io.useParity;
                            ruIO.parityIndex = io.parityIndex;
                            ruIO.useChecksum = io.useChecksum;
                            ruIO.useStopBit = io.useStopBit;
                            ruIO.module.autoConfig = io.module.autoConfig;
                            ruIO.isOffline = false;
                            ruIO.isRemote = false;
                            // Slot modules live at addresses derived from the unit's own address.
                            // With firmware at RU87P_RUN or newer, a unit address of RUN_CONTACT
                            // or above and DIP bit 0 set, the offset is subtracted. Otherwise
                            // OFFSET is added. Each slot is one address higher than the one
                            // before.
                            if (rId.Substring(0, 2) == "RU" && fmVal >=(int)DCONFIRM.RU87P_RUN)
                            {
                                // For example, a unit at RUN_CONTACT + 5 with DIP bit 0 set puts
                                // slot 2 at address 7.
                                if (io.netAddress >= (int)MODULEADD.RUN_CONTACT && bitArr[0] == 1)
                                    ruIO.netAddress = (short)(io.netAddress + ruSlot - (int)MODULEADD.RUN_CONTACT);
                                else
                                    ruIO.netAddress = (short)(io.netAddress + ruSlot + (int)MODULEADD.OFFSET);
                            }
                            else
                            {
                                ruIO.netAddress = (short)(io.netAddress + ruSlot + (int)MODULEADD.OFFSET);
                            }

                            string hotSlotID = string.Empty;
                            string ioID = string.Empty;
                            // In a slot whose status is 0 or CONFIG_MODE, the module counts as
                            // hot-plugged only when its name matches the ID the unit reports for
                            // that slot.
                            if(io.module.slotStatus[ruSlot] == 0 ||
                               io.module.slotStatus[ruSlot] == (int)RUSLOTSTATUS.CONFIG_MODE)
                            {
                                m = new CmdDebug("GetHotSwapSlotID_" + ruSlot.ToString());
                                ret = RU87Protocol.GetHotSwapSlotID(io, ref m, ruSlot, ref hotSlotID);
                                if (ret == (int)DCONERROR.RIGHTCMD)
                                {
                                    m = new CmdDebug("Get Module Name" + ruSlot.ToString());
                                    // The name query goes to the slot's own address, using the
                                    // settings copied from the unit.
                                    ret = Protocol.GetModuleName(ruIO, ref ioID);
                                    // Slot modules need an ID longer than MODUBS_RTU, the same
                                    // rule that the non-N81 probes in SearchComport use.
                                    if (ret == (int)DCONERROR.RIGHTCMD &&
                                       ioID.Length > (int)MODULESTR.MODUBS_RTU)
                                    {
                                        if (ioID == hotSlotID)
                                        {
                                            ruIO.slotLocate = ruSlot;              // Hot-plug slot locate in backplane folder
                                            ruIO.module.ru87K = true;
                                        }
                                        else
                                        {
                                            ruIO.slotLocate = (int)SLOTINDEX.NOT_IN_BACKPLANE;
                                            ruIO.module.ru87K = false;
                                        }
                                        ruIO.module.ID = ioID;
                                        AddIOToSearchPort(ruIO);
                                    }
                                }
                            }
                            else
                            {
                                // Slots with any other status are only queried by name and are
                                // published as ordinary modules outside the backplane.
                                m = new CmdDebug("Get Module Name" + ruSlot.ToString());
                                ret = Protocol.GetModuleName(ruIO, ref ioID);
                                if (ret == (int)DCONERROR.RIGHTCMD &&
                                   ioID.Length > (int)MODULESTR.MODUBS_RTU)
                                {
                                    ruIO.slotLocate = (int)SLOTINDEX.NOT_IN_BACKPLANE;
                                    ruIO.module.ru87K = false;
                                    ruIO.module.ID = ioID;
                                    AddIOToSearchPort(ruIO);
                                }

                            }
                            // Every slot entry joins ruList, including slots where no module
                            // answered.
                            io.ruList.Add(ruIO);
                        }

                        //4. Search if have hotplug module
                        addressOffset = slotCount;
                        if (rId == "ET-87P4" ||
                            rId == "ET-87P8" ||
                            rId == "USB-87P1" ||
                            rId == "USB-87P2" ||
                            rId == "USB-87P4" ||
                            rId == "USB-87P8")
                        {
                             // These units do not answer DCON, so the search stops after them.
                             notfinish = false;         				//can not communicate via dcon protocol
                        }
                        else
                        {
                             notfinish = true; 							//default - can communicate via dcon protocol
                        }
                    }
                    else if (rId == "8KE4" ||
                            rId == "8KE8" ||
                            rId == "8430" ||
                            rId == "8830" ||
                            rId == "8431" ||
                            rId == "8831" ||
                            rId == "8441" ||
                            rId == "8841" ||
                            rId == "8410" ||
                            rId == "8810" ||
                            rId == "8411" ||
                            rId == "8811" ||
                            rId == "iP-8411" ||
                            rId == "iP-8811")
                    {
                        //1. Get Module Name
                        string ioID = string.Empty;
                        // jump is declared once for all slots. If Get_8017H_Jump leaves it
                        // unchanged, an 8017H slot sees the value from an earlier one.
                        short jump = 0;
                        io.module.moduleType = -1;
                        Protocol.GetFirmware(io, ref fm);
                        io.module.Firmware = fm;
                        // The slot count comes from a digit in the ID. For example, "8KE8" gives 8
                        // from character 3, "8431" gives 4 from character 1, and "iP-8811" gives 8
                        // from character 4.
                        short slotCount = 4;
                        // The default of 4 would apply only to an ID the switch does not list.
                        // Every ID that reaches this branch is listed.
                        switch (rId)
                        {
                            case "8KE4":
                            case "8KE8":
                                slotCount = Convert.ToInt16(rId.Substring(3, 1));
                                break;
                            case "8410":
                            case "8411":
                            case "8810":
                            case "8811":
                            case "8430":
                            case "8431":
                            case "8830":
                            case "8831":
                            case "8441":
                            case "8841":
                                slotCount = Convert.ToInt16(rId.Substring(1, 1));
                                break;
                            case "iP-8411":
                            case "iP-8811":
                                slotCount = Convert.ToInt16(rId.Substring(4, 1));
                                break;
                        }
                        io.module.slotStatus = new short[slotCount];
                        io.module.slotCount = slotCount;
                        // versionVal gates the optional slot reads and the naming rules below.
                        // Firmware that cannot be parsed gives 0 and fails every firmware test
                        // below.
                        int versionVal = ToFirmware(io.module.Firmware);

                        //2. Get Slot
                        AddIOToSearchPort(io);
                        SlotIO slot = new SlotIO();
                        m = new CmdDebug("GetSlotIO_0");
                        // The first slot group must be read. If that fails, no slot module is
                        // published for this unit, although the unit itself already was.
                        ret = i8KProtocol.GetSlotIO(io, ref m, slot, (short)SLOTINDEX.SLOT_IO_I);
                        if (ret == (int)DCONERROR.RIGHTCMD)
                        {
                            // Slot groups beyond the first are read only for units with more than
                            // four slots or newer firmware. Their results are not checked.
                            if (io.module.slotCount > 4)
                            {
                                m = new CmdDebug("GetSlotIO_1");
                                i8KProtocol.GetSlotIO(io, ref m, slot, (short)SLOTINDEX.SLOT_IO_II);
                            }
                            //2.1 Get Slot Type
                            if (versionVal > (int)DCONFIRM.REMOTE_i8K_TYPE)
                            {
                                m = new CmdDebug("GetSlotType");
                                i8KProtocol.GetSlotType(io, ref m, slot);
                            }

                            if (versionVal > (int)DCONFIRM._8KE8_20)
                            {
                                m = new CmdDebug("GetSlotIO_3");
                                i8KProtocol.GetSlotIO(io, ref m, slot, (short)SLOTINDEX.SLOT_IO_III);
                            }

                            //2.2 Judge slot type - Search Remote I/O
                            for (short i = 0; i < slotCount; i++)
                            {
                                // Slot modules share the unit's net address and serial settings.
                                // slotLocate and remote8K mark them as slots of this unit.
                                CIO mIO = new CIO();
                                mIO.module.ParentFirmware = io.module.Firmware;
                                mIO.netAddress = io.netAddress;
                                mIO.usePort = io.usePort;
                                mIO.useProtocol = io.useProtocol;
                                mIO.useTimeout = io.useTimeout;
                                mIO.useChecksum = io.useChecksum;
                                mIO.useDataBit = io.useDataBit;
                                mIO.useParity = io.useParity;
                                mIO.parityIndex = io.parityIndex;
                                mIO.useStopBit = io.useStopBit;
                                mIO.module.moduleType = 0;
                                mIO.useBaudrate = io.useBaudrate;
                                mIO.slotLocate = i;
                                mIO.module.remote8K = true;
                                // Empty slots and slots marked in use are skipped and get no
                                // entry.
                                if (slot.id[i] != (int)SLOTSTATUS.EMPTY_SLOT &&
                                   slot.id[i] != (int)SLOTSTATUS.SLOT_USING)
                                {
                                    // Each slot starts without a real slot ID, so one read
                                    // for an earlier slot never names this one.
                                    ioID = string.Empty;
                                    // The real slot ID is read only on firmware above
                                    // _REAL_SLOT_ID. Its return code goes into ret but is not
                                    // tested, and ioID is used only when it is not empty.
                                    if (versionVal > (int)DCONFIRM._REAL_SLOT_ID)
                                    {
                                        m = new CmdDebug("GetMCURealSlotID");
                                        ret = i8KProtocol.GetMCURealSlotID(mIO, ref m, ref ioID);
                                    }
                                    // Slot type I84KW gives moduleType 1. Every other type starts
                                    // at 2 and may change by ID below.
                                    if (slot.type[i] == (int)SLOTTYPE.I84KW)
                                    {
                                        mIO.module.moduleType = 1;
                                        if (slot.id[i] == (int)COMBO.I8015T)  //95
                                        {
                                            mIO.module.ID = "8015T";
                                        } 
                                        else if (slot.id[i] == (int)COMBO.I8082ID) //130
                                        {
                                            mIO.module.ID = "8082";
                                        }
                                        else if (slot.id[i] == 23)
                                        {
                                            if (versionVal >= (int)DCONFIRM._UP_6050_BOAR)
                                            {
                                                if (ioID != string.Empty)
                                                {
                                                    // Substring(3) drops the first three characters of
                                                    // the real slot ID, so "ABC123" would give "80123".
                                                    // An ioID shorter than three characters throws.
                                                    mIO.module.ID = "80" + ioID.Substring(3);
                                                }
                                                else
                                                {
                                                    // The ID is formed from the slot ID in two hex
                                                    // digits. For example, slot ID 23 gives "80" + "17"
                                                    // = "8017".
                                                    mIO.module.ID = "80" +
                                                    slot.id[i].ToString("X2");
                                                }
                                            }
                                            else
                                            {
                                                mIO.module.ID = "80" +
                                                    slot.id[i].ToString("X2");
                                            }
                                        }
                                        else if (slot.id[i] == 24)
                                        {
                                            // Slot IDs 24 and 25 follow the same rule as 23.
                                            // Without a real slot ID they give "8018" and "8019".
                                            if (versionVal >= (int)DCONFIRM._UP_6050_BOAR)
                                            {
                                                if (ioID != string.Empty)
                                                {
                                                    mIO.module.ID = "80" + ioID.Substring(3);
                                                }
                                                else
                                                {
                                                    mIO.module.ID = "80" +
                                                    slot.id[i].ToString("X2");
                                                }
                                            }
                                            else
                                            {
                                                mIO.module.ID = "80" +
                                                    slot.id[i].ToString("X2");
                                            }
                                        }
                                        else if (slot.id[i] == 25)
                                        {
                                            if (versionVal >= (int)DCONFIRM._UP_6050_BOAR)
                                            {
                                                if (ioID != string.Empty)
                                                {
                                                    mIO.module.ID = "80" + ioID.Substring(3);
                                                }
                                                else
                                                {
                                                    mIO.module.ID = "80" +
                                                    slot.id[i].ToString("X2");
                                                }
                                            }
                                            else
                                            {
                                                mIO.module.ID = "80" +
                                                    slot.id[i].ToString("X2");
                                            }
                                        }
                                        else if (slot.id[i] == 40)
                                        {
                                            // Here the threshold is the literal 0xA431, which is
                                            // what ToFirmware produces from "A4.31".
                                            if (versionVal >= 0xA431)
                                            {
                                                if (ioID != string.Empty)
                                                {
                                                    mIO.module.ID = "80" + ioID.Substring(3);
                                                }
                                                else
                                                {
                                                    mIO.module.ID = "80" +
                                                    slot.id[i].ToString("X2");
                                                }
                                            }
                                            else
                                            {
                                                mIO.module.ID = "80" +
                                                    slot.id[i].ToString("X2");
                                            }
                                        }
                                        else
                                        {
                                            // Any other slot ID of this type is named from two hex
                                            // digits. For example, 48 gives "8030".
                                            mIO.module.ID = "80" +
                                                    slot.id[i].ToString("X2");
                                        }
                                        mIO.module.moduleType = 1;
                                        AddIOToSearchPort(mIO);
                                    }
                                    else
                                    {
                                        mIO.module.moduleType = 2;
                                        if (slot.id[i] == (int)COMBO.I8017HID) // 127
                                        {
                                            // The jump read reuses the last CmdDebug created. Its
                                            // return code is not checked, and only jump decides
                                            // the name.
                                            i8KProtocol.Get_8017H_Jump(mIO, ref m, ref jump);
                                            if (jump == (int)JumpSwitch.IGNORE)
                                            {
                                                mIO.module.ID = "8017HS";
                                            }
                                            else
                                            {
                                                mIO.module.ID = "8017H/HS";
                                            }
                                        } 
                                        else if (slot.id[i] == 128)
                                        {	
                                            if (versionVal >= (int)DCONFIRM._UP_8KWM_w_MCU)
                                            {
                                                // With newer firmware and no real slot ID, the
                                                // slot ID names the module, as on older firmware.
                                                if (ioID != string.Empty)
                                                {
                                                    mIO.module.ID = ioID;
                                                }
                                                else
                                                {
                                                    mIO.module.ID = "80" +
                                                        slot.id[i].ToString("X2");
                                                }
                                            }
                                            else
                                            {
                                                mIO.module.ID = "80" +
                                                    slot.id[i].ToString("X2");
                                            }
                                        }
                                        else if (slot.id[i]  >= 256)
                                        {
                                            // Slot IDs of 256 and above are the only slot modules
                                            // in this loop left with moduleType 0.
                                            mIO.module.moduleType = 0;
                                            // Slot IDs of 256 or more use three hex digits. For
                                            // example, 0x120 gives "8120".
                                            mIO.module.ID = "8" + slot.id[i].ToString("X3");
                                        }
                                        else
                                        {
                                            mIO.module.moduleType = 2;
                                            mIO.module.ID = "80" +
                                                    slot.id[i].ToString("X2");
                                        }
                                        AddIOToSearchPort(mIO);
                                    }
                                }
                            }
                        }
                        // Only these 8K units let the search continue after them.
                        if (rId == "8410" || 
                            rId == "8810" ||
                            rId == "8411" || 
                            rId == "8811" ||
                            rId == "iP-8411" ||
                            rId == "iP-8811")
                             notfinish = true;
                        else
                             notfinish = false;
                    }
                    else
                    {
                        // An ordinary module: its firmware is read, it is published outside the
                        // backplane, and then its ID decides whether the scan goes on.
                        io.module.moduleType = -1;
                        {
                            Protocol.GetFirmware(io, ref fm);
                            io.module.Firmware = fm;
                        }
                        io.slotLocate = (int)SLOTINDEX.NOT_IN_BACKPLANE;
                        AddIOToSearchPort(io);
		 	 			// The PDS check runs only for IDs longer than PREFIXLENGHT. Substring(0,
		 	 			// 4) needs at least four characters.
		 	 			if (rId.Length > (int)MODULESTR.PREFIXLENGHT)
                        {
                            if (rId.Substring(0, 3) == "PDS" ||
                               rId.Substring(0, 4) == "PPDS")
                            {
		 	 			        notfinish = false;     //Can't search dcon command for PPDS-702
                            }
                            else
                            {
                                notfinish = true;      //Default we commputicate by dcon command
                            }
                        }
                        else
                        {
                            notfinish = true;          //Default we commputicate by dcon command
                        }
                    }
                }
            }
            else if( ret == (short)DCONERROR.TIMEOUT)
            {
                // Among failed replies, only a timeout ends the search. Other error codes leave
                // notfinish true.
                notfinish = false;
            }
            // A stop requested while the query ran must survive the caller's SearchRun = GetIOName(io).
            return notfinish && SearchRun;
        }

        /// <summary>
        /// Does nothing when no client exists yet for this interface and port.
        /// </summary>
        private static void ClearIO(short interfaceType, short portIndex)
        {
            ClientInterface client = IOAPI.GetClient(interfaceType, portIndex);
            if (client != null)
            {
                // Empties this client before the new search adds modules to it.
                client.Clear();
            }
        }
        
        /// <summary>
        /// Finishes and publishes one found module. It records the find in the trace, maps aliases,
        /// reads firmware, loads the INI data by alias, works out the supported protocol, and then
        /// adds the module to its port client and raises FindIO. Because ConfirmSearch runs first,
        /// later probes of the same combination are skipped even if a step below fails.
        /// </summary>
        private static void AddIOToSearchPort(CIO io)
        {
            string retName = string.Empty;
            byte supportedAddr = 0;
            byte supportedProtocol = (byte)INTERFACE.DCON;
            short ret = (short)DCONERROR.RIGHTCMD;
            CmdDebug m;
            ConfirmSearch(io);
            
            // The OEM and standard paths use different alias tables. Outside the named cases
            // Aliases equals the ID, so the INI lookup below uses the ID itself.
            if (Document.OEM)
            {
                switch (io.module.ID)
                {
                    case "M2017":
                    case "2017":
                        io.module.Aliases = "176x-IF8";
                        break;
                    default:
                        io.module.Aliases = io.module.ID;
                        break;
                }
            }
            else
            {
            	switch (io.module.ID)
            	{
                case "DDC6026":
                    io.module.Aliases = "M-6026U-32";
                    break;
                default:
                    io.module.Aliases = io.module.ID;
                    break;
            	}	
            }

            if (Debug)
            {
                io.ifDebug = (short)COMMANDDEBUG.ON;
            }
            else
            {
                io.ifDebug = (short)COMMANDDEBUG.OFF;
            }

            // retName holds the firmware text the module reports now. It replaces any firmware
            // read earlier only if it passes the length test below.
            ret = Protocol.GetFirmware(io, ref retName);
            // A firmware reply counts only when it is longer than FIRMLENGTH. Otherwise any
            // firmware set earlier is kept.
            if (ret == (int)DCONERROR.RIGHTCMD && retName.Length > (int)MODULESTR.FIRMLENGTH)
            {
                io.module.Firmware = retName;
            }

            // Because the INI is looked up by Aliases, a DDC6026 module loads the M-6026U-32 data
            // while keeping its own ID.
            Document.LoadModuleINI(io.module.Aliases, ref io);                        //Load Protocol
            // Needs an ID of at least two characters, or Substring throws.
            if (io.module.ID.Substring(0, 2) == "80" ||
               io.module.ID.Substring(0, 2) == "81" ||
               io.module.ID.Substring(0, 2) == "90" ||
               io.module.ID.Substring(0, 2) == "91")
            {
                io.module.moduleType = (int)MODULETYPE.BUILTINIO;//built-in IO
            }
            else
            {
                io.module.moduleType = -1;
            }

            // These ID patterns are treated as Modbus RTU modules and are not queried for their
            // protocol.
            if (io.module.ID.IndexOf("ZT") >= 0 ||
               io.module.ID.Substring(0, 2) == "20" ||
               io.module.ID.IndexOf("LC") >= 0 ||
               io.module.ID.IndexOf("SC") >= 0)
            {
                io.supportedProtocol = (int)INTERFACE.ModBUS_RTU;
            }
            else if (io.useProtocol == (short)INTERFACE.DCON)
            {
                m = new CmdDebug("GetModuleProtocol");
                // On success, supportedAddr becomes eepSet_Protocol. On failure, supportedProtocol
                // falls back to DCON and eepSet_Protocol is set to 0.
                ret = Protocol.GetModuleProtocol(io, ref m, ref supportedAddr, ref supportedProtocol);
                if (ret != (int)DCONERROR.RIGHTCMD)
                {
                    io.supportedProtocol = (int)INTERFACE.DCON;
                    io.eepSet_Protocol = 0;
                }
                else
                {
                    io.supportedProtocol = supportedProtocol;
                    io.eepSet_Protocol = supportedAddr;
                }
            }
            else
            {
                // Modbus modules report their protocol through GetCommunicationPara. The LLC
                // values it returns go into locals and are not stored on io.
                byte supportedLLC = (int)BASICSTATUS.LLC_OFF;
                byte enableLLC = (int)BASICSTATUS.LLC_OFF;
                m = new CmdDebug("GetCommunicationPara");
                ret = Protocol.GetCommunicationPara(io, ref m, ref supportedLLC, ref enableLLC,
                                                    ref supportedAddr, ref supportedProtocol);
                if (ret != (int)DCONERROR.RIGHTCMD)
                {
                    // On this failure path eepSet_Protocol keeps whatever value io already had.
                    io.supportedProtocol = (int)INTERFACE.DCON;
                }
                else
                {
                    io.supportedProtocol = supportedProtocol;
                    io.eepSet_Protocol = supportedAddr;
                }
            }

            // The client is not checked for null before Add.
            ClientInterface client = IOAPI.GetClient(io);
            client.Add(io);
            // FindIO is raised after the add, so handlers see the module already stored in its
            // port's client.
            EventCenter.FindIO(io);
        }
        
        /// <summary>
        /// Cnt 0 gives minimal hex digits. Cnt 1 to 8 pads to that width. For example, (255, 4)
        /// gives "00FF". Any other Cnt returns an empty string.
        /// </summary>
        public static string Hex(int data, int Cnt)
        {
            string str = string.Empty;
            // A width only sets a minimum, and negative ints print as their 32-bit two's
            // complement. For example, (-1, 2) gives "FFFFFFFF".
            switch (Cnt)
            {
                case 0:
                    str = string.Format("{0:X}", data);
                    break;
                case 1:
                    str = string.Format("{0:X1}", data);
                    break;
                case 2:
                    str = string.Format("{0:X2}", data);
                    break;
                case 3:
                    str = string.Format("{0:X3}", data);
                    break;
                case 4:
                    str = string.Format("{0:X4}", data);
                    break;
                case 5:
                    str = string.Format("{0:X5}", data);
                    break;
                case 6:
                    str = string.Format("{0:X6}", data);
                    break;
                case 7:
                    str = string.Format("{0:X7}", data);
                    break;
                case 8:
                    str = string.Format("{0:X8}", data);
                    break;
            }

            return str;
        }

        /// <summary>
        /// Reinterprets the uint bits as a float, the reverse of FloatToHex. For example,
        /// 0x3F800000 gives 1.0f.
        /// </summary>
        public static float Hex2Float(uint hex)
        {
            float[] fval = new float[1];
            uint[] ival = new uint[1];
            ival[0] = hex;
            Buffer.BlockCopy(ival, 0, fval, 0, 4);
            return fval[0];
        }

        /// <summary>
        /// Tests only the first character. An empty string makes Substring throw.
        /// </summary>
        public static bool IsDCON(string cmd)
        {
            // Only the first character is read, so "$012" and "%0101" both pass and the rest of
            // the command is not checked.
            string header = cmd.Substring(0, 1);
            if (header == "$" ||
               header == "@" ||
               header == "#" ||
               header == "~" ||
               header == "%")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// True only when the command starts with ':', the Modbus ASCII frame start. As in IsDCON,
        /// an empty string throws in Substring.
        /// </summary>
        public static bool IsASCII(string cmd)
        {
            string header = cmd.Substring(0, 1);

            if (header == ":")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Firmware with no separator is parsed as a single hex number. "X.Y" and "X,Y" give X*256
        /// + Y, with both parts read as hex. For example, "1.2A" gives 0x12A, which is 298. Any
        /// parse failure is logged and gives 0.
        /// </summary>
        public static int ToFirmware(string firm)
        {
            string[] dotParts;
            string[] commaParts;
            int firmValue; 
            try
            {
                if (firm.IndexOf(".") < 0 &&
                    firm.IndexOf(",") < 0)
                {
                    // Text with neither separator, such as "A4", is read as one hex number, which
                    // gives 164.
                    firmValue = Convert.ToInt32(firm, 16);
                }
                else
                {
                    char[] dotSeparators = new char[]{'.'};
                    // The test is > 0, so a string that starts with '.' goes to the comma branch.
                    if (firm.IndexOf(".") > 0)
                    {
                        dotParts = firm.Split(dotSeparators);
                        // Parts after the second are ignored, so "1.2.3" gives 0x102, which is
                        // 258.
                        firmValue = (Convert.ToInt32(dotParts[0], 16) * 256 + Convert.ToInt32(dotParts[1], 16));
                    }
                    else
                    {
                        char[] commaSeparators = new char[]{','};
                        commaParts = firm.Split(commaSeparators);
                        // For example, "1,05" gives 256 + 5 = 261. Without a second part,
                        // commaParts[1] throws and the catch returns 0.
                        firmValue = (Convert.ToInt32(commaParts[0], 16) * 256 + Convert.ToInt32(commaParts[1], 16));
                    }
                }
            }
            catch (Exception e)
            {
                Document.TLog("To Firmware Exception", e.Message);
                firmValue = 0;
            }

            return firmValue;
        }

        /// <summary>
        /// Least significant bit first. For example, (5, 4) gives {1, 0, 1, 0}. BitToLong reverses
        /// it.
        /// </summary>
        public static byte[] ToBitArray(uint value, int bitCnt)
        {
            // bitCnt sets the array length, and higher bits are dropped. For example, (18, 4)
            // gives {0, 1, 0, 0}.
            byte[] rtn = new byte[bitCnt];
            for (int i = 0; i < bitCnt; ++i)
            {
                rtn[i] = (byte)((value >> i) & 0x01);
            }
            return rtn;
        }

        /// <summary>
        /// bitArr must hold at least bitCount entries, and bits are stored from the low end up.
        /// </summary>
        public static void toBinary(uint value, short bitCount,
                                    byte[] bitArr)
        {
            // Unlike ToBitArray, this fills the caller's array. For example, 6 with bitCount 3
            // gives {0, 1, 1} in bitArr[0..2], and entries past bitCount are left as they were.
            for (int j = 0; j < bitCount; j ++)
                bitArr[j] = (byte)((value >> j) & 1);
        }

        /// <summary>
        /// Each entry is shifted by its position without being masked. An entry other than 0 or 1
        /// adds more than one bit.
        /// </summary>
        public static uint BitToLong(byte[] bitArr, int bitCnt)
        {
            // For example, {1, 0, 1, 1} gives 1 + 4 + 8 = 13.
            uint val = 0x00;
            for (int i = 0; i < bitCnt; ++i)
            {
                val += (uint)bitArr[i] << i;
            }
            return val;
        }

        /// <summary>
        /// Any character that is not an ASCII digit gives "1", and values above 255 give "255". For
        /// example, "12a" gives "1" and "300" gives "255". An empty string passes the digit check
        /// and then throws in Convert. A digit string too large for Int32 throws as well.
        /// </summary>
        public static string GetValidAddress(string str)
        {
            // A string with any non-digit, including a minus sign or a space, is replaced by "1".
            bool IsVal = true;
            foreach (char ch in str)
            {
                if (ch < 0x30 || ch > 0x39)
                    IsVal = false;
            }
            if (!IsVal)
                return "1";
            else
            {
                // Values from 0 to 255 come back as plain decimal text, so "007" gives "7". The &
                // 0xFF mask has no effect in that range.
                if (Convert.ToInt32(str) > 0xFF)
                    return "255";
                else
                    return ((byte)(Convert.ToInt32(str) & 0xFF)).ToString();
            }
        }
    }
}
