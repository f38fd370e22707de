namespace Controller {

    using System;

    /// <summary>
    /// To display with unit string.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    internal class UnitAttribute : Attribute {

        /// <summary>
        /// Default unit to be displayed.
        /// </summary>
        internal static readonly string DefaultUnit = string.Empty;

        /// <summary>
        /// Assigns a specified unit to the unit information attribute.
        /// </summary>
        /// <param name="unit">Unit.</param>
        internal UnitAttribute(string unit) {
            this.Unit = unit;
        }

        /// <summary>
        /// Unit string.
        /// </summary>
        internal string Unit { get; private set; }
    }
}
