/*
 * Base for the instrument's setting groups. It keeps the owning instrument, typed as DS5600 for
 * the cached-setup readers, and the setup category its getters read from.
 */
using Controller.RemoteInterfaces;

namespace Controller.DS5600
{
    public class PropertyContainerDS5600 : PropertyContainer
    {
        public PropertyContainerDS5600(DS5600 instrument, string category)
            : base(instrument)
        {
            DSO = instrument;
            Category = category;
        }

        protected DS5600 DSO { get; private set; }
        protected string Category { get; private set; }
    }
}
