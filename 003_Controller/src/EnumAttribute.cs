namespace Controller {

    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// To display with the specified names, you can set the displayable synonyms of Parse and ToString of <see cref="Enum"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum, AllowMultiple = false)]
    internal class EnumAttribute : Attribute {

        /// <summary>
        /// Display names that are paired with the enumerator.
        /// </summary>
        private string[] DisplayNames;

        /// <summary>
        /// Synonyms used by ToString.
        /// </summary>
        private string[] toStringTable;

        /// <summary>
        /// Synonyms used by Parse.
        /// </summary>
        private string[] parseTable;

        /// <summary>
        /// Shared across all instances and created lazily by NamesToBeRemoved without locking.
        /// </summary>
        private static List<string> namesToBeRemoved;

        /// <summary>
        /// Assigns the display name to the enumerator if there is no synonym to the enumerator.
        /// </summary>
        /// <param name="displayNames">Display names that are paired with the enumerator.</param>
        internal EnumAttribute(string[] displayNames) {
            this.DisplayNames = displayNames;
            this.toStringTable = displayNames;
            this.parseTable = displayNames;
        }

        /// <summary>
        /// Assigns the display name to the enumerator, but if there is a synonym parse and ToString will return any synonyms.
        /// </summary>
        /// <param name="displayNames">Display names that are paired with the enumerator.</param>
        /// <param name="strings">Parse and ToString will return synonyms.</param>
        internal EnumAttribute(string[] displayNames, string[] strings) {
            this.DisplayNames = displayNames;
            this.parseTable = strings;
            this.toStringTable = strings;
        }

        /// <summary>
        /// Assigns the display name to the enumerator, but if there is a synonym parse and ToString operation is different synonyms.
        /// </summary>
        /// <param name="displayNames">Display names that are paired with the enumerator.</param>
        /// <param name="stringToEnum">Assigns the synonyms for enumeration.</param>
        /// <param name="enumToString">Assigns the synonyms of the enumeration, or enumeration notation.</param>
        internal EnumAttribute(string[] displayNames, string[] stringToEnum, string[] enumToString) {
            this.DisplayNames = displayNames;
            this.parseTable = stringToEnum;
            this.toStringTable = enumToString;
        }

        /// <summary>
        /// Checks whether the lengths of the tables are consistent.
        /// </summary>
        /// <returns>True, if all lengths are equal or the tables that differ are empty, otherwise false.</returns>
        private bool CheckLength() {
            // A missing table counts as length zero.
            var displayNamesLength = DisplayNames != null ? DisplayNames.Length : 0;
            var toStringTableLength = toStringTable != null ? toStringTable.Length : 0;
            var parseTableLength = parseTable != null ? parseTable.Length : 0;
            if (displayNamesLength != parseTableLength
                || displayNamesLength != toStringTableLength)
            {
                // Besides equal lengths, a table may be empty to mean it is not used, e.g. display
                // names 3, parse 3, toString 0 passes.
                if (displayNamesLength != parseTableLength || (displayNamesLength != 0 && toStringTableLength != 0))
                {
                    if (parseTableLength != toStringTableLength || (parseTableLength != 0 && displayNamesLength != 0))
                    {
                        return displayNamesLength == toStringTableLength && (displayNamesLength == 0 || parseTableLength == 0);
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Gets the display string delimited by commas.
        /// If you specify the DisplayAttribute, uses the contents of the property.
        /// </summary>
        /// <param name="enumType">Pass a type of enumeration.</param>
        /// <returns>If you set the DisplayAttribute, the set value, otherwise the default <see cref="Enum.GetNames(System.Type)"/>.</returns>
        internal static string[] GetDisplayNames(Type enumType) {
            if (System.Attribute.GetCustomAttribute(enumType, typeof(EnumAttribute)) is EnumAttribute attribute && attribute.DisplayNames != null) {
                return attribute.DisplayNames;
            }
            return Enum.GetNames(enumType);
        }

        /// <summary>
        /// Gets the displayed value of the specified enumeration.
        /// If you specify the DisplayAttribute, uses the contents of the property.
        /// </summary>
        /// <param name="value">Get the display strings specified with enumerations.</param>
        /// <returns>Returns a display string of the specified enumeration.</returns>
        internal static string GetDisplayName(Enum value) {
            var enumType = value.GetType();
            var names = GetDisplayNames(enumType);
            // The position is looked up by name among the enum's declared names, so display names
            // must be listed in declaration order; a value with no name gives -1 and an index
            // exception.
            var index = Array.IndexOf(Enum.GetNames(enumType), Enum.GetName(enumType, value));
            return names[index];
        }

        /// <summary>
        /// Acquires the contents of the ToStirng from <see cref="Enum"/>.
        /// If you specify the <see cref="EnumAttribute"/>, and specify the ToStringTable by calling its constructor, the enumerated strings is returned from ToStringTable.
        /// </summary>
        /// <param name="value">Enumeration</param>
        /// <returns>
        /// If you don't specify the EnumAttribute, or specify the DisplayNames only by calling its constructor, <see cref="Enum.ToString()"/> is called.
        /// If you specify the ToStringTable by calling its constructor, the enumerated strings is returned.
        /// </returns>
        internal static string ToString(Enum value) {
            var enumType = value.GetType();
            var attribute = System.Attribute.GetCustomAttribute(enumType, typeof(EnumAttribute)) as EnumAttribute;
            if (attribute != null && attribute.toStringTable != null) {
                // Out-of-range or undeclared values fall back to the first entry instead of
                // throwing.
                var index = Array.IndexOf(Enum.GetValues(enumType), value);
                // The text returned is taken from the toString table.
                var toStringTable = attribute.toStringTable;
                if (index < 0 || index >= toStringTable.Length) {
                    index = 0;
                }
                return toStringTable[index];
            }
            return value.ToString();
        }

        /// <summary>
        /// For custom enumerators <see cref="EnumAttribute"/>, parse the of Enumerator ToStringTable only,
        /// in other cases, simply called <see cref="Enum.Parse(System.Type, string)"/> returns an enumeration.
        /// </summary>
        /// <typeparam name="T">
        /// <para>Type of enumeration.</para>
        /// <para>Enumeration type information escape.</para>
        /// </typeparam>
        /// <param name="text">Enumerated string.</param>
        /// <returns>Returns an instance of an enumeration. This value will be the first enumerator, as far as in the list otherwise.</returns>
        internal static T Parse<T>(string text) {
            var attribute = System.Attribute.GetCustomAttribute(typeof(T), typeof(EnumAttribute)) as EnumAttribute;
            var index = 0;

            // Null or empty text yields the first declared enum value.
            if (string.IsNullOrEmpty(text)) {
                return (T)Enum.GetValues(typeof(T)).GetValue(0);
            }
            if (attribute != null && attribute.parseTable != null) {
                // Matching is case-insensitive and uses the parse table; unknown text maps to the
                // first value.
                index = Array.FindIndex(attribute.parseTable, name => text.Equals(name, StringComparison.CurrentCultureIgnoreCase));
                if (index < 0) {
                    index = 0;
                }
                return (T)Enum.GetValues(typeof(T)).GetValue(index);
            }
            // Without the attribute, Enum.Parse is case-sensitive and throws on unknown text.
            return (T)Enum.Parse(typeof(T), text);
        }

        /// <summary>
        /// Gets the list of names to be removed, created on first use.
        /// </summary>
        internal static List<string> NamesToBeRemoved {
            get {
                if(namesToBeRemoved == null) {
                    namesToBeRemoved = new List<string>();
                }
                return namesToBeRemoved;
            }
        }

    }
}
