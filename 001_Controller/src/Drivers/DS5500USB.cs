/*
 * Finds the COM port of a DS-5400, DS-5400A, DS-5500 or DS-5600 family instrument by querying WMI
 * for Plug and Play devices whose names contain model-specific text. The model picks one or two
 * name fragments, which are joined into a single OR query. Each returned name is scanned for a
 * COMn suffix, and the first port that SerialPort.GetPortNames() also lists is returned. Any other
 * model, or no match, yields an empty string.
 */
using System;
using System.IO.Ports;
using System.Management;
using System.Text.RegularExpressions;

namespace Controller.Drivers
{
    internal class DS5500USB
    {
        /// <summary>
        /// USB経由でのCOMポート番号取得
        /// </summary>
        public static string GetPortName(Models model)
        {
			string[] nameText = new string[0];
			if (model == Models.DS5600)
                nameText = new string[]{"Virtual COM Port for Talvolia DS-5600 series DSO", "Virtual COM Port for Talvolia DS-5600A series DSO"};
            else if (model == Models.DS5500)
                nameText = new string[]{"Virtual COM Port for Talvolia DS-5500 series DSO", "Virtual COM Port for Talvolia DS-5500A series DSO"};
            else if (model == Models.DS5400)
                nameText = new string[]{"Virtual COM Port for Talvolia DS-5400 series DSO"};
            else if (model == Models.DS5400A)
                nameText = new string[]{"Virtual COM Port for Talvolia DS-5400A series DSO"};
            else
                return string.Empty;

            // For DS5600 this builds WHERE NAME LIKE '%…DS-5600 series DSO%' OR NAME LIKE
            // '%…DS-5600A series DSO%', with OR placed before every clause but the first.
            string query = "SELECT * FROM Win32_PnPEntity WHERE ";
            for (int i = 0; i < nameText.Length; i++)
			{
			    if (i != 0)
			        query += "OR ";
                query += string.Format("NAME LIKE '%{0}%' ", nameText[i]);
			}
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
            foreach (ManagementObject queryObj in searcher.Get())
            {
                string name = queryObj["Name"].ToString();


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
