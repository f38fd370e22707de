namespace Controller {

    using System;
    using System.Reflection;

    /// <summary>
    /// To hide the member in <see cref="System.ComponentModel.PropertyDescriptor"/> collections.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false)]
    internal class HiddenAttribute : Attribute {

        /// <summary>
        /// Assigns a hidden setting to the hidden attribute.
        /// </summary>
        internal HiddenAttribute() : this(true) {
        }

        /// <summary>
        /// Assigns the given hidden setting; false shows again a member that the base class hides.
        /// </summary>
        internal HiddenAttribute(bool hide) {
            this.Hide = hide;
        }

        /// <summary>
        /// Get hide flag.
        /// </summary>
        internal bool Hide { get; private set; }

        /// <summary>
        /// Analyzes whether it is specified the hidden attribute and hidden.
        /// </summary>
        /// <param name="member">Target member to analyze.</param>
        /// <returns>True, if the hidden attribute is specified and hidden member, otherwise false.</returns>
        internal static bool IsHidden(MemberInfo member) {
            // Members without the attribute are treated as visible.
            return System.Attribute.GetCustomAttribute(member, typeof(HiddenAttribute)) is HiddenAttribute attribute && attribute.Hide;
        }
    }
}
