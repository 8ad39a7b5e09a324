/*
 * xUnit tests that build a real frmCanvas and drive its private event handlers and fields through
 * reflection, so no window is shown and no dialog or message box opens. Mouse events are given in
 * window coordinates, while the assertions read drawing coordinates, which are measured from the
 * canvas centre that Origin returns. Timing tests use real sleeps to create elapsed time between
 * events.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RalsaBex.LANVITRO.Belrilor.Writimation.Tests
{
    /// <summary>
    /// Drives a real frmCanvas through its handlers, with no dialog or message box opened.
    /// </summary>
    public class CanvasTests
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so every test starts from a fresh
        /// window and an empty drawing.
        /// </summary>
        private readonly frmCanvas form_ = new frmCanvas();

        /// <summary>
        /// Invokes a private instance handler with a null sender. A wrong name makes GetMethod
        /// return null, so Invoke throws NullReferenceException, and an exception inside the
        /// handler arrives wrapped in TargetInvocationException.
        /// </summary>
        private object Call(string name, object args)
        {
            return typeof(frmCanvas).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form_, new object[] { null, args });
        }

        private T Field<T>(string name)
        {
            // Reads a private instance field by name and casts it, so a renamed field fails when
            // the test runs, not when it compiles.
            return (T)typeof(frmCanvas).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form_);
        }

        private void Mouse(string handler, MouseButtons button, float x, float y)
        {
            // The handler name is picCanvas_ plus the event name, for example picCanvas_MouseDown.
            // Coordinates are truncated to int, because MouseEventArgs holds whole pixels.
            Call("picCanvas_" + handler, new MouseEventArgs(button, 1, (int)x, (int)y, 0));
        }

        private DrawingData Data
        {
            get { return Field<DrawingData>("ddata_"); }
        }

        // Screen position of the drawing origin: the canvas centre, as SetDrawingDataProperties puts it.
        private PointF Origin
        {
            get
            {
                Size size = Field<PictureBox>("picCanvas").ClientSize;
                // Integer division: an odd width such as 301 gives 150, not 150.5.
                return new PointF(size.Width / 2, size.Height / 2);
            }
        }

        // A zigzag, so no point is culled as part of a straight run.
        private void AddZigzag()
        {
            // Add starts a new stroke and AddPoint extends the last stroke, with times in ticks
            // spaced 1000 apart.
            Data.Add(0, 0, 0);
            Data.AddPoint(40, 30, 1000);
            Data.AddPoint(80, 0, 2000);
            Data.AddPoint(120, 30, 3000);
        }

        private void EnterEditMode()
        {
            // Setting Checked raises CheckedChanged, which builds the anchor points that the edit
            // tests inspect.
            Field<CheckBox>("chkEdit").Checked = true;
        }

        [Fact]
        public void WindowLoadsItsImageList()
        {
            Assert.Equal(25, Field<ImageList>("imglstCanvas").Images.Count);
        }

        [Fact]
        public void PressMoveReleaseDrawsAStrokeWithIncreasingTimes()
        {
            Mouse("MouseDown", MouseButtons.Left, 100, 100);
            foreach (Point p in new[] { new Point(140, 130), new Point(180, 100), new Point(220, 140) })
            {
                // The sleeps make each point's time strictly later than the one before, which the
                // final loop asserts.
                System.Threading.Thread.Sleep(50);
                Mouse("MouseMove", MouseButtons.Left, p.X, p.Y);
            }
            Mouse("MouseUp", MouseButtons.Left, 220, 140);

            Assert.Single(Data.Points);
            var points = Data.Points[0].Points;
            Assert.Equal(4, points.Count);
            // The press and three moves give four points, so the release at the same spot adds
            // none. The last X, 220 in window pixels, is stored relative to the canvas centre.
            Assert.Equal(220 - Origin.X, points[3].X);
            for (int i = 1; i < points.Count; i++)
            {
                Assert.True(points[i].Time > points[i - 1].Time);
            }
        }

        [Fact]
        public void APauseAfterAnOpenedDrawingReplaysAsTheStrokeInterval()
        {
            // At 10000 ticks per millisecond, 600000000 ticks puts the stroke's end one minute in.
            Data.Add(0, 0, 0);
            Data.AddPoint(40, 30, 600000000);
            // Leaving edit mode re-bases the time as opening a file does.
            EnterEditMode();
            Field<CheckBox>("chkEdit").Checked = false;
            Mouse("MouseDown", MouseButtons.Left, 50, 50);
            Mouse("MouseUp", MouseButtons.Left, 50, 50);
            System.Threading.Thread.Sleep(700);
            Mouse("MouseDown", MouseButtons.Left, 90, 50);

            // The 700 ms pause replays as the 500 ms interval.
            long gap = Data.Points[2].Points[0].Time - Data.Points[1].Points[1].Time;
            // Ticks are 10000 per millisecond, so the gap must lie between 500 ms and 600 ms,
            // which allows 100 ms of slack above the interval.
            Assert.InRange(gap, 500 * 10000, 600 * 10000);
        }

        [Fact]
        public void AClickLeavesAStrokeOfTwoPoints()
        {
            Mouse("MouseDown", MouseButtons.Left, 50, 50);
            Mouse("MouseUp", MouseButtons.Left, 50, 50);

            // Even a press and release at one spot leaves two points, and the second one sits one
            // pixel to the right, at 51.
            Assert.Equal(2, Data.GetPointsCount(0));
            Assert.Equal(51 - Origin.X, Data.Points[0].Points[1].X);
        }

        [Fact]
        public void ReplayAdvancesByTimerTicksAndEndsPastTheLastPoint()
        {
            Data.Add(0, 0, 0);
            Data.AddPoint(10, 5, 400000);
            Data.AddPoint(20, 0, 800000);
            Timer timer = Field<Timer>("tmrCanvas");

            // Play enables the timer, and each tick adds one timer interval, converted to ticks,
            // to the elapsed time.
            Call("btnPlay_Click", EventArgs.Empty);
            Assert.True(timer.Enabled);
            Call("tmrCanvas_Tick", EventArgs.Empty);
            Assert.Equal(timer.Interval * 10000L, Field<long>("elapsedTime_"));
            Assert.True(timer.Enabled);

            Call("tmrCanvas_Tick", EventArgs.Empty);
            Call("tmrCanvas_Tick", EventArgs.Empty);
            // By the third tick the elapsed time has passed the last point at 800000 ticks (80
            // ms), so replay sets it to -1 and stops the timer.
            Assert.Equal(-1, Field<long>("elapsedTime_"));
            Assert.False(timer.Enabled);
        }

        [Fact]
        public void ClearEmptiesTheCanvas()
        {
            AddZigzag();
            Call("btnClear_Click", EventArgs.Empty);

            Assert.Empty(Data.Points);
            Assert.Equal(0, Field<long>("baseTime_"));
        }

        [Fact]
        public void BackgroundImageIsDrawnAndCleared()
        {
            Bitmap image = new Bitmap(4, 4);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(Color.Blue);
            }
            // What btnBackgroundImage_Click does with the chosen file.
            Data.BackgroundImage = (Bitmap)image.Clone();
            Bitmap canvas = new Bitmap(20, 20);
            Data.OffsetX = 10;
            Data.OffsetY = 10;
            Data.DrawImage(Graphics.FromImage(canvas));
            Assert.Equal(Color.Blue.ToArgb(), canvas.GetPixel(10, 10).ToArgb());
            // With offset 10,10 the blue image covers canvas pixel 10,10, while 2,2 keeps the new
            // bitmap's transparent ARGB value of 0.
            Assert.Equal(0, canvas.GetPixel(2, 2).ToArgb());

            Call("btnClearBackground_Click", EventArgs.Empty);
            Assert.Null(Data.BackgroundImage);
        }

        [Fact]
        public void MoveShiftsEveryPointAndItsAnchor()
        {
            AddZigzag();
            EnterEditMode();
            // What btnMove_Click applies when frmMove returns X 15 and Y -5.
            Data.MoveTo(15, -5);
            // The anchors are rebuilt after the move, so zigzag point 2 goes from 80,0 to 95,-5 in
            // both the stroke and its anchor copy.
            Data.SetAnchorPoints();

            Assert.Equal(new PointF(95, -5), new PointF(Data.Points[0].Points[2].X, Data.Points[0].Points[2].Y));
            Assert.Equal(95, Data.AnchorPoints.Points[2].X);
        }

        [Fact]
        public void EditModeSelectsByRectangleDragsAndDeletesPoints()
        {
            AddZigzag();
            EnterEditMode();
            Assert.Equal(4, Data.AnchorPoints.Points.Count);
            PointF o = Origin;

            // The rectangle from -10,-10 to 50,40 in drawing units takes in 0,0 and 40,30 but not
            // 80,0 or 120,30.
            Mouse("MouseDown", MouseButtons.Left, o.X - 10, o.Y - 10);
            Mouse("MouseMove", MouseButtons.Left, o.X + 50, o.Y + 40);
            Mouse("MouseUp", MouseButtons.Left, o.X + 50, o.Y + 40);
            Assert.Equal(new[] { true, true, false, false }, Data.AnchorPoints.Points.ConvertAll(p => p.Selected).ToArray());

            // The window raises Click before MouseUp; a drag keeps the grabbed anchor selected.
            Mouse("MouseDown", MouseButtons.Left, o.X + 40, o.Y + 30);
            Mouse("MouseMove", MouseButtons.Left, o.X + 40, o.Y + 50);
            Call("picCanvas_Click", EventArgs.Empty);
            Mouse("MouseUp", MouseButtons.Left, o.X + 40, o.Y + 50);
            Assert.Equal(new[] { true, true, false, false }, Data.AnchorPoints.Points.ConvertAll(p => p.Selected).ToArray());
            var points = Data.Points[0].Points;
            // The 20-unit drag moves both selected points, Y 0 to 20 and 30 to 50. Point 2 is
            // unselected and stays at 0.
            Assert.Equal(20, points[0].Y);
            Assert.Equal(50, points[1].Y);
            Assert.Equal(0, points[2].Y);

            // Deleting the two selected points leaves 80,0 as the first point of the stroke.
            Call("btnDeletePoint_Click", EventArgs.Empty);
            Assert.Equal(2, Data.Points[0].Points.Count);
            Assert.Equal(80, Data.Points[0].Points[0].X);
        }

        [Fact]
        public void AlignPutsSelectedPointsOnOneLine()
        {
            AddZigzag();
            EnterEditMode();
            Data.AnchorPoints.Points[0].Selected = true;
            Data.AnchorPoints.Points[1].Selected = true;

            // Each alignment puts the two selected points midway between them: X 0 and 40 become
            // 20, and Y 0 and 30 become 15. The unselected point 2 keeps its X of 80.
            Call("btnAlignCenteredHorizontal_Click", EventArgs.Empty);
            Assert.Equal(20, Data.Points[0].Points[0].X);
            Assert.Equal(20, Data.Points[0].Points[1].X);

            Call("btnAlignCenteredVertical_Click", EventArgs.Empty);
            Assert.Equal(15, Data.Points[0].Points[0].Y);
            Assert.Equal(15, Data.Points[0].Points[1].Y);
            Assert.Equal(80, Data.Points[0].Points[2].X);
        }

        [Fact]
        public void EllipseModePutsSelectedPointsOnTheDraggedEllipse()
        {
            AddZigzag();
            EnterEditMode();
            Data.SelectAnchorAll();
            Field<CheckBox>("chkCircle").Checked = true;
            PointF o = Origin;

            // The drag from 200,200 to 300,260 bounds an ellipse centred at 250,230 with half-axes
            // 50 and 30, so every point must satisfy the ellipse equation to three decimal places.
            Mouse("MouseDown", MouseButtons.Left, o.X + 200, o.Y + 200);
            Mouse("MouseMove", MouseButtons.Left, o.X + 300, o.Y + 260);
            Mouse("MouseUp", MouseButtons.Left, o.X + 300, o.Y + 260);

            foreach (PointData p in Data.Points[0].Points)
            {
                double dx = (p.X - 250) / 50.0;
                double dy = (p.Y - 230) / 30.0;
                Assert.Equal(1.0, dx * dx + dy * dy, 3);
            }
            Assert.False(Field<CheckBox>("chkCircle").Checked);

            // The points left selected by the ellipse stay when only one clicked anchor is deleted.
            PointData anchor = Data.AnchorPoints.Points[0];
            // Adding the origin turns the anchor's drawing position into the window position, so
            // the press lands exactly on the anchor.
            Mouse("MouseDown", MouseButtons.Left, o.X + anchor.X, o.Y + anchor.Y);
            Mouse("MouseUp", MouseButtons.Left, o.X + anchor.X, o.Y + anchor.Y);
            Call("btnDeletePoint_Click", EventArgs.Empty);
            Assert.Equal(3, Data.Points[0].Points.Count);
            Assert.DoesNotContain(Data.Points[0].Points, p => p.X == anchor.X && p.Y == anchor.Y);
        }

        [Fact]
        public void UndoRemovesTheLastStroke()
        {
            AddZigzag();
            // The press adds a second stroke, and undo removes only that stroke, leaving the
            // zigzag's last X at 120.
            Mouse("MouseDown", MouseButtons.Left, 10, 10);
            Mouse("MouseUp", MouseButtons.Left, 10, 10);
            Assert.Equal(2, Data.Points.Count);

            Call("btnUndo_Click", EventArgs.Empty);
            Assert.Single(Data.Points);
            Assert.Equal(120, Data.Points[0].Points[3].X);
        }

        [Fact]
        public void ZoomAndPanChangeWhereAPressLands()
        {
            NumericUpDown scale = Field<NumericUpDown>("nudScale");
            PointF o = Origin;
            scale.Value = 200;
            Mouse("MouseDown", MouseButtons.Right, 100, 100);
            Mouse("MouseMove", MouseButtons.Right, 130, 90);

            // A right-button drag of 30,-10 pans the view. At 200%, drawing point = (window -
            // origin - pan) / scale, so (130 - 30) / 2 = 50 and (30 + 10) / 2 = 20.
            Mouse("MouseDown", MouseButtons.Left, o.X + 30 + 100, o.Y - 10 + 40);
            Assert.Equal(new PointF(50, 20), new PointF(Data.Points[0].Points[0].X, Data.Points[0].Points[0].Y));

            // Zooming back to 100% halves the pan, so the drawing stays centred.
            scale.Value = 100;
            // With the pan halved to 15,-5, (65 - 15) / 1 = 50 and (15 + 5) / 1 = 20 give the same
            // drawing point.
            Mouse("MouseDown", MouseButtons.Left, o.X + 15 + 50, o.Y - 5 + 20);
            Assert.Equal(new PointF(50, 20), new PointF(Data.Points[1].Points[0].X, Data.Points[1].Points[0].Y));
        }

        [Fact]
        public void ResetStartTimeMovesTheFirstPointToOne()
        {
            Data.Add(0, 0, 5000);
            Data.AddPoint(10, 10, 7000);
            Data.Add(20, 0, 9000);
            // What ResetTime does after its undo snapshot.
            Data.SetStartTime(1);

            // SetStartTime shifts every time, across all strokes, by the same amount: 5000 becomes
            // 1, so 7000 becomes 2001 and 9000 becomes 4001.
            Assert.Equal(1, Data.Points[0].Points[0].Time);
            Assert.Equal(2001, Data.Points[0].Points[1].Time);
            Assert.Equal(4001, Data.Points[1].Points[0].Time);
        }
    }
}
