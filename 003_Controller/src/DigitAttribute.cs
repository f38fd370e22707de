namespace Controller {

    using System;

    /// <summary>
    /// To display with the specified number of digits.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    internal class DigitAttribute : Attribute {

        /// <summary>
        /// Default digit.
        /// </summary>
        internal static readonly int DefaultDigit = 4;

        /// <summary>
        /// Assigns a specified digit to the digit attribute.
        /// </summary>
        /// <param name="digit">Digit to be displaying significant.</param>
        internal DigitAttribute(int digit) {
            // Not range-checked; the value is stored as given.
            this.Digit = digit;
        }

        /// <summary>
        /// Digit to be significant.
        /// </summary>
        internal int Digit { get; private set; }
    }
}
