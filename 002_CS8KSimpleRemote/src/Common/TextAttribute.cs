using System;

namespace Common
{
    /// <summary>
    /// The text shown for an enum member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TextAttribute : Attribute
    {
        public TextAttribute(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }
    }

    /// <summary>
    /// The parameter sent to the instrument for an enum member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ParameterAttribute : Attribute
    {
        public ParameterAttribute(string parameter)
        {
            Parameter = parameter;
        }

        public string Parameter { get; private set; }
    }
}
