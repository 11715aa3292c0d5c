using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace LANNOTRA
{
    /// <summary>
    /// The serial ports ("COM" + n), one ClientInterface with a SerialPort each, and the exchange
    /// of commands and replies with the modules on them.
    /// </summary>
    public static class IOAPI
    {
        /// <summary>The port cannot be opened or written (DCONERROR.TIMEOUT).</summary>
        internal const short PORT_FAILED = (short)DCONERROR.TIMEOUT;
        /// <summary>A reply that is not the answer asked for.</summary>
        internal const short BAD_REPLY = 14;
        internal const short NO_RESPONSE = 15;
        /// <summary>Another exchange kept the port busy for the whole timeout.</summary>
        internal const short BUSY = 16;
        internal const short CHECKSUM_ERROR = 17;
        /// <summary>Silence that ends a reply that has no end character (Modbus RTU).</summary>
        private const int FRAME_GAP = 20;

        public static List<pacCOM> pacPortList = new List<pacCOM>();
        public static List<ClientInterface> InterfaceContainer = new List<ClientInterface>();

        /// <summary>Lists the ports the system reports under a COM name.</summary>
        public static void LoadPacPortList()
        {
            pacPortList.Clear();
            foreach (string name in SerialPort.GetPortNames())
            {
                int n;
                if (name.StartsWith("COM") && int.TryParse(name.Substring(3), out n))
                {
                    pacCOM pc = new pacCOM();
                    pc.portName = name;
                    pc.portNum = n;
                    pacPortList.Add(pc);
                }
            }
        }

        /// <summary>Adds one client for the port, with its line settings; the port stays closed.</summary>
        public static void uart_Create(short port, int baudrate, byte dataBit, byte parity, byte stopBit)
        {
            ClientInterface client = new ClientInterface();
            client.interfaceType = (short)INTERFACE.DCON;
            client.portIndex = port;
            client._IOPort = new SerialPort("COM" + port, baudrate, (Parity)parity, dataBit, (StopBits)stopBit);
            client._IOPort.WriteTimeout = 1000;
            InterfaceContainer.Add(client);
        }

        /// <summary>Opens the port with the settings it has; 0 on success.</summary>
        public static int uart_Open(short port)
        {
            SerialPort sp = Client(port)._IOPort;
            try
            {
                if (!sp.IsOpen)
                {
                    sp.Open();
                }
                return (int)DCONERROR.RIGHTCMD;
            }
            catch (Exception)
            {
                return PORT_FAILED;
            }
        }

        public static int uart_Open(short port, int baudrate, byte dataBit, byte parity, byte stopBit)
        {
            uart_ChangeBaudrate(port, baudrate);
            uart_ChangeFormat(port, dataBit, parity, stopBit);
            return uart_Open(port);
        }

        public static void uart_Close(short port)
        {
            ClientInterface client = GetClient((short)INTERFACE.DCON, port);
            if (client != null && client._IOPort.IsOpen)
            {
                client._IOPort.Close();
            }
        }

        /// <summary>Data bits, parity (0 None, 1 Odd, 2 Even) and stop bits (1 or 2).</summary>
        public static void uart_ChangeFormat(short port, byte dataBit, byte parity, byte stopBit)
        {
            SerialPort sp = Client(port)._IOPort;
            sp.DataBits = dataBit;
            sp.Parity = (Parity)parity;
            sp.StopBits = (StopBits)stopBit;
        }

        public static void uart_ChangeBaudrate(short port, int baudrate)
        {
            Client(port)._IOPort.BaudRate = baudrate;
        }

        /// <summary>The client of that interface type and port, or null when there is none.</summary>
        public static ClientInterface GetClient(short interfaceType, short portIndex)
        {
            return InterfaceContainer.Find(c => c.interfaceType == interfaceType && c.portIndex == portIndex);
        }

        /// <summary>The client of the module's port, created when the port has none yet.</summary>
        public static ClientInterface GetClient(CIO io)
        {
            return Client(io.usePort);
        }

        private static ClientInterface Client(short port)
        {
            ClientInterface client = GetClient((short)INTERFACE.DCON, port);
            if (client == null)
            {
                uart_Create(port, 115200, 8, 0, 1);
                client = InterfaceContainer[InterfaceContainer.Count - 1];
            }
            return client;
        }

        /// <summary>
        /// Sends a DCON command (with its checksum when io.useChecksum is set) and waits
        /// io.useTimeout ms for the CR-ended reply, which m records. Returns 0 with the reply
        /// (checksum and CR removed), 15 on no reply, 17 on a checksum error (status and checksum
        /// get the code too), 16 when the port stayed busy and 12 when it cannot be written.
        /// </summary>
        public static short doDCONCmd(CIO io, CmdDebug m, ref short status, string cmd, ref string response, ref short checksum)
        {
            bool useSum = io.useChecksum == (short)CHECKSUM.ENABLE;
            m.cmd = useSum ? cmd + CheckSum(cmd) : cmd;
            byte[] reply;
            short ret = Transfer(io, Encoding.ASCII.GetBytes(m.cmd + "\r"), (byte)'\r', out reply);
            status = ret == BUSY ? BUSY : (short)DCONERROR.RIGHTCMD;
            checksum = (short)DCONERROR.RIGHTCMD;
            m.rec = Encoding.ASCII.GetString(reply).TrimEnd('\r');
            response = m.rec;
            if (ret != (short)DCONERROR.RIGHTCMD || !useSum)
            {
                return ret;
            }
            int n = response.Length - 2;
            if (n < 1 || CheckSum(response.Substring(0, n)) != response.Substring(n).ToUpper())
            {
                checksum = CHECKSUM_ERROR;
                return CHECKSUM_ERROR;
            }
            response = response.Substring(0, n);
            return ret;
        }

        /// <summary>The DCON checksum: the sum of the characters, two hex digits.</summary>
        internal static string CheckSum(string s)
        {
            int sum = 0;
            foreach (char c in s)
            {
                sum += c;
            }
            return (sum & 0xFF).ToString("X2");
        }

        /// <summary>
        /// Writes the request to the module's port and reads the reply: up to the end byte, or,
        /// with end 0, until the line is silent for FRAME_GAP ms. The first byte must come within
        /// io.useTimeout ms.
        /// </summary>
        internal static short Transfer(CIO io, byte[] request, byte end, out byte[] reply)
        {
            List<byte> got = new List<byte>();
            reply = got.ToArray();
            SerialPort sp = Client(io.usePort)._IOPort;
            if (!Monitor.TryEnter(sp, Math.Max((int)io.useTimeout, 1)))
            {
                return BUSY;
            }
            try
            {
                sp.DiscardInBuffer();
                sp.Write(request, 0, request.Length);
                DateTime deadline = DateTime.Now.AddMilliseconds(io.useTimeout);
                while (end == 0 || got.Count == 0 || got[got.Count - 1] != end)
                {
                    int wait = got.Count == 0 || end != 0 ? (int)(deadline - DateTime.Now).TotalMilliseconds : FRAME_GAP;
                    if (wait <= 0)
                    {
                        break;
                    }
                    sp.ReadTimeout = wait;
                    try
                    {
                        got.Add((byte)sp.ReadByte());
                    }
                    catch (TimeoutException)
                    {
                        break;
                    }
                }
            }
            catch (Exception)
            {
                return PORT_FAILED;
            }
            finally
            {
                Monitor.Exit(sp);
            }
            reply = got.ToArray();
            if (got.Count == 0)
            {
                return NO_RESPONSE;
            }
            return end == 0 || got[got.Count - 1] == end ? (short)DCONERROR.RIGHTCMD : NO_RESPONSE;
        }
    }
}
