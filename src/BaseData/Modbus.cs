using System;
using System.IO.Ports;

namespace BaseData
{
    /// <summary>
    /// Modbus RTU master over a serial port. Frames end in the Modbus CRC-16, low byte first.
    /// </summary>
    public class Modbus : ModbusMaster
    {
        private SerialPort sp = new SerialPort();

        /// <summary>
        /// parity is "None", "Odd" or "Even", stopBits "1", "1.5" or "2". Timeouts are in ms.
        /// </summary>
        public bool Open(string portName, int baudRate, int databits, string parity, string stopBits, int writeTimeout, int readTimeout)
        {
            try
            {
                if (sp.IsOpen)
                {
                    sp.Close();
                }
                sp.PortName = portName;
                sp.BaudRate = baudRate;
                sp.DataBits = databits;
                sp.Parity = (Parity)Enum.Parse(typeof(Parity), parity);
                // The index in this list is the StopBits value; an unknown text gives -1, which
                // the setter refuses.
                sp.StopBits = (StopBits)Array.IndexOf(new string[] { "0", "1", "2", "1.5" }, stopBits);
                sp.WriteTimeout = writeTimeout;
                sp.ReadTimeout = readTimeout;
                sp.Open();
                modbusStatus = portName + " opened successfully";
                return true;
            }
            catch (Exception ex)
            {
                modbusStatus = "Error opening " + portName + ": " + ex.Message;
                return false;
            }
        }

        public bool Close()
        {
            try
            {
                if (sp.IsOpen)
                {
                    sp.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                modbusStatus = "Error closing port: " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// True when the meter at address answers a read of one register.
        /// </summary>
        public bool TestConnection(byte address)
        {
            return Exchange(address, new byte[] { 3, 0, 0, 0, 1 }, 3) != null;
        }

        /// <summary>
        /// Fills the last two bytes of a command frame (address, function, data) with the CRC,
        /// sends it and checks the meter's echo. A broadcast (address 0) gets no reply.
        /// </summary>
        public bool SendCalibration(byte[] frame)
        {
            byte[] reply = Transact(frame, frame.Length);
            if (reply == null || (frame[0] != 0 && !Accept(Pdu(reply), frame[1])))
            {
                return false;
            }
            modbusStatus = frame[0] == 0 ? "Broadcast sent" : "Command acknowledged";
            return true;
        }

        /// <summary>
        /// Sends a DL/T 645 frame unchanged (it carries its own checksum) and hands back the
        /// reply frame: 68, six address bytes, 68, control, length, data, checksum, 16.
        /// </summary>
        public bool SendCalibrationNocrc(ref byte[] frame, out byte[] response)
        {
            response = null;
            try
            {
                sp.DiscardInBuffer();
                sp.Write(frame, 0, frame.Length);
                response = ReadDlt645(ReadFully);
                return response != null;
            }
            catch (TimeoutException)
            {
                modbusStatus = "Timeout: no reply from the meter";
                return false;
            }
            catch (Exception ex)
            {
                modbusStatus = "Error: " + ex.Message;
                return false;
            }
        }

        protected override byte[] Exchange(byte unit, byte[] pdu, int dataLength)
        {
            byte[] frame = new byte[pdu.Length + 3];
            frame[0] = unit;
            pdu.CopyTo(frame, 1);
            byte[] reply = Transact(frame, dataLength + 4);
            return reply == null ? null : Pdu(reply);
        }

        private static byte[] Pdu(byte[] frame)
        {
            byte[] pdu = new byte[frame.Length - 3];
            Array.Copy(frame, 1, pdu, 0, pdu.Length);
            return pdu;
        }

        /// <summary>
        /// Writes frame with its CRC filled in and reads a reply of replyLength bytes (5 for an
        /// exception reply). Returns the reply, an empty array for a broadcast, or null with the
        /// status on a timeout or a bad reply.
        /// </summary>
        private byte[] Transact(byte[] frame, int replyLength)
        {
            try
            {
                ushort crc = Crc(frame, frame.Length - 2);
                frame[frame.Length - 2] = (byte)crc;
                frame[frame.Length - 1] = (byte)(crc >> 8);
                sp.DiscardInBuffer();
                sp.Write(frame, 0, frame.Length);
                if (frame[0] == 0)
                {
                    return new byte[0];
                }
                byte[] reply = new byte[replyLength];
                ReadFully(reply, 0, 2);
                if ((reply[1] & 0x80) != 0)
                {
                    Array.Resize(ref reply, 5);
                }
                ReadFully(reply, 2, reply.Length - 2);
                if (reply[0] != frame[0] || Crc(reply, reply.Length - 2) != (reply[reply.Length - 2] | reply[reply.Length - 1] << 8))
                {
                    modbusStatus = "Bad reply (address or CRC)";
                    return null;
                }
                return reply;
            }
            catch (TimeoutException)
            {
                modbusStatus = "Timeout: no reply from device " + frame[0];
                return null;
            }
            catch (Exception ex)
            {
                modbusStatus = "Error: " + ex.Message;
                return null;
            }
        }

        private void ReadFully(byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                int read = sp.Read(buffer, offset, count);
                offset += read;
                count -= read;
            }
        }

        private static ushort Crc(byte[] data, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (ushort)(crc >> 1 ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            return crc;
        }
    }
}
