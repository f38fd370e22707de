/*
 * Holds four MaskPoint objects, each built from the same x, and reads them by index. Clear calls
 * ClearY on each of them.
 */
namespace MaskCreator {
    public class MaskArea {
        MaskPoint[] maskArea;

        public MaskArea(int x) {
            X = x;
            maskArea = new[] { new MaskPoint(x), new MaskPoint(x), new MaskPoint(x), new MaskPoint(x) };
        }
        public MaskPoint this[int index] {
            get {
                // Only the upper bound is checked, so an index of four or more returns null
                // instead of throwing, while a negative index still throws.
                if (index < Length) {
                    return maskArea[index];
                } else {
                    return null;
                }
            }
        }

        public int X { get; private set; }
        public int Length {
            get { return maskArea.Length; }
        }
        public void Clear() {
            for (int i = 0; i < Length; i++) {
                this[i].ClearY();
            }
        }
    }
}
