/*
 * Exercises DrawingData, PointDataCollection and frmConvert with the values the dialogs would hand
 * back. Each test builds drawings in its own temporary folder, then checks file round trips,
 * tolerant reading of hand-written binary files, caption drawing, scaling, stroke timing, frame
 * and metafile export, batch conversion, point thinning and bounding rectangles. Stroke turns flat
 * number triples into a one-stroke drawing, and DarkPixels measures how much ink an exported frame
 * holds, so frames can be compared.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace RalsaBex.LANVITRO.Belrilor.Writimation.Tests
{
    /// <summary>
    /// The model behind the dialogs and file boxes, driven with the values they hand back.
    /// </summary>
    public class DrawingDataTests
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so each test gets its own empty folder;
        /// ImageSequenceNeedsAnExtension relies on that when it expects no subfolders.
        /// </summary>
        private readonly string dir_ = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "writimation-" + Guid.NewGuid().ToString("N"))).FullName;

        /// <summary>
        /// Reads xyt as x, y, time triples: the first triple starts the stroke through Add and each
        /// later one extends it through AddPoint. It needs at least three values. Times pass
        /// through float, so they arrive exact only up to 16,777,216.
        /// </summary>
        private static DrawingData Stroke(params float[] xyt)
        {
            DrawingData data = new DrawingData();
            data.Add(xyt[0], xyt[1], (long)xyt[2]);
            for (int i = 3; i < xyt.Length; i += 3)
            {
                data.AddPoint(xyt[i], xyt[i + 1], (long)xyt[i + 2]);
            }
            return data;
        }

        /// <summary>
        /// Counts pixels whose brightness is under 0.5. GetBrightness looks only at red, green and
        /// blue and ignores alpha.
        /// </summary>
        private static int DarkPixels(string file)
        {
            int count = 0;
            using (Bitmap bmp = new Bitmap(file))
            {
                for (int y = 0; y < bmp.Height; y++)
                {
                    for (int x = 0; x < bmp.Width; x++)
                    {
                        count += bmp.GetPixel(x, y).GetBrightness() < 0.5f ? 1 : 0;
                    }
                }
            }
            return count;
        }

        [Fact]
        public void SavedDrawingOpensWithStrokesPenBackgroundAndCaption()
        {
            // Gives one stroke through (1,2), (5,9) and (9,2), then a second stroke at time 500.
            // The middle point is a corner, so thinning keeps it.
            DrawingData data = Stroke(1, 2, 0, 5, 9, 100, 9, 2, 200);
            data.Add(30, 30, 500);
            data.PenSize = 7;
            data.PenColor = Color.FromArgb(255, 10, 20, 30);
            // A 2 by 1 image with one red pixel, so the reread image can be checked pixel by
            // pixel.
            data.BackgroundImage = new Bitmap(2, 1);
            data.BackgroundImage.SetPixel(1, 0, Color.Red);
            data.Text = "caption";
            data.FontSize = 30;
            data.TextColor = Color.Green;
            string file = Path.Combine(dir_, "d.wrn");
            data.WriteData(file);

            DrawingData read = new DrawingData();
            // Another reader holds the file and lets no one write to it, as with a read-only file.
            using (File.OpenRead(file))
            {
                // File.OpenRead shares the file for reading only, so ReadData must open it
                // read-only and let other readers in; asking for write access would throw here.
                read.ReadData(file);
            }
            Assert.Equal(2, read.Points.Count);
            Assert.Equal(new[] { 1f, 5, 9 }, read.Points[0].Points.ConvertAll(p => p.X).ToArray());
            Assert.Equal(new[] { 2f, 9, 2 }, read.Points[0].Points.ConvertAll(p => p.Y).ToArray());
            Assert.Equal(new long[] { 0, 100, 200 }, read.Points[0].Points.ConvertAll(p => p.Time).ToArray());
            Assert.Equal(500, read.Points[1].Points[0].Time);
            Assert.Equal(7, read.PenSize);
            Assert.Equal(data.PenColor.ToArgb(), read.PenColor.ToArgb());
            Assert.Equal(Color.Red.ToArgb(), read.BackgroundImage.GetPixel(1, 0).ToArgb());
            Assert.Equal("caption", read.Text);
            // The font is never set, so this compares the default font name after a round trip.
            Assert.Equal(data.Font.Name, read.Font.Name);
            Assert.Equal(30, read.FontSize);
            Assert.Equal(Color.Green.ToArgb(), read.TextColor.ToArgb());
        }

        [Fact]
        public void ReadDataSkipsUnknownStrokesAndZeroSizedBitmaps()
        {
            string file = Path.Combine(dir_, "odd.wrn");
            // Writes the format by hand. BinaryWriter puts a length before each string. The count
            // 2 covers the two entries that follow, and only the PointData entry may become a
            // stroke.
            using (BinaryWriter writer = new BinaryWriter(File.Open(file, FileMode.Create)))
            {
                writer.Write("DrawingData");
                writer.Write("PointDataCollection");
                writer.Write(2);
                writer.Write("Unknown");
                writer.Write("PointData");
                writer.Write(1);
                writer.Write(3f);
                writer.Write(4f);
                writer.Write(5L);
                // A Bitmap tag followed by two ints, one of them zero. The reader must leave
                // BackgroundImage null and still go on to the Text tag.
                writer.Write("Bitmap");
                writer.Write(0);
                writer.Write(7);
                writer.Write("Text");
                writer.Write("t");
            }

            DrawingData read = new DrawingData();
            read.ReadData(file);
            Assert.Single(read.Points);
            Assert.Equal(5, read.Points[0].Points[0].Time);
            Assert.Null(read.BackgroundImage);
            Assert.Equal("t", read.Text);
        }

        [Fact]
        public void CaptionIsDrawnInItsColourAndAnEmptyOneIsNot()
        {
            DrawingData data = new DrawingData();
            data.Text = "X";
            data.FontSize = 40;
            data.TextColor = Color.Red;
            // Puts the top-left of the 40-point "X" at (50,50), so its ink lands on the pixel
            // checked below.
            data.OffsetX = 50;
            data.OffsetY = 50;
            Bitmap canvas = new Bitmap(100, 100);
            data.DrawString(Graphics.FromImage(canvas));
            Assert.Equal(Color.Red.ToArgb(), canvas.GetPixel(50, 50).ToArgb());

            data.Text = "";
            canvas = new Bitmap(100, 100);
            data.DrawString(Graphics.FromImage(canvas));
            // A new Bitmap starts with every pixel at ARGB 0, so an empty caption must leave it
            // untouched.
            Assert.Equal(0, canvas.GetPixel(50, 50).ToArgb());
        }

        [Fact]
        public void ResizeScalesAroundTheCentreAndGrowsTheFont()
        {
            // The points span x 0 to 100 and y 0 to 50, centred on (50,25). Scaling by 1.5 and 0.5
            // about that centre gives x from -25 to 125 and y from 12.5 to 37.5. The font grows by
            // the larger factor: 20 × 1.5 = 30.
            DrawingData data = Stroke(0, 0, 0, 40, 50, 1, 100, 0, 2);
            data.FontSize = 20;
            // What ResizeObject applies when frmResize returns 150 and 50.
            data.FontSize *= Math.Max(150f, 50f) / 100.0F;
            data.ScaleObject(150f / 100.0F, 50f / 100.0F);

            Assert.Equal(new RectangleF(-25, 12.5f, 150, 25), data.GetRectangle());
            Assert.Equal(30, data.FontSize);
        }

        [Fact]
        public void StrokeIntervalSpacesEachStrokeAfterThePreviousOne()
        {
            // Times are in ticks of 10,000 per millisecond. The strokes start at 0, 5000 and 9000,
            // and the first one ends at 1000.
            DrawingData data = Stroke(0, 0, 0, 10, 10, 1000);
            data.Add(20, 0, 5000);
            data.AddPoint(30, 10, 5600);
            data.Add(40, 0, 9000);
            // What AdjustStrokeInterval applies when frmStrokeTimeInterval returns 500 ms.
            data.SetStrokeInterval(500 * 10000);

            // The first stroke stays put. The second starts at 1000 + 5,000,000, and its later
            // point keeps its 600-tick gap. The third starts at 5,001,600 + 5,000,000.
            Assert.Equal(1000, data.Points[0].Points[1].Time);
            Assert.Equal(5001000, data.Points[1].Points[0].Time);
            Assert.Equal(5001600, data.Points[1].Points[1].Time);
            Assert.Equal(10001600, data.Points[2].Points[0].Time);
        }

        [Fact]
        public void ImageSequenceFramesGrowStrokeByStroke()
        {
            // The points lie 0, 0.1 and 0.2 s apart. At 10 frames per second that gives three
            // frames, and each one draws more of the stroke than the one before.
            DrawingData data = Stroke(-20, -10, 0, 0, 10, 1000000, 20, -10, 2000000);
            data.PenSize = 3;

            long count = data.WriteImages(Path.Combine(dir_, "seq.png"), 10, 64, 48, false, false, ImageFormat.Png);
            Assert.Equal(3, count);
            // The frames go into a folder named after the file without its extension, numbered
            // from _0001.
            string folder = Path.Combine(dir_, "seq");
            Assert.Equal(3, Directory.GetFiles(folder).Length);
            int first = DarkPixels(Path.Combine(folder, "seq_0001.png"));
            int second = DarkPixels(Path.Combine(folder, "seq_0002.png"));
            int third = DarkPixels(Path.Combine(folder, "seq_0003.png"));
            Assert.True(first < second && second < third);
        }

        [Fact]
        public void ImageSequenceNeedsAnExtension()
        {
            DrawingData data = Stroke(0, 0, 0, 10, 10, 1);
            // A path without an extension gives -1, and no frame folder is made.
            Assert.Equal(-1, data.WriteImages(Path.Combine(dir_, "noext"), 10, 64, 48, false, false, ImageFormat.Png));
            Assert.Empty(Directory.GetDirectories(dir_));
        }

        [Fact]
        public void MetafileExportRunsToItsEnd()
        {
            DrawingData data = Stroke(0, 0, 0, 40, 30, 1, 80, 0, 2);
            string file = Path.Combine(dir_, "m.wmf");
            // Only checks that the export finishes and leaves a file behind.
            data.WriteImage(file, 64, 48, true, true, ImageFormat.Emf);
            Assert.True(File.Exists(file));
        }

        [Fact]
        public void ConvertWritesAFrameFolderForEachDrawingAndReportsABadFile()
        {
            string a = Path.Combine(dir_, "a.wrn");
            string b = Path.Combine(dir_, "b.wrn");
            string bad = Path.Combine(dir_, "bad.wrn");
            // a runs 0.1 s and b 0.2 s, so at 10 fps they give two and three frames.
            Stroke(0, 0, 0, 10, 10, 1000000).WriteData(a);
            Stroke(0, 0, 0, 10, 10, 2000000).WriteData(b);
            File.WriteAllText(bad, "not a drawing");
            frmConvert convert = new frmConvert();
            convert.ImageWidth = 32;
            convert.ImageHeight = 24;
            convert.FPS = 10;

            // The bad file sits between the good ones to show that one failure does not stop the
            // rest.
            convert.ConvertFiles(new[] { a, bad, b });

            Assert.Equal(2, Directory.GetFiles(Path.Combine(dir_, "a")).Length);
            Assert.True(File.Exists(Path.Combine(dir_, "b", "b_0003.png")));
            Assert.False(Directory.Exists(Path.Combine(dir_, "bad")));
            // lstResult is private, so reflection reads the per-file report lines, which come in
            // input order.
            ListBox result = (ListBox)typeof(frmConvert).GetField("lstResult", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(convert);
            Assert.Equal("a.wrn: 2 frames", result.Items[0]);
            Assert.StartsWith("bad.wrn: [DrawData.ReadData", (string)result.Items[1]);
            Assert.Equal("b.wrn: 3 frames", result.Items[2]);
        }

        [Fact]
        public void AddDropsRepeatsAndStraightMiddlePointsButKeepsCorners()
        {
            // The second Add repeats the first position and is dropped.
            PointDataCollection points = new PointDataCollection(0, 0, 0);
            points.Add(0, 0, 1);
            Assert.Single(points.Points);
            points.Add(10, 0, 2);
            // (10,0) lies almost on the line from (0,0) to (20,0.1), so it is removed. (20,20)
            // below makes a corner and stays.
            points.Add(20, 0.1f, 3);
            Assert.Equal(new[] { 0f, 20 }, points.Points.ConvertAll(p => p.X).ToArray());
            points.Add(20, 20, 4);
            Assert.Equal(3, points.Points.Count);
        }

        [Fact]
        public void ToPointArrayStopsAtTheTimeAndIsNullWhenNothingQualifies()
        {
            PointDataCollection points = new PointDataCollection(1, 1, 100);
            points.Add(2, 3, 200);
            points.Add(4, 1, 300);

            // Each kept point becomes x × 2 + 5 and y × 2 + 5. The time limit of 200 includes the
            // point at 200 but not the one at 300.
            PointF[] array = points.ToPointArray(5, 5, 2, 200);
            Assert.Equal(new[] { new PointF(7, 7), new PointF(9, 11) }, array);
            Assert.Equal(3, points.ToPointArray().Length);
            // The limit 50 falls before the first point at 100, so the result is null instead of
            // an empty array.
            Assert.Null(points.ToPointArray(50));
        }

        [Fact]
        public void RectanglesAreEmptyWithoutPointsAndCoverOnlyTheSelection()
        {
            DrawingData data = new DrawingData();
            Assert.Equal(RectangleF.Empty, data.GetRectangle());
            Assert.Equal(RectangleF.Empty, data.GetRectangleSelected());

            // The zigzag (0,0), (40,30), (80,0), (120,30) has no straight middle points, so all
            // four stay as anchors.
            data = Stroke(0, 0, 0, 40, 30, 1, 80, 0, 2, 120, 30, 3);
            data.SetAnchorPoints();
            Assert.Equal(RectangleF.Empty, data.GetRectangleSelected());
            data.AnchorPoints.Points[1].Selected = true;
            data.AnchorPoints.Points[2].Selected = true;
            Assert.Equal(new RectangleF(0, 0, 120, 30), data.GetRectangle());
            // Only anchors 1 and 2 are selected, (40,30) and (80,0), giving x 40 to 80 and y 0 to
            // 30.
            Assert.Equal(new RectangleF(40, 0, 40, 30), data.GetRectangleSelected());
        }
    }
}
