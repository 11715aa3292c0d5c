// Stand-in for the I/O modules on the serial lines (devices this machine does not have). For each
// port n that its table uses it opens a Linux pseudo-terminal and links it as COM<n> in the
// current directory, where the library's SerialPort("COM" + n) opens it. It answers as the
// modules of the table would: DCON commands, Modbus RTU and Modbus ASCII requests of function
// 0x46, only from the module at the addressed address, and only when the line's baud rate and
// parity are the module's, the line has at least the module's stop bits, and the request's
// checksum use and protocol are the module's. It reads the line settings with tcgetattr; even
// and odd parity show through the CMSPAR flag that ptyshim.c sets (LD_PRELOAD). Backplane slot
// modules (SLOT<n> lines) answer at address 00 on COM0 for the slot Platform.ChangeToSlot chose.
//
// Table: one module a line, fields split by blanks, '#' starts a comment line:
//   COM<n>|SLOT<n>  address  ID  baud  N|E|O  1|2  checksum(0|1)  DCON|RTU|ASCII  firmware  [options]
// Options: builtin (a slot module the platform reports itself), badsum (replies carry a wrong
// checksum, CRC or LRC), and KEY=VALUE: the DCON command "$AA" + KEY is answered "!AA" + VALUE.
// Defaults: M (name) the ID, F the firmware, P "00" (protocol set, protocols supported), C the
// address, supported LLC, enabled LLC and protocol code as two hex digits each, 2 the
// configuration TT CC FF, which "%AANNTTCCFF" replaces. Modbus sub-functions 00, 07, 08 and 05
// give the texts of M, F, P and C.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace LANNOTRA
{
    public sealed class ModuleBus : IDisposable
    {
        public sealed class Module
        {
            public int Port;
            public int Slot = -1;
            public int Address;
            public string ID;
            public int Baud;
            public char Parity;
            public int StopBits;
            public bool Checksum;
            public string Protocol;
            public bool BuiltIn;
            public bool BadSum;
            public readonly Dictionary<string, string> Replies = new Dictionary<string, string>();
        }

        private static readonly Dictionary<byte, string> SubFunctions = new Dictionary<byte, string> { { 0x00, "M" }, { 0x07, "F" }, { 0x08, "P" }, { 0x05, "C" } };
        private static readonly int[] Speeds = { 0, 50, 75, 110, 134, 150, 200, 300, 600, 1200, 1800, 2400, 4800, 9600, 19200, 38400 };

        public readonly List<Module> Modules = new List<Module>();
        private readonly List<Thread> threads = new List<Thread>();
        private readonly List<int> fds = new List<int>();
        private readonly List<string> links = new List<string>();
        private volatile bool running = true;

        /// <summary>Reads the table and starts one simulated line for each port it uses.</summary>
        public static ModuleBus Start(string tableFile)
        {
            ModuleBus bus = new ModuleBus();
            foreach (string raw in File.ReadAllLines(tableFile))
            {
                string[] f = raw.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length < 9 || f[0].StartsWith("#"))
                {
                    continue;
                }
                Module m = new Module();
                bool slot = f[0].ToUpper().StartsWith("SLOT");
                m.Port = slot ? 0 : int.Parse(f[0].Substring(3));
                m.Slot = slot ? int.Parse(f[0].Substring(4)) : -1;
                m.Address = int.Parse(f[1]);
                m.ID = f[2];
                m.Baud = int.Parse(f[3]);
                m.Parity = char.ToUpper(f[4][0]);
                m.StopBits = int.Parse(f[5]);
                m.Checksum = f[6] == "1";
                m.Protocol = f[7].ToUpper();
                int code = m.Protocol == "DCON" ? 0 : m.Protocol == "RTU" ? 1 : 2;
                m.Replies["M"] = m.ID;
                m.Replies["F"] = f[8];
                m.Replies["P"] = "00";
                m.Replies["C"] = m.Address.ToString("X2") + "0000" + code.ToString("X2");
                // CC, the DCON baud code, counts as the library's baud indexes do: 06 is 9600.
                m.Replies["2"] = "00" + Array.IndexOf(new int[] { 110, 300, 600, 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 }, m.Baud).ToString("X2") + (m.Checksum ? "40" : "00");
                for (int i = 9; i < f.Length; i++)
                {
                    int eq = f[i].IndexOf('=');
                    if (eq > 0) m.Replies[f[i].Substring(0, eq)] = f[i].Substring(eq + 1);
                    m.BuiltIn |= f[i] == "builtin";
                    m.BadSum |= f[i] == "badsum";
                }
                bus.Modules.Add(m);
                if (slot)
                {
                    lock (Platform.Slots) Platform.Slots[m.Slot] = m;
                }
            }
            foreach (int port in new HashSet<int>(bus.Modules.ConvertAll(m => m.Port)))
            {
                bus.OpenLine(port);
            }
            return bus;
        }

        public void Dispose()
        {
            running = false;
            foreach (Thread t in threads) t.Join();
            foreach (int fd in fds) close(fd);
            foreach (string link in links) File.Delete(link);
            lock (Platform.Slots) Platform.Slots.Clear();
        }

        private void OpenLine(int port)
        {
            int master = posix_openpt(O_RDWR | O_NOCTTY);
            StringBuilder name = new StringBuilder(128);
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0 || ptsname_r(master, name, name.Capacity) != 0)
            {
                throw new IOException("no pseudo-terminal for COM" + port);
            }
            int slave = open(name.ToString(), O_RDWR | O_NOCTTY);
            byte[] tio = new byte[256];
            tcgetattr(slave, tio);
            cfmakeraw(tio);
            tcsetattr(slave, 0, tio);
            string link = "COM" + port;
            File.Delete(link);
            symlink(name.ToString(), link);
            fds.Add(master);
            fds.Add(slave);
            links.Add(link);
            Thread t = new Thread(() => Serve(port, master, slave));
            t.IsBackground = true;
            t.Start();
            threads.Add(t);
        }

        /// <summary>Collects requests from the line and writes the replies.</summary>
        private void Serve(int port, int master, int slave)
        {
            List<byte> buf = new List<byte>();
            byte[] chunk = new byte[512];
            DateTime last = DateTime.Now;
            while (running)
            {
                PollFd pfd = new PollFd { fd = master, events = POLLIN };
                int r = poll(ref pfd, 1, 5);
                if (r > 0)
                {
                    int n = read(master, chunk, chunk.Length);
                    if (n > 0)
                    {
                        for (int i = 0; i < n; i++) buf.Add(chunk[i]);
                        last = DateTime.Now;
                        continue;
                    }
                    Thread.Sleep(5);
                }
                if (buf.Count == 0)
                {
                    continue;
                }
                int end = "$#%@~".IndexOf((char)buf[0]) >= 0 ? buf.IndexOf((byte)'\r') : buf[0] == ':' ? buf.IndexOf((byte)'\n') : -1;
                if (end < 0 && (Crc16(buf.ToArray(), buf.Count) == 0 || (DateTime.Now - last).TotalMilliseconds > 300))
                {
                    end = buf.Count - 1;
                }
                if (end < 0)
                {
                    continue;
                }
                byte[] frame = buf.GetRange(0, end + 1).ToArray();
                buf.RemoveRange(0, end + 1);
                byte[] reply = Answer(port, frame, slave);
                if (reply != null)
                {
                    write(master, reply, reply.Length);
                }
            }
        }

        private byte[] Answer(int port, byte[] frame, int slave)
        {
            byte[] tio = new byte[256];
            tcgetattr(slave, tio);
            uint cflag = BitConverter.ToUInt32(tio, 8);
            uint speed = cfgetospeed(tio);
            int baud = speed < Speeds.Length ? Speeds[speed] : speed == 0x1001 ? 57600 : speed == 0x1002 ? 115200 : 0;
            char parity = (cflag & CMSPAR) == 0 ? 'N' : (cflag & PARODD) != 0 ? 'O' : 'E';
            int stop = (cflag & CSTOPB) != 0 ? 2 : 1;
            foreach (Module m in Modules)
            {
                bool present = m.Slot < 0 || m.Slot == Platform.SelectedSlot;
                if (m.Port == port && present && m.Baud == baud && m.Parity == parity && stop >= m.StopBits)
                {
                    byte[] reply = m.Protocol == "DCON" ? Dcon(m, Encoding.ASCII.GetString(frame).TrimEnd('\r'))
                        : m.Protocol == "RTU" ? Rtu(m, frame) : Ascii(m, Encoding.ASCII.GetString(frame).Trim());
                    if (reply != null) return reply;
                }
            }
            return null;
        }

        private static byte[] Dcon(Module m, string text)
        {
            if (text.Length < 3 || "$#%@~".IndexOf(text[0]) < 0)
            {
                return null;
            }
            bool summed = text.Length > 4 && Sum(text.Substring(0, text.Length - 2)) == text.Substring(text.Length - 2).ToUpper();
            if (m.Checksum && !summed)
            {
                return null;
            }
            if (m.Checksum) text = text.Substring(0, text.Length - 2);
            int addr;
            if (!int.TryParse(text.Substring(1, 2), System.Globalization.NumberStyles.HexNumber, null, out addr) || addr != m.Address)
            {
                return null;
            }
            string key = (text[0] == '$' ? "" : text.Substring(0, 1)) + text.Substring(3);
            string reply;
            if (text[0] == '%' && text.Length == 11)
            {
                m.Replies["2"] = text.Substring(5, 6);
                reply = "!" + text.Substring(1, 2);
            }
            else if (m.Replies.ContainsKey(key))
            {
                reply = "!" + text.Substring(1, 2) + m.Replies[key];
            }
            else if (!m.Checksum && summed && m.Replies.ContainsKey(key.Substring(0, key.Length - 2)))
            {
                return null;
            }
            else
            {
                reply = "?" + text.Substring(1, 2);
            }
            if (m.Checksum)
            {
                reply += m.BadSum ? Sum(reply + "X") : Sum(reply);
            }
            return Encoding.ASCII.GetBytes(reply + "\r");
        }

        private static byte[] Payload(Module m, byte[] request)
        {
            string key;
            if (request.Length != 3 || request[0] != m.Address || request[1] != 0x46 || !SubFunctions.TryGetValue(request[2], out key))
            {
                return null;
            }
            byte[] text = Encoding.ASCII.GetBytes(m.Replies[key]);
            byte[] reply = new byte[4 + text.Length];
            Array.Copy(request, reply, 3);
            reply[3] = (byte)text.Length;
            text.CopyTo(reply, 4);
            return reply;
        }

        private static byte[] Rtu(Module m, byte[] frame)
        {
            if (frame.Length < 4 || Crc16(frame, frame.Length) != 0)
            {
                return null;
            }
            byte[] reply = Payload(m, SubArray(frame, frame.Length - 2));
            if (reply == null)
            {
                return null;
            }
            ushort crc = (ushort)(Crc16(reply, reply.Length) ^ (m.BadSum ? 1 : 0));
            byte[] framed = new byte[reply.Length + 2];
            reply.CopyTo(framed, 0);
            framed[reply.Length] = (byte)crc;
            framed[reply.Length + 1] = (byte)(crc >> 8);
            return framed;
        }

        private static byte[] Ascii(Module m, string text)
        {
            if (!text.StartsWith(":") || text.Length < 5 || text.Length % 2 == 0)
            {
                return null;
            }
            byte[] all = new byte[(text.Length - 1) / 2];
            for (int i = 0; i < all.Length; i++)
            {
                if (!byte.TryParse(text.Substring(1 + 2 * i, 2), System.Globalization.NumberStyles.HexNumber, null, out all[i])) return null;
            }
            if (Lrc(all, all.Length) != 0)
            {
                return null;
            }
            byte[] reply = Payload(m, SubArray(all, all.Length - 1));
            if (reply == null)
            {
                return null;
            }
            byte lrc = (byte)(Lrc(reply, reply.Length) ^ (m.BadSum ? 1 : 0));
            return Encoding.ASCII.GetBytes(":" + BitConverter.ToString(reply).Replace("-", "") + lrc.ToString("X2") + "\r\n");
        }

        private static byte[] SubArray(byte[] data, int n)
        {
            byte[] part = new byte[n];
            Array.Copy(data, part, n);
            return part;
        }

        private static string Sum(string s)
        {
            int sum = 0;
            foreach (char c in s) sum += c;
            return (sum & 0xFF).ToString("X2");
        }

        /// <summary>CRC-16 of Modbus RTU; over a frame with its own CRC it gives 0.</summary>
        private static ushort Crc16(byte[] data, int n)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < n; i++)
            {
                crc ^= data[i];
                for (int b = 0; b < 8; b++) crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }

        /// <summary>Two's complement of the byte sum; over a frame with its own LRC it gives 0.</summary>
        private static byte Lrc(byte[] data, int n)
        {
            int sum = 0;
            for (int i = 0; i < n; i++) sum += data[i];
            return (byte)(-sum & 0xFF);
        }

        private const int O_RDWR = 2;
        private const int O_NOCTTY = 0x100;
        private const short POLLIN = 1;
        private const uint CSTOPB = 0x40;
        private const uint PARODD = 0x200;
        private const uint CMSPAR = 0x40000000;

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        [DllImport("libc", SetLastError = true)] private static extern int posix_openpt(int flags);
        [DllImport("libc")] private static extern int grantpt(int fd);
        [DllImport("libc")] private static extern int unlockpt(int fd);
        [DllImport("libc")] private static extern int ptsname_r(int fd, StringBuilder buf, int len);
        [DllImport("libc")] private static extern int open(string path, int flags);
        [DllImport("libc")] private static extern int close(int fd);
        [DllImport("libc")] private static extern int read(int fd, byte[] buf, int count);
        [DllImport("libc")] private static extern int write(int fd, byte[] buf, int count);
        [DllImport("libc")] private static extern int poll(ref PollFd fds, uint nfds, int timeout);
        [DllImport("libc")] private static extern int symlink(string target, string link);
        [DllImport("libc")] private static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] private static extern int tcsetattr(int fd, int action, byte[] termios);
        [DllImport("libc")] private static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")] private static extern uint cfgetospeed(byte[] termios);
    }
}
