using System.Collections.Generic;
using System.Text;

namespace Common
{
    /// <summary>
    /// Helpers for the instrument's quoted strings, in which a quote inside the text is doubled.
    /// </summary>
    public static class Funcs
    {
        /// <summary>
        /// Splits text at each separator that is not inside quotes. The parts keep their quotes.
        /// </summary>
        public static string[] SplitQuotedString(string text, string sep)
        {
            List<string> parts = new List<string>();
            bool quoted = false;
            int start = 0;
            for (int i = 0; i < text.Length; ++i)
            {
                if (text[i] == '"')
                {
                    quoted = !quoted;
                }
                else if (!quoted && string.CompareOrdinal(text, i, sep, 0, sep.Length) == 0)
                {
                    parts.Add(text.Substring(start, i - start));
                    start = i + sep.Length;
                    i = start - 1;
                }
            }
            parts.Add(text.Substring(start));
            return parts.ToArray();
        }

        /// <summary>
        /// Removes the enclosing quotes and undoubles the quotes inside. Text that is not quoted is
        /// returned as it is, and the result is false.
        /// </summary>
        public static bool QuotedStr2Str(string quoted, out string text, string quote = "\"")
        {
            text = quoted ?? string.Empty;
            if (text.Length < 2 * quote.Length || !text.StartsWith(quote) || !text.EndsWith(quote))
            {
                return false;
            }
            text = text.Substring(quote.Length, text.Length - 2 * quote.Length).Replace(quote + quote, quote);
            return true;
        }

        /// <summary>
        /// Encloses text in quotes, doubling the quotes inside.
        /// </summary>
        public static string Str2QuotedStr(string text, string quote)
        {
            StringBuilder sb = new StringBuilder(quote);
            sb.Append(text.Replace(quote, quote + quote));
            sb.Append(quote);
            return sb.ToString();
        }
    }
}
