/*
 * Wraps the native DS-5100AUSB.dll in a static API for one USB instrument. Callers first check for
 * the device, then send ASCII text with Wirte and fetch replies with Read or ReadBytes. Every
 * public method calls GetDeviceNum first, so a missing library surfaces as a DllNotFoundException
 * on that call. That exception is turned into false, 0 or null rather than passed on. Each read
 * sends a zero-length WriteUSB before ReadUSB, and no state is kept between calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Controller.Drivers
{
    /// <summary>
    /// DS5100A用USBドライバ
    ///  使い方：FindDS5100AでDS5100Aが見つかるまで待って、Writeで命令、Readで値読み
    /// </summary>
    public static class DS5100AUSB
    {
        /// <summary>
        /// The library is resolved on the first call into any of these imports, not when the class
        /// loads.
        /// </summary>
        [DllImport(@"DS-5100AUSB.dll")]
        static extern int GetDeviceNum();

        [DllImport(@"DS-5100AUSB.dll")]
        static extern bool WriteUSB(uint num1, byte num2, byte num3, uint inputLength, byte[] buffer);

        [DllImport(@"DS-5100AUSB.dll")]
        static extern bool ReadUSB(uint num1, ref uint length, byte[] buffer);

        /// <summary>
        /// Finding DS5100A
        /// </summary>
        public static bool FindDS5100A()
        {
            // Only a count of exactly one counts as found, so zero devices, a missing DLL
            // (reported as 0) or two or more devices all give false.
            return GetDeviceNumber() == 1;
        }

        public static bool FindDll()
        {
            try
            {
                // Called only to force the library to load; the returned count is ignored.
                GetDeviceNum();
                return true;
            }
            catch (DllNotFoundException)
            {
                return false;
            }
        }

        public static int GetDeviceNumber()
        {
            try
            {
                return GetDeviceNum();
            }
            catch (DllNotFoundException)
            {
                return 0;
            }
        }

        /// <summary>
        /// Send Message
        /// </summary>
        /// <param name="buffer">  bufferを長さで切って、メッセージ長としている  </param>
        public static bool Wirte(string buffer)
        {
            try
            {
                // A null string or a device count of zero returns false without touching the
                // driver.
                if (buffer!= null && GetDeviceNum() > 0)
                {
                    byte[] bytes = Encoding.ASCII.GetBytes(buffer);
                    return WriteUSB(0, 1, 1, (uint)bytes.Length, bytes);
                }
                return false;
            }
            catch (ArgumentNullException)
            {
                return false;
            }
            catch (EncoderFallbackException)
            {
                return false;
            }
            catch (DllNotFoundException)
            {
                return false;
            }
        }

        /// <summary>
        /// Read message
        ///  固定長(長いので また 読み込んだデータの方が短ければ切って
        /// </summary>
        public static string Read()
        {
            const int READ_LENGTH = 1024;

            byte[] bytes = new byte[READ_LENGTH];
            // ReadBytes returns the byte count the driver reported, or 0 when there is no device
            // or no DLL.
            int length = ReadBytes(bytes);
            string returnStr;

            // Only counts from 1 to 1024 are decoded; for example a reported 12 decodes bytes 0 to
            // 11, while 0 returns null.
            if (length > 0 && length <= bytes.Length)
            {
                try
                {
                    returnStr = Encoding.ASCII.GetString(bytes, 0, length);
                }
                catch (ArgumentNullException)
                {
                    returnStr = null;
                }
                catch (ArgumentOutOfRangeException)
                {
                    returnStr = null;
                }
                catch (DecoderFallbackException)
                {
                    returnStr = null;
                }
            }
            else
                return null;
            return returnStr;
        }

        public static int ReadBytes(byte[] buffer)
        {
            try
            {
                if (GetDeviceNum() > 0)
                {
                    // The buffer size goes in as the capacity, and ReadUSB overwrites length with
                    // the number of bytes actually received, which is what the method returns.
                    uint length = (uint)buffer.Length;
                    // This magic code to make USB to receivable state.
				    WriteUSB(0, 2, 2, 0, null);
                    ReadUSB(0, ref length, buffer);
                    return (int)length;
                }
                return 0;
            }
            catch (DllNotFoundException)
            {
                return 0;
            }
        }
    }
}
