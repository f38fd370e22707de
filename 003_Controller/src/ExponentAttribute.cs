namespace Controller {

    using System;

    /// <summary>
    /// Shows the value in exponent form, such as "2.00e+0".
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    internal class ExponentAttribute : Attribute {

        /// <param name="min1">From this size on, the mantissa has length1 decimals.</param>
        /// <param name="min2">From this size on, the mantissa has length2 decimals.</param>
        /// <param name="minSize">Values below 10 to this power show as 0.</param>
        /// <param name="length1">Mantissa decimals from min1 on (and below it).</param>
        /// <param name="length2">Mantissa decimals from min2 on.</param>
        internal ExponentAttribute(double min1, double min2, int minSize, int length1, int length2) {
            this.MinSize = minSize;
            this.MinGroups = new[] { (decimal)min1, (decimal)min2 };
            this.LengthGroups = new[] { length1, length2 };
        }

        internal int MinSize { get; private set; }

        internal decimal[] MinGroups { get; private set; }

        internal int[] LengthGroups { get; private set; }
    }
}
