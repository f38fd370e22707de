/*
 * Drives MaskCreatorForm to open a new document, then creates and edits masks through menu clicks
 * and mouse events. Each test compares the document's mask data, saved to bytes, before and after.
 * Grid spacing and snapping are set in Settings.Default first, because a new document takes them
 * from there. Being in the "settings" collection stops xUnit from running these tests in parallel
 * with the others in it that change the same Settings.Default.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MaskCreator.Properties;
using Xunit;

namespace MaskCreator.Tests
{
    [Collection("settings")]
    public class EditingTests
    {
        /// <summary>
        /// Saving MaskAreas to bytes lets a test check byte for byte whether an edit changed the
        /// document and whether Undo and Redo restore it.
        /// </summary>
        private static byte[] Block(MaskCreatorChildForm child)
        {
            Setup.Save(out var data, child.MaskAreas, null);
            return data;
        }

        /// <summary>
        /// A document with one mask placed at (100, 100) (20 x 32 on the 10 x 16 grid), edited
        /// from the Edit menu and the mouse; the edit changes the mask, Undo gives the mask back
        /// and Redo the edit.
        /// </summary>
        [Theory]
        [InlineData("Add Point")]
        [InlineData("Move")]
        [InlineData("Select All")]
        [InlineData("Delete")]
        [InlineData("Cut")]
        [InlineData("Paste")]
        [InlineData("Add Mask")]
        [InlineData("Flip")]
        public void AnEditChangesTheMaskAndUndoRedoFollowIt(string edit)
        {
            Settings.Default.MinorGridSpacing = new Size(10, 16);
            // With snapping off, the mask is placed exactly at the clicked point. Its corners are
            // (90, 84), (110, 84), (110, 116) and (90, 116): 20 x 32, twice the 10 x 16 spacing.
            Settings.Default.SnapToMinorGrid = false;
            Ui.Run(() =>
            {
                var main = new MaskCreatorForm();
                main.Show();
                Ui.Click(main, "File", "New");
                var child = (MaskCreatorChildForm)main.MdiChildren.Single();
                var panel = Ui.Panel(child);
                Ui.Click(main, "Edit", "Add Mask");
                Ui.Mouse(panel, "OnMouseDown", new Point(100, 100), MouseButtons.Left);
                var before = Block(child);
                switch (edit)
                {
                    case "Add Point":
                        Ui.Click(main, "Edit", "Add Point");
                        Ui.Mouse(panel, "OnMouseDown", new Point(60, 100), MouseButtons.Left);
                        // The point added at (60, 100) turns the four corners into five points.
                        Assert.Equal(5, child.SelectedVectorSource.Count);
                        break;
                    case "Move":
                        // This drags the corner at (110, 84) to (150, 40).
                        Ui.Drag(panel, new Point(110, 84), new Point(150, 40));
                        Assert.Contains(new Point(150, 40), child.SelectedVectorSource.Points);
                        break;
                    case "Select All":
                        Ui.Click(main, "Edit", "Select All");
                        Ui.Drag(panel, new Point(90, 84), new Point(190, 284));
                        // With everything selected, the drag moves the whole mask by (100, 200),
                        // so the corner (110, 116) ends at (210, 316).
                        Assert.Contains(new Point(210, 316), child.SelectedVectorSource.Points);
                        break;
                    case "Delete":
                        // Clicking the corner (110, 84) selects it, so Delete leaves three points.
                        Ui.Mouse(panel, "OnMouseDown", new Point(110, 84), MouseButtons.Left);
                        Ui.Click(main, "Edit", "Delete");
                        Assert.Equal(3, child.SelectedVectorSource.Count);
                        break;
                    case "Cut":
                        Ui.Click(main, "Edit", "Cut");
                        // After Cut, every mask area's first entry reads as not valid in Y.
                        Assert.All(child.MaskAreas, a => Assert.False(a[0].IsValidY));
                        break;
                    case "Paste":
                        Ui.Click(main, "Edit", "Copy");
                        Ui.Click(main, "Edit", "Paste");
                        // The pasted copy becomes mask 1, with the same points as mask 0.
                        Assert.Equal(1, child.SelectedVectorSource.MaskIndex);
                        Assert.Equal(panel.VectorSources[0].Points, child.SelectedVectorSource.Points);
                        break;
                    case "Add Mask":
                        Ui.Click(main, "Edit", "Add Mask");
                        Ui.Mouse(panel, "OnMouseDown", new Point(300, 300), MouseButtons.Left);
                        Assert.Equal(-28, child.MaskAreas[300][1].Ymax);
                        break;
                    case "Flip":
                        Ui.Click(main, "Edit", "Flip");
                        // The expected Ys are 512 minus the corners' 84 and 116.
                        Assert.Equal(new[] { 428, 428, 396, 396 }, panel.VectorSources[0].Points.Select(p => p.Y));
                        break;
                }
                var after = Block(child);
                // The edit must change the bytes. Undo must bring back the earlier bytes exactly,
                // and Redo the edited ones.
                Assert.NotEqual(before, after);
                Ui.Click(main, "Edit", "Undo");
                Assert.Equal(before, Block(child));
                Ui.Click(main, "Edit", "Redo");
                Assert.Equal(after, Block(child));
                Ui.Exit(main);
            });
        }

        [Fact]
        public void TheGridSettingsReachTheDocumentAndSnapNewPoints()
        {
            Settings.Default.ShowMinorGrid = false;
            Settings.Default.SnapToMinorGrid = false;
            Settings.Default.MinorGridSpacing = new Size(10, 16);
            Ui.Run(() =>
            {
                var main = new MaskCreatorForm();
                main.Show();
                Ui.Click(main, "File", "New");
                var child = (MaskCreatorChildForm)main.MdiChildren.Single();
                Ui.Click(main, "View", "Show Minor Grid");
                Ui.Click(main, "View", "Snap to Minor Grid");
                // The spacing is chosen from the submenu item named "25 x 32".
                Ui.Click(main, "View", "Minor Grid Spacing", "25 x 32");
                Assert.True(child.ShowMinorGrid);
                Assert.True(child.SnapToMinorGrid);
                Assert.Equal(new Size(25, 32), child.MinorGridSpacing);
                Ui.Click(main, "Edit", "Add Mask");
                Ui.Mouse(Ui.Panel(child), "OnMouseDown", new Point(110, 70), MouseButtons.Left);
                // With snapping on the 25 x 32 grid, the click at (110, 70) goes to (100, 64): 110
                // is nearer 100 than 125, and 70 is nearer 64 than 96. The mask around it is twice
                // the spacing, 50 x 64.
                Assert.Equal(new[] { new Point(75, 32), new Point(125, 32), new Point(125, 96), new Point(75, 96) },
                    child.SelectedVectorSource.Points);
                Ui.Exit(main);
            });
            // The menu choices are expected to be written back to Settings.Default, so the shared
            // settings are reset afterwards for the other tests in the collection.
            Assert.True(Settings.Default.ShowMinorGrid);
            Settings.Default.ShowMinorGrid = false;
            Settings.Default.SnapToMinorGrid = false;
            Settings.Default.MinorGridSpacing = new Size(10, 16);
        }
    }
}
