// Stand-in for the controller platform SDK. GetAppPath and Ticks are the real thing in plain
// .NET; the rest describes a PC (platform code 0, PlatformType.Windows) with a simulated
// backplane of eight slots, whose modules ModuleBus takes from its table (SLOT<n> lines).
using System;
using System.Collections.Generic;

namespace LANNOTRA
{
    public static class Platform
    {
        public const int MIN_SLOT = 0;
        public const int MAX_SLOT = 8;

        /// <summary>Hardware platform codes, as Utility.OSPlatform holds them.</summary>
        public static class HardwarePlatform
        {
            public const short PC = 0;
            public const short WINPAC = 1;
            public const short XPE = 2;
            public const short CE_XPE = 3;
        }

        /// <summary>The modules in the backplane slots, by slot.</summary>
        internal static readonly Dictionary<int, ModuleBus.Module> Slots = new Dictionary<int, ModuleBus.Module>();

        /// <summary>The slot whose module answers at address 00 on the backplane port.</summary>
        internal static int SelectedSlot = -1;

        public static string HWID
        {
            get { return Environment.MachineName; }
        }

        /// <summary>The folder of the running program.</summary>
        public static string GetAppPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
        }

        public static uint Ticks()
        {
            return (uint)Environment.TickCount;
        }

        /// <summary>0: a PC.</summary>
        public static int GetPlatForm()
        {
            return 0;
        }

        public static int GetSlotCount()
        {
            return MAX_SLOT - MIN_SLOT;
        }

        /// <summary>True when a module sits in the slot.</summary>
        public static bool IsSlot(short slot)
        {
            lock (Slots)
            {
                return Slots.ContainsKey(slot);
            }
        }

        /// <summary>Selects the slot; gives the ID of a built-in module there, else "".</summary>
        public static string ChangeToSlot(byte slot)
        {
            lock (Slots)
            {
                SelectedSlot = slot;
                ModuleBus.Module m;
                return Slots.TryGetValue(slot, out m) && m.BuiltIn ? m.ID : string.Empty;
            }
        }
    }
}
