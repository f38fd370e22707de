using System.Drawing;

namespace MaskCreator
{
    /// <summary>
    /// One vertex of a mask outline, in panel coordinates (x 0..500 from the left, y 0..512 from
    /// the top). History items keep the instances, so an undo moves the same vertex back.
    /// </summary>
    public class VectorPoint
    {
        public VectorPoint(Point location)
        {
            Location = location;
        }

        public Point Location { get; set; }
        public bool Selected { get; set; }
    }
}
