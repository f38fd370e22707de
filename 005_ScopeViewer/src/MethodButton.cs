using System;
using System.Reflection;
using System.Windows.Forms;

namespace ScopeViewer
{
    /// <summary>
    /// A readout entry for a method of the instrument, such as clearing its display. A click
    /// calls the method. The name is the item's path, so a readout panel holds one button a
    /// method.
    /// </summary>
    public class MethodButton : Button
    {
        public MethodButton(ItemInfo item)
        {
            ItemInfo = item;
            Name = item.Path;
            Text = item.DisplayName;
            UseVisualStyleBackColor = true;
        }

        public ItemInfo ItemInfo { get; private set; }

        protected override void OnClick(EventArgs e)
        {
            ((MethodInfo)ItemInfo.Info).Invoke(ItemInfo.Obj, null);
            base.OnClick(e);
        }
    }
}
