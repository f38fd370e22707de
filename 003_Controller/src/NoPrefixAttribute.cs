namespace Controller {

    using System;

    /// <summary>
    /// <para>To show a real number with unit instead of SI prefix.</para>
    /// <para>
    /// To show the number of times the real number to represent the real-world units
    /// is configure the places parameters (number of decimal place).
    /// </para>
    /// <para>
    /// For example, voltage measurement, the unit displayed with the number of real
    /// actually put through a value to be passed as a constructor argument places.
    /// Places when displaying one, '[1]V', if two, '[0.01]V', if three, '[0.001]V'
    /// are prefixed will represent the voltage of.
    /// </para>
    /// <para>
    /// Actual time value.   Places -> Display.
    /// 1V                   1 -> 1V
    /// 90mV                 2 -> 0.09V
    /// 300mV(0.3V)          3 -> 0.3V
    /// 1000mV(1V)           3 -> 1V
    /// 1100mV(1.1V)         3 -> 1.1V
    /// </para>
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    internal class NoPrefixAttribute : Attribute {

        /// <summary>
        /// Default No-Unit.
        /// </summary>
        internal static readonly bool DefaultValue = false;

        /// <summary>
        /// Default places(number of decimal place).
        /// </summary>
        internal static readonly int DefaultPlacesValue = 1;

        /// <summary>
        /// Assigns No-Unit with a default places(number of decimal place).
        /// </summary>
        internal NoPrefixAttribute()
            : this(DefaultPlacesValue) {
        }

        /// <summary>
        /// Assigns No-Unit with a specified places(number of decimal place).
        /// </summary>
        /// <param name="places">placees(number of decimal place).</param>
        internal NoPrefixAttribute(int places) {
            // Places counts decimal places of the real-world value; e.g. places 3 shows 300 mV as
            // 0.3V.
            this.NoPrefix = true;
            this.Places = places;
        }

        internal bool NoPrefix { get; private set; }

        internal int Places { get; private set; }
    }
}
