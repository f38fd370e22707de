namespace Controller {

    using System;
    using System.Reflection;

    /// <summary>
    /// To indicate the possibility of editing the user to the member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false)]
    internal class EditableAttribute : Attribute {

        /// <summary>
        /// Assigns a editable setting to the editable attribute.
        /// </summary>
        internal EditableAttribute() {
            // Editable is set only here, so any member carrying the attribute reports true.
            this.Editable = true;
        }

        /// <summary>
        /// Get editable flag(May be changed by the user).
        /// </summary>
        internal bool Editable { get; private set; }

        /// <summary>
        /// Analyzes whether it is specified the editable attribute and editable.
        /// </summary>
        /// <param name="member">Target member to analyze.</param>
        /// <returns>True, if the editable attribute is specified and editable member, otherwise false.</returns>
        internal static bool GetEditable(MemberInfo member) {
            // Members without the attribute are treated as read-only.
            return GetCustomAttribute(member, typeof(EditableAttribute)) is EditableAttribute attribute && attribute.Editable;
        }
    }
}
