namespace Controller {

    using System;

    /// <summary>
    /// <para>
    /// When the magnification is set to this attribute,
    /// 'Value * magnification' or 'Value / magnification' will be referred to Target.</para>
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    internal class MagnificationAttribute : Attribute {

        /// <summary>
        /// Default magnification.
        /// </summary>
        internal static readonly decimal DefaultValue = decimal.One;

        /// <summary>
        /// Assigns a specified magnification.
        /// </summary>
        /// <param name="value">Magnification.</param>
        internal MagnificationAttribute(int value) {
            // Only whole-number magnifications can be given, since the int is widened to decimal.
            this.Value = value;
        }

        /// <summary>
        /// Magnification.
        /// </summary>
        internal decimal Value { get; private set; }
    }
}
