using System.Collections.Generic;
using System.Windows.Forms;

namespace CS8KSimpleRemote
{
    /// <summary>
    /// Shows a chosen set of a TabControl's pages. Bit i of the mask stands for the i-th page in
    /// the order the control first held them; hidden pages are kept so they can come back in place.
    /// </summary>
    public class TabPageManager
    {
        private readonly TabControl tabControl;
        private readonly List<TabPage> pages = new List<TabPage>();

        public TabPageManager(TabControl tabControl)
        {
            this.tabControl = tabControl;
            foreach (TabPage page in tabControl.TabPages)
            {
                pages.Add(page);
            }
        }

        public void ChangeTabPagesVisible(int visibleBits)
        {
            TabPage selected = tabControl.SelectedTab;
            int position = 0;
            for (int i = 0; i < pages.Count; ++i)
            {
                bool visible = (visibleBits & (1 << i)) != 0;
                bool shown = tabControl.TabPages.Contains(pages[i]);
                if (visible && !shown)
                {
                    tabControl.TabPages.Insert(position, pages[i]);
                }
                else if (!visible && shown)
                {
                    tabControl.TabPages.Remove(pages[i]);
                }
                if (visible)
                {
                    ++position;
                }
            }
            if (selected != null && tabControl.TabPages.Contains(selected))
            {
                tabControl.SelectedTab = selected;
            }
            // A page that comes back is still hidden from when it was taken out; the selected one
            // is shown again (through Control.Show: Mono's TabPage.Visible setter leaves it hidden).
            if (tabControl.SelectedTab != null)
            {
                tabControl.SelectedTab.Show();
            }
        }
    }
}
