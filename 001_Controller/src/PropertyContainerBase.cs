using System.Reflection;

namespace Controller
{
    /// <summary>
    /// Base of the instruments and their groups of settings.
    /// </summary>
    public class PropertyContainerBase
    {
        /// <summary>
        /// Copies this object's values into an offline setup: each public property of the setup
        /// that this object has by the same name. A group of settings (a setup value that is itself
        /// an ISetup) is filled from the group of the same name here, one level down.
        /// </summary>
        public virtual bool GetSetup(ISetup setup)
        {
            if (setup == null)
            {
                return false;
            }
            foreach (PropertyInfo target in setup.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                PropertyInfo source = GetProperty(GetType(), target.Name);
                if (source == null || !source.CanRead || !target.CanRead || target.GetIndexParameters().Length != 0)
                {
                    continue;
                }
                object value = source.GetValue(this, null);
                ISetup group = target.GetValue(setup, null) as ISetup;
                if (group != null && value is PropertyContainerBase)
                {
                    if (!((PropertyContainerBase)value).GetSetup(group))
                    {
                        return false;
                    }
                }
                else if (target.GetSetMethod() != null && (value == null || target.PropertyType.IsInstanceOfType(value)))
                {
                    target.SetValue(setup, value, null);
                }
            }
            return true;
        }

        /// <summary>
        /// The most derived public property of that name (a property hidden with new is found once).
        /// </summary>
        private static PropertyInfo GetProperty(global::System.Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null)
                {
                    return property;
                }
            }
            return null;
        }
    }
}
