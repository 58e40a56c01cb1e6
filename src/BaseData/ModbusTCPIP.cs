/*
 * Speaks Modbus TCP to a device over one TcpClient connection. Open must succeed first, because it
 * creates the stream that every other method writes to and reads from, with 1 s timeouts. Exchange
 * wraps each PDU in an MBAP header with a rising transaction number and reads back exactly the
 * byte count the reply header announces. A reply whose transaction number differs is refused, and
 * failures set modbusStatus and return null. SendCalibration reshapes a serial-line command frame
 * for Exchange, while SendCalibrationNocrc writes raw DL/T 645 bytes and lets ReadDlt645 parse the
 * answer through ReadFully.
 */
using System;
using System.Net.Sockets;

namespace BaseData
{
    /// <summary>
    /// Modbus TCP master: each request carries the MBAP header (transaction, protocol 0, length,
    /// unit id) and no CRC.
    /// </summary>
    public class ModbusTCPIP : ModbusMaster
    {
        private TcpClient client;
        private NetworkStream stream;
        /// <summary>
        /// Wraps from 65535 to 0 because ushort arithmetic is unchecked by default.
        /// </summary>
        private ushort transaction;

        public bool Open(string ip, int port)
        {
            try
            {
                // Drops any earlier connection, so calling Open again reconnects instead of
                // holding two sockets.
                Close();
                client = new TcpClient();
                client.Connect(ip, port);
                stream = client.GetStream();
                // A read or write that stalls longer than 1000 ms throws, and the callers' catch
                // blocks turn that into a status message.
                stream.ReadTimeout = 1000;
                stream.WriteTimeout = 1000;
                modbusStatus = ip + ":" + port + " connected";
                return true;
            }
            catch (Exception ex)
            {
                modbusStatus = "Error connecting to " + ip + ":" + port + ": " + ex.Message;
                return false;
            }
        }

        public bool Close()
        {
            if (client != null)
            {
                client.Close();
                client = null;
            }
            return true;
        }

        /// <summary>
        /// Sends a command frame built for the serial line: its first byte becomes the unit id
        /// and its CRC slot (the last two bytes) is left out.
        /// </summary>
        public bool SendCalibration(byte[] frame)
        {
            // Removes the unit byte at the front and the two CRC bytes at the end. For example, an
            // 8-byte frame [unit, fc, 4 data, crc, crc] gives a 5-byte PDU copied from index 1.
            byte[] pdu = new byte[frame.Length - 3];
            Array.Copy(frame, 1, pdu, 0, pdu.Length);
            // frame[1] is the function code that Accept checks the reply against.
            if (!Accept(Exchange(frame[0], pdu, 0), frame[1]))
            {
                return false;
            }
            modbusStatus = "Command acknowledged";
            return true;
        }

        /// <summary>
        /// Sends a DL/T 645 frame unchanged over the connection and hands back the reply frame.
        /// </summary>
        public bool SendCalibrationNocrc(ref byte[] frame, out byte[] response)
        {
            response = null;
            try
            {
                stream.Write(frame, 0, frame.Length);
                // Adapts ReadFully to the (buffer, offset, count) reader ReadDlt645 expects, and
                // each call blocks until all count bytes arrive or throws.
                response = ReadDlt645((buffer, offset, count) => Array.Copy(ReadFully(count), 0, buffer, offset, count));
                return response != null;
            }
            catch (Exception ex)
            {
                modbusStatus = "Error: no reply from the meter: " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Connects, sends the command frame and disconnects.
        /// </summary>
        public bool SendCalibration(string ip, int port, byte[] frame)
        {
            // Short-circuits so no command is sent when Open fails, and Close runs in every case.
            bool bSuccess = Open(ip, port) && SendCalibration(frame);
            Close();
            return bSuccess;
        }

        protected override byte[] Exchange(byte unit, byte[] pdu, int dataLength)
        {
            try
            {
                transaction++;
                // Seven header bytes come before the PDU, and bytes 2–3, the protocol id, stay 0
                // from array initialisation.
                byte[] frame = new byte[7 + pdu.Length];
                frame[0] = (byte)(transaction >> 8);
                frame[1] = (byte)transaction;
                // The length field counts the unit id plus the PDU, so a 5-byte PDU gives 6.
                frame[4] = (byte)((pdu.Length + 1) >> 8);
                frame[5] = (byte)(pdu.Length + 1);
                frame[6] = unit;
                pdu.CopyTo(frame, 7);
                stream.Write(frame, 0, frame.Length);
                byte[] header = ReadFully(7);
                // Subtracts the unit id from the announced length. A length of 5 reads 4 PDU
                // bytes, and a length of 0 asks for −1, which ReadFully turns into an empty array
                // that the next check rejects.
                byte[] reply = ReadFully((header[4] << 8 | header[5]) - 1);
                if (header[0] != frame[0] || header[1] != frame[1] || reply.Length == 0)
                {
                    modbusStatus = "Bad reply (transaction or length)";
                    return null;
                }
                return reply;
            }
            catch (Exception ex)
            {
                modbusStatus = "Error: no reply from device " + unit + ": " + ex.Message;
                return null;
            }
        }

        private byte[] ReadFully(int count)
        {
            // Clamps a negative count to zero so a malformed length field cannot make the
            // allocation throw.
            byte[] buffer = new byte[Math.Max(count, 0)];
            for (int offset = 0; offset < buffer.Length; )
            {
                int read = stream.Read(buffer, offset, buffer.Length - offset);
                // A zero-byte read means the peer closed the connection, so it is raised as a
                // SocketException that the callers' catch blocks handle.
                if (read == 0)
                {
                    throw new SocketException((int)SocketError.ConnectionReset);
                }
                offset += read;
            }
            return buffer;
        }
    }
}
