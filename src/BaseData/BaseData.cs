using System;
using System.IO;
using System.IO.Ports;

namespace BaseData
{
    /// <summary>
    /// Byte helpers for register data (high byte first, the inverses of FENMEFEN.InttoByte,
    /// LongtoByte and FloattoByte), the serial port list and the log file.
    /// </summary>
    public static class BaseData
    {
        public static short ByteToInt16(byte[] bytes, int offset)
        {
            return (short)ByteToUInt16(bytes, offset);
        }

        public static ushort ByteToUInt16(byte[] bytes, int offset)
        {
            return (ushort)(bytes[offset] << 8 | bytes[offset + 1]);
        }

        public static int ByteToInt32(byte[] bytes, int offset)
        {
            return bytes[offset] << 24 | bytes[offset + 1] << 16 | bytes[offset + 2] << 8 | bytes[offset + 3];
        }

        public static float ByteToFloatInverse(byte[] bytes, int offset)
        {
            return BitConverter.ToSingle(new byte[] { bytes[offset + 3], bytes[offset + 2], bytes[offset + 1], bytes[offset] }, 0);
        }

        public static string[] GetSerialPort()
        {
            string[] ports = SerialPort.GetPortNames();
            Array.Sort(ports);
            return ports;
        }

        /// <summary>
        /// Appends a time-stamped line to Log.txt beside the program when write is true.
        /// </summary>
        public static void WriteLog(bool write, string text)
        {
            if (write)
            {
                File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text + Environment.NewLine);
            }
        }
    }

    public static class GlobalClass
    {
        public static bool blWriteLog = false;
    }
}
