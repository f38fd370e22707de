/*
 * Reads the attributes on enum members by reflection. GetEnumParameterString gives the parameter
 * text of a member. EnumEntity<T> wraps one enum value for data binding and exposes the value's
 * position among the members and its shown text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Common
{
    public static class EnumEx
    {
        /// <summary>
        /// The ParameterAttribute text of a member, or its name when it has none.
        /// </summary>
        public static string GetEnumParameterString(Enum value)
        {
            // For a number that matches no member, or for combined flags such as "A, B", ToString
            // is no field name, so field is null and that string is returned.
            FieldInfo field = value.GetType().GetField(value.ToString());
            ParameterAttribute attr = field == null ? null : (ParameterAttribute)Attribute.GetCustomAttribute(field, typeof(ParameterAttribute));
            return attr == null ? value.ToString() : attr.Parameter;
        }
    }

    /// <summary>
    /// One value of an enum, for binding: Names lists the TextAttribute texts of the members in
    /// declaration order, and ListIndex is the position of Value in that list.
    /// </summary>
    public class EnumEntity<T> : INotifyPropertyChanged where T : struct
    {
        /// <summary>
        /// The public static fields of an enum are its members, and the instance field that holds
        /// the underlying value is left out.
        /// </summary>
        private static readonly FieldInfo[] fields = typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static);
        /// <summary>
        /// values and names are built from the same fields array, so index i in both refers to the
        /// same member.
        /// </summary>
        private static readonly List<T> values = fields.Select(f => (T)f.GetValue(null)).ToList();
        private static readonly List<string> names = fields.Select(f =>
        {
            TextAttribute attr = (TextAttribute)Attribute.GetCustomAttribute(f, typeof(TextAttribute));
            return attr == null ? f.Name : attr.Text;
        }).ToList();

        private T value;

        public EnumEntity(T value)
        {
            this.value = value;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public static List<string> Names
        {
            get { return names; }
        }

        public T Value
        {
            get { return value; }
            set
            {
                if (!EqualityComparer<T>.Default.Equals(this.value, value))
                {
                    this.value = value;
                    // Events fire only on a real change; ListIndex depends on Value, so both are
                    // raised.
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs("Value"));
                        PropertyChanged(this, new PropertyChangedEventArgs("ListIndex"));
                    }
                }
            }
        }

        public string Text
        {
            get { return names[ListIndex]; }
        }

        public int ListIndex
        {
            // IndexOf finds the first equal member. If two members share a value, the index of the
            // first is returned, and Text shows the first member's text. The index is -1 for a
            // value that matches no member.
            get { return values.IndexOf(value); }
            set
            {
                // An index out of range is ignored: Value stays the same and no event fires.
                if (0 <= value && value < values.Count)
                {
                    Value = values[value];
                }
            }
        }
    }
}
