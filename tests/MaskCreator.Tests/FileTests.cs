/*
 * Checks the mask file and block formats end to end. Outlines are rasterized into per-column mask
 * areas, saved as a file or a block of BlockSize bytes, read back and compared. Blocks of the
 * wrong length, bad file names and the undo history limit are checked as well. Rasterize is the
 * shared helper that turns outline arrays into the column areas that Setup.Save and the assertions
 * read.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MaskCreator.Tests
{
    /// <summary>
    /// Tests in the settings collection run one at a time, since they share Settings.Default and
    /// the single thread that Ui runs forms on.
    /// </summary>
    [Collection("settings")]
    public class FileTests
    {
        /// <summary>
        /// Slot 0 is a triangle, slot 1 a four-point shape, slot 2 empty and slot 3 a single point,
        /// so the tests cover a normal outline, a wide one, no outline and a one-point one.
        /// </summary>
        private static readonly Point[][] Outlines =
        {
            new[] { new Point(0, 100), new Point(100, 100), new Point(100, 200) },
            new[] { new Point(200, 0), new Point(333, 17), new Point(480, 300), new Point(250, 512) },
            new Point[0],
            new[] { new Point(500, 400) },
        };

        private static MaskArea[] Rasterize(Point[][] outlines)
        {
            // There is one MaskArea per column index, and VectorSource i writes into slot i of
            // every column it covers, so areas[x][i] is mask i at column x.
            var areas = Enumerable.Range(0, Setup.Columns).Select(x => new MaskArea(x)).ToArray();
            for (int i = 0; i < outlines.Length; i++)
            {
                var source = new VectorSource(i);
                source.New(outlines[i], false);
                source.Rasterize(areas);
            }
            return areas;
        }

        [Fact]
        public void ASavedMaskOpensAsItWasDrawnAndSavesInPlace()
        {
            var path = Path.Combine(Path.GetTempPath(), "MaskCreatorTests.msk");
            Ui.Run(() =>
            {
                // With an empty path, the document is built from the given outlines rather than
                // read from a file.
                var drawn = MaskCreatorChildForm.CreateInstance(string.Empty, Outlines);
                Ui.Panel(drawn).Save(path);
                var opened = MaskCreatorChildForm.CreateInstance(path);
                Assert.Equal("MaskCreatorTests.msk", opened.Text);
                // The opened document must carry the same points, outline by outline, as the ones
                // it was drawn from.
                Assert.Equal(Outlines, Ui.Panel(opened).VectorSources.Select(s => s.Points));
                opened.Flip();
                // Save(false) writes back to the path the document was opened from, so reopening
                // below reads the flipped shape.
                Assert.True(opened.Save(false));
                var again = MaskCreatorChildForm.CreateInstance(path);
                Assert.Equal(Ui.Panel(opened).VectorSources.Select(s => s.Points), Ui.Panel(again).VectorSources.Select(s => s.Points));
                // A path that does not exist yields null rather than a form.
                Assert.Null(MaskCreatorChildForm.CreateInstance(path + ".missing"));
            });
            File.Delete(path);
        }

        [Fact]
        public void AnOutlineFillsTheColumnsItCovers()
        {
            var areas = Rasterize(Outlines);
            // The expected values equal 256 minus the outline's y. At x = 50 the triangle's edges
            // lie at y 100 and 150, giving Ymax 156 and Ymin 106; at x = 100 they reach 100 and
            // 200, giving 156 and 56.
            Assert.Equal(new[] { 156, 106 }, new[] { areas[50][0].Ymax, areas[50][0].Ymin });
            Assert.Equal(new[] { 156, 56 }, new[] { areas[100][0].Ymax, areas[100][0].Ymin });
            // Column 101 lies past the triangle's right edge, so slot 0 holds no range there.
            Assert.False(areas[101][0].IsValidY);
            // At x = 250 the shape spans from about y 6 on its top edge to y 512 at its lowest
            // point, giving 250 and -256.
            Assert.Equal(new[] { 250, -256 }, new[] { areas[250][1].Ymax, areas[250][1].Ymin });
            Assert.All(areas, a => Assert.False(a[2].IsValidY));
            // A single point yields a one-pixel range: 256 - 400 = -144 at both ends.
            Assert.Equal(new[] { -144, -144 }, new[] { areas[500][3].Ymax, areas[500][3].Ymin });
        }

        /// <summary>
        /// A block carries only the columns: read back, it is traced into outlines that give the
        /// same columns again, each mask in its own slot.
        /// </summary>
        [Fact]
        public void ABlockReadBackGivesTheSameColumns()
        {
            Setup.Save(out var block, Rasterize(Outlines), null);
            Assert.Equal(Setup.BlockSize, block.Length);
            Assert.True(Setup.Recall(block, out var points, out var n));
            // The count is 3 while slot 2 is still present and empty, so points is indexed by slot
            // rather than packed.
            Assert.Equal(3, n);
            Assert.Empty(points[2]);
            Setup.Save(out var again, Rasterize(points), null);
            Assert.Equal(block, again);
            // The traced triangle has 4 points, not the 3 it was drawn with; only the columns have
            // to match, not the points.
            Assert.Equal(4, points[0].Length);
        }

        [Theory]
        [InlineData(0)]
        [InlineData(Setup.BlockSize - 1)]
        [InlineData(Setup.BlockSize + 3)]
        public void RecallRefusesAShortBlockOrFile(int length)
        {
            // A block that is too short, or longer than BlockSize, is refused, and points is left
            // null.
            Assert.False(Setup.Recall(new byte[length], out var points, out _));
            Assert.Null(points);
        }

        [Fact]
        public void RecallRefusesAFileWhoseOutlineLengthReadsNegative()
        {
            // Every byte is 0xFF, so any signed integer read from this data is negative.
            var data = Enumerable.Repeat((byte)0xFF, 9000).ToArray();
            Assert.False(Setup.Recall(data, out var points, out _));
            Assert.Null(points);
        }

        [Theory]
        [InlineData(@"/home/user/MASK_01-a.msk", true)]
        [InlineData(@"mask.MSK", true)]
        [InlineData(@"my mask.msk", false)]
        [InlineData(@"mask.v2.msk", false)]
        [InlineData("マスク.msk", false)]
        public void TheFileNameCheckTakesPlainNamesOnly(string fileName, bool valid)
        {
            // A directory part and the extension's case are ignored, and letters, digits, '_' and
            // '-' pass; a space, a second dot or non-ASCII letters fail.
            Assert.Equal(valid, Setup.CheckFileName(fileName));
        }

        [Fact]
        public void HistoryKeepsAHundredStepsAndANewEditDropsTheRedoSteps()
        {
            var history = new History();
            // 101 items, one more than the history keeps.
            var items = Enumerable.Range(0, 101).Select(i => new FlipHistoryItem(i)).ToArray();
            foreach (var item in items)
            {
                history.Add(item);
            }
            // The 100 undo steps come back newest first, items 100 down to 1; items[0] was dropped
            // as the oldest.
            Assert.Equal(items.Skip(1).Reverse(), Enumerable.Range(0, 100).Select(i => history.GetUndoItem()));
            Assert.Null(history.GetUndoItem());
            // After everything is undone, redo starts from the oldest remaining step, items[1].
            Assert.Same(items[1], history.GetRedoItem());
            history.Add(items[0]);
            // An edit added after undoing clears every redo step.
            Assert.False(history.IsRedoItemsExist);
        }
    }
}
