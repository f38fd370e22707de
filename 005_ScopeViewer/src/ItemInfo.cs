/*
 * Binds UI items to members reached by reflection from a root object. GetItemInfo turns a path of
 * the form "Group,Name", where Group is a backslash-separated chain of property names, into an
 * ItemInfo holding the owning object and the property or method found; ItemInfo.Path rebuilds the
 * same form. For properties, ToString reads the current value and formats it with value info from
 * AttributeUtil and enum display names from EnumAttribute. DropDownItem pairs enum values with
 * display names for lists, and DragItemInfo carries a member's type, name and group with a root
 * setup object.
 */
using Controller;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace ScopeViewer
{
    public class DropDownItem
    {
        public DropDownItem(string name, Enum value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public Enum Value { get; private set; }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Returns -1 when no item's value equals the given one.
        /// </summary>
        public static int FindIndex(DropDownItem[] array, Enum value)
        {
            return Array.FindIndex(array, item => item.Value.Equals(value));
        }

        /// <summary>
        /// Matches the display name exactly; if no item has it, Array.Find yields null and reading
        /// Value throws.
        /// </summary>
        public static Enum ToValue(DropDownItem[] array, string name)
        {
            return Array.Find(array, item => item.Name.Equals(name)).Value;
        }

        /// <summary>
        /// names is matched to Enum.GetValues by position, and skipped names still advance i so
        /// later names keep their values, e.g. names A, B, C with B removed give A with values[0]
        /// and C with values[2].
        /// </summary>
        public static DropDownItem[] GetItems(Type enumType, string[] names)
        {
            Array values = Enum.GetValues(enumType);
            List<DropDownItem> items = new List<DropDownItem>();
            int i = 0;
            foreach (string name in names)
            {
                if (!EnumAttribute.NamesToBeRemoved.Contains(name))
                {
                    items.Add(new DropDownItem(name, values.GetValue(i) as Enum));
                }
                i++;
            }
            return items.ToArray();
        }
    }

    public class ItemInfo
    {
        /// <summary>
        /// PathSeparator splits the group into a chain of property names; PropertySeparator sits
        /// between the group and the member name.
        /// </summary>
        public static readonly char PathSeparator = '\\';
        public static readonly char PropertySeparator = ',';

        public ItemInfo(object obj, MemberInfo info, string group)
        {
            Obj = obj;
            Info = info;
            Group = group;
            DisplayName = AttributeUtil.GetDisplayName(Obj, Info);
        }

        public object Obj { get; private set; }

        public MemberInfo Info { get; private set; }

        public string Group { get; private set; }

        public string DisplayName { get; private set; }

        public string Path
        {
            // E.g. group "Setup\Scope" and member "Gain" give "Setup\Scope,Gain", the form
            // GetItemInfo parses.
            get { return string.Join(PropertySeparator.ToString(), new[] { Group, Info.Name }); }
        }

        public override string ToString()
        {
            if (Info.MemberType == MemberTypes.Property)
            {
                return GetString(this);
            }
            return base.ToString();
        }

        static string GetString(ItemInfo info)
        {
            object obj = info.Obj;
            PropertyInfo propertyInfo = (PropertyInfo)info.Info;
            string valueString = null;
            object value = propertyInfo.GetValue(obj, null);
            Type type = value.GetType();
            string unit;
            int decimals;
            decimal min;
            bool commaUse;
            int sizeComma;
            bool stringIsNumber;
            bool expo;
            int minSizeE;
            decimal[] minGroupS;
            int[] lenGroupS;
            AttributeUtil.GetValueInfo(propertyInfo, out unit, out decimals, out min, out commaUse, out sizeComma, out stringIsNumber, out expo, out minSizeE, out minGroupS, out lenGroupS);

            // ISetup values give an empty string, so no unit is appended either.
            if (type.GetInterface("ISetup") != null)
            {
                valueString = string.Empty; //Do not display anything.
            }
            else if (type.BaseType == typeof(Enum))
            {
                Enum baseValue = (Enum)value;
                string[] displayNames = EnumAttribute.GetDisplayNames(type);
                if (displayNames != null)
                {
                    // Display names are indexed by the position of the value's name in
                    // Enum.GetNames.
                    int valueIndex = Array.IndexOf(Enum.GetNames(type), Enum.GetName(type, baseValue));
                    valueString = displayNames[valueIndex];
                }
                else
                {
                    valueString = baseValue.ToString();
                }
            }
            else if (value.GetType() == typeof(decimal))
            {
                decimal baseValue = (decimal)value;
                // expo selects exponent formatting using minSizeE and the group arrays; otherwise
                // fixed decimals and the comma settings are used.
                if (expo)
                {
                    valueString = Controller.Convert.ToStringE(baseValue, min, minSizeE, minGroupS, lenGroupS);
                }
                else
                {
                    valueString = Controller.Convert.ToString(baseValue, decimals, min, commaUse, sizeComma);
                }
            }
            else if (value != null && value.GetType() == typeof(string) && stringIsNumber)
            {
                decimal baseValue = default(decimal);
                string strValue = value as string;
                // The pattern always matches: an optional leading < or > goes to InequalitySign
                // and the rest to Value. E.g. "<0.5" parses 0.5 in the current culture, formats
                // it, and yields "< " followed by the formatted number; if parsing fails,
                // valueString stays null and the result is empty.
                Regex regex = new Regex(@"(?<InequalitySign>[<>]?)(?<Value>.*)");
                Match match = regex.Match(strValue);
                if (match.Success && decimal.TryParse(match.Groups["Value"].Value, NumberStyles.Any, CultureInfo.CurrentCulture, out baseValue))
                {
                    string resultLongValue;
                    if (expo)
                    {
                        resultLongValue = Controller.Convert.ToStringE(baseValue, min, minSizeE, minGroupS, lenGroupS);
                    }
                    else
                    {
                        resultLongValue = Controller.Convert.ToString(baseValue, decimals, min, commaUse, sizeComma);
                    }

                    valueString = string.Format("{0} {1}", match.Groups["InequalitySign"].Value,
                        resultLongValue);
                }
            }
            else
            {
                valueString = value.ToString();
            }

            if (!string.IsNullOrEmpty(valueString))
            {
                // The unit is appended directly, with no separator.
                return string.Format("{0}{1}", valueString, unit);
            }
            return string.Empty;
        }

        internal static ItemInfo GetItemInfo(object obj, string fullPath)
        {
            // Parts after the second are ignored; fewer than two parts means there is no member
            // name.
            string[] fullPaths = fullPath.Split(PropertySeparator);
            if (fullPaths.Length < 2)
            {
                return null;
            }
            string group = fullPaths[0];
            string name = fullPaths[1];
            // An empty group means the member is looked up on obj itself.
            string[] paths = string.IsNullOrEmpty(group) ? new string[0] : group.Split(PathSeparator);
            PropertyInfo propertyInfo = null;

            Type type = obj.GetType();
            try
            {
                // Each step replaces obj with the property's value, so a missing property or a
                // null value anywhere along the chain ends the lookup with null.
                for (int i = 0; i < paths.Length; i++)
                {
                    propertyInfo = type.GetProperty(paths[i]);
                    if (propertyInfo == null)
                    {
                        return null;
                    }

                    obj = propertyInfo.GetValue(obj, null);
                    if (obj == null)
                    {
                        return null;
                    }

                    type = obj.GetType();
                }

                MemberInfo member = type.GetProperty(name);
                if (member == null)
                {
                    // A name that is not a property is tried as a method.
                    member = type.GetMethod(name);
                }

                if (member != null && obj != null)
                {
                    PropertyInfo memberPropertyInfo = member as PropertyInfo;
                    // A property whose current value is null is treated as not found.
                    if (memberPropertyInfo != null && memberPropertyInfo.GetValue(obj, null) == null)
                    {
                        return null;
                    }

                    return new ItemInfo(obj, member, group);
                }

                return null;
            }
            catch (AmbiguousMatchException)
            {
                // An ambiguous name lookup yields null rather than propagating.
                return null;
            }
            catch (ArgumentNullException)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Keeps only the member's type, name and group, not the owning object, together with a root
    /// setup object; Path uses the same group,name form as ItemInfo.Path.
    /// </summary>
    public class DragItemInfo
    {
        public DragItemInfo(ItemInfo info, Controller.ISetup root)
        {
            MemberType = info.Info.MemberType;
            Name = info.Info.Name;
            Group = info.Group;
            Root = root;
        }

        public MemberTypes MemberType { get; private set; }

        public string Name { get; private set; }

        public string Group { get; private set; }

        public string Path
        {
            get { return string.Join(ItemInfo.PropertySeparator.ToString(), new[] { Group, Name }); }
        }

        public Controller.ISetup Root { get; private set; }
    }
}
