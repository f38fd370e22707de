using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security;
using System.Text.RegularExpressions;

namespace MaskCreator
{
    /// <summary>
    /// The mask block the instrument takes with DMSK and returns to DMSK?, and the mask file.
    /// Block: for each column x = 0..500, for each of the four masks, Ymin then Ymax as 16-bit
    /// little-endian integers (8016 bytes). File: the block, then for each of the four masks the
    /// number of outline points (16-bit) and each point's x and y (16-bit each).
    /// </summary>
    internal static class Setup
    {
        public static readonly string MaskCreatorExtension = ".msk";

        public const int Columns = MaskCreatorPanel.MaskWidth + 1;
        public const int Masks = 4;
        public const int BlockSize = Columns * Masks * 4;

        private static readonly Regex fileNameRegex = new Regex(@"^[0-9A-Za-z_\-]+$");

        /// <summary>
        /// Encodes the masks, followed by the outlines when points is not null.
        /// </summary>
        public static bool Save(out byte[] data, MaskArea[] areas, Point[][] points)
        {
            data = null;
            if (areas == null || areas.Length != Columns)
            {
                return false;
            }
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                foreach (var area in areas)
                {
                    for (int i = 0; i < Masks; i++)
                    {
                        writer.Write((short)area[i].Ymin);
                        writer.Write((short)area[i].Ymax);
                    }
                }
                if (points != null)
                {
                    for (int i = 0; i < Masks; i++)
                    {
                        writer.Write((short)points[i].Length);
                        foreach (var point in points[i])
                        {
                            writer.Write((short)point.X);
                            writer.Write((short)point.Y);
                        }
                    }
                }
                writer.Flush();
                data = stream.ToArray();
            }
            return true;
        }

        public static bool Recall(string fileName, out Point[][] points, out int n)
        {
            points = null;
            n = 0;
            try
            {
                return Recall(File.ReadAllBytes(fileName), out points, out n);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException ||
                e is ArgumentException || e is NotSupportedException || e is SecurityException)
            {
                return false;
            }
        }

        /// <summary>
        /// Decodes a block or a file into one outline per mask; n is the number of masks that hold
        /// points. A block without outlines is traced from its columns (see Swap).
        /// </summary>
        public static bool Recall(byte[] data, out Point[][] points, out int n)
        {
            points = null;
            n = 0;
            if (data == null || data.Length < BlockSize)
            {
                return false;
            }
            using (var reader = new BinaryReader(new MemoryStream(data)))
            {
                var areas = new MaskArea[Columns];
                for (int x = 0; x < Columns; x++)
                {
                    areas[x] = new MaskArea(x);
                    for (int i = 0; i < Masks; i++)
                    {
                        areas[x][i].Ymin = reader.ReadInt16();
                        areas[x][i].Ymax = reader.ReadInt16();
                    }
                }
                if (data.Length == BlockSize)
                {
                    Swap(areas, out points);
                }
                else
                {
                    try
                    {
                        points = new Point[Masks][];
                        for (int i = 0; i < Masks; i++)
                        {
                            points[i] = new Point[reader.ReadInt16()];
                            for (int k = 0; k < points[i].Length; k++)
                            {
                                points[i][k] = new Point(reader.ReadInt16(), reader.ReadInt16());
                            }
                        }
                    }
                    catch (Exception e) when (e is EndOfStreamException || e is OverflowException)
                    {
                        points = null;
                        return false;
                    }
                }
            }
            n = points.Count(p => p.Length > 0);
            return true;
        }

        /// <summary>
        /// The instrument stores files under plain names: letters, digits, '_' and '-'.
        /// </summary>
        public static bool CheckFileName(string fileName)
        {
            return fileNameRegex.IsMatch(Path.GetFileNameWithoutExtension(fileName));
        }

        /// <summary>
        /// Traces each mask's columns into an outline (upper edge left to right, lower edge back),
        /// keeping only the points that the columns need; a mask without columns gets no points.
        /// </summary>
        public static void Swap(MaskArea[] areas, out Point[][] points)
        {
            points = new Point[Masks][];
            for (int i = 0; i < Masks; i++)
            {
                var valid = areas.Where(a => a[i].IsValidY).ToList();
                var upper = valid.Select(a => new Point(a.X, MaskPoint.MaskYConv(a[i].Ymax)));
                var lower = valid.Select(a => new Point(a.X, MaskPoint.MaskYConv(a[i].Ymin))).Reverse();
                points[i] = Simplify(upper.ToList()).Concat(Simplify(lower.ToList())).ToArray();
            }
        }

        /// <summary>
        /// Drops each point that the line between the kept points on either side passes through
        /// once rounded, so the chain still rasterizes to the same columns.
        /// </summary>
        private static IEnumerable<Point> Simplify(List<Point> chain)
        {
            if (chain.Count == 0)
            {
                yield break;
            }
            yield return chain[0];
            int a = 0;
            while (a < chain.Count - 1)
            {
                int b = a + 1;
                while (b + 1 < chain.Count &&
                    Enumerable.Range(a + 1, b - a).All(k => VectorSource.Interpolate(chain[a], chain[b + 1], chain[k].X) == chain[k].Y))
                {
                    b++;
                }
                yield return chain[b];
                a = b;
            }
        }
    }
}
