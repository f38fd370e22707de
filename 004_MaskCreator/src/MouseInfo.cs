/*
 * Stores a starting point and a selected index that defaults to -1.
 */
using System.Drawing;

namespace MaskCreator {
    public class MouseInfo {
        public Point From;
        public int SelectedIndex = -1;
    }
}
