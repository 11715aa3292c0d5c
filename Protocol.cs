using System;
using System.Collections.Generic;
using System.Text;

namespace LANNOTRA
{
    /// <summary>
    /// Module queries over the protocol that io.useProtocol names. Each query is a DCON command
    /// "$AA" + letter (reply "!AA" + text) or a Modbus request of function 0x46 with a
    /// sub-function (reply: address, 0x46, sub-function, byte count, text), sent as Modbus RTU
    /// with CRC-16 or as Modbus ASCII with LRC. Every method returns 0 on success, else the code
    /// of IOAPI.
    /// </summary>
    public static class Protocol
    {
        private const byte MODULE_INFO = 0x46;
        /// <summary>Timeout of a query on the backplane, where the slot module sits at address 00.</summary>
        private const short BACKPLANE_TIMEOUT = 100;

        /// <summary>Name of the module in a backplane slot (already selected), into io.module.ID.</summary>
        public static short GetModuleName(short slot, ref CIO io)
        {
            CIO probe = new CIO();
            probe.usePort = io.usePort;
            probe.useTimeout = BACKPLANE_TIMEOUT;
            string id = string.Empty;
            short ret = GetModuleName(probe, ref id);
            if (ret == (short)DCONERROR.RIGHTCMD)
            {
                io.module.ID = id;
            }
            return ret;
        }

        public static short GetModuleName(CIO io, ref string id)
        {
            CmdDebug m = new CmdDebug("GetModuleName");
            return Query(io, ref m, "M", 0x00, ref id);
        }

        public static short GetFirmware(CIO io, ref string firmware)
        {
            CmdDebug m = new CmdDebug("GetFirmware");
            return Query(io, ref m, "F", 0x07, ref firmware);
        }

        /// <summary>
        /// The reply holds two digits: the protocol set in the module (into addr) and the
        /// protocols it supports (into protocol), as CIO.SaveDCONPool writes them.
        /// </summary>
        public static short GetModuleProtocol(CIO io, ref CmdDebug m, ref byte addr, ref byte protocol)
        {
            List<int> digits = new List<int>();
            short ret = QueryHex(io, ref m, "P", 0x08, 1, 2, digits);
            if (ret == (short)DCONERROR.RIGHTCMD)
            {
                addr = (byte)digits[0];
                protocol = (byte)digits[1];
            }
            return ret;
        }

        /// <summary>
        /// The reply holds four two-digit hex fields: address, supported LLC, enabled LLC and
        /// protocol.
        /// </summary>
        public static short GetCommunicationPara(CIO io, ref CmdDebug m, ref byte supportedLLC, ref byte enableLLC, ref byte addr, ref byte protocol)
        {
            List<int> fields = new List<int>();
            short ret = QueryHex(io, ref m, "C", 0x05, 2, 4, fields);
            if (ret == (short)DCONERROR.RIGHTCMD)
            {
                addr = (byte)fields[0];
                supportedLLC = (byte)fields[1];
                enableLLC = (byte)fields[2];
                protocol = (byte)fields[3];
            }
            return ret;
        }

        /// <summary>Sends one query and gives the text of its reply.</summary>
        internal static short Query(CIO io, ref CmdDebug m, string dconCmd, byte subFunction, ref string text)
        {
            if (io.useProtocol == (short)INTERFACE.DCON)
            {
                string reply = string.Empty;
                short status = 0;
                short checksum = 0;
                short ret = IOAPI.doDCONCmd(io, m, ref status, "$" + io.netAddress.ToString("X2") + dconCmd, ref reply, ref checksum);
                if (ret == (short)DCONERROR.RIGHTCMD)
                {
                    if (!reply.StartsWith("!") || reply.Length < 3)
                    {
                        return IOAPI.BAD_REPLY;
                    }
                    text = reply.Substring(3);
                }
                return ret;
            }
            List<byte> pdu = new List<byte> { (byte)io.netAddress, MODULE_INFO, subFunction };
            byte[] answer;
            short code = ModbusTransfer(io, m, pdu.ToArray(), out answer);
            if (code != (short)DCONERROR.RIGHTCMD)
            {
                return code;
            }
            if (answer.Length < 4 || answer[1] != MODULE_INFO || answer[2] != subFunction || answer.Length != 4 + answer[3])
            {
                return IOAPI.BAD_REPLY;
            }
            text = Encoding.ASCII.GetString(answer, 4, answer[3]);
            return code;
        }

        /// <summary>A query whose reply text is at least count hex numbers of width digits each.</summary>
        internal static short QueryHex(CIO io, ref CmdDebug m, string dconCmd, byte subFunction, int width, int count, List<int> values)
        {
            string text = string.Empty;
            short ret = Query(io, ref m, dconCmd, subFunction, ref text);
            if (ret != (short)DCONERROR.RIGHTCMD)
            {
                return ret;
            }
            try
            {
                for (int i = 0; i + width <= text.Length; i += width)
                {
                    values.Add(Convert.ToInt32(text.Substring(i, width), 16));
                }
            }
            catch (FormatException)
            {
                return IOAPI.BAD_REPLY;
            }
            return values.Count >= count ? ret : IOAPI.BAD_REPLY;
        }

        /// <summary>
        /// Sends a Modbus frame (address, function, data) as RTU or ASCII, as io.useProtocol
        /// says, and gives the reply frame without its CRC or LRC; m records both as hex.
        /// </summary>
        internal static short ModbusTransfer(CIO io, CmdDebug m, byte[] frame, out byte[] answer)
        {
            bool ascii = io.useProtocol == (short)INTERFACE.ASCII;
            byte[] request;
            if (ascii)
            {
                request = Encoding.ASCII.GetBytes(":" + ToHex(frame, "") + Lrc(frame, frame.Length).ToString("X2") + "\r\n");
            }
            else
            {
                ushort crc = Crc16(frame, frame.Length);
                request = new byte[frame.Length + 2];
                frame.CopyTo(request, 0);
                request[frame.Length] = (byte)(crc & 0xFF);
                request[frame.Length + 1] = (byte)(crc >> 8);
            }
            m.cmd = ToHex(request, " ");
            byte[] reply;
            short ret = IOAPI.Transfer(io, request, ascii ? (byte)'\n' : (byte)0, out reply);
            m.rec = ToHex(reply, " ");
            answer = new byte[0];
            if (ret != (short)DCONERROR.RIGHTCMD)
            {
                return ret;
            }
            if (ascii)
            {
                string text = Encoding.ASCII.GetString(reply).Trim();
                if (!text.StartsWith(":") || text.Length % 2 == 0)
                {
                    return IOAPI.BAD_REPLY;
                }
                byte[] all = new byte[(text.Length - 1) / 2];
                for (int i = 0; i < all.Length; i++)
                {
                    all[i] = Convert.ToByte(text.Substring(1 + 2 * i, 2), 16);
                }
                if (all.Length < 2 || Lrc(all, all.Length - 1) != all[all.Length - 1])
                {
                    return IOAPI.CHECKSUM_ERROR;
                }
                answer = new byte[all.Length - 1];
                Array.Copy(all, answer, answer.Length);
                return ret;
            }
            if (reply.Length < 3 || Crc16(reply, reply.Length - 2) != (reply[reply.Length - 2] | reply[reply.Length - 1] << 8))
            {
                return IOAPI.CHECKSUM_ERROR;
            }
            answer = new byte[reply.Length - 2];
            Array.Copy(reply, answer, answer.Length);
            return ret;
        }

        /// <summary>Modbus RTU CRC-16 (polynomial 0xA001, start 0xFFFF) of the first n bytes.</summary>
        internal static ushort Crc16(byte[] data, int n)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < n; i++)
            {
                crc ^= data[i];
                for (int b = 0; b < 8; b++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            return crc;
        }

        /// <summary>Modbus ASCII LRC: the two's complement of the sum of the first n bytes.</summary>
        internal static byte Lrc(byte[] data, int n)
        {
            int sum = 0;
            for (int i = 0; i < n; i++)
            {
                sum += data[i];
            }
            return (byte)(-sum & 0xFF);
        }

        private static string ToHex(byte[] data, string separator)
        {
            return BitConverter.ToString(data).Replace("-", separator);
        }
    }

    /// <summary>
    /// RU-87Pn expansion units, over DCON-style commands at the unit's address: "$AAD" DIP
    /// switch (two hex digits), "$AAS" + slot: hot-swap status of the slot (two hex digits),
    /// "$AAI" + slot: the module ID the unit holds for the slot.
    /// </summary>
    public static class RU87Protocol
    {
        /// <summary>Fills bitArr with the eight DIP bits (bit 0 first); runOffon gets bit 0.</summary>
        public static short GetRUDipSwitch(CIO io, ref CmdDebug m, ref byte runOffon, byte[] bitArr)
        {
            List<int> dip = new List<int>();
            short ret = Protocol.QueryHex(io, ref m, "D", 0, 2, 1, dip);
            if (ret == (short)DCONERROR.RIGHTCMD)
            {
                Utility.toBinary((uint)dip[0], 8, bitArr);
                runOffon = bitArr[0];
            }
            return ret;
        }

        public static short GetHotSwapSlotStatus(CIO io, ref CmdDebug m, short slot, ref short slotStatus)
        {
            List<int> status = new List<int>();
            short ret = Protocol.QueryHex(io, ref m, "S" + slot, 0, 2, 1, status);
            if (ret == (short)DCONERROR.RIGHTCMD)
            {
                slotStatus = (short)status[0];
            }
            return ret;
        }

        public static short GetHotSwapSlotID(CIO io, ref CmdDebug m, short slot, ref string id)
        {
            return Protocol.Query(io, ref m, "I" + slot, 0, ref id);
        }
    }

    /// <summary>
    /// 8K expansion units, over DCON-style commands at the unit's address: "$AAG" + group: slot
    /// ID codes, three hex digits a slot, from slot 4 for SLOT_IO_II and from slot 0 otherwise;
    /// "$AAT": slot types, one hex digit a slot; "$AAR" + slot: the real ID of the slot's module;
    /// "$AAJ" + slot: the 8017H jumper (one hex digit).
    /// </summary>
    public static class i8KProtocol
    {
        public static short GetSlotIO(CIO io, ref CmdDebug m, SlotIO slot, short group)
        {
            List<int> ids = new List<int>();
            short ret = Protocol.QueryHex(io, ref m, "G" + group, 0, 3, 1, ids);
            int first = group == (short)SLOTINDEX.SLOT_IO_II ? 4 : 0;
            for (int i = 0; ret == (short)DCONERROR.RIGHTCMD && i < ids.Count && first + i < slot.id.Length; i++)
            {
                slot.id[first + i] = ids[i];
            }
            return ret;
        }

        public static short GetSlotType(CIO io, ref CmdDebug m, SlotIO slot)
        {
            List<int> types = new List<int>();
            short ret = Protocol.QueryHex(io, ref m, "T", 0, 1, 1, types);
            for (int i = 0; ret == (short)DCONERROR.RIGHTCMD && i < types.Count && i < slot.type.Length; i++)
            {
                slot.type[i] = types[i];
            }
            return ret;
        }

        public static short GetMCURealSlotID(CIO io, ref CmdDebug m, ref string id)
        {
            return Protocol.Query(io, ref m, "R" + io.slotLocate, 0, ref id);
        }

        public static short Get_8017H_Jump(CIO io, ref CmdDebug m, ref short jump)
        {
            List<int> value = new List<int>();
            short ret = Protocol.QueryHex(io, ref m, "J" + io.slotLocate, 0, 1, 1, value);
            if (ret == (short)DCONERROR.RIGHTCMD)
            {
                jump = (short)value[0];
            }
            return ret;
        }
    }
}
