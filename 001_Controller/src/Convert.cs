using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Controller
{
    /// <summary>
    /// Numbers as the instruments write them: with an SI prefix ("12.5m") or an exponent ("1.5E-3"),
    /// always with a '.' decimal point.
    /// </summary>
    public static class Convert
    {
        private static readonly string Prefixes = "fpnum kMGT";

        /// <summary>
        /// "12.5m" gives 0.0125, "5" gives 5; throws FormatException on other text.
        /// </summary>
        public static decimal ToDecimal(this string value)
        {
            Match match = Regex.Match(value ?? string.Empty, @"^\s*(?<Number>[-+]?[0-9.]+)(?<Prefix>[fpnumkMGT]?)\s*$");
            if (!match.Success)
            {
                throw new FormatException();
            }
            decimal result = decimal.Parse(match.Groups["Number"].Value, NumberStyles.Float, CultureInfo.InvariantCulture);
            if (match.Groups["Prefix"].Length > 0)
            {
                int exponent = (Prefixes.IndexOf(match.Groups["Prefix"].Value[0]) - 5) * 3;
                for (int i = 0; i < Math.Abs(exponent); i++)
                {
                    result = exponent < 0 ? result / 10 : result * 10;
                }
            }
            return result;
        }

        /// <summary>
        /// "1.5E-3" gives 0.0015.
        /// </summary>
        public static decimal ToDecimalE(this string value)
        {
            return decimal.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A number as the instruments take it: 0.0015 gives "0.0015".
        /// </summary>
        public static string ToString(decimal value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        public static uint ToUInt32(string value, int fromBase)
        {
            return global::System.Convert.ToUInt32(value, fromBase);
        }

        /// <summary>
        /// A value to show, times magnification: with an SI prefix and the given significant digits
        /// (0.0125 with 3 digits gives "12.5m"), or without prefix, with up to places decimals.
        /// </summary>
        public static string ToString(decimal value, int digits, decimal magnification, bool noPrefix, int places)
        {
            value *= magnification;
            if (noPrefix)
            {
                return value.ToString("0." + new string('#', places), CultureInfo.InvariantCulture);
            }
            int index = 5;
            while (value != 0 && Math.Abs(value) < 1 && index > 0)
            {
                value *= 1000;
                index--;
            }
            while (Math.Abs(value) >= 1000 && index < Prefixes.Length - 1)
            {
                value /= 1000;
                index++;
            }
            int integerDigits = Math.Abs(value) >= 100 ? 3 : Math.Abs(value) >= 10 ? 2 : 1;
            string text = value.ToString("0." + new string('#', Math.Max(digits - integerDigits, 0)), CultureInfo.InvariantCulture);
            return (text + Prefixes[index]).Trim();
        }

        /// <summary>
        /// A value to show in exponent form, times magnification: the mantissa has the decimals of
        /// the last size group the value reaches (the first group's below them all), and a value
        /// below 10 to the minSize power shows as 0.
        /// </summary>
        public static string ToStringE(decimal value, decimal magnification, int minSize, decimal[] minGroups, int[] lengthGroups)
        {
            value *= magnification;
            if (value == 0 || Math.Abs((double)value) < Math.Pow(10, minSize))
            {
                return "0";
            }
            int length = lengthGroups.Length > 0 ? lengthGroups[0] : 3;
            for (int i = 0; i < minGroups.Length && i < lengthGroups.Length; i++)
            {
                if (Math.Abs(value) >= minGroups[i])
                {
                    length = lengthGroups[i];
                }
            }
            return value.ToString("0." + new string('0', length) + "e+0", CultureInfo.InvariantCulture);
        }
    }
}
