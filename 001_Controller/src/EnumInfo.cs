using System;
using System.Globalization;

namespace Controller
{
    /// <summary>
    /// The words an instrument uses for the members of an enum, in the order they are declared,
    /// and the names shown for them.
    /// </summary>
    public class EnumInfo<T> where T : struct
    {
        private readonly string[] commands;
        private readonly string[] displayNames;

        public EnumInfo(string[] commands)
            : this(commands, commands)
        {
        }

        public EnumInfo(string[] commands, string[] displayNames)
        {
            this.commands = commands;
            this.displayNames = displayNames;
        }

        public string ToString(T value)
        {
            return commands[Array.IndexOf(Enum.GetValues(typeof(T)), value)];
        }

        /// <summary>
        /// The member whose word (or display name) the text is, in any case; the first member for
        /// any other text.
        /// </summary>
        public T FromString(string text)
        {
            text = (text ?? string.Empty).Trim();
            int index = Array.FindIndex(commands, c => c.Equals(text, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
            {
                index = Array.FindIndex(displayNames, c => c.Equals(text, StringComparison.OrdinalIgnoreCase));
            }
            return (T)Enum.GetValues(typeof(T)).GetValue(Math.Max(index, 0));
        }
    }

    /// <summary>
    /// Decimal numbers as an instrument reads and writes them ("1.000e-03"); decimal.MaxValue
    /// stands for a reply that is no number.
    /// </summary>
    public static class DecimalInfo
    {
        public static decimal FromString(string text)
        {
            decimal value;
            return decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : decimal.MaxValue;
        }

        public static string ToString(decimal value)
        {
            return value.ToString("0.############E+0", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Whole numbers as an instrument reads and writes them; int.MaxValue stands for a reply that is
    /// no number.
    /// </summary>
    public static class IntInfo
    {
        public static int FromString(string text)
        {
            decimal value = DecimalInfo.FromString(text);
            return value == decimal.MaxValue ? int.MaxValue : (int)value;
        }

        public static string ToString(int value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
