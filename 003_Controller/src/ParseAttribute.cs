namespace Controller {

    using System;

    /// <summary>
    /// To indicate whether to take the SI prefix.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    internal class ParseAttribute : Attribute {

        /// <summary>
        /// Default parse.
        /// </summary>
        internal static readonly bool DefaultValue;

        /// <summary>
        /// Make from the SI prefix.
        /// </summary>
        internal ParseAttribute() {
            this.Value = true;
        }

        /// <summary>
        /// Acquires setting on whether to take from the SI prefix.
        /// </summary>
        internal bool Value { get; private set; }
    }
}
