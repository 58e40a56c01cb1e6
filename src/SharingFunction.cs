/*
 * Runs one complete Modbus exchange per call: choose the transport, open it, send a read (function
 * 03 or 04) or a write (function 16), then close it. The three GETorSET overloads differ only in
 * buffer type: byte arrays hold two bytes per register, short and ushort arrays one element per
 * register. A null or empty IP selects the serial link GlobalClass.mdbs, any other value the TCP
 * link GlobalClass.mdbsTcpIP. Both links are shared statics, so each call locks the chosen one for
 * the whole open-send-close sequence and copies its modbusStatus into strMsg.
 */
using System;
using FENMEFEN;
using System.Windows.Forms;
using BaseData;

namespace FENMEFEN
{
    class SharingFunction
    {
        /// <summary>
        /// The function code must be the exact two-character text "03", "04" or "16"; "3" or "10"
        /// match no case. The result is true only when the send reports success and Close also
        /// succeeds. strMsg always ends up with the link's status text when Open or Close is
        /// reached, and any exception is passed on to the caller.
        /// </summary>
        public static bool GETorSET(string strIP, int iPort, string portName, int baudRate, int databits, string parity, string stopBits, int iWriteTimeOut,
            int iReadTimeOut, string strDeviceAddress, string strFunctionCode, string strRegisterAddress, ref byte[] values, ref string strMsg)
        {
            try
            {
                bool bnResultValue = false;
                // Serial parameters are used only on this branch and strIP/iPort only on the TCP
                // branch, so the unused group may hold anything.
                if (string.IsNullOrEmpty(strIP))
                {
                    // Holding the lock across Open, send and Close stops a second thread from
                    // opening, using or closing the same port mid-exchange. Serial and TCP use
                    // different lock objects, so one serial and one TCP exchange can run at the
                    // same time.
                    lock (GlobalClass.mdbs)
                    {
                        bool bResult = GlobalClass.mdbs.Open(portName, baudRate, databits, parity, stopBits, iWriteTimeOut, iReadTimeOut);
                        // If Open fails, nothing is sent, Close is not called, and the method
                        // returns false with the link's status text in strMsg.
                        if (bResult)//检测modbus端口状况，若异常发生异常提示，不继续运行程序
                        {
                            // Any other function code sends nothing, so bnResultValue stays false,
                            // yet the port is still opened and closed.
                            switch (strFunctionCode)
                            {
                                case "03":
                                    // The register count is the byte length halved, since each
                                    // Modbus register is 16 bits: an 8-byte buffer reads 4
                                    // registers. Integer division drops an odd trailing byte, so a
                                    // 5-byte buffer asks for 2 registers. The buffer is passed by
                                    // ref, so whatever the read leaves in it reaches the caller.
                                    bnResultValue = GlobalClass.mdbs.SendFc03(strDeviceAddress, strRegisterAddress, values.Length / 2, ref values);
                                    break;
                                case "04":
                                    bnResultValue = GlobalClass.mdbs.SendFc04(strDeviceAddress, strRegisterAddress, values.Length / 2, ref values);
                                    break;
                                case "16":
                                    // Function 16 writes multiple registers; the buffer is only
                                    // sent, not passed by ref.
                                    bnResultValue = GlobalClass.mdbs.SendFc16(strDeviceAddress, strRegisterAddress, values.Length / 2, values);
                                    break;
                            }
                            // Captured before Close so the caller sees the outcome of the send
                            // itself when the close goes well.
                            strMsg = GlobalClass.mdbs.modbusStatus;
                            // A failed Close returns false even after a successful send, and its
                            // status replaces the send status in strMsg.
                            if (!GlobalClass.mdbs.Close())
                            {
                                strMsg = GlobalClass.mdbs.modbusStatus;
                                return false;
                            }
                        }
                        else
                        {
                            strMsg = GlobalClass.mdbs.modbusStatus;
                        }
                    }
                }
                else
                {
                    // Same steps as the serial branch, but over TCP to strIP and iPort; the serial
                    // settings are ignored here.
                    lock (GlobalClass.mdbsTcpIP)
                    {
                        bool bResult = GlobalClass.mdbsTcpIP.Open(strIP, iPort);
                        if (bResult)//检测modbus端口状况，若异常发生异常提示，不继续运行程序
                        {
                            switch (strFunctionCode)
                            {
                                case "03":
                                    bnResultValue = GlobalClass.mdbsTcpIP.SendFc03(strDeviceAddress, strRegisterAddress, values.Length / 2, ref values);
                                    break;
                                case "04":
                                    bnResultValue = GlobalClass.mdbsTcpIP.SendFc04(strDeviceAddress, strRegisterAddress, values.Length / 2, ref values);
                                    break;
                                case "16":
                                    bnResultValue = GlobalClass.mdbsTcpIP.SendFc16(strDeviceAddress, strRegisterAddress, values.Length / 2, values);
                                    break;
                            }
                            strMsg = GlobalClass.mdbsTcpIP.modbusStatus;
                            if (!GlobalClass.mdbsTcpIP.Close())
                            {
                                strMsg = GlobalClass.mdbsTcpIP.modbusStatus;
                                return false;
                            }
                        }
                        else
                        {
                            strMsg = GlobalClass.mdbsTcpIP.modbusStatus;
                        }

                    }
                }
                // Reached after a successful Close or a failed Open; false also covers an unknown
                // function code.
                return bnResultValue;
            }
            catch (Exception ex)
            {
                // Rethrown to the caller; strMsg may already have been set by this point.
                throw ex;
            }
        }
        /// <summary>
        /// Same flow as the byte overload, but each short element is one register, so values.Length
        /// is the register count directly: a 4-element array reads or writes 4 registers (8 bytes
        /// on the wire).
        /// </summary>
        public static bool GETorSET(string strIP, int iPort, string portName, int baudRate, int databits, string parity, string stopBits, int iWriteTimeOut,
    int iReadTimeOut, string strDeviceAddress, string strFunctionCode, string strRegisterAddress, ref short[] values, ref string strMsg)
        {
            try
            {
                bool bnResultValue = false;
                if (string.IsNullOrEmpty(strIP))
                {
                    lock (GlobalClass.mdbs)
                    {
                        bool bResult = GlobalClass.mdbs.Open(portName, baudRate, databits, parity, stopBits, iWriteTimeOut, iReadTimeOut);
                        if (bResult)//检测modbus端口状况，若异常发生异常提示，不继续运行程序
                        {
                            switch (strFunctionCode)
                            {
                                case "03":
                                    // No halving here, unlike the byte overload: one short per
                                    // register.
                                    bnResultValue = GlobalClass.mdbs.SendFc03(strDeviceAddress, strRegisterAddress, values.Length, ref values);
                                    break;
                                case "04":
                                    bnResultValue = GlobalClass.mdbs.SendFc04(strDeviceAddress, strRegisterAddress, values.Length, ref values);
                                    break;
                                case "16":
                                    // Writes values.Length registers starting at
                                    // strRegisterAddress.
                                    bnResultValue = GlobalClass.mdbs.SendFc16(strDeviceAddress, strRegisterAddress, values.Length, values);
                                    break;
                            }
                            strMsg = GlobalClass.mdbs.modbusStatus;
                            if (!GlobalClass.mdbs.Close())
                            {
                                strMsg = GlobalClass.mdbs.modbusStatus;
                                return false;
                            }
                        }
                        else
                        {
                            strMsg = GlobalClass.mdbs.modbusStatus;
                        }
                    }
                }
                else
                {
                    lock (GlobalClass.mdbsTcpIP)
                    {
                        bool bResult = GlobalClass.mdbsTcpIP.Open(strIP, iPort);
                        if (bResult)//检测modbus端口状况，若异常发生异常提示，不继续运行程序
                        {
                            switch (strFunctionCode)
                            {
                                case "03":
                                    bnResultValue = GlobalClass.mdbsTcpIP.SendFc03(strDeviceAddress, strRegisterAddress, values.Length, ref values);
                                    break;
                                case "04":
                                    bnResultValue = GlobalClass.mdbsTcpIP.SendFc04(strDeviceAddress, strRegisterAddress, values.Length, ref values);
                                    break;
                                case "16":
                                    bnResultValue = GlobalClass.mdbsTcpIP.SendFc16(strDeviceAddress, strRegisterAddress, values.Length, values);
                                    break;
                            }
                            strMsg = GlobalClass.mdbsTcpIP.modbusStatus;
                            if (!GlobalClass.mdbsTcpIP.Close())
                            {
                                strMsg = GlobalClass.mdbsTcpIP.modbusStatus;
                                return false;
                            }
                        }
                        else
                        {
                            strMsg = GlobalClass.mdbsTcpIP.modbusStatus;
                        }

                    }
                }
                return bnResultValue;
            }


            catch (Exception ex)
            {
                throw ex;
            }


        }
        /// <summary>
        /// Same flow again with an unsigned 16-bit buffer, one element per register; only the
        /// element type seen by the caller differs from the short overload.
        /// </summary>
        public static bool GETorSET(string strIP, int iPort, string portName, int baudRate, int databits, string parity, string stopBits, int iWriteTimeOut,
    int iReadTimeOut, string strDeviceAddress, string strFunctionCode, string strRegisterAddress, ref ushort[] values, ref string strMsg)
        {
            try
            {
                bool bnResultValue = false;
                if (string.IsNullOrEmpty(strIP))
                {
                    lock (GlobalClass.mdbs)
                    {
                        bool bResult = GlobalClass.mdbs.Open(portName, baudRate, databits, parity, stopBits, iWriteTimeOut, iReadTimeOut);
                        if (bResult)//检测modbus端口状况，若异常发生异常提示，不继续运行程序
                        {
                            switch (strFunctionCode)
                            {
                                case "03":
                                    // values.Length is the register count, and the ref buffer
                                    // carries the read result back.
                                    bnResultValue = GlobalClass.mdbs.SendFc03(strDeviceAddress, strRegisterAddress, values.Length, ref values);
                                    break;
                                case "04":
                                    bnResultValue = GlobalClass.mdbs.SendFc04(strDeviceAddress, strRegisterAddress, values.Length, ref values);
                                    break;
                                case "16":
                                    bnResultValue = GlobalClass.mdbs.SendFc16(strDeviceAddress, strRegisterAddress, values.Length, values);
                                    break;
                            }
                            strMsg = GlobalClass.mdbs.modbusStatus;
                            if (!GlobalClass.mdbs.Close())
                            {
                                strMsg = GlobalClass.mdbs.modbusStatus;
                                return false;
                            }
                        }
                        else
                        {
                            strMsg = GlobalClass.mdbs.modbusStatus;
                        }
                    }
                }
                else
                {
                    lock (GlobalClass.mdbsTcpIP)
                    {
                        bool bResult = GlobalClass.mdbsTcpIP.Open(strIP, iPort);
                        if (bResult)//检测modbus端口状况，若异常发生异常提示，不继续运行程序
                        {
                            switch (strFunctionCode)
                            {
                                case "03":
                                    // The TCP read uses the same count rule as the serial read
                                    // above.
                                    bnResultValue = GlobalClass.mdbsTcpIP.SendFc03(strDeviceAddress, strRegisterAddress, values.Length, ref values);
                                    break;
                                case "04":
                                    bnResultValue = GlobalClass.mdbsTcpIP.SendFc04(strDeviceAddress, strRegisterAddress, values.Length, ref values);
                                    break;
                                case "16":
                                    bnResultValue = GlobalClass.mdbsTcpIP.SendFc16(strDeviceAddress, strRegisterAddress, values.Length, values);
                                    break;
                            }
                            strMsg = GlobalClass.mdbsTcpIP.modbusStatus;
                            if (!GlobalClass.mdbsTcpIP.Close())
                            {
                                strMsg = GlobalClass.mdbsTcpIP.modbusStatus;
                                return false;
                            }
                        }
                        else
                        {
                            strMsg = GlobalClass.mdbsTcpIP.modbusStatus;
                        }

                    }
                }
                return bnResultValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
