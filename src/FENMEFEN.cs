/*
 * Builds short fixed command frames for calibration-style requests and sends each one to a device
 * through one of two shared connection objects held in GlobalClass. GlobalClass.mdbs is used when
 * no IP string is given, and GlobalClass.mdbsTcpIP is used when one is. Almost every sender
 * follows the same path: build the frame, lock the chosen object, open it, send, copy its
 * modbusStatus into strMsg, close it, and return the result. Apart from the single payload builder
 * that adds its own sum byte, the frames differ only in the address and the command bytes. The
 * file also holds helpers that turn numbers into byte arrays with the byte order reversed, and a
 * sum-byte routine for frames that contain 0x68.
 */
using System;
using System.Data;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;

namespace FENMEFEN
{
    /// <summary>
    /// Holds no state of its own. Every connection and the shared address string live in
    /// GlobalClass, so callers on different threads meet only at the two locked objects there.
    /// Every member is static except CheckSum, which needs an instance.
    /// </summary>
    public class FENMEFEN
    {

        /// <summary>
        /// Floatè½¬byte[]
        /// </summary>
        /// <param name="value">the original data</param>
        /// <returns>return the data</returns>
        public static byte[] FloattoByte(float value)
        {
            // The result always has four bytes, whatever the host's byte order. It is filled from
            // BitConverter's output in reverse order.
            byte[] b = new byte[4];
            try
            {
                // BitConverter gives the four IEEE 754 bytes in host order, and they are copied
                // back to front. On a little-endian host the result is therefore big-endian. For
                // example, 1.0f gives c = 00 00 80 3F and b = 3F 80 00 00.
                byte[] c = BitConverter.GetBytes(value);
                b[3] = c[0];
                b[2] = c[1];
                b[1] = c[2];
                b[0] = c[3];
                return b;
            }
            catch (Exception ex)
            {
                // Passes any exception on to the caller rather than handling it here.
                throw ex;
            }

        }

        /// <summary>
        /// é•¿æ•´åž‹Longè½¬byte[] 
        /// </summary>
        /// <param name="value">the original data</param>
        /// <returns>return the data</returns>
        public static byte[] LongtoByte(Int64 value)
        {
            // Only four bytes are returned, although an Int64 has eight.
            byte[] b = new byte[4];
            try
            {
                // GetBytes gives eight bytes, but only c[0] to c[3] are used, in reverse order. On
                // a little-endian host these are the low 32 bits. For example, 0x0000000100000002
                // gives c = 02 00 00 00 01 00 00 00 and b = 00 00 00 02, so the high word 1 is
                // dropped. A value of -1 gives FF FF FF FF.
                byte[] c = BitConverter.GetBytes(value);
                b[3] = c[0];
                b[2] = c[1];
                b[1] = c[2];
                b[0] = c[3];
                return b;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 16ä½æ•´åž‹intè½¬byte[]
        /// </summary>
        /// <param name="value">the oringinal value</param>
        /// <returns>return the Integer</returns>
        public static byte[] InttoByte(int value)
        {
            // The result has two bytes, so only 16 bits of the int survive.
            byte[] b = new byte[2];
            try
            {
                // c[0] and c[1] are written big-endian into b; on a little-endian host these are
                // the low 16 bits. For example, 0x1234 gives 12 34. 70000 (0x00011170) gives 11
                // 70, which drops the upper bits, and -1 gives FF FF.
                byte[] c = BitConverter.GetBytes(value);
                b[1] = c[0];
                b[0] = c[1];
                return b;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        #region for GL_500F and GL_100
        #region BLCæ ‡å®š
        /// <summary>
        /// è®¾ç½®è¿›å…¥æ ‡å®šæ¨¡å¼è¯·æ±‚
        /// </summary>
        /// <param name="iPort">ä¸²å£å·</param>
        /// <param name="strDeviceAddress">è®¾å¤‡åœ°å€</param>
        /// <param name="strMsg">è¿”å›žæ¶ˆæ¯</param>
        /// <returns>true or fals</returns>
        public static bool SetEnterCalibration(
            string strIP,
            int iPort,
            string portName,
            int baudRate,
            int databits,
            string parity,
            string stopBits,
            int iWriteTimeOut,
            int iReadTimeOut,
            string strDeviceAddress,
            ref string strMsg)
        {

            // Returns true only if the send reports success and, on the port path, the close also
            // succeeds. strMsg is an in-out channel for the status text of the connection object
            // that was used.
            bool bSuccess = false;

            try
            {
                // The 14-byte layout is shared by the calibration senders below. Index 0 is the
                // address and index 1 is 0x0E. Indexes 2 and 3 form the command pair, which is AA
                // 00 here. Indexes 12 and 13 keep the zero they get at allocation, and the whole
                // array is handed to SendCalibration.
                byte[] strSend = new byte[14];

                // byte.Parse needs a decimal string from 0 to 255; for example, "12" becomes 0x0C.
                // "300" throws OverflowException, "A1" throws FormatException and null throws
                // ArgumentNullException. Any of these happens before a lock is taken or a port is
                // opened.
                strSend[0] = byte.Parse(strDeviceAddress);
                strSend[1] = 0x0E;
                // 0xAA at index 2 appears only in this method. All other fixed-frame senders use
                // 0x55, 0xA0, 0xA2 or 0xC2 there.
                strSend[2] = 0xAA;
                strSend[3] = 0x00;
                // Indexes 4 to 11 all get 0x55.
                strSend[4] = 0x55;
                strSend[5] = 0x55;
                strSend[6] = 0x55;
                strSend[7] = 0x55;
                strSend[8] = 0x55;
                strSend[9] = 0x55;
                strSend[10] = 0x55;
                strSend[11] = 0x55;

                // A null or empty strIP selects the port-settings path. Any other string, even one
                // that is not a valid address, goes to the mdbsTcpIP path.
                if (string.IsNullOrEmpty(strIP))
                {
                    // The lock is held across open, send, status read and close. Any caller that
                    // locks the same GlobalClass.mdbs object therefore cannot reopen or close it
                    // halfway through this sequence. The mdbsTcpIP path uses a different lock
                    // object, so the two paths can run at the same time.
                    lock (GlobalClass.mdbs)
                    {

                        // Open receives every port setting on each call, and the port is closed
                        // again before returning. No open connection is kept between commands.
                        if (GlobalClass.mdbs.Open(portName, baudRate, databits, parity, stopBits, iWriteTimeOut, iReadTimeOut)
                            == true)
                        {
                            // The result is saved but not returned yet, so that the status is read
                            // and the close is tried first.
                            bSuccess = GlobalClass.mdbs.SendCalibration(strSend);

                            // The status is read after the send and before Close, so strMsg
                            // reflects the send, not the close.
                            strMsg = GlobalClass.mdbs.modbusStatus;
                            // A failed close turns the result into false even if the send
                            // succeeded. The device may have acted on the frame while the caller
                            // sees failure.
                            if (GlobalClass.mdbs.Close() == false)
                            {
                                return false;
                            }
                            return bSuccess;
                        }

                        // When Open fails here, strMsg keeps whatever the caller passed in. Most
                        // senders below copy modbusStatus in this case instead.
                        return false;
                    }
                }
                else
                {
                    // The mdbsTcpIP object is locked so that concurrent callers of this path take
                    // turns.
                    lock (GlobalClass.mdbsTcpIP)
                    {
                        // This overload takes the host and port directly, and no separate Open or
                        // Close is called. iPort is used only here as the network port; the
                        // port-settings path uses portName instead.
                        bSuccess = GlobalClass.mdbsTcpIP.SendCalibration(strIP, iPort, strSend);
                        strMsg = GlobalClass.mdbsTcpIP.modbusStatus;

                        return bSuccess;
                    }
                }
            }
            catch (Exception ex)
            {
                // Parse errors and any exception from the connection objects reach the caller from
                // here.
                throw ex;
            }
        }

        /// <summary>
        /// è®¾ç½®é€€å‡ºæ ‡å®šæ¨¡å¼æŒ‡ä»¤
        /// </summary>
        ///<param name="iPort">ä¸²å£å·</param>
        /// <param name="strDeviceAddress">è®¾å¤‡åœ°å€</param>
        /// <param name="strMsg">è¿”å›žæ¶ˆæ¯</param>
        /// <returns>true or false</returns>
        public static bool SetExitCalibration(
            string strIP,
            int iPort,
            string portName,
            int baudRate,
            int databits,
            string parity,
            string stopBits,
            int iWriteTimeOut,
            int iReadTimeOut,
            string strDeviceAddress,
            ref string strMsg)
        {

            // Follows the same two paths as SetEnterCalibration, including calling the mdbsTcpIP
            // overload with host and port and no Open or Close. Only index 2 of the frame differs.
            bool bSuccess = false;

            try
            {
                // The frame has the same 14-byte shape as the other calibration frames, with
                // indexes 12 and 13 left at zero.
                byte[] strSend = new byte[14];

                // The same byte.Parse rule applies: a decimal string from 0 to 255, checked before
                // any connection is touched.
                strSend[0] = byte.Parse(strDeviceAddress);
                strSend[1] = 0x0E;
                // With 0x55 here, every byte from index 2 to 11 is 0x55 except index 3. The full
                // frame reads address, 0E, 55, 00, then eight 55s, then two zeros.
                strSend[2] = 0x55;
                strSend[3] = 0x00;
                strSend[4] = 0x55;
                strSend[5] = 0x55;
                strSend[6] = 0x55;
                strSend[7] = 0x55;
                strSend[8] = 0x55;
                strSend[9] = 0x55;
                strSend[10] = 0x55;
                strSend[11] = 0x55;
                // Null or empty strIP means the port path, and anything else means the mdbsTcpIP
                // path.
                if (string.IsNullOrEmpty(strIP))
                {
                    // Locking GlobalClass.mdbs keeps this open-send-close sequence from
                    // interleaving with others that lock the same object.
                    lock (GlobalClass.mdbs)
                    {

                        // The port is reopened with the given settings for this one command.
                        if (GlobalClass.mdbs.Open(portName, baudRate, databits, parity, stopBits, iWriteTimeOut, iReadTimeOut)
                            == true)
                        {
                            // The success flag is held until the close has been attempted.
                            bSuccess = GlobalClass.mdbs.SendCalibration(strSend);

                            // The status text is copied while the port is still open.
                            strMsg = GlobalClass.mdbs.modbusStatus;
                            // A false from Close overrides a successful send.
                            if (GlobalClass.mdbs.Close() == false)
                            {
                                return false;
                            }
                            return bSuccess;
                        }

                        // As in SetEnterCalibration, a failed Open leaves strMsg untouched.
                        return false;
                    }
                }
                else
                {
                    // This path is serialized on its own lock, so it does not wait for the port
                    // path.
                    lock (GlobalClass.mdbsTcpIP)
                    {
                        // The host-and-port overload is used, with no Open or Close around it in
                        // this method.
                        bSuccess = GlobalClass.mdbsTcpIP.SendCalibration(strIP, iPort, strSend);
                        strMsg = GlobalClass.mdbsTcpIP.modbusStatus;

                        return bSuccess;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions propagate unchanged in type to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// æ‰“å¼€æœ¬æœºæ”¾ç”µ
        /// </summary>
        ///<param name="iPort">ä¸²å£å·</param>
        /// <param name="strDeviceAddress">è®¾å¤‡åœ°å€</param>
        /// <param name="strMsg">è¿”å›žæ¶ˆæ¯</param>
        /// <returns>true or false</returns>
        public static bool SetfuCalibration(
            string strIP,
            int iPort,
            string portName,
            int baudRate,
            int databits,
            string parity,
            string stopBits,
            int iWriteTimeOut,
            int iReadTimeOut,
            string strDeviceAddress,
            ref string strMsg)
        {

            // From here on, most methods use explicit Open, SendCalibration and Close on both
            // paths. When Open fails, they copy modbusStatus into strMsg so the caller sees the
            // connection object's reason.
            bool bSuccess = false;

            try
            {
                // This is the 14-byte frame again, with the command pair at indexes 2 and 3.
                byte[] strSend = new byte[14];

                // An address string that does not parse as 0 to 255 throws here, before either
                // lock.
                strSend[0] = byte.Parse(strDeviceAddress);
                strSend[1] = 0x0E;
                // A0 00 is also sent by SetUIZeroCalibration and SetDCZeroCalibration, so all
                // three produce byte-for-byte identical frames for the same address.
                strSend[2] = 0xA0;
                strSend[3] = 0x00;
                strSend[4] = 0x55;
                strSend[5] = 0x55;
                strSend[6] = 0x55;
                strSend[7] = 0x55;
                strSend[8] = 0x55;
                strSend[9] = 0x55;
                strSend[10] = 0x55;
                strSend[11] = 0x55;
                // Path choice: a null or empty IP string means the port settings are used and the
                // host fields are ignored.
                if (string.IsNullOrEmpty(strIP))
                {
                    // The lock spans the whole exchange on the shared object.
                    lock (GlobalClass.mdbs)
                    {
                        // Open is given the full settings on every call.
                        if (GlobalClass.mdbs.Open(portName, baudRate, databits, parity, stopBits, iWriteTimeOut, iReadTimeOut)
                            == true)
                        {
                            // The single-argument SendCalibration sends the array on the
                            // connection just opened.
                            bSuccess = GlobalClass.mdbs.SendCalibration(strSend);
                            // The status is captured before Close can change it.
                            strMsg = GlobalClass.mdbs.modbusStatus;
                            // A close failure yields false even after a good send.
                            if (GlobalClass.mdbs.Close() == false)
                            {
                                return false;
                            }
                            return bSuccess;
                        }
                        // The Open failure's status is passed back, unlike in the two mode-switch
                        // methods above.
                        strMsg = GlobalClass.mdbs.modbusStatus;

                        return false;
                    }
                }
                else
                {
                    // The mdbsTcpIP object has its own lock, independent of the port path.
                    lock (GlobalClass.mdbsTcpIP)
                    {
                        // The link is opened by host and port for this single command and closed
                        // below.
                        if (GlobalClass.mdbsTcpIP.Open(strIP, iPort) == true)
                        {
                            // Unlike the mode-switch methods, this uses the Open-then-send form on
                            // the mdbsTcpIP object.
                            bSuccess = GlobalClass.mdbsTcpIP.SendCalibration(strSend);
                            strMsg = GlobalClass.mdbsTcpIP.modbusStatus;
                            // As on the port path, a failed Close makes the call report false.
                            if (GlobalClass.mdbsTcpIP.Close() == false)
                            {
                                return false;
                            }

                            return bSuccess;
                        }
                        // When the link cannot be opened, its status is copied into strMsg.
                        strMsg = GlobalClass.mdbsTcpIP.modbusStatus;

                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception goes to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// å…³é—­æœ¬æœºæ”¾ç”µ
        /// </summary>
        ///<param name="iPort">ä¸²å£å·</param>
        /// <param name="strDeviceAddress">è®¾å¤‡åœ°å€</param>
        /// <param name="strMsg">è¿”å›žæ¶ˆæ¯</param>
        /// <returns>true or false</returns>
        public static bool SetUICalibration(
            string strIP,
            int iPort,
            string portName,
            int baudRate,
            int databits,
            string parity,
            string stopBits,
            int iWriteTimeOut,
            int iReadTimeOut,
            string strDeviceAddress,
            ref string strMsg)
        {

            // The flow is identical to SetfuCalibration; only index 3 differs.
            bool bSuccess = false;

            try
            {
                // The frame has the same shape, with indexes 12 and 13 left as zero.
                byte[] strSend = new byte[14];

                // The address must parse as a decimal byte.
                strSend[0] = byte.Parse(strDeviceAddress);
                strSend[1] = 0x0E;
                strSend[2] = 0xA0;
                // A0 01 is also sent by SetUIFullCalibration and SetDCdeviatorCalibration, so
                // those three calls are indistinguishable on the wire.
                strSend[3] = 0x01;
                strSend[4] = 0x55;
                strSend[5] = 0x55;
                strSend[6] = 0x55;
                strSend[7] = 0x55;
                strSend[8] = 0x55;
                strSend[9] = 0x55;
                strSend[10] = 0x55;
                strSend[11] = 0x55;
                // Null or empty strIP selects the port path.
                if (string.IsNullOrEmpty(strIP))
                {
                    // The lock keeps other users of GlobalClass.mdbs out until Close returns.
                    lock (GlobalClass.mdbs)
                    {
                        if (GlobalClass.mdbs.Open(portName, baudRate, databits, parity, stopBits, iWriteTimeOut, iReadTimeOut)
                            == true)
                        {
                            // The result is kept until the close has been tried.
                            bSuccess = GlobalClass.mdbs.SendCalibration(strSend);
                            // The status is read before closing.
                            strMsg = GlobalClass.mdbs.modbusStatus;
                            // A failed close forces false.
                            if (GlobalClass.mdbs.Close() == false)
                            {
                                return false;
                            }
                            return bSuccess;
                        }
                        // On Open failure, strMsg carries the connection's status text.
                        strMsg = GlobalClass.mdbs.modbusStatus;

                        return false;
                    }
                }
                else
                {
                    // The mdbsTcpIP path locks its own object.
                    lock (GlobalClass.mdbsTcpIP)
                    {
                        // The link is opened for this command only.
                        if (GlobalClass.mdbsTcpIP.Open(strIP, iPort) == true)
                        {
                            // The frame is sent over the connection opened just above.
                            bSuccess = GlobalClass.mdbsTcpIP.SendCalibration(strSend);
                            strMsg = GlobalClass.mdbsTcpIP.modbusStatus;
                            // A false from Close overrides the send result.
                            if (GlobalClass.mdbsTcpIP.Close() == false)
                            {
                                return false;
                            }

                            return bSuccess;
                        }
                        // The status of the failed Open is returned in strMsg.
                        strMsg = GlobalClass.mdbsTcpIP.modbusStatus;

                        return false;
                    }
                }

            }
            catch (Exception ex)
            {
                // Exceptions are passed on to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// Aç›¸åŠŸçŽ‡è¾“å‡º
        /// </summary>
        ///<param name="iPort">ä¸²å£å·</param>
        /// <param name="strDeviceAddress">è®¾å¤‡åœ°å€</param>
        /// <param name="strMsg">è¿”å›žæ¶ˆæ¯</param>
        /// <returns>true or false</returns>
        public static bool SetPyCalibration(
            string strIP,
            int iPort,
            string portName,
            int baudRate,
            int databits,
            string parity,
            string stopBits,
            int iWriteTimeOut,
            int iReadTimeOut,
            string strDeviceAddress,
            ref string strMsg)
        {
            // Same open-send-close flow as SetfuCalibration, with command pair A0 02.
            bool bSuccess = false;

            try
            {
                // Fourteen bytes: address, 0E, A0, 02, eight 55s, then two zeros.
                byte[] strSend = new byte[14];

                // A bad address string throws before any connection is opened.
                strSend[0] = byte.Parse(strDeviceAddress);
                strSend[1] = 0x0E;
                strSend[2] = 0xA0;
                // A0 02 is also what SetDCuiCalibration sends.
                strSend[3] = 0x02;
                strSend[4] = 0x55;
                strSend[5] = 0x55;
                strSend[6] = 0x55;
                strSend[7] = 0x55;
                strSend[8] = 0x55;
                strSend[9] = 0x55;
                strSend[10] = 0x55;
                strSend[11] = 0x55;
                // The IP string decides the path, and an empty one means the port path.
                if (string.IsNullOrEmpty(strIP))
                {
                    // The lock is held until the port is closed again.
                    lock (GlobalClass.mdbs)
                    {

                        // The port is opened with the caller's settings for this one frame.
                        if (GlobalClass.mdbs.Open(portName, baudRate, databits, parity, stopBits, iWriteTimeOut, iReadTimeOut)
                            == true)
                        {
                            // The outcome is stored so the status read and the close can run
                            // first.
                            bSuccess = GlobalClass.mdbs.SendCalibration(strSend);
                            // The status is copied while the port is still open.
                            strMsg = GlobalClass.mdbs.modbusStatus;
                            // A close failure turns the result into false.
                            if (GlobalClass.mdbs.Close() == false)
                            {
                                return false;
                            }
                            return bSuccess;
                        }
                        // Open failed, so the connection's status text is returned.
                        strMsg = GlobalClass.mdbs.modbusStatus;

                        return false;
                    }
                }
                else
                {
                    // The mdbsTcpIP path has its own lock.
                    lock (GlobalClass.mdbsTcpIP)
                    {
                        // The link is opened by host and port.
                        if (GlobalClass.mdbsTcpIP.Open(strIP, iPort) == true)
                        {
                            // The frame is sent over that link.
                            bSuccess = GlobalClass.mdbsTcpIP.SendCalibration(strSend);
                            strMsg = GlobalClass.mdbsTcpIP.modbusStatus;
                            // A failed close reports false.
                            if (GlobalClass.mdbsTcpIP.Close() == false)
                            {
                                return false;
                            }

                            return bSuccess;
                        }
                        // The status from the failed Open is passed back.
                        strMsg = GlobalClass.mdbsTcpIP.modbusStatus;

                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions reach the caller.
                throw ex;
            }
        }

        /// <summary>
        /// Aæ— åŠŸåŠŸçŽ‡è¾“å‡º
        /// </summary>
        ///<param name="iPort">ä¸²å£å·</param>
        /// <param name="strDeviceAddress">è®¾å¤‡åœ°å€</param>
        /// <param name="strMsg">è¿”å›žæ¶ˆæ¯</param>
        /// <returns>true or false</returns>
        public static bool SetPwCalibration(
            string strIP,
            int iPort,
            string portName,
            int baudRate,
            int databits,
            string parity,
            string stopBits,
            int iWriteTimeOut,
            int iReadTimeOut,
            string strDeviceAddress,
            ref string strMsg)
        {
            // Same flow again, with command pair A0 03.
            bool bSuccess = false;

            try
            {
                // This is the usual 14-byte frame.
                byte[] strSend = new byte[14];

                // The address is parsed as a decimal byte and throws if it is out of range.
                strSend[0] = byte.Parse(strDeviceAddress);
                strSend[1] = 0x0E;
                strSend[2] = 0xA0;
                // A0 03 is shared with SetDCpCalibration.
                strSend[3] = 0x03;
                strSend[4] = 0x55;
                strSend[5] = 0x55;
                strSend[6] = 0x55;
                strSend[7] = 0x55;
                strSend[8] = 0x55;
                strSend[9] = 0x55;
                strSend[10] = 0x55;
                strSend[11] = 0x55;
                // The IP string picks the path.
                if (string.IsNullOrEmpty(strIP))
                {
                    // The lock serializes use of GlobalClass.mdbs.
                    lock (GlobalClass.mdbs)
                    {
                        // Open is called per command with the full settings.
                        if (GlobalClass.mdbs.Open(portName, baudRate, databits, parity, stopBits, iWriteTimeOut, iReadTimeOut)
                            == true)
                        {
                            // The send result is held back until after Close.
                            bSuccess = GlobalClass.mdbs.SendCalibration(strSend);
                            // The status is taken before closing.
                            strMsg = GlobalClass.mdbs.modbusStatus;
                            // A failed close means false.
                            if (GlobalClass.mdbs.Close() == false)
                            {
                                return false;
                            }
                            return bSuccess;
                        }
                        // The status from the failed Open is copied out.
                        strMsg = GlobalClass.mdbs.modbusStatus;

                        return false;
                    }
                }
                else
                {
                    // The mdbsTcpIP path has a separate lock.
                    lock (GlobalClass.mdbsTcpIP)
                    {
                        // The link is opened for this command.
                        if (GlobalClass.mdbsTcpIP.Open(strIP, iPort) == true)
                        {
                            // The frame is sent on the opened link.
                            bSuccess = GlobalClass.mdbsTcpIP.SendCalibration(strSend);
                            strMsg = GlobalClass.mdbsTcpIP.modbusStatus;
                            // A false from Close wins over the send result.
                            if (GlobalClass.mdbsTcpIP.Close() == false)
                            {
                                return false;
                            }

                            return bSuccess;
                        }
                        // The status of the failed Open is returned.
                        strMsg = GlobalClass.mdbsTcpIP.modbusStatus;

                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions propagate.
                throw ex;
            }
        }

        /// <summary>
        /// Aç›¸è§†åœ¨åŠŸçŽ‡è¾“å‡º
        /// </summary>
        ///<param name="iPort">ä¸²å£å·</param>
        /// <param name="strDeviceAddress">è®¾å¤‡åœ°å€</param>
        /// <param name="strMsg">è¿”å›žæ¶ˆæ¯</param>
        /// <returns>true or false</returns>
        public static bool SetXwCalibration(
            string strIP,
            int iPort,
            string portName,
            int baudRate,
            int databits,
            string parity,
            string stopBits,
            int iWriteTimeOut,
            int iReadTimeOut,
            string strDeviceAddress,
            ref string strMsg)
        {
            // Same flow, with command pair A0 04.
            bool bSuccess = false;

            try
            {
                // This is the 14-byte frame with the usual filler.
                byte[] strSend = new byte[14];

                // The address string must be 0 to 255 in decimal.
                strSend[0] = byte.Parse(strDeviceAddress);
                strSend[1] = 0x0E;
                strSend[2] = 0xA0;
                // Among the senders in this file, only this one uses A0 04.
                strSend[3] = 0x04;
                strSend[4] = 0x55;
                strSend[5] = 0x55;
                strSend[6] = 0x55;
                strSend[7] = 0x55;
                strSend[8] = 0x55;
                strSend[9] = 0x55;
                strSend[10] = 0x55;
                strSend[11] = 0x55;
                // A null or empty IP string means the port path.
                if (string.IsNullOrEmpty(strIP))
                {
                    // The lock spans open, send, status and close.
                    lock (GlobalClass.mdbs)
                    {
                        // The port is reopened with the given settings.
                        if (GlobalClass.mdbs.Open(portName, baudRate, databits, parity, stopBits, iWriteTimeOut, iReadTimeOut)
                            == true)
                        {
                            // The result is kept until the close has been tried.
                            bSuccess = GlobalClass.mdbs.SendCalibration(strSend);
                            // The status is copied before Close.
                            strMsg = GlobalClass.mdbs.modbusStatus;
                            // A close failure yields false.
                            if (GlobalClass.mdbs.Close() == false)
                            {
                                return false;
                            }
                            return bSuccess;
                        }
                        // On Open failure the status is reported.
                        strMsg = GlobalClass.mdbs.modbusStatus;

                        return false;
                    }
                }
                else
                {
                    // The mdbsTcpIP path is locked separately.
                    lock (GlobalClass.mdbsTcpIP)
                    {
                        // A per-command connection is opened by host and port.
                        if (GlobalClass.mdbsTcpIP.Open(strIP, iPort) == true)
                        {
                            // The frame is sent on it.
                            bSuccess = GlobalClass.mdbsTcpIP.SendCalibration(strSend);
                            strMsg = GlobalClass.mdbsTcpIP.modbusStatus;
                            // A failed close makes the result false.
                            if (GlobalClass.mdbsTcpIP.Close() == false)
                            {
                                return false;
                            }

                            return bSuccess;
                        }
                        // The status of the failed Open is copied out.
                        strMsg = GlobalClass.mdbsTcpIP.modbusStatus;

                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions go to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// ä¿å­˜æ ‡å®šç³»æ•°===ç”µåŽ‹ç”µæµåŠŸçŽ‡. 
        /// </summary>
        ///<param name="iPort">ä¸²å£å·</param>
        /// <param name="strDeviceAddress">è®¾å¤‡åœ°å€</param>
        /// <param name="strMsg">è¿”å›žæ¶ˆæ¯</param>
        /// <returns>true or false</returns>
        public static bool SetSaveCalibration(
            string strIP,
            int iPort,
            string portName,
            int baudRate,
            int databits,
            string parity,
            string stopBits,
            int iWriteTimeOut,
            int iReadTimeOut,
            string strDeviceAddress,
            ref string strMsg)
        {

            // Same flow, with command pair A0 05.
            bool bSuccess = false;

            try
            {
                // This is the standard 14-byte layout.
                byte[] strSend = new byte[14];

                // A non-numeric or out-of-range address throws here.
                strSend[0] = byte.Parse(strDeviceAddress);
                strSend[1] = 0x0E;
                strSend[2] = 0xA0;
                // A0 05 is also sent by SetPhasicCalibration and SetDCSaveCalibration1, so these
                // three give identical frames.
                strSend[3] = 0x05;
                strSend[4] = 0x55;
                strSend[5] = 0x55;
                strSend[6] = 0x55;
                strSend[7] = 0x55;
                strSend[8] = 0x55;
                strSend[9] = 0x55;
                strSend[10] = 0x55;
                strSend[11] = 0x55;
                // The IP string selects the path.
                if (string.IsNullOrEmpty(strIP))
                {
                    // The lock is held for the whole exchange.
                    lock (GlobalClass.mdbs)
                    {
                        // The port is opened with the caller's settings.
                        if (GlobalClass.mdbs.Open(portName, baudRate, databits, parity, stopBits, iWriteTimeOut, iReadTimeOut)
                            == true)
                        {
                            // The send outcome is stored for later.
                            bSuccess = GlobalClass.mdbs.SendCalibration(strSend);
                            // The status is read while the port is open.
                            strMsg = GlobalClass.mdbs.modbusStatus;
                            // A failed close overrides success.
                            if (GlobalClass.mdbs.Close() == false)
                            {
                                return false;
                            }
                            return bSuccess;
                        }
                        // The status from the failed Open is copied.
                        strMsg = GlobalClass.mdbs.modbusStatus;

                        return false;
                    }
                }
                else
                {
                    // The mdbsTcpIP lock is used on this path.
                    lock (GlobalClass.mdbsTcpIP)
                    {
                        // The link is opened for this command.
                        if (GlobalClass.mdbsTcpIP.Open(strIP, iPort) == true)
                        {
                            // The frame is sent on it.
                            bSuccess = GlobalClass.mdbsTcpIP.SendCalibration(strSend);
                            strMsg = GlobalClass.mdbsTcpIP.modbusStatus;
                            // A close failure means false.
                            if (GlobalClass.mdbsTcpIP.Close() == false)
                            {
                                return false;
                            }

                            return bSuccess;
                        }
                        // The status of the failed Open is passed back.
                        strMsg = GlobalClass.mdbsTcpIP.modbusStatus;

                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions propagate.
                throw ex;
            }
        }


        /// <summary>
        /// ç”µåŽ‹¼0è°ƒå‡†
        /// </summary>
        ///<param name="iPort">ä¸²å£å·</param>
        /// <param name="strDeviceAddress">è®¾å¤‡åœ°å€</param>
        /// <param name="strMsg">è¿”å›žæ¶ˆæ¯</param>
        /// <returns>true or false</returns>
        public static bool SetUIZeroCalibration(
            string strIP,
            int iPort,
            string portName,
            int baudRate,
            int databits,
            string parity,
            string stopBits,
            int iWriteTimeOut,
            int iReadTimeOut,
            string strDeviceAddress,
            ref string strMsg)
        {
            // Same flow, with command pair A0 00, identical to SetfuCalibration and
            // SetDCZeroCalibration.
            bool bSuccess = false;

            try
            {
                // This is the 14-byte frame.
                byte[] strSend = new byte[14];

                // The address is parsed before any connection work.
                strSend[0] = byte.Parse(strDeviceAddress);
                strSend[1] = 0x0E;
                strSend[2] = 0xA0;
                // Index 3 is 0x00, so the bytes match the other A0 00 senders.
                strSend[3] = 0x00;
                strSend[4] = 0x55;
                strSend[5] = 0x55;
                strSend[6] = 0x55;
                strSend[7] = 0x55;
                strSend[8] = 0x55;
                strSend[9] = 0x55;
                strSend[10] = 0x55;
                strSend[11] = 0x55;
                // A null or empty IP string means the port path.
                if (string.IsNullOrEmpty(strIP))
                {
                    // The lock keeps the sequence whole.
                    lock (GlobalClass.mdbs)
                    {
                        // The port is opened per call.
                        if (GlobalClass.mdbs.Open(portName, baudRate, databits, parity, stopBits, iWriteTimeOut, iReadTimeOut)
                            == true)
                        {
                            // The result is held until Close.
                            bSuccess = GlobalClass.mdbs.SendCalibration(strSend);
                            // The status is taken before closing.
                            strMsg = GlobalClass.mdbs.modbusStatus;
                            // A failed close returns false.
                            if (GlobalClass.mdbs.Close() == false)
                            {
                                return false;
                            }
                            return bSuccess;
                        }
                        // The status from the failed Open is reported.
                        strMsg = GlobalClass.mdbs.modbusStatus;

                        return false;
                    }
                }
                else
                {
                    // The mdbsTcpIP path uses its own lock.
                    lock (GlobalClass.mdbsTcpIP)
                    {
                        // The link is opened by host and port.
                        if (GlobalClass.mdbsTcpIP.Open(strIP, iPort) == true)
                        {
                            // The frame is sent on that link.
                            bSuccess = GlobalClass.mdbsTcpIP.SendCalibration(strSend);
                            strMsg = GlobalClass.mdbsTcpIP.modbusStatus;
                            // A false from Close overrides the send.
                            if (GlobalClass.mdbsTcpIP.Close() == false)
                            {
                                return false;
                            }

                            return bSuccess;
                        }
                        // The status of the failed Open is returned.
                        strMsg = GlobalClass.mdbsTcpIP.modbusStatus;

                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions reach the caller.
                throw ex;
            }
        }

        /// <summary>
        /// ç”µåŽ‹æ»¡å¹…UC: è®¾å®šç”µåŽ‹è¾“å‡ºä¸º220Vï¼Œæ»¡è¶³é¢å®šå€¼çš„åˆ°90%ï¼ˆæˆ–110%ï¼‰ä»¥ä¸Šï¼›
        /// </summary>
        ///<param name="iPort">ä¸²å£å·</param>
        /// <param name="strDeviceAddress">è®¾å¤‡åœ°å€</param>
        /// <param name="strMsg">è¿”å›žæ¶ˆæ¯</param>
        /// <returns>true or false</returns>
        public static bool SetUIFullCalibration(
            string strIP,
            int iPort,
            string portName,
            int baudRate,
            int databits,
            string parity,
            string stopBits,
            int iWriteTimeOut,
            int iReadTimeOut,
            string strDeviceAddress,
            ref string strMsg)
        {
            // Same flow, with command pair A0 01, identical to SetUICalibration and
            // SetDCdeviatorCalibration.
            bool bSuccess = false;

            try
            {
                // Fourteen bytes, with indexes 12 and 13 left at zero.
                byte[] strSend = new byte[14];

                // The address must parse as a decimal byte.
                strSend[0] = byte.Parse(strDeviceAddress);
                strSend[1] = 0x0E;
                strSend[2] = 0xA0;
                // Index 3 is 0x01.
                strSend[3] = 0x01;
                strSend[4] = 0x55;
                strSend[5] = 0x55;
                strSend[6] = 0x55;
                strSend[7] = 0x55;
                strSend[8] = 0x55;
                strSend[9] = 0x55;
                strSend[10] = 0x55;
                strSend[11] = 0x55;
                // The path is chosen by the IP string.
                if (string.IsNullOrEmpty(strIP))
                {
                    // The lock covers the full exchange.
                    lock (GlobalClass.mdbs)
                    {
                        // The port is opened with the given settings.
                        if (GlobalClass.mdbs.Open(portName, baudRate, databits, parity, stopBits, iWriteTimeOut, iReadTimeOut)
                            == true)
                        {
                            // The send result is kept.
                            bSuccess = GlobalClass.mdbs.SendCalibration(strSend);
                            // The status is copied before Close.
                            strMsg = GlobalClass.mdbs.modbusStatus;
                            // A failed close forces false.
                            if (GlobalClass.mdbs.Close() == false)
                            {
                                return false;
                            }
                            return bSuccess;
                        }
                        // The status from the failed Open is passed back.
                        strMsg = GlobalClass.mdbs.modbusStatus;

                        return false;
                    }
                }
                else
                {
                    // The mdbsTcpIP path has its own lock.
                    lock (GlobalClass.mdbsTcpIP)
                    {
                        // A per-command link is opened.
                        if (GlobalClass.mdbsTcpIP.Open(strIP, iPort) == true)
                        {
                            // The frame is sent on it.
                            bSuccess = GlobalClass.mdbsTcpIP.SendCalibration(strSend);
                            strMsg = GlobalClass.mdbsTcpIP.modbusStatus;
                            // A close failure yields false.
                            if (GlobalClass.mdbsTcpIP.Close() == false)
                            {
                                return false;
                            }

                            return bSuccess;
                        }
                        // The status of the failed Open is reported.
                        strMsg = GlobalClass.mdbsTcpIP.modbusStatus;

                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions propagate.
                throw ex;
            }
        }

        /// <summary>
        /// ç›¸ä½è§’UC: è®¾å®šç”µåŽ‹è¾“å‡ºä¸º220Vï¼Œç”µæµè¾“å‡ºä¸º3Aï¼Œç”µåŽ‹ä¸Žç”µæµé—´ç›¸ä½å·®ä¸º60Â°ï¼›
        /// </summary>
        ///<param name="iPort">ä¸²å£å·</param>
        /// <param name="strDeviceAddress">è®¾å¤‡åœ°å€</param>
        /// <param name="strMsg">è¿”å›žæ¶ˆæ¯</param>
        /// <returns>true or false</returns>
        public static bool SetPhasicCalibration(
            string strIP,
            int iPort,
            string portName,
            int baudRate,
            int databits,
            string parity,
            string stopBits,
            int iWriteTimeOut,
            int iReadTimeOut,
            string strDeviceAddress,
            ref string strMsg)
        {
            // Same flow, with command pair A0 05, identical to SetSaveCalibration and
            // SetDCSaveCalibration1.
            bool bSuccess = false;

            try
            {
                // This is the 14-byte frame.
                byte[] strSend = new byte[14];

                // The address is parsed first and throws on a bad value.
                strSend[0] = byte.Parse(strDeviceAddress);
                strSend[1] = 0x0E;
                strSend[2] = 0xA0;
                // Index 3 is 0x05.
                strSend[3] = 0x05;
                strSend[4] = 0x55;
                strSend[5] = 0x55;
                strSend[6] = 0x55;
                strSend[7] = 0x55;
                strSend[8] = 0x55;
                strSend[9] = 0x55;
                strSend[10] = 0x55;
                strSend[11] = 0x55;
                // The IP string picks the path.
                if (string.IsNullOrEmpty(strIP))
                {
                    // The lock is held until Close.
                    lock (GlobalClass.mdbs)
                    {
                        // The port is opened with the caller's settings.
                        if (GlobalClass.mdbs.Open(portName, baudRate, databits, parity, stopBits, iWriteTimeOut, iReadTimeOut)
                            == true)
                        {
                            // The result is stored until after Close.
                            bSuccess = GlobalClass.mdbs.SendCalibration(strSend);
                            // The status is read before closing.
                            strMsg = GlobalClass.mdbs.modbusStatus;
                            // A failed close means false.
                            if (GlobalClass.mdbs.Close() == false)
                            {
                                return false;
                            }
                            return bSuccess;
                        }
                        // The status from the failed Open is copied out.
                        strMsg = GlobalClass.mdbs.modbusStatus;

                        return false;
                    }
                }
                else
                {
                    // The mdbsTcpIP lock is used on this path.
                    lock (GlobalClass.mdbsTcpIP)
                    {
                        // The link is opened for this command.
                        if (GlobalClass.mdbsTcpIP.Open(strIP, iPort) == true)
                        {
                            // The frame is sent on it.
                            bSuccess = GlobalClass.mdbsTcpIP.SendCalibration(strSend);
                            strMsg = GlobalClass.mdbsTcpIP.modbusStatus;
                            // A false from Close wins.
                            if (GlobalClass.mdbsTcpIP.Close() == false)
                            {
                                return false;
                            }

                            return bSuccess;
                        }
                        // The status of the failed Open is returned.
                        strMsg = GlobalClass.mdbsTcpIP.modbusStatus;

                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions go to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// ä¿å­˜æ ‡å®šç³»æ•°===è®¡é‡å‚æ•°
        /// </summary>
        ///<param name="iPort">ä¸²å£å·</param>
        /// <param name="strDeviceAddress">è®¾å¤‡åœ°å€</param>
        /// <param name="strMsg">è¿”å›žæ¶ˆæ¯</param>
        /// <returns>true or false</returns>
        public static bool SetSaveCalibration1(
            string strIP,
            int iPort,
            string portName,
            int baudRate,
            int databits,
            string parity,
            string stopBits,
            int iWriteTimeOut,
            int iReadTimeOut,
            string strDeviceAddress,
            ref string strMsg)
        {

            // Same flow, with command pair A0 0F.
            bool bSuccess = false;

            try
            {
                // This is the usual 14-byte frame.
                byte[] strSend = new byte[14];

                // The address string must be decimal 0 to 255.
                strSend[0] = byte.Parse(strDeviceAddress);
                strSend[1] = 0x0E;
                strSend[2] = 0xA0;
                // 0x0F at index 3 is used only by this method.
                strSend[3] = 0x0F;
                strSend[4] = 0x55;
                strSend[5] = 0x55;
                strSend[6] = 0x55;
                strSend[7] = 0x55;
                strSend[8] = 0x55;
                strSend[9] = 0x55;
                strSend[10] = 0x55;
                strSend[11] = 0x55;
                // A null or empty IP string means the port path.
                if (string.IsNullOrEmpty(strIP))
                {
                    // The lock serializes the exchange.
                    lock (GlobalClass.mdbs)
                    {
                        // The port is opened per command.
                        if (GlobalClass.mdbs.Open(portName, baudRate, databits, parity, stopBits, iWriteTimeOut, iReadTimeOut)
                            == true)
                        {
                            // The send result is held back.
                            bSuccess = GlobalClass.mdbs.SendCalibration(strSend);
                            // The status is captured before Close.
                            strMsg = GlobalClass.mdbs.modbusStatus;
                            // A close failure makes the result false.
                            if (GlobalClass.mdbs.Close() == false)
                            {
                                return false;
                            }
                            return bSuccess;
                        }
                        // The status from the failed Open is reported.
                        strMsg = GlobalClass.mdbs.modbusStatus;

                        return false;
                    }
                }
                else
                {
                    // The mdbsTcpIP path is locked separately.
                    lock (GlobalClass.mdbsTcpIP)
                    {
                        // The link is opened by host and port.
                        if (GlobalClass.mdbsTcpIP.Open(strIP, iPort) == true)
                        {
                            // The frame is sent on that link.
                            bSuccess = GlobalClass.mdbsTcpIP.SendCalibration(strSend);
                            strMsg = GlobalClass.mdbsTcpIP.modbusStatus;
                            // A failed close means false.
                            if (GlobalClass.mdbsTcpIP.Close() == false)
                            {
                                return false;
                            }

                            return bSuccess;
                        }
                        // The status of the failed Open is copied.
                        strMsg = GlobalClass.mdbsTcpIP.modbusStatus;

                        return false;
                    }
                }

            }
            catch (Exception ex)
            {
                // Exceptions propagate.
                throw ex;
            }
        }
        #endregion

        #region DCç”µèƒ½è¡¨æ ‡å®š
        /// <summary>
        /// ç”µåŽ‹0è°ƒæ•´ç‚¹
        /// </summary>
        ///<param name="iPort">ä¸²å£å·</param>
        /// <param name="strDeviceAddress">è®¾å¤‡åœ°å€</param>
        /// <param name="strMsg">è¿”å›žæ¶ˆæ¯</param>
        /// <returns>true or false</returns>
        public static bool SetDCZeroCalibration(
            string strIP,
            int iPort,
            string portName,
            int baudRate,
            int databits,
            string parity,
            string stopBits,
            int iWriteTimeOut,
            int iReadTimeOut,
            string strDeviceAddress,
            ref string strMsg)
        {

            // Same flow as the earlier A0 senders. This one sends A0 00, the same bytes as
            // SetfuCalibration and SetUIZeroCalibration.
            bool bSuccess = false;

            try
            {
                // This is the 14-byte frame.
                byte[] strSend = new byte[14];

                // The address is parsed before any lock is taken.
                strSend[0] = byte.Parse(strDeviceAddress);
                strSend[1] = 0x0E;
                strSend[2] = 0xA0;
                // Index 3 is 0x00.
                strSend[3] = 0x00;
                strSend[4] = 0x55;
                strSend[5] = 0x55;
                strSend[6] = 0x55;
                strSend[7] = 0x55;
                strSend[8] = 0x55;
                strSend[9] = 0x55;
                strSend[10] = 0x55;
                strSend[11] = 0x55;
                // The IP string selects the path.
                if (string.IsNullOrEmpty(strIP))
                {
                    // The lock covers open through close.
                    lock (GlobalClass.mdbs)
                    {


                        // The port is opened with the given settings.
                        if (GlobalClass.mdbs.Open(portName, baudRate, databits, parity, stopBits, iWriteTimeOut, iReadTimeOut)
                            == true)
                        {
                            // The result is kept until after Close.
                            bSuccess = GlobalClass.mdbs.SendCalibration(strSend);
                            // The status is read while the port is open.
                            strMsg = GlobalClass.mdbs.modbusStatus;
                            // A failed close yields false.
                            if (GlobalClass.mdbs.Close() == false)
                            {
                                return false;
                            }
                            return bSuccess;
                        }
                        // The status from the failed Open is passed back.
                        strMsg = GlobalClass.mdbs.modbusStatus;

                        return false;
                    }
                }
                else
                {
                    // The mdbsTcpIP path uses its own lock.
                    lock (GlobalClass.mdbsTcpIP)
                    {
                        // A per-command link is opened.
                        if (GlobalClass.mdbsTcpIP.Open(strIP, iPort) == true)
                        {
                            // The frame is sent on it.
                            bSuccess = GlobalClass.mdbsTcpIP.SendCalibration(strSend);
                            strMsg = GlobalClass.mdbsTcpIP.modbusStatus;
                            // A close failure overrides success.
                            if (GlobalClass.mdbsTcpIP.Close() == false)
                            {
                                return false;
                            }

                            return bSuccess;
                        }
                        // The status of the failed Open is returned.
                        strMsg = GlobalClass.mdbsTcpIP.modbusStatus;

                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions reach the caller.
                throw ex;
            }
        }

        /// <summary>
        ///  ç”µåŽ‹åå·®çš„è°ƒæ•´
        /// </summary>
        ///<param name="iPort">ä¸²å£å·</param>
        /// <param name="strDeviceAddress">è®¾å¤‡åœ°å€</param>
        /// <param name="strMsg">è¿”å›žæ¶ˆæ¯</param>
        /// <returns>true or false</returns>
        public static bool SetDCdeviatorCalibration(
            string strIP,
            int iPort,
            string portName,
            int baudRate,
            int databits,
            string parity,
            string stopBits,
            int iWriteTimeOut,
            int iReadTimeOut,
            string strDeviceAddress,
            ref string strMsg)
        {
            // Same flow, sending A0 01, which is also the pair used by SetUICalibration and
            // SetUIFullCalibration.
            bool bSuccess = false;

            try
            {
                // This is the 14-byte frame.
                byte[] strSend = new byte[14];

                // The address must parse as 0 to 255.
                strSend[0] = byte.Parse(strDeviceAddress);
                strSend[1] = 0x0E;
                strSend[2] = 0xA0;
                // Index 3 is 0x01.
                strSend[3] = 0x01;
                strSend[4] = 0x55;
                strSend[5] = 0x55;
                strSend[6] = 0x55;
                strSend[7] = 0x55;
                strSend[8] = 0x55;
                strSend[9] = 0x55;
                strSend[10] = 0x55;
                strSend[11] = 0x55;

                // The path is chosen by the IP string.
                if (string.IsNullOrEmpty(strIP))
                {
                    // The lock is held for the whole exchange.
                    lock (GlobalClass.mdbs)
                    {
                        // The port is opened for this command.
                        if (GlobalClass.mdbs.Open(portName, baudRate, databits, parity, stopBits, iWriteTimeOut, iReadTimeOut)
                            == true)
                        {
                            // The send outcome is stored.
                            bSuccess = GlobalClass.mdbs.SendCalibration(strSend);
                            // The status is copied before Close.
                            strMsg = GlobalClass.mdbs.modbusStatus;
                            // A failed close means false.
                            if (GlobalClass.mdbs.Close() == false)
                            {
                                return false;
                            }
                            return bSuccess;
                        }
                        // The status from the failed Open is copied out.
                        strMsg = GlobalClass.mdbs.modbusStatus;

                        return false;
                    }
                }
                else
                {
                    // The mdbsTcpIP lock is used here.
                    lock (GlobalClass.mdbsTcpIP)
                    {
                        // The link is opened by host and port.
                        if (GlobalClass.mdbsTcpIP.Open(strIP, iPort) == true)
                        {
                            // The frame is sent on it.
                            bSuccess = GlobalClass.mdbsTcpIP.SendCalibration(strSend);
                            strMsg = GlobalClass.mdbsTcpIP.modbusStatus;
                            // A false from Close wins.
                            if (GlobalClass.mdbsTcpIP.Close() == false)
                            {
                                return false;
                            }

                            return bSuccess;
                        }
                        // The status of the failed Open is reported.
                        strMsg = GlobalClass.mdbsTcpIP.modbusStatus;

                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions propagate.
                throw ex;
            }
        }

        /// <summary>
        /// ç”µåŽ‹æ»¡å¹…çš„è°ƒæ•´
        /// </summary>
        ///<param name="iPort">ä¸²å£å·</param>
        /// <param name="strDeviceAddress">è®¾å¤‡åœ°å€</param>
        /// <param name="strMsg">è¿”å›žæ¶ˆæ¯</param>
        /// <returns>true or false</returns>
        public static bool SetDCuiCalibration(
            string strIP,
            int iPort,
            string portName,
            int baudRate,
            int databits,
            string parity,
            string stopBits,
            int iWriteTimeOut,
            int iReadTimeOut,
            string strDeviceAddress,
            ref string strMsg)
        {
            // Same flow, sending A0 02, which is also SetPyCalibration's pair.
            bool bSuccess = false;

            try
            {
                // This is the 14-byte frame.
                byte[] strSend = new byte[14];

                // A bad address string throws here.
                strSend[0] = byte.Parse(strDeviceAddress);
                strSend[1] = 0x0E;
                strSend[2] = 0xA0;
                // Index 3 is 0x02.
                strSend[3] = 0x02;
                strSend[4] = 0x55;
                strSend[5] = 0x55;
                strSend[6] = 0x55;
                strSend[7] = 0x55;
                strSend[8] = 0x55;
                strSend[9] = 0x55;
                strSend[10] = 0x55;
                strSend[11] = 0x55;
                // A null or empty IP string means the port path.
                if (string.IsNullOrEmpty(strIP))
                {
                    // The lock spans the sequence.
                    lock (GlobalClass.mdbs)
                    {
                        // The port is opened with the caller's settings.
                        if (GlobalClass.mdbs.Open(portName, baudRate, databits, parity, stopBits, iWriteTimeOut, iReadTimeOut)
                            == true)
                        {
                            // The result is held until Close.
                            bSuccess = GlobalClass.mdbs.SendCalibration(strSend);
                            // The status is taken before closing.
                            strMsg = GlobalClass.mdbs.modbusStatus;
                            // A close failure forces false.
                            if (GlobalClass.mdbs.Close() == false)
                            {
                                return false;
                            }
                            return bSuccess;
                        }
                        // The status from the failed Open is reported.
                        strMsg = GlobalClass.mdbs.modbusStatus;

                        return false;
                    }
                }
                else
                {
                    // The mdbsTcpIP path has its own lock.
                    lock (GlobalClass.mdbsTcpIP)
                    {
                        // The link is opened for this command.
                        if (GlobalClass.mdbsTcpIP.Open(strIP, iPort) == true)
                        {
                            // The frame is sent on it.
                            bSuccess = GlobalClass.mdbsTcpIP.SendCalibration(strSend);
                            strMsg = GlobalClass.mdbsTcpIP.modbusStatus;
                            // A failed close yields false.
                            if (GlobalClass.mdbsTcpIP.Close() == false)
                            {
                                return false;
                            }

                            return bSuccess;
                        }
                        // The status of the failed Open is passed back.
                        strMsg = GlobalClass.mdbsTcpIP.modbusStatus;

                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions go to the caller.
                throw ex;
            }
        }

        /// <summary>
        ///  ç”µæµæ»¡å¹…çš„è°ƒæ•´
        /// </summary>
        ///<param name="iPort">ä¸²å£å·</param>
        /// <param name="strDeviceAddress">è®¾å¤‡åœ°å€</param>
        /// <param name="strMsg">è¿”å›žæ¶ˆæ¯</param>
        /// <returns>true or false</returns>
        public static bool SetDCpCalibration(
            string strIP,
            int iPort,
            string portName,
            int baudRate,
            int databits,
            string parity,
            string stopBits,
            int iWriteTimeOut,
            int iReadTimeOut,
            string strDeviceAddress,
            ref string strMsg)
        {
            // Same flow, sending A0 03, which is also SetPwCalibration's pair.
            bool bSuccess = false;

            try
            {
                // This is the 14-byte frame.
                byte[] strSend = new byte[14];

                // The address is parsed before any connection work.
                strSend[0] = byte.Parse(strDeviceAddress);
                strSend[1] = 0x0E;
                strSend[2] = 0xA0;
                // Index 3 is 0x03.
                strSend[3] = 0x03;
                strSend[4] = 0x55;
                strSend[5] = 0x55;
                strSend[6] = 0x55;
                strSend[7] = 0x55;
                strSend[8] = 0x55;
                strSend[9] = 0x55;
                strSend[10] = 0x55;
                strSend[11] = 0x55;

                // The IP string picks the path.
                if (string.IsNullOrEmpty(strIP))
                {
                    // The lock is held until Close.
                    lock (GlobalClass.mdbs)
                    {
                        // The port is opened per call.
                        if (GlobalClass.mdbs.Open(portName, baudRate, databits, parity, stopBits, iWriteTimeOut, iReadTimeOut)
                            == true)
                        {
                            // The send result is kept.
                            bSuccess = GlobalClass.mdbs.SendCalibration(strSend);
                            // The status is read before Close.
                            strMsg = GlobalClass.mdbs.modbusStatus;
                            // A failed close returns false.
                            if (GlobalClass.mdbs.Close() == false)
                            {
                                return false;
                            }
                            return bSuccess;
                        }
                        // The status from the failed Open is copied.
                        strMsg = GlobalClass.mdbs.modbusStatus;

                        return false;
                    }
                }
                else
                {
                    // The mdbsTcpIP path is locked separately.
                    lock (GlobalClass.mdbsTcpIP)
                    {
                        // A per-command link is opened.
                        if (GlobalClass.mdbsTcpIP.Open(strIP, iPort) == true)
                        {
                            // The frame is sent on it.
                            bSuccess = GlobalClass.mdbsTcpIP.SendCalibration(strSend);
                            strMsg = GlobalClass.mdbsTcpIP.modbusStatus;
                            // A close failure means false.
                            if (GlobalClass.mdbsTcpIP.Close() == false)
                            {
                                return false;
                            }

                            return bSuccess;
                        }
                        // The status of the failed Open is returned.
                        strMsg = GlobalClass.mdbsTcpIP.modbusStatus;

                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions propagate.
                throw ex;
            }
        }

        /// <summary>
        /// é»˜è®¤å‚æ•°ä¿å­˜
        /// </summary>
        ///<param name="iPort">ä¸²å£å·</param>
        /// <param name="strDeviceAddress">è®¾å¤‡åœ°å€</param>
        /// <param name="strMsg">è¿”å›žæ¶ˆæ¯</param>
        /// <returns>true or false</returns>
        public static bool SetDCSaveCalibration1(
            string strIP,
            int iPort,
            string portName,
            int baudRate,
            int databits,
            string parity,
            string stopBits,
            int iWriteTimeOut,
            int iReadTimeOut,
            string strDeviceAddress,
            ref string strMsg)
        {
            // Same flow, sending A0 05, identical to SetSaveCalibration and SetPhasicCalibration.
            bool bSuccess = false;

            try
            {
                // This is the 14-byte frame.
                byte[] strSend = new byte[14];

                // The address must be a decimal byte.
                strSend[0] = byte.Parse(strDeviceAddress);
                strSend[1] = 0x0E;
                strSend[2] = 0xA0;
                // Index 3 is 0x05.
                strSend[3] = 0x05;
                strSend[4] = 0x55;
                strSend[5] = 0x55;
                strSend[6] = 0x55;
                strSend[7] = 0x55;
                strSend[8] = 0x55;
                strSend[9] = 0x55;
                strSend[10] = 0x55;
                strSend[11] = 0x55;
                // The IP string selects the path.
                if (string.IsNullOrEmpty(strIP))
                {
                    // The lock covers the full exchange.
                    lock (GlobalClass.mdbs)
                    {
                        // The port is opened with the given settings.
                        if (GlobalClass.mdbs.Open(portName, baudRate, databits, parity, stopBits, iWriteTimeOut, iReadTimeOut)
                            == true)
                        {
                            // The result is stored until after Close.
                            bSuccess = GlobalClass.mdbs.SendCalibration(strSend);
                            // The status is copied while the port is open.
                            strMsg = GlobalClass.mdbs.modbusStatus;
                            // A failed close overrides success.
                            if (GlobalClass.mdbs.Close() == false)
                            {
                                return false;
                            }
                            return bSuccess;
                        }
                        // The status from the failed Open is reported.
                        strMsg = GlobalClass.mdbs.modbusStatus;

                        return false;
                    }
                }
                else
                {
                    // The mdbsTcpIP path has its own lock.
                    lock (GlobalClass.mdbsTcpIP)
                    {
                        // The link is opened by host and port.
                        if (GlobalClass.mdbsTcpIP.Open(strIP, iPort) == true)
                        {
                            // The frame is sent on it.
                            bSuccess = GlobalClass.mdbsTcpIP.SendCalibration(strSend);
                            strMsg = GlobalClass.mdbsTcpIP.modbusStatus;
                            // A false from Close wins.
                            if (GlobalClass.mdbsTcpIP.Close() == false)
                            {
                                return false;
                            }

                            return bSuccess;
                        }
                        // The status of the failed Open is copied out.
                        strMsg = GlobalClass.mdbsTcpIP.modbusStatus;

                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions reach the caller.
                throw ex;
            }
        }
        #endregion

        #region -------------æ¯çº¿è¡¨--------------
        /// <summary>
        /// ç”µåŽ‹0è°ƒæ•´ç‚¹
        /// </summary>
        ///<param name="iPort">ä¸²å£å·</param>
        /// <param name="strDeviceAddress">è®¾å¤‡åœ°å€</param>
        /// <param name="strMsg">è¿”å›žæ¶ˆæ¯</param>
        /// <returns>true or false</returns>
        public static bool SetMDCZeroCalibration(
            string strIP,
            int iPort,
            string portName,
            int baudRate,
            int databits,
            string parity,
            string stopBits,
            int iWriteTimeOut,
            int iReadTimeOut,
            string strDeviceAddress,
            ref string strMsg)
        {

            // Same open-send-close flow, but index 2 is 0xA2, a value used only by the four
            // methods in this region. Their frames never match any A0 sender.
            bool bSuccess = false;

            try
            {
                // This is the 14-byte frame.
                byte[] strSend = new byte[14];

                // The address is parsed first and throws on a bad value.
                strSend[0] = byte.Parse(strDeviceAddress);
                strSend[1] = 0x0E;
                // The pair is A2 00.
                strSend[2] = 0xA2;
                strSend[3] = 0x00;
                strSend[4] = 0x55;
                strSend[5] = 0x55;
                strSend[6] = 0x55;
                strSend[7] = 0x55;
                strSend[8] = 0x55;
                strSend[9] = 0x55;
                strSend[10] = 0x55;
                strSend[11] = 0x55;
                // A null or empty IP string means the port path.
                if (string.IsNullOrEmpty(strIP))
                {
                    // The lock is held for the whole sequence.
                    lock (GlobalClass.mdbs)
                    {


                        // The port is opened per command.
                        if (GlobalClass.mdbs.Open(portName, baudRate, databits, parity, stopBits, iWriteTimeOut, iReadTimeOut)
                            == true)
                        {
                            // The send result is held back.
                            bSuccess = GlobalClass.mdbs.SendCalibration(strSend);
                            // The status is read before closing.
                            strMsg = GlobalClass.mdbs.modbusStatus;
                            // A close failure yields false.
                            if (GlobalClass.mdbs.Close() == false)
                            {
                                return false;
                            }
                            return bSuccess;
                        }
                        // The status from the failed Open is passed back.
                        strMsg = GlobalClass.mdbs.modbusStatus;

                        return false;
                    }
                }
                else
                {
                    // The mdbsTcpIP path has its own lock.
                    lock (GlobalClass.mdbsTcpIP)
                    {
                        // The link is opened for this command.
                        if (GlobalClass.mdbsTcpIP.Open(strIP, iPort) == true)
                        {
                            // The frame is sent on it.
                            bSuccess = GlobalClass.mdbsTcpIP.SendCalibration(strSend);
                            strMsg = GlobalClass.mdbsTcpIP.modbusStatus;
                            // A failed close means false.
                            if (GlobalClass.mdbsTcpIP.Close() == false)
                            {
                                return false;
                            }

                            return bSuccess;
                        }
                        // The status of the failed Open is returned.
                        strMsg = GlobalClass.mdbsTcpIP.modbusStatus;

                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions propagate.
                throw ex;
            }
        }

        /// <summary>
        ///  ç”µåŽ‹åå·®çš„è°ƒæ•´
        /// </summary>
        ///<param name="iPort">ä¸²å£å·</param>
        /// <param name="strDeviceAddress">è®¾å¤‡åœ°å€</param>
        /// <param name="strMsg">è¿”å›žæ¶ˆæ¯</param>
        /// <returns>true or false</returns>
        public static bool SetMDCdeviatorCalibration(
            string strIP,
            int iPort,
            string portName,
            int baudRate,
            int databits,
            string parity,
            string stopBits,
            int iWriteTimeOut,
            int iReadTimeOut,
            string strDeviceAddress,
            ref string strMsg)
        {
            // Same flow, with the pair A2 01.
            bool bSuccess = false;

            try
            {
                // This is the 14-byte frame.
                byte[] strSend = new byte[14];

                // The address must parse as 0 to 255.
                strSend[0] = byte.Parse(strDeviceAddress);
                strSend[1] = 0x0E;
                strSend[2] = 0xA2;
                // Index 3 is 0x01.
                strSend[3] = 0x01;
                strSend[4] = 0x55;
                strSend[5] = 0x55;
                strSend[6] = 0x55;
                strSend[7] = 0x55;
                strSend[8] = 0x55;
                strSend[9] = 0x55;
                strSend[10] = 0x55;
                strSend[11] = 0x55;

                // The IP string picks the path.
                if (string.IsNullOrEmpty(strIP))
                {
                    // The lock spans open through close.
                    lock (GlobalClass.mdbs)
                    {
                        // The port is opened with the caller's settings.
                        if (GlobalClass.mdbs.Open(portName, baudRate, databits, parity, stopBits, iWriteTimeOut, iReadTimeOut)
                            == true)
                        {
                            // The result is kept until Close.
                            bSuccess = GlobalClass.mdbs.SendCalibration(strSend);
                            // The status is copied before Close.
                            strMsg = GlobalClass.mdbs.modbusStatus;
                            // A failed close forces false.
                            if (GlobalClass.mdbs.Close() == false)
                            {
                                return false;
                            }
                            return bSuccess;
                        }
                        // The status from the failed Open is reported.
                        strMsg = GlobalClass.mdbs.modbusStatus;

                        return false;
                    }
                }
                else
                {
                    // The mdbsTcpIP lock is used on this path.
                    lock (GlobalClass.mdbsTcpIP)
                    {
                        // A per-command link is opened.
                        if (GlobalClass.mdbsTcpIP.Open(strIP, iPort) == true)
                        {
                            // The frame is sent on it.
                            bSuccess = GlobalClass.mdbsTcpIP.SendCalibration(strSend);
                            strMsg = GlobalClass.mdbsTcpIP.modbusStatus;
                            // A close failure overrides success.
                            if (GlobalClass.mdbsTcpIP.Close() == false)
                            {
                                return false;
                            }

                            return bSuccess;
                        }
                        // The status of the failed Open is copied.
                        strMsg = GlobalClass.mdbsTcpIP.modbusStatus;

                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions go to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// ç”µåŽ‹æ»¡å¹…çš„è°ƒæ•´
        /// </summary>
        ///<param name="iPort">ä¸²å£å·</param>
        /// <param name="strDeviceAddress">è®¾å¤‡åœ°å€</param>
        /// <param name="strMsg">è¿”å›žæ¶ˆæ¯</param>
        /// <returns>true or false</returns>
        public static bool SetMDCuiCalibration(
            string strIP,
            int iPort,
            string portName,
            int baudRate,
            int databits,
            string parity,
            string stopBits,
            int iWriteTimeOut,
            int iReadTimeOut,
            string strDeviceAddress,
            ref string strMsg)
        {
            // Same flow, with the pair A2 02.
            bool bSuccess = false;

            try
            {

                // This is the 14-byte frame.
                byte[] strSend = new byte[14];

                // A bad address string throws before the lock.
                strSend[0] = byte.Parse(strDeviceAddress);
                strSend[1] = 0x0E;
                strSend[2] = 0xA2;
                // Index 3 is 0x02.
                strSend[3] = 0x02;
                strSend[4] = 0x55;
                strSend[5] = 0x55;
                strSend[6] = 0x55;
                strSend[7] = 0x55;
                strSend[8] = 0x55;
                strSend[9] = 0x55;
                strSend[10] = 0x55;
                strSend[11] = 0x55;
                // A null or empty IP string means the port path.
                if (string.IsNullOrEmpty(strIP))
                {
                    // The lock covers the exchange.
                    lock (GlobalClass.mdbs)
                    {
                        // The port is opened for this command.
                        if (GlobalClass.mdbs.Open(portName, baudRate, databits, parity, stopBits, iWriteTimeOut, iReadTimeOut)
                            == true)
                        {
                            // The send outcome is stored.
                            bSuccess = GlobalClass.mdbs.SendCalibration(strSend);
                            // The status is read while the port is open.
                            strMsg = GlobalClass.mdbs.modbusStatus;
                            // A failed close returns false.
                            if (GlobalClass.mdbs.Close() == false)
                            {
                                return false;
                            }
                            return bSuccess;
                        }
                        // The status from the failed Open is copied out.
                        strMsg = GlobalClass.mdbs.modbusStatus;

                        return false;
                    }
                }
                else
                {
                    // The mdbsTcpIP path has its own lock.
                    lock (GlobalClass.mdbsTcpIP)
                    {
                        // The link is opened by host and port.
                        if (GlobalClass.mdbsTcpIP.Open(strIP, iPort) == true)
                        {
                            // The frame is sent on it.
                            bSuccess = GlobalClass.mdbsTcpIP.SendCalibration(strSend);
                            strMsg = GlobalClass.mdbsTcpIP.modbusStatus;
                            // A false from Close wins.
                            if (GlobalClass.mdbsTcpIP.Close() == false)
                            {
                                return false;
                            }

                            return bSuccess;
                        }
                        // The status of the failed Open is reported.
                        strMsg = GlobalClass.mdbsTcpIP.modbusStatus;

                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions propagate.
                throw ex;
            }
        }


        /// <summary>
        /// ä¿å­˜æ ‡å®šç³»æ•°
        /// </summary>
        ///<param name="iPort">ä¸²å£å·</param>
        /// <param name="strDeviceAddress">è®¾å¤‡åœ°å€</param>
        /// <param name="strMsg">è¿”å›žæ¶ˆæ¯</param>
        /// <returns>true or false</returns>
        public static bool SetMDCSaveCalibration(
           string strIP,
            int iPort,
            string portName,
            int baudRate,
            int databits,
            string parity,
            string stopBits,
            int iWriteTimeOut,
            int iReadTimeOut,
            string strDeviceAddress,
            ref string strMsg)
        {
            // Same flow, with the pair A2 05. Index 3 skips 03 and 04 in this region.
            bool bSuccess = false;

            try
            {
                // This is the 14-byte frame.
                byte[] strSend = new byte[14];

                // The address must be a decimal byte.
                strSend[0] = byte.Parse(strDeviceAddress);
                strSend[1] = 0x0E;
                strSend[2] = 0xA2;
                // Index 3 is 0x05.
                strSend[3] = 0x05;
                strSend[4] = 0x55;
                strSend[5] = 0x55;
                strSend[6] = 0x55;
                strSend[7] = 0x55;
                strSend[8] = 0x55;
                strSend[9] = 0x55;
                strSend[10] = 0x55;
                strSend[11] = 0x55;
                // The IP string selects the path.
                if (string.IsNullOrEmpty(strIP))
                {
                    // The lock is held until Close.
                    lock (GlobalClass.mdbs)
                    {
                        // The port is opened with the given settings.
                        if (GlobalClass.mdbs.Open(portName, baudRate, databits, parity, stopBits, iWriteTimeOut, iReadTimeOut)
                            == true)
                        {
                            // The result is held until after Close.
                            bSuccess = GlobalClass.mdbs.SendCalibration(strSend);
                            // The status is taken before closing.
                            strMsg = GlobalClass.mdbs.modbusStatus;
                            // A close failure yields false.
                            if (GlobalClass.mdbs.Close() == false)
                            {
                                return false;
                            }
                            return bSuccess;
                        }
                        // The status from the failed Open is passed back.
                        strMsg = GlobalClass.mdbs.modbusStatus;

                        return false;
                    }
                }
                else
                {
                    // The mdbsTcpIP path is locked separately.
                    lock (GlobalClass.mdbsTcpIP)
                    {
                        // The link is opened for this command.
                        if (GlobalClass.mdbsTcpIP.Open(strIP, iPort) == true)
                        {
                            // The frame is sent on it.
                            bSuccess = GlobalClass.mdbsTcpIP.SendCalibration(strSend);
                            strMsg = GlobalClass.mdbsTcpIP.modbusStatus;
                            // A failed close means false.
                            if (GlobalClass.mdbsTcpIP.Close() == false)
                            {
                                return false;
                            }

                            return bSuccess;
                        }
                        // The status of the failed Open is returned.
                        strMsg = GlobalClass.mdbsTcpIP.modbusStatus;

                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions reach the caller.
                throw ex;
            }
        }
        #endregion
        /// <summary>
        /// å‘é€å¯¹æ—¶
        /// </summary>
        /// <param name="iPort">ä¸²å£å·</param>
        /// <param name="values">è®¾ç½®æŒ‡ä»¤</param>
        /// <param name="strMsg">è¿”å›žæ¶ˆæ¯</param>
        /// <returns>true or false</returns>
        public static bool SetTimeCalibration(
            string strIP,
            int iPort,
            string portName,
            int baudRate,
            int databits,
            string parity,
            string stopBits,
            int iWriteTimeOut,
            int iReadTimeOut,
            byte[] values,
            ref string strMsg)
        {
            // Builds no frame and sends the caller's values array unchanged. The caller must
            // therefore supply the address and every other byte. Because nothing is parsed here,
            // no address error can be thrown before the lock.
            bool bSuccess = false;

            try
            {
                // A null or empty IP string means the port path.
                if (string.IsNullOrEmpty(strIP))
                {
                    // The lock keeps the exchange on GlobalClass.mdbs whole.
                    lock (GlobalClass.mdbs)
                    {
                        // The port is opened with the caller's settings.
                        if (GlobalClass.mdbs.Open(portName, baudRate, databits, parity, stopBits, iWriteTimeOut, iReadTimeOut)
                            == true)
                        {
                            // The caller's bytes go out exactly as given.
                            bSuccess = GlobalClass.mdbs.SendCalibration(values);
                            // The status is copied before Close.
                            strMsg = GlobalClass.mdbs.modbusStatus;
                            // A failed close overrides a good send.
                            if (GlobalClass.mdbs.Close() == false)
                            {
                                return false;
                            }
                            return bSuccess;
                        }
                        // The status from the failed Open is reported.
                        strMsg = GlobalClass.mdbs.modbusStatus;

                        return false;
                    }
                }
                else
                {
                    // The mdbsTcpIP path has its own lock.
                    lock (GlobalClass.mdbsTcpIP)
                    {
                        // The link is opened by host and port.
                        if (GlobalClass.mdbsTcpIP.Open(strIP, iPort) == true)
                        {
                            // The same caller-built array is sent on this link.
                            bSuccess = GlobalClass.mdbsTcpIP.SendCalibration(values);
                            strMsg = GlobalClass.mdbsTcpIP.modbusStatus;
                            // A close failure yields false.
                            if (GlobalClass.mdbsTcpIP.Close() == false)
                            {
                                return false;
                            }

                            return bSuccess;
                        }
                        // The status of the failed Open is copied out.
                        strMsg = GlobalClass.mdbsTcpIP.modbusStatus;

                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from either object reach the caller.
                throw ex;
            }
        }

        /// <summary>
        /// DL/T1363è®¾ç½®å¹¿æ’­å‘½ä»¤
        /// </summary>
        /// <param name="iPort">ä¸²å£å·</param>
        /// <param name="strDeviceAddress">è®¾å¤‡åœ°å€</param>
        /// <param name="strMsg">è¿”å›žæ¶ˆæ¯</param>
        /// <returns>true or false</returns>
        public static bool YDT1363(
            string strIP,
            int iPort,
            string portName,
            int baudRate,
            int databits,
            string parity,
            string stopBits,
            int iWriteTimeOut,
            int iReadTimeOut,
            string strDeviceAddress,
            ref string strMsg)
        {

            // Sends a nine-byte frame through the same open-send-close paths as the calibration
            // senders.
            bool bSuccess = false;
            try
            {
                // Indexes 7 and 8 are never set, so they stay zero.
                byte[] strSend = new byte[9];

                // The address comes from the shared GlobalClass.strAddress, so it must hold a
                // decimal 0 to 255 when this runs. Otherwise byte.Parse throws before any lock is
                // taken.
                strSend[0] = byte.Parse(GlobalClass.strAddress);
                strSend[1] = 0x0E;
                // Index 2 is 0xC2, a value no other sender here uses. Indexes 3 to 6 are fixed
                // values.
                strSend[2] = 0xC2;
                strSend[3] = 0x2C;
                strSend[4] = 0xAC;
                strSend[5] = 0xA6;
                strSend[6] = 0x69;

                // A null or empty IP string means the port path.
                if (string.IsNullOrEmpty(strIP))
                {
                    // The lock covers the exchange.
                    lock (GlobalClass.mdbs)
                    {
                        // The port is opened for this command.
                        if (GlobalClass.mdbs.Open(portName, baudRate, databits, parity, stopBits, iWriteTimeOut, iReadTimeOut)
                            == true)
                        {
                            // The full nine-byte array is handed to SendCalibration.
                            bSuccess = GlobalClass.mdbs.SendCalibration(strSend);
                            // The status is read before Close.
                            strMsg = GlobalClass.mdbs.modbusStatus;
                            // A failed close returns false.
                            if (GlobalClass.mdbs.Close() == false)
                            {
                                return false;
                            }
                            return bSuccess;
                        }
                        // The status from the failed Open is reported.
                        strMsg = GlobalClass.mdbs.modbusStatus;

                        return false;
                    }
                }
                else
                {
                    // The mdbsTcpIP path has its own lock.
                    lock (GlobalClass.mdbsTcpIP)
                    {
                        // A per-command link is opened.
                        if (GlobalClass.mdbsTcpIP.Open(strIP, iPort) == true)
                        {
                            // The frame is sent on it.
                            bSuccess = GlobalClass.mdbsTcpIP.SendCalibration(strSend);
                            strMsg = GlobalClass.mdbsTcpIP.modbusStatus;
                            // A false from Close overrides success.
                            if (GlobalClass.mdbsTcpIP.Close() == false)
                            {
                                return false;
                            }

                            return bSuccess;
                        }
                        // The status of the failed Open is returned.
                        strMsg = GlobalClass.mdbsTcpIP.modbusStatus;

                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions propagate.
                throw ex;
            }
        }


        /// <summary>
        /// ç”µè¡¨è¾“å‡ºæ ¡å‡†ä½¿èƒ½DL/T645
        /// </summary>
        /// <param name="iPort">ä¸²å£å·</param>
        /// <param name="strDeviceAddress">è®¾å¤‡åœ°å€</param>
        /// <param name="strMsg">è¿”å›žæ¶ˆæ¯</param>
        /// <returns>true or false</returns>
        public static bool DLT645(
            string strIP,
            int iPort,
            string portName,
            int baudRate,
            int databits,
            string parity,
            string stopBits,
            int iWriteTimeOut,
            int iReadTimeOut,
            string strDeviceAddress,
            ref byte[] repose,
            ref string strMsg)
        {
            // Builds a 19-byte frame and sends it to the meter. It has 0x68 at indexes 0 and 7,
            // the address at 1, two fixed bytes at 8 and 9, 0x21 twice, 0x33 five times, a
            // one-byte sum at 17 and 0x16 at 18. Both paths fill repose with the reply.
            // A false return can still follow a delivered frame if the port or link fails to
            // close.
            bool bSuccess = false;
            // Parse errors and connection exceptions both go to the caller.
            try
            {
                // Indexes 2 to 6 are never assigned, so they stay zero and are included in the
                // sum.
                byte[] strSend = new byte[19];
                //åŽ»æ ¡å‡†å…³é—­
                strSend[0] = 0x68;
                // The address is read from GlobalClass.strAddress and must parse as a decimal 0 to
                // 255.
                strSend[1] = byte.Parse(GlobalClass.strAddress);
                strSend[7] = 0x68;
                strSend[8] = 0x04;
                strSend[9] = 0x07;
                strSend[10] = 0x21;
                strSend[11] = 0x21;
                // Indexes 12 to 16 all get 0x33.
                strSend[12] = 0x33;
                strSend[13] = 0x33;
                strSend[14] = 0x33;
                strSend[15] = 0x33;
                strSend[16] = 0x33;

                // This finds where the sum starts. Index 0 is always 0x68 here, so the loop stops
                // at i = 0 and the sum begins at the first byte.
                int iByteStartOne = 0;
                for (int i = 0; i < strSend.Length; i++)
                {
                    if (strSend[i] == 0x68)
                    {
                        iByteStartOne = i; break;
                    }
                }

                // Running sum, kept between 0 and 255.
                int ichecksumToTalOne = 0;

                // The last index summed is Length - 3, which is 16. The sum and the end byte at 17
                // and 18 are therefore left out.
                for (int i = iByteStartOne; i <= strSend.Length - 1 - 2; i++)
                {

                    // Each byte adds at most 255 to a total of at most 255, so one subtraction of
                    // 0x100 always brings it back into range.
                    ichecksumToTalOne += strSend[i];

                    if (ichecksumToTalOne > 0xff)
                        ichecksumToTalOne = ichecksumToTalOne - 0x100;
                }

                // Index 17 gets the sum modulo 256. With address 1: 0x68 + 0x01 + 0x68 + 0x04 +
                // 0x07 + 0x21 + 0x21 + 5 × 0x33 = 541, and 541 − 512 = 29, so index 17 is 0x1D.
                strSend[strSend.Length - 1 - 1] = (byte)ichecksumToTalOne;
                // The end byte is set after the sum, so it does not affect it.
                strSend[18] = 0x16;
                // A null or empty IP string means the port path.
                if (string.IsNullOrEmpty(strIP))
                {
                    // The lock covers the send and the reading of the reply.
                    lock (GlobalClass.mdbs)
                    {
                        // The port is opened with the caller's settings.
                        if (GlobalClass.mdbs.Open(portName, baudRate, databits, parity, stopBits, iWriteTimeOut, iReadTimeOut)
                            == true)
                        {
                            // strSend goes by reference and repose comes back as out. This NoCRC
                            // call receives the frame with its sum already in place.
                            bSuccess = GlobalClass.mdbs.SendCalibrationNocrc(ref strSend, out repose);
                            // The status is captured before Close.
                            strMsg = GlobalClass.mdbs.modbusStatus;
                            // A failed close returns false even though repose may already hold a
                            // reply.
                            if (GlobalClass.mdbs.Close() == false)
                            {
                                return false;
                            }
                            return bSuccess;
                        }
                        // On Open failure, repose keeps the caller's value and strMsg gets the
                        // status.
                        strMsg = GlobalClass.mdbs.modbusStatus;

                        return false;
                    }
                }
                else
                {
                    // The mdbsTcpIP path has its own lock.
                    lock (GlobalClass.mdbsTcpIP)
                    {
                        // The link is opened by host and port.
                        if (GlobalClass.mdbsTcpIP.Open(strIP, iPort) == true)
                        {
                            // Over TCP the frame is sent unchanged as well, and repose is filled
                            // the same way.
                            bSuccess = GlobalClass.mdbsTcpIP.SendCalibrationNocrc(ref strSend, out repose);
                            // The status is read before closing.
                            strMsg = GlobalClass.mdbsTcpIP.modbusStatus;
                            // A close failure forces false.
                            if (GlobalClass.mdbsTcpIP.Close() == false)
                            {
                                return false;
                            }

                            return bSuccess;
                        }
                        // The status of the failed Open is returned.
                        strMsg = GlobalClass.mdbsTcpIP.modbusStatus;

                        return false;
                    }
                }


            }
            catch (Exception ex)
            {
                // Exceptions go to the caller.
                throw ex;
            }
        }

        // generate a check sum to the last of the message, otherwise , some devices will not response!
        protected void CheckSum(ref byte[] Message)
        {
            // Uses the same sum rule as DLT645, applied to any array. It starts at the first 0x68,
            // or at index 0 if there is none, and adds up to index Length - 3. The result modulo
            // 256 goes into index Length - 2, and the last byte is left for the caller to set.
            try
            {
                //præ ¡éªŒå’Œè®¡ç®—
                int iByteStartOne = 0;
                // If no 0x68 is found, iByteStartOne stays 0 and the sum covers the array from its
                // start.
                for (int i = 0; i < Message.Length; i++)
                {
                    if (Message[i] == 0x68)
                    {
                        iByteStartOne = i; break;
                    }
                }

                // Running total, held in the 0 to 255 range.
                int ichecksumToTalOne = 0;

                // For a two-byte array the range is empty, so the total stays 0. For example, with
                // 68 01 33 33 xx 16 the sum covers 68 01 33 33.
                for (int i = iByteStartOne; i <= Message.Length - 1 - 2; i++)
                {

                    // Adding one byte can push the total to at most 510, which one subtraction
                    // corrects.
                    ichecksumToTalOne += Message[i];

                    if (ichecksumToTalOne > 0xff)
                        ichecksumToTalOne = ichecksumToTalOne - 0x100;
                }

                // For 68 01 33 33 xx 16 the total is 0x68 + 0x01 + 0x33 + 0x33 = 0xCF, written at
                // index 4. An array shorter than two bytes makes this index negative and throws.
                Message[Message.Length - 1 - 1] = (byte)ichecksumToTalOne;
            }
            catch (Exception ex)
            {

                // The exception is passed to the caller without being handled here.
                throw ex;
            }
        }
        #endregion
    }
}
