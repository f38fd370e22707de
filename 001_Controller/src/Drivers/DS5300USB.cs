/*
 * Looks up, through WMI, the COM port assigned to the DS-5300 virtual serial device, so the
 * instrument can be driven as an ordinary serial port. The first Plug and Play entry whose name
 * holds a port that SerialPort.GetPortNames() also lists is returned. If there is none, the result
 * is an empty string.
 */
using System;
using System.IO.Ports;
using System.Management;
using System.Text.RegularExpressions;

namespace Controller.Drivers
{
    /// <summary>
    /// DS5300 緊急時用 USB-Serial変換してるだけなのでシリアルでコントロールを
    /// </summary>
    public static class DS5300USB
    {
        /// <summary>
        /// USB経由でのCOMポート番号取得
        /// </summary>
        public static string GetPortName()
        {
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * from Win32_PnPEntity where Name like '%Virtual COM Port for Talvolia DS-5300 series DSO%'");
            foreach (ManagementObject queryObj in searcher.Get())
            {
                string name = queryObj["Name"].ToString();


                // The greedy .+ backtracks to the last COM followed by digits, so a name ending in
                // (COM12) gives COM12.
                Regex regex = new Regex(@".+((?<port>COM\d+))");
                var match = regex.Match(name);
                if (match.Success)
                {
                    string port = match.Groups["port"].Value;
                    if (Array.IndexOf(SerialPort.GetPortNames(), port) >= 0)
                    {
                        return port;
                    }
                }
            }
            return string.Empty;
        }
    }
}
