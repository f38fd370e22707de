namespace Controller {
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Returns the specified type of attribute information to 
    /// <see cref="UnitAttribute"/>
    /// <see cref="DigitAttribute"/>
    /// <see cref="MagnificationAttribute"/>
    /// <see cref="NoPrefixAttribute"/>
    /// <see cref="ParseAttribute"/>
    /// from the member.
    /// </summary>
    internal static class AttributeUtil {

        /// <summary>
        /// Get value information.
        /// </summary>
        /// <param name="property">Target property.</param>
        /// <param name="unit">Unit to display. <see href="UnitAttribute.DefaultUnit" /></param>
        /// <param name="digit">Displayed as significant digits. <see href="DigitAttribute.DefaultDigit" /></param>
        /// <param name="mag">Displayed multiplication. <see href="MagnificationAttribute.DefaultValue" /></param>
        /// <param name="noPrefix">True if it can not handle SI Prefix. <see href="NoPrefixAttribute.DefaultValue" /></param>
        /// <param name="places">Decimal digits. <see href="NoPrefixAttribute.DefaultPlacesValue" /></param>
        /// <param name="parse">True if it can parse a value with SI prefix. <see href="ParseAttribute.DefaultValue" /></param>
        internal static void GetValueInfo(System.Reflection.PropertyInfo property, out string unit, out int digit, out decimal mag, out bool noPrefix, out int places, out bool parse) {
            // All attributes are read and matched by type; the defaults below stand when a type is
            // absent.
            var atts = System.Attribute.GetCustomAttributes(property, typeof(Attribute));
            unit = UnitAttribute.DefaultUnit;
            digit = DigitAttribute.DefaultDigit;
            mag = MagnificationAttribute.DefaultValue;
            noPrefix = NoPrefixAttribute.DefaultValue;
            places = NoPrefixAttribute.DefaultPlacesValue;
            parse = ParseAttribute.DefaultValue;
            foreach (var att in atts) {
                if (att is UnitAttribute) {
                    unit = (att as UnitAttribute).Unit;
                } else if (att is DigitAttribute) {
                    digit = (att as DigitAttribute).Digit;
                } else if (att is MagnificationAttribute) {
                    mag = (att as MagnificationAttribute).Value;
                } else if (att is NoPrefixAttribute) {
                    noPrefix = (att as NoPrefixAttribute).NoPrefix;
                    places = (att as NoPrefixAttribute).Places;
                } else if (att is ParseAttribute) {
                    // The presence of ParseAttribute sets true directly; without it the flag stays
                    // at its default false.
                    parse = true;
                }
            }
        }

        /// <summary>
        /// Get value information, with the exponent form of <see cref="ExponentAttribute"/>.
        /// </summary>
        /// <param name="expo">True if the value is shown in exponent form.</param>
        /// <param name="minSizeE">Values below 10 to this power show as 0.</param>
        /// <param name="minGroupS">Sizes from which on the mantissa has the matching length.</param>
        /// <param name="lenGroupS">Mantissa decimals of each size group.</param>
        internal static void GetValueInfo(System.Reflection.PropertyInfo property, out string unit, out int digit, out decimal mag, out bool noPrefix, out int places, out bool parse,
            out bool expo, out int minSizeE, out decimal[] minGroupS, out int[] lenGroupS) {
            GetValueInfo(property, out unit, out digit, out mag, out noPrefix, out places, out parse);
            var exponent = System.Attribute.GetCustomAttribute(property, typeof(ExponentAttribute)) as ExponentAttribute;
            expo = exponent != null;
            minSizeE = expo ? exponent.MinSize : 0;
            minGroupS = expo ? exponent.MinGroups : new decimal[0];
            lenGroupS = expo ? exponent.LengthGroups : new int[0];
        }

        /// <summary>
        /// Obtain a display name.
        /// </summary>
        /// <param name="obj">Target object.</param>
        /// <param name="info">Target members.</param>
        /// <returns>If the member has a DisplayAttribute, it returns the display name, otherwise the member name.</returns>
        internal static string GetDisplayName(object obj, System.Reflection.MemberInfo info) {
            string result;
            // TypeDescriptor lets a DisplayName attribute rename the member; the name search is
            // case-sensitive.
            var descriptor = TypeDescriptor.GetProperties(obj).Find(info.Name, false);
            if (descriptor != null) {
                result = descriptor.DisplayName;
            } else {
                result = info.Name;
            }
            return result;
        }
    }
}
