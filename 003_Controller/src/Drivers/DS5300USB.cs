using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Management;
using System.Text.RegularExpressions;

namespace Controller.Drivers
{
    /// <summary>
    /// DS530USB用COMポート関係をまとめたmix-in
    /// </summary>
    internal static class DS5300USB
    {
        /// <summary>
        /// 利用するCOMポート一覧
        /// </summary>
        static string[] virtualComPorts = new string[]{
                "Virtual COM Port for Talvolia DS-5300 series DSO",
                "Virtual COM Port for Talvolia DS-5400 series DSO",
                "Virtual COM Port for Talvolia DS-5400A series DSO",
                "Virtual COM Port for Talvolia DS-5500 series DSO",
                "Virtual COM Port for Talvolia DS-5500A series DSO",
                "Virtual COM Port for Talvolia DS-5600 series DSO",
                "Virtual COM Port for Talvolia DS-5600A series DSO",
                "Virtual COM Port for Talvolia SC-7210 series",
                "Virtual COM Port for Talvolia VOAC7600 series",
                "Virtual COM Port for Talvolia VOAC7600/7500 series",
        };

        /// <summary>
        /// Returns only ports whose PnP device name matches one of the listed descriptions, that
        /// the serial API also reports, and that can be opened. Returns an empty array when none
        /// match.
        /// </summary>
        internal static string[] GetPortNames()
        {
            return GetPortNames(virtualComPorts);
        }

        /// <summary>
        /// USB経由でのCOMポート番号取得: the first port of a DS-5300, or an empty string.
        /// </summary>
        internal static string GetPortName()
        {
            var names = GetPortNames(virtualComPorts[0]);
            return names.Length > 0 ? names[0] : string.Empty;
        }

        private static string[] GetPortNames(params string[] virtualComPorts)
        {
            // construct the WMI query string
            string query = "SELECT * FROM Win32_PnPEntity WHERE ";
            for (int i = 0; i < virtualComPorts.Length; ++i)
            {
                // Every term after the first needs OR so the WHERE clause stays valid.
                if (i != 0)
                {
                    query += "OR ";
                }
                // Each description is inserted unescaped, so it must not contain a quote or a LIKE
                // wildcard.
                query += string.Format("NAME LIKE '%{0}%' ", virtualComPorts[i]);
            }

            var names = new List<string>();

            // search CIM for all devices that match the query
            var searcher = new ManagementObjectSearcher
              (query);

            // loop the results to get port friendly name
            foreach (ManagementObject port in searcher.Get())
            {
                var name = port["Name"].ToString();

                // A simple regex to find the COM port name
                var regex = new Regex(@".+((?<port>COM\d+))");
                var match = regex.Match(name);
                if (match.Success)
                {
                    // get the match
                    var com = match.Groups["port"].Value;
                    // check if it's in the list
                    if (Array.IndexOf(SerialPort.GetPortNames(), com) >= 0)
                    {
                        // check if port is accessible by creating and disposing.
                        try
                        {
                            // Only an IOException skips the port; any other exception from the
                            // constructor ends the whole scan.
                            var sp = new SerialPort(com);
                            sp.Dispose();
                        }
                        catch (System.IO.IOException)
                        {
                            // unaccessible port, skip this port.
                            continue;
                        }
                        // A port is added once per matching device, so duplicates follow only from
                        // duplicate WMI entries.
                        names.Add(com);
                    }
                }

            }
            return names.ToArray();
        }
    }
}
