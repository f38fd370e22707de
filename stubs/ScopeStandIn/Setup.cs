// Stand-in for a TALVOLIA oscilloscope: the setup text of the DS-5xxx models, "[Category]" lines
// and "Key = Value" rows, which is the instrument's whole state.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace ScopeStandIn
{
    internal sealed class SetupText
    {
        private sealed class Row
        {
            public string Category;
            public string Key;
            public string Value;
        }

        public const string EndOfSetup = "[END OF SETUP]";

        private readonly List<Row> rows = new List<Row>();

        public void Add(string category, string key, string value)
        {
            this.rows.Add(new Row { Category = category, Key = key, Value = value });
        }

        public bool Has(string category, string key)
        {
            return this.Find(category, key) != null;
        }

        /// <summary>The value of a row; null when the row does not exist. Only existing rows are set.</summary>
        public string this[string category, string key]
        {
            get
            {
                var row = this.Find(category, key);
                return row == null ? null : row.Value;
            }
            set
            {
                var row = this.Find(category, key);
                if (row != null)
                {
                    row.Value = value;
                }
            }
        }

        /// <summary>The text as "\n"-ended lines, from the model name row to "[END OF SETUP]".</summary>
        public string Render()
        {
            var text = new StringBuilder();
            string category = string.Empty;
            foreach (var row in this.rows)
            {
                if (row.Category != category)
                {
                    category = row.Category;
                    text.Append('[').Append(category).Append("]\n");
                }
                text.Append(row.Key).Append(" = ").Append(row.Value).Append('\n');
            }
            text.Append(EndOfSetup).Append('\n');
            return text.ToString();
        }

        /// <summary>
        /// Takes the rows of a setup text (up to "[END OF SETUP]", if there is one) into the rows
        /// that exist, the model name aside. Gives how many rows it took.
        /// </summary>
        public int Apply(string text)
        {
            int taken = 0;
            string category = string.Empty;
            using (var reader = new StringReader(text))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line == EndOfSetup)
                    {
                        break;
                    }
                    var m = Regex.Match(line, @"^\[(?<Cat>.+)\]$");
                    if (m.Success)
                    {
                        category = m.Groups["Cat"].Value;
                        continue;
                    }
                    var parts = line.Split('=');
                    if (parts.Length != 2)
                    {
                        continue;
                    }
                    var row = this.Find(category, parts[0].Trim());
                    if (row != null && row.Key != "ModelName")
                    {
                        row.Value = parts[1].Trim();
                        taken++;
                    }
                }
            }
            return taken;
        }

        private Row Find(string category, string key)
        {
            foreach (var row in this.rows)
            {
                if (row.Category == category && row.Key == key)
                {
                    return row;
                }
            }
            return null;
        }
    }
}
