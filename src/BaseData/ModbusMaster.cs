using System;

namespace BaseData
{
    /// <summary>
    /// The register requests that the RTU and TCP masters share: read holding registers (03),
    /// read input registers (04) and write multiple registers (16). The device address is decimal
    /// text and the register address hexadecimal text; register bytes travel high byte first.
    /// </summary>
    public abstract class ModbusMaster
    {
        public string modbusStatus;

        /// <summary>
        /// Sends pdu to unit and returns the reply's PDU (function code first), or null with
        /// modbusStatus set. dataLength is how many bytes follow the function code in a normal
        /// reply.
        /// </summary>
        protected abstract byte[] Exchange(byte unit, byte[] pdu, int dataLength);

        public bool SendFc03(string deviceAddress, string startAddress, int registers, ref byte[] values)
        {
            return Copy(Read(3, deviceAddress, startAddress, registers), values);
        }

        public bool SendFc03(string deviceAddress, string startAddress, int registers, ref short[] values)
        {
            return Copy(Read(3, deviceAddress, startAddress, registers), values);
        }

        public bool SendFc03(string deviceAddress, string startAddress, int registers, ref ushort[] values)
        {
            return Copy(Read(3, deviceAddress, startAddress, registers), values);
        }

        public bool SendFc04(string deviceAddress, string startAddress, int registers, ref byte[] values)
        {
            return Copy(Read(4, deviceAddress, startAddress, registers), values);
        }

        public bool SendFc04(string deviceAddress, string startAddress, int registers, ref short[] values)
        {
            return Copy(Read(4, deviceAddress, startAddress, registers), values);
        }

        public bool SendFc04(string deviceAddress, string startAddress, int registers, ref ushort[] values)
        {
            return Copy(Read(4, deviceAddress, startAddress, registers), values);
        }

        public bool SendFc16(string deviceAddress, string startAddress, int registers, byte[] values)
        {
            byte[] pdu = Request(16, startAddress, registers, 1 + registers * 2);
            pdu[5] = (byte)(registers * 2);
            Array.Copy(values, 0, pdu, 6, registers * 2);
            if (!Accept(Exchange(byte.Parse(deviceAddress), pdu, 4), 16))
            {
                return false;
            }
            modbusStatus = "Write successful";
            return true;
        }

        public bool SendFc16(string deviceAddress, string startAddress, int registers, short[] values)
        {
            return SendFc16(deviceAddress, startAddress, registers, ToBytes(values));
        }

        public bool SendFc16(string deviceAddress, string startAddress, int registers, ushort[] values)
        {
            return SendFc16(deviceAddress, startAddress, registers, ToBytes(values));
        }

        /// <summary>
        /// Reads a DL/T 645 reply frame (68, six address bytes, 68, control, length, data,
        /// checksum, 16) through read, which fills count bytes of a buffer from offset. Returns
        /// null with modbusStatus set when the frame is malformed.
        /// </summary>
        protected byte[] ReadDlt645(Action<byte[], int, int> read)
        {
            byte[] reply = new byte[10];
            // Wake-up bytes (FE) may come before the start byte.
            do
            {
                read(reply, 0, 1);
            } while (reply[0] != 0x68);
            read(reply, 1, 9);
            Array.Resize(ref reply, 12 + reply[9]);
            read(reply, 10, reply[9] + 2);
            int sum = 0;
            for (int i = 0; i < reply.Length - 2; i++)
            {
                sum += reply[i];
            }
            if (reply[7] != 0x68 || (byte)sum != reply[reply.Length - 2] || reply[reply.Length - 1] != 0x16)
            {
                modbusStatus = "Bad DL/T 645 reply";
                return null;
            }
            modbusStatus = "Command acknowledged";
            return reply;
        }

        /// <summary>
        /// True when reply is a normal answer to function; an exception reply sets the status.
        /// </summary>
        protected bool Accept(byte[] reply, byte function)
        {
            if (reply == null)
            {
                return false;
            }
            if (reply[0] != function)
            {
                modbusStatus = reply[0] == (function | 0x80) ? "Exception code " + reply[1] + " from device" : "Reply to another function";
                return false;
            }
            return true;
        }

        private byte[] Read(byte function, string deviceAddress, string startAddress, int registers)
        {
            byte[] reply = Exchange(byte.Parse(deviceAddress), Request(function, startAddress, registers, 0), 1 + registers * 2);
            if (!Accept(reply, function))
            {
                return null;
            }
            if (reply[1] != registers * 2)
            {
                modbusStatus = "Wrong byte count in reply";
                return null;
            }
            modbusStatus = "Read successful";
            byte[] data = new byte[registers * 2];
            Array.Copy(reply, 2, data, 0, data.Length);
            return data;
        }

        /// <summary>
        /// Function code, start address and register count, then room for extra bytes.
        /// </summary>
        private static byte[] Request(byte function, string startAddress, int registers, int extra)
        {
            ushort start = Convert.ToUInt16(startAddress, 16);
            byte[] pdu = new byte[5 + extra];
            pdu[0] = function;
            pdu[1] = (byte)(start >> 8);
            pdu[2] = (byte)start;
            pdu[3] = (byte)(registers >> 8);
            pdu[4] = (byte)registers;
            return pdu;
        }

        /// <summary>
        /// Copies read data into a byte[] as it is, or into a short[] or ushort[] one register
        /// per element.
        /// </summary>
        private static bool Copy(byte[] data, Array values)
        {
            if (data == null)
            {
                return false;
            }
            if (values is byte[])
            {
                Array.Copy(data, values, data.Length);
                return true;
            }
            for (int i = 0; i < data.Length / 2; i++)
            {
                if (values is short[])
                {
                    ((short[])values)[i] = BaseData.ByteToInt16(data, 2 * i);
                }
                else
                {
                    ((ushort[])values)[i] = BaseData.ByteToUInt16(data, 2 * i);
                }
            }
            return true;
        }

        private static byte[] ToBytes(Array values)
        {
            byte[] bytes = new byte[values.Length * 2];
            for (int i = 0; i < values.Length; i++)
            {
                int register = Convert.ToInt32(values.GetValue(i));
                bytes[2 * i] = (byte)(register >> 8);
                bytes[2 * i + 1] = (byte)register;
            }
            return bytes;
        }
    }
}
