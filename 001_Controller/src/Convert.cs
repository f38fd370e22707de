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
        public static decimal ToDecimal(string value)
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
        public static decimal ToDecimalE(string value)
        {
            return decimal.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }
}
