/*
 * Holds a drawing made of timed strokes, plus optional centred text and a background image, and
 * renders, edits, saves, loads and exports it. Stroke points are kept in model coordinates.
 * NormalizePoint turns screen positions into model ones, and the drawing methods map them back
 * with X * scale_ + offsetX_. For editing, SetAnchorPoints builds a flat list of anchor copies,
 * each linked to its stroke point; selection lives on the anchors and is copied onto the linked
 * points before the select, move, bounds and delete steps run. The same Draw* methods serve the
 * screen, still images, numbered frame sequences cut by point time, and metafiles.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace RalsaBex.LANVITRO.Belrilor.Writimation
{
    public class DrawingData
    {
        /// <summary>
        /// Anchor handles are squares 8 screen pixels wide and high; hit tests divide these by
        /// scale_ so a handle keeps its on-screen size at any zoom.
        /// </summary>
        const float ANCHORWIDTH = 8.0f;
        const float ANCHORHEIGHT = 8.0f;

        /// <summary>
        /// One PointDataCollection per stroke, in drawing order. WriteData saves them in this order
        /// and SetStrokeInterval relies on it.
        /// </summary>
        List<PointDataCollection> points_;

        // for draw resizing anchor points
        PointDataCollection anchorPoints_;

        // background image
        Bitmap backgroundImage_;

        // pen setting
        int penSize_;
        /// <summary>
        /// Pen width in unscaled units. DrawCurve multiplies it by scale_, and the exporters pass
        /// it as the width argument.
        /// </summary>
        Color penColor_;

        // transformation setting
        float offsetX_;
        /// <summary>
        /// Screen position of the model origin. The image exporters overwrite both offsets with the
        /// output centre, and the metafile exporter sets them to zero, so exporting changes the
        /// view state.
        /// </summary>
        float offsetY_;
        /// <summary>
        /// Zoom factor from model to screen units. It is used as a divisor in NormalizePoint and in
        /// the hit tests, so a value of zero gives infinities there.
        /// </summary>
        float scale_;

        // string setting
        string text_;
        /// <summary>
        /// Font at model size. DrawString draws with a temporary copy whose size is multiplied by
        /// scale_.
        /// </summary>
        Font font_;
        Color textColor_;

        /// <summary>
        /// Both lists must exist before Clear runs, because Clear empties them and then sets every
        /// other field to its default.
        /// </summary>
        public DrawingData()
        {
            points_ = new List<PointDataCollection>();
            anchorPoints_ = new PointDataCollection();
            // After this the object has no strokes, a 1-pixel black pen, no offset, scale 1 and no
            // text.
            Clear();
        }


        public PointDataCollection AnchorPoints
        {
            get { return anchorPoints_; }
            set { anchorPoints_ = value; }
        }

        public Bitmap BackgroundImage
        {
            get { return backgroundImage_; }
            set { backgroundImage_ = value; }
        }
        public Font Font
        {
            get { return font_; }
            set { font_ = value; }
        }
        /// <summary>
        /// Setting the name builds a new Font with the old size and style, so font_ must already be
        /// non-null; Clear ensures this.
        /// </summary>
        public string FontName
        {
            get { return font_.Name; }
            set { font_ = new Font(value, font_.Size, font_.Style); }
        }
        /// <summary>
        /// Setting the size builds a new Font that keeps the current name and style.
        /// </summary>
        public float FontSize
        {
            get { return font_.Size; }
            set { font_ = new Font(font_.Name, value, font_.Style); }
        }
        public float OffsetX
        {
            get { return offsetX_; }
            set { offsetX_ = value; }
        }
        public float OffsetY
        {
            get { return offsetY_; }
            set { offsetY_ = value; }
        }
        public Color PenColor
        {
            get { return penColor_; }
            set { penColor_ = value; }
        }
        public int PenSize
        {
            get { return penSize_; }
            set { penSize_ = value; }
        }
        /// <summary>
        /// The setter replaces the list reference itself; the anchors built from the old list stay
        /// linked to the old points until SetAnchorPoints runs again.
        /// </summary>
        public List<PointDataCollection> Points
        {
            get { return points_; }
            set { points_ = value; }
        }
        public float Scale
        {
            get { return scale_; }
            set { scale_ = value; }
        }
        public string Text
        {
            get { return text_; }
            set { text_ = value; }
        }
        public Color TextColor
        {
            get { return textColor_; }
            set { textColor_ = value; }
        }

        /// <summary>
        /// Starts a new stroke whose first point is the screen position converted to model
        /// coordinates, stamped with the given time.
        /// </summary>
        public void Add(float x, float y, long time)
        {
            try
            {
                points_.Add(new PointDataCollection(NormalizePoint(x, y), time));
            }
            catch (Exception exp)
            {
                throw new Exception("[DrawData.Add(x, y, time)](" + exp.Source + ")\r\n  " + exp.Message, exp);
            }
        }

        /// <summary>
        /// Appends a converted point to the stroke at index. An index at or past Count is ignored
        /// without error, while a negative index reaches the list indexer and throws, and the
        /// exception is rewrapped here.
        /// </summary>
        public void AddPoint(int index, float x, float y, long time)
        {
            try
            {
                if (index < points_.Count)
                {
                    points_[index].Add(NormalizePoint(x, y), time);
                }
            }
            catch (Exception exp)
            {
                throw new Exception("[DrawData.AddPoint(index, x, y, time)](" + exp.Source + ")\r\n  " + exp.Message, exp);
            }
        }

        /// <summary>
        /// Appends to the last stroke, so Add must have opened one first. With no strokes the index
        /// is -1, which passes the bound check, makes the indexer throw, and the error is wrapped
        /// by both methods.
        /// </summary>
        public void AddPoint(float x, float y, long time)
        {
            try
            {
                AddPoint(points_.Count - 1, x, y, time);
            }
            catch (Exception exp)
            {
                throw new Exception("[DrawData.AddPoint(x, y, time)](" + exp.Source + ")\r\n  " + exp.Message, exp);
            }
        }

        /// <summary>
        /// Gives every selected anchor, and its linked stroke point, the same X: the midpoint of
        /// their X range. For selected X values 10, 30 and 50, left is 10, right is 50 and all
        /// become 30. Y is left unchanged.
        /// </summary>
        public void AlignSelectedObjectsCenteredHorizontal()
        {
            float left = float.NaN;
            float right = float.NaN;

            foreach (PointData pt in anchorPoints_.Points)
            {
                if (pt.Selected == true)
                {
                    if (float.IsNaN(left) == true ||
                        left > pt.X)
                    {
                        left = pt.X;
                    }
                    if (float.IsNaN(right) == true ||
                        right < pt.X)
                    {
                        right = pt.X;
                    }
                }
            }

            // Both values are still NaN only when no anchor is selected, and then nothing moves.
            if (float.IsNaN(left) == true ||
                float.IsNaN(right) == true)
            {
                return;
            }

            float xPoint = left + (right - left) / 2.0f;
            foreach (PointData pt in anchorPoints_.Points)
            {
                if (pt.Selected == true)
                {
                    pt.X = xPoint;
                    // Anchors are separate copies, so the linked stroke point must be written too
                    // or the stroke would not follow the handle.
                    pt.LinkedPointData.X = xPoint;
                }
            }
            return;
        }

        /// <summary>
        /// Same as the horizontal case on the Y axis. For selected Y values 0 and 20, all selected
        /// anchors and their linked points get Y = 10.
        /// </summary>
        public void AlignSelectedObjectsCenteredVertical()
        {
            float top = float.NaN;
            float bottom = float.NaN;

            foreach (PointData pt in anchorPoints_.Points)
            {
                if (pt.Selected == true)
                {
                    if (float.IsNaN(top) == true ||
                        top > pt.Y)
                    {
                        top = pt.Y;
                    }
                    if (float.IsNaN(bottom) == true ||
                        bottom < pt.Y)
                    {
                        bottom = pt.Y;
                    }
                }
            }

            if (float.IsNaN(top) == true ||
                float.IsNaN(bottom) == true)
            {
                return;
            }

            float yPoint = top + (bottom - top) / 2.0f;
            foreach (PointData pt in anchorPoints_.Points)
            {
                if (pt.Selected == true)
                {
                    pt.Y = yPoint;
                    pt.LinkedPointData.Y = yPoint;
                }
            }
            return;
        }

        /// <summary>
        /// Resets content and every setting to defaults. The default font keeps the system default
        /// font's name at size 240, with light grey text colour.
        /// </summary>
        public void Clear()
        {
            points_.Clear();
            anchorPoints_.Clear();

            backgroundImage_ = null;

            penSize_ = 1;
            penColor_ = System.Drawing.Color.Black;

            offsetX_ = 0.0f;
            offsetY_ = 0.0f;
            scale_ = 1.0f;

            text_ = "";
            font_ = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.Name, 240);
            textColor_ = System.Drawing.Color.LightGray;
        }

        /// <summary>
        /// Empties the target first, then gives it fresh collections filled through
        /// PointDataCollection.CopyTo. The background Bitmap and the Font are assigned by
        /// reference, so both objects are shared with the target rather than duplicated.
        /// </summary>
        public void CopyTo(DrawingData data)
        {
            data.Clear();

            foreach (PointDataCollection points in points_)
            {
                PointDataCollection p = new PointDataCollection();
                points.CopyTo(p);
                data.Points.Add(p);
            }

            // The target's anchors are filled from this object's anchors, so whatever objects
            // their LinkedPointData refers to are carried over by CopyTo and not re-pointed at the
            // target's new stroke points.
            anchorPoints_.CopyTo(data.AnchorPoints);

            data.BackgroundImage = backgroundImage_;

            data.PenSize = penSize_;
            data.PenColor = penColor_;

            data.OffsetX = offsetX_;
            data.OffsetY = offsetY_;
            data.Scale = scale_;

            data.Text = text_;
            data.Font = font_;
            data.TextColor = textColor_;
        }

        /// <summary>
        /// Deletes the selected anchors and the stroke points linked to them, then drops any stroke
        /// left empty.
        /// </summary>
        public void DeleteSelectedAnchorPoints()
        {
            // The loop runs backwards so RemoveAt does not shift anchors that are still to be
            // visited. The selection is copied onto each linked point before the anchor is
            // removed, since the link is lost afterwards.
            for (int i = anchorPoints_.Points.Count - 1; i >= 0; i--)
            {
                anchorPoints_.Points[i].LinkedPointData.Selected = anchorPoints_.Points[i].Selected;
                if (anchorPoints_.Points[i].Selected == true)
                {
                    anchorPoints_.Points.RemoveAt(i);
                }
            }
            // Again backwards, so removing an emptied stroke does not skip the next one.
            for (int i = points_.Count - 1; i >= 0; i--)
            {
                points_[i].DeleteSelectedPoints();
                if (points_[i].Points.Count < 1)
                {
                    points_.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Draws each anchor as a square centred on its screen position, 8 by 8 pixels, filled red
        /// when selected and white otherwise, over a black square one pixel larger on every side
        /// that forms the border. For example, an anchor at model (10, 20) with scale 2 and offset
        /// (100, 50) fills from (116, 86).
        /// </summary>
        public void DrawAnchorPoints(Graphics g)
        {
            try
            {
                for (int i = 0; i < anchorPoints_.Points.Count; i++)
                {
                    float xPoint = (anchorPoints_.Points[i].X * scale_ + offsetX_) - ANCHORWIDTH / 2.0f;
                    float yPoint = (anchorPoints_.Points[i].Y * scale_ + offsetY_) - ANCHORHEIGHT / 2.0f;
                    float width = ANCHORWIDTH;
                    float height = ANCHORHEIGHT;
                    Color color = anchorPoints_.Points[i].Selected == true ? Color.Red : Color.White;

                    SolidBrush brush = new SolidBrush(color);
                    g.FillRectangle(Brushes.Black, xPoint - 1, yPoint - 1, width + 2, height + 2);
                    g.FillRectangle(brush, xPoint, yPoint, width, height);
                    brush.Dispose();
                }
            }
            catch (Exception exp)
            {
                throw new Exception("[DrawingData.DrawAnchorPoint(g)](" + exp.Source + ")\r\n  " + exp.Message, exp);
            }
        }

        /// <summary>
        /// Passes time -1 to the timed overload; what that value selects is decided by
        /// PointDataCollection.ToPointArray.
        /// </summary>
        public void DrawCurve(Graphics g, Color color, float width)
        {
            try
            {
                DrawCurve(g, color, width, -1);
            }
            catch (Exception exp)
            {
                throw new Exception("[DrawData.DrawCurve(g, color, width)](" + exp.Source + ")\r\n  " + exp.Message, exp);
            }
        }

        /// <summary>
        /// Draws each stroke with at least two points as a cardinal spline through its
        /// screen-mapped points, using a round-capped pen whose width is multiplied by scale_.
        /// </summary>
        public void DrawCurve(Graphics g, Color color, float width, long time)
        {
            try
            {
                if (points_.Count < 1)
                {
                    return;
                }

                Pen pen = new Pen(color, width * scale_);
                pen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
                pen.EndCap = System.Drawing.Drawing2D.LineCap.Round;

                foreach (PointDataCollection pdc in points_)
                {
                    if (pdc.Points.Count > 1)
                    {
                        PointF[] pts = pdc.ToPointArray(offsetX_, offsetY_, scale_, time);
                        // The first stroke whose array is null or shorter than two points ends the
                        // loop, so later strokes are not drawn in that pass. The method then falls
                        // through to the pen disposal.
                        if (pts == null || pts.Length < 2)
                        {
                            break;
                        }
                        g.DrawCurve(pen, pts);
                    }
                }
                pen.Dispose();
            }
            catch (Exception exp)
            {
                throw new Exception("[DrawData.DrawCurve(g, color, width, time)](" + exp.Source + ")\r\n  " + exp.Message, exp);
            }
        }

        /// <summary>
        /// Draws the background image centred on (offsetX_, offsetY_) at scale_ times its pixel
        /// size. For example, a 200 by 100 image at scale 2 with offset (300, 300) covers the area
        /// from (100, 200) to (500, 400).
        /// </summary>
        public void DrawImage(Graphics g)
        {
            if (backgroundImage_ == null)
            {
                return;
            }

            // draw background image
            try
            {
                g.DrawImage(backgroundImage_, offsetX_ - backgroundImage_.Width * scale_ / 2, offsetY_ - backgroundImage_.Height * scale_ / 2, backgroundImage_.Width * scale_, backgroundImage_.Height * scale_);
            }
            catch (Exception exp)
            {
                throw new Exception("[DrawData.DrawImage(g)](" + exp.Source + ")\r\n  " + exp.Message, exp);
            }
        }

        /// <summary>
        /// Connects the points of each stroke with straight segments. It uses the parameterless
        /// ToPointArray and an unscaled pen width, so offset and zoom are applied here only if
        /// ToPointArray applies them.
        /// </summary>
        public void DrawLines(Graphics g, Color color, float width)
        {
            if (points_.Count < 1)
            {
                return;
            }
            // Draw lines between each point.
            Pen pen = new Pen(color, width);
            foreach (PointDataCollection pdc in points_)
            {
                if (pdc.Points.Count > 1)
                {
                    g.DrawLines(pen, pdc.ToPointArray());
                }
            }
            pen.Dispose();
        }

        /// <summary>
        /// Draws text_ on a single line centred on the offset point; empty text draws nothing.
        /// </summary>
        public void DrawString(Graphics g)
        {
            if (text_.Length <= 0)
            {
                return;
            }

            System.Drawing.StringFormat stringFormat = new System.Drawing.StringFormat(
                System.Drawing.StringFormatFlags.MeasureTrailingSpaces |
                System.Drawing.StringFormatFlags.NoWrap);

            // The layout box for measuring is the sum of the working-area widths and heights of
            // all screens, raised to at least 4000 in each direction, so that NoWrap text is
            // measured within a large area.
            Screen[] screens = System.Windows.Forms.Screen.AllScreens;
            System.Drawing.SizeF displaySize = new System.Drawing.SizeF();
            foreach (System.Windows.Forms.Screen screen in screens)
            {
                displaySize.Width += screen.WorkingArea.Width;
                displaySize.Height += screen.WorkingArea.Height;
            }
            if (displaySize.Width < 4000)
            {
                displaySize.Width = 4000;
            }
            if (displaySize.Height < 4000)
            {
                displaySize.Height = 4000;
            }

            // The text is measured with the unscaled font_ and then multiplied by scale_, which
            // matches the size of the scaled font built below. For example, text measuring 600 by
            // 300 at scale 0.5 is placed with its top-left corner 150 left of and 75 above the
            // offset point.
            System.Drawing.SizeF size = MeasureString(
                g,
                displaySize,
                stringFormat);
            size.Width *= scale_;
            size.Height *= scale_;

            // The temporary font takes only the family and the scaled size from font_, and is
            // disposed after drawing.
            System.Drawing.Font font = new System.Drawing.Font(
                font_.FontFamily,
                font_.Size * scale_);

            System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(textColor_);
            g.DrawString(
                text_,
                font,
                brush,
                offsetX_ - size.Width / 2,
                offsetY_ - size.Height / 2,
                stringFormat);
            brush.Dispose();
            font.Dispose();
            stringFormat.Dispose();
        }

        /// <summary>
        /// Returns the latest end time over all strokes, or 0 when there are no strokes or every
        /// end time is at most 0.
        /// </summary>
        public long GetMaxTime()
        {
            long maxTime = 0;
            if (points_.Count > 0)
            {
                foreach (PointDataCollection pdc in points_)
                {
                    long time = pdc.GetEndTime();
                    if (time > maxTime)
                    {
                        maxTime = time;
                    }
                }
            }
            return maxTime;
        }

        /// <summary>
        /// Sums the point counts of all strokes into a long.
        /// </summary>
        public long GetPointCount()
        {
            long count = 0;
            foreach (PointDataCollection points in points_)
            {
                count += points.Points.Count;
            }
            return count;
        }

        /// <summary>
        /// An index out of range makes the list indexer throw, and the exception is rewrapped here.
        /// </summary>
        public int GetPointsCount(int index)
        {
            try
            {
                return points_[index].Points.Count;
            }
            catch (Exception exp)
            {
                throw new Exception("[DrawData.GetPointsCount(index)](" + exp.Source + ")\r\n  " + exp.Message, exp);
            }
        }

        /// <summary>
        /// Returns the model-space bounding box of all stroke points. With no points it returns
        /// RectangleF.Empty, and a single point gives a zero-size rectangle at that point. The
        /// first point seeds all four edges through the NaN checks, and later points only widen
        /// them.
        /// </summary>
        public RectangleF GetRectangle()
        {
            float left = float.NaN;
            float top = float.NaN;
            float right = float.NaN;
            float bottom = float.NaN;

            foreach (PointDataCollection points in points_)
            {
                foreach (PointData pt in points.Points)
                {
                    if (float.IsNaN(left) == true)
                    {// left and x
                        left = pt.X;
                    }
                    else
                    {
                        if (left > pt.X)
                        {
                            left = pt.X;
                        }
                    }
                    if (float.IsNaN(top) == true)
                    {// top and y
                        top = pt.Y;
                    }
                    else
                    {
                        if (top > pt.Y)
                        {
                            top = pt.Y;
                        }
                    }

                    if (float.IsNaN(right) == true)
                    {// right and x
                        right = pt.X;
                    }
                    else
                    {
                        if (right < pt.X)
                        {
                            right = pt.X;
                        }
                    }
                    if (float.IsNaN(bottom) == true)
                    {// bottom and y
                        bottom = pt.Y;
                    }
                    else
                    {
                        if (bottom < pt.Y)
                        {
                            bottom = pt.Y;
                        }
                    }
                }
            }

            RectangleF rect = RectangleF.Empty;
            if (!float.IsNaN(left) && !float.IsNaN(right) && !float.IsNaN(top) && !float.IsNaN(bottom))
            {
                // right is never less than left and bottom never less than top, so Math.Abs leaves
                // the width and height unchanged.
                rect = new RectangleF(left, top, Math.Abs(right - left), Math.Abs(bottom - top));
            }
            return rect;
        }

        /// <summary>
        /// Like GetRectangle, but only counts stroke points whose selection was just copied from
        /// their anchors. It returns Empty when none is selected.
        /// </summary>
        public RectangleF GetRectangleSelected()
        {
            float left = float.NaN;
            float top = float.NaN;
            float right = float.NaN;
            float bottom = float.NaN;

            // This step changes state: the selection of every anchor's linked stroke point is
            // overwritten, so the loop below and later selection-based calls see the anchors'
            // selection.
            foreach (PointData pd in anchorPoints_.Points)
            {
                pd.LinkedPointData.Selected = pd.Selected;
            }

            foreach (PointDataCollection points in points_)
            {
                foreach (PointData pt in points.Points)
                {
                    if (pt.Selected == true)
                    {
                        if (float.IsNaN(left) == true)
                        {// left and x
                            left = pt.X;
                        }
                        else
                        {
                            if (left > pt.X)
                            {
                                left = pt.X;
                            }
                        }
                        if (float.IsNaN(top) == true)
                        {// top and y
                            top = pt.Y;
                        }
                        else
                        {
                            if (top > pt.Y)
                            {
                                top = pt.Y;
                            }
                        }

                        if (float.IsNaN(right) == true)
                        {// right and x
                            right = pt.X;
                        }
                        else
                        {
                            if (right < pt.X)
                            {
                                right = pt.X;
                            }
                        }
                        if (float.IsNaN(bottom) == true)
                        {// bottom and y
                            bottom = pt.Y;
                        }
                        else
                        {
                            if (bottom < pt.Y)
                            {
                                bottom = pt.Y;
                            }
                        }
                    }
                }
            }

            RectangleF rect = RectangleF.Empty;
            if (!float.IsNaN(left) && !float.IsNaN(right) && !float.IsNaN(top) && !float.IsNaN(bottom))
            {
                rect = new RectangleF(left, top, Math.Abs(right - left), Math.Abs(bottom - top));
            }
            return rect;
        }

        /// <summary>
        /// Tests whether the screen position falls inside any anchor's square. The half-size is
        /// divided by scale_ to get model units, so at scale 2 a hit must be within 2 model units
        /// of the anchor on each axis.
        /// </summary>
        public bool IsAnchorExist(float x, float y)
        {
            PointF pt = NormalizePoint(x, y);

            for (int i = anchorPoints_.Points.Count - 1; i >= 0; i--)
            {
                float xL = (anchorPoints_.Points[i].X - ANCHORWIDTH / 2.0f / scale_);
                float yT = (anchorPoints_.Points[i].Y - ANCHORHEIGHT / 2.0f / scale_);
                float xR = (anchorPoints_.Points[i].X + ANCHORWIDTH / 2.0f / scale_);
                float yB = (anchorPoints_.Points[i].Y + ANCHORHEIGHT / 2.0f / scale_);

                if (xL <= pt.X && xR >= pt.X && yT <= pt.Y && yB >= pt.Y)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same hit test, but only selected anchors can match.
        /// </summary>
        public bool IsAnchorSelected(float x, float y)
        {
            PointF pt = NormalizePoint(x, y);

            for (int i = anchorPoints_.Points.Count - 1; i >= 0; i--)
            {
                if (anchorPoints_.Points[i].Selected == true)
                {
                    float xL = (anchorPoints_.Points[i].X - ANCHORWIDTH / 2.0f / scale_);
                    float yT = (anchorPoints_.Points[i].Y - ANCHORHEIGHT / 2.0f / scale_);
                    float xR = (anchorPoints_.Points[i].X + ANCHORWIDTH / 2.0f / scale_);
                    float yB = (anchorPoints_.Points[i].Y + ANCHORHEIGHT / 2.0f / scale_);

                    if (xL <= pt.X && xR >= pt.X && yT <= pt.Y && yB >= pt.Y)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool IsSelectedAnchorExist()
        {
            foreach (PointData pd in anchorPoints_.Points)
            {
                if (pd.Selected == true)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Measures text_ with the unscaled font_, so the result is in model units and callers
        /// multiply by scale_ themselves.
        /// </summary>
        public SizeF MeasureString(Graphics g, SizeF layoutArea, StringFormat stringFormat)
        {
            return g.MeasureString(
                text_,
                font_,
                layoutArea,
                stringFormat);
        }

        /// <summary>
        /// Moves selected items by a screen-space offset, divided by scale_ to get model units; for
        /// example, a 10-pixel drag at scale 2 moves them by 5. Selected anchors are moved and
        /// their selection is copied to the linked points. Each stroke then moves its own selected
        /// points, and finally the selection is cleared on the strokes only when unselect is true.
        /// </summary>
        public void MoveSelectedPointTo(float offsetX, float offsetY, bool unselect)
        {
            foreach (PointData pd in anchorPoints_.Points) {
                if (pd.Selected == true)
                {
                    pd.MoveTo(offsetX / scale_, offsetY / scale_);
                }
                pd.LinkedPointData.Selected = pd.Selected;
            }

            foreach (PointDataCollection pdc in points_)
            {
                pdc.MoveSelectedPointTo(offsetX / scale_, offsetY / scale_);
            }
            if (unselect == true)
            {
                UnselectPoints();
            }
        }

        /// <summary>
        /// Moves the selection and then clears it on the strokes. Anchors keep their Selected
        /// flags.
        /// </summary>
        public void MoveSelectedPointTo(float offsetX, float offsetY)
        {
            MoveSelectedPointTo(offsetX, offsetY, true);
        }

        /// <summary>
        /// Moves every stroke by the given amounts without dividing by scale_. Anchors are separate
        /// objects and are not moved here, so SetAnchorPoints must run again for the handles to
        /// follow.
        /// </summary>
        public void MoveTo(float offsetX, float offsetY)
        {
            foreach (PointDataCollection pd in points_)
            {
                pd.MoveTo(offsetX, offsetY);
            }
        }

        /// <summary>
        /// Converts a screen position to model coordinates by undoing the offset and then the zoom.
        /// For example, with offset 100 and scale 2, screen X 300 gives model X 100; this is the
        /// inverse of X * scale_ + offsetX_.
        /// </summary>
        public PointF NormalizePoint(float x, float y)
        {
            return new PointF((x - offsetX_) / scale_, (y - offsetY_) / scale_);
        }

        /// <summary>
        /// Replaces the whole drawing with a file in the tagged layout that WriteData produces.
        /// Each value is preceded by a BinaryWriter length-prefixed string tag. Unknown top-level
        /// tags are skipped without reading a value, so the reader only stays aligned with files
        /// that contain the known tags.
        /// </summary>
        public void ReadData(string fileName)
        {
            try
            {
                // Clearing first means that any setting missing from the file keeps its default
                // rather than the previous value.
                Clear();
                using (BinaryReader reader = new BinaryReader(File.OpenRead(fileName)))
                {
                    string str = "";
                    int pc = 0;// for strokes size
                    int pdc = 0;// for pointdatacollection
                    int bmpWidth = 0;
                    int bmpHeight = 0;

                    string fontName = "";
                    float fontSize = 0;
                    int textColor = 0;

                    while (reader.BaseStream.Position < reader.BaseStream.Length)
                    {
                        str = reader.ReadString();
                        switch (str)
                        {
                            case "DrawingData":
                                break;
                            case "PenSize":
                                penSize_ = reader.ReadInt32();
                                break;
                            case "PenColor":
                                int pColor = reader.ReadInt32();
                                penColor_ = Color.FromArgb(pColor);
                                break;
                            case "PointDataCollection":
                                pc = reader.ReadInt32();
                                for (int i = 0; i < pc; i++)
                                {
                                    PointDataCollection pdc_ = new PointDataCollection();
                                    // Each stroke must begin with a PointData tag. With any other
                                    // tag nothing more is read for that stroke and an empty
                                    // collection is dropped.
                                    str = reader.ReadString();
                                    switch (str)
                                    {
                                        case "PointData":
                                            pdc = reader.ReadInt32();
                                            for (int j = 0; j < pdc; j++)
                                            {
                                                PointData pd = new PointData();
                                                pd.X = reader.ReadSingle();
                                                pd.Y = reader.ReadSingle();
                                                pd.Time = reader.ReadInt64();
                                                pdc_.Points.Add(pd);
                                            }
                                            // Strokes saved with zero points are not restored, so
                                            // after loading the stroke count can be lower than the
                                            // count that was stored.
                                            if (pdc_.Points.Count > 0)
                                            {
                                                points_.Add(pdc_);
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                break;
                            case "Bitmap":
                                bmpWidth = reader.ReadInt32();
                                bmpHeight = reader.ReadInt32();
                                // A zero width or height, which WriteData writes when there is no
                                // image, leaves the background null. Otherwise the pixels are read
                                // row by row as 32-bit ARGB values.
                                if (bmpWidth * bmpHeight > 0)
                                {
                                    backgroundImage_ = new Bitmap(bmpWidth, bmpHeight);
                                    for (int py = 0; py < bmpHeight; py++)
                                    {
                                        for (int px = 0; px < bmpWidth; px++)
                                        {
                                            int color = reader.ReadInt32();
                                            backgroundImage_.SetPixel(px, py, Color.FromArgb(color));
                                        }
                                    }
                                }
                                break;
                            case "FontName":
                                fontName = reader.ReadString();
                                // The font is rebuilt only once both a non-empty name and a
                                // positive size have been read. WriteData writes the name before
                                // the size, so the attempt made at this tag finds the size still
                                // 0, and the font is created at the FontSize tag. Style is not
                                // stored, so it is not restored.
                                if (fontName.Length > 0 && fontSize > 0)
                                {
                                    font_ = new Font(fontName, fontSize);
                                }
                                break;
                            case "FontSize":
                                fontSize = reader.ReadSingle();
                                if (fontName.Length > 0 && fontSize > 0)
                                {
                                    font_ = new Font(fontName, fontSize);
                                }
                                break;
                            case "TextColor":
                                textColor = reader.ReadInt32();
                                textColor_ = Color.FromArgb(textColor);
                                break;
                            case "Text":
                                text_ = reader.ReadString();
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                throw new Exception("[DrawData.ReadData(fileName)](" + exp.Source + ")\r\n  " + exp.Message, exp);
            }
        }

        /// <summary>
        /// Removes one whole stroke by index; an index out of range throws through the list and is
        /// rewrapped here.
        /// </summary>
        public void RemoveAt(int index)
        {
            try
            {
                points_.RemoveAt(index);
            }
            catch (Exception exp)
            {
                throw new Exception("[DrawData.RemoveAt(index)](" + exp.Source + ")\r\n  " + exp.Message, exp);
            }
        }

        /// <summary>
        /// Scales all strokes about the centre of their combined bounding box. With no points that
        /// box is Empty, so the centre used is (0, 0).
        /// </summary>
        public void ScaleObject(float scaleX, float scaleY)
        {
            RectangleF rect = GetRectangle();
            float xPoint = rect.Left + rect.Width / 2;
            float yPoint = rect.Top + rect.Height / 2;

            foreach (PointDataCollection pdc in points_)
            {
                pdc.Scale(xPoint, yPoint, scaleX, scaleY);
            }
        }

        /// <summary>
        /// Scales a point about (offsetX_, offsetY_), which is offset + scale * (p - offset). For
        /// example, with offset 100 and scale 2, X 150 gives 200.
        /// </summary>
        public PointF ScalePoint(float x, float y, float scale)
        {
            return new PointF(scale * x - offsetX_ * scale + offsetX_, scale * y - offsetY_ * scale + offsetY_);
        }

        /// <summary>
        /// Selects the first anchor under the screen position, searching from the last anchor, and
        /// returns its index. It returns -1 when nothing is hit; other selections are not cleared.
        /// </summary>
        public int SelectAnchor(float x, float y)
        {
            PointF pt = NormalizePoint(x, y);

            for (int i = anchorPoints_.Points.Count - 1; i >= 0; i--)
            {
                float xL = (anchorPoints_.Points[i].X - ANCHORWIDTH / 2.0f / scale_);
                float yT = (anchorPoints_.Points[i].Y - ANCHORHEIGHT / 2.0f / scale_);
                float xR = (anchorPoints_.Points[i].X + ANCHORWIDTH / 2.0f / scale_);
                float yB = (anchorPoints_.Points[i].Y + ANCHORHEIGHT / 2.0f / scale_);

                if (xL <= pt.X && xR >= pt.X && yT <= pt.Y && yB >= pt.Y)
                {
                    anchorPoints_.Points[i].Selected = true;
                    return i;
                }
            }
            return -1;
        }

        public void SelectAnchorAll()
        {
            foreach (PointData pd in anchorPoints_.Points)
            {
                pd.Selected = true;
            }
        }

        /// <summary>
        /// Selects every anchor inside the screen rectangle after converting both corners to model
        /// space, and returns how many anchors matched, including those already selected. It
        /// matches only when left is at most right and top is at most bottom after conversion;
        /// otherwise no anchor is inside.
        /// </summary>
        public long SelectAnchorInRegion(
            float left, 
            float top, 
            float right, 
            float bottom)
        {
            PointF lt = NormalizePoint(left, top);
            PointF rb = NormalizePoint(right, bottom);

            long count = 0;
            foreach (PointData pd in anchorPoints_.Points) {
                if (pd.X <= rb.X &&
                    pd.X >= lt.X &&
                    pd.Y <= rb.Y &&
                    pd.Y >= lt.Y)
                {
                    pd.Selected = true;
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Rebuilds the anchors, one per stroke point in stroke order, each a copy of position and
        /// time that keeps a reference to its source point in LinkedPointData. This has to run
        /// after strokes are added, loaded or moved, because other methods reach stroke points
        /// through these links.
        /// </summary>
        public void SetAnchorPoints()
        {
            anchorPoints_.Clear();
            for (int i = 0; i < points_.Count; i++)
            {
                for (int j = 0; j < points_[i].Points.Count; j++)
                {
                    PointData point = new PointData(points_[i].Points[j].X, points_[i].Points[j].Y, points_[i].Points[j].Time);
                    point.LinkedPointData = points_[i].Points[j];
                    anchorPoints_.Add(point);
                }
            }
        }

        /// <summary>
        /// Shifts all point times so that the first point of the first non-empty stroke has the
        /// given time. For example, a first time of 500 with a requested time of 0 subtracts 500
        /// from every point.
        /// </summary>
        public void SetStartTime(long time)
        {
            long time_difference = 0;

            foreach (PointDataCollection pdc in points_)
            {
                bool ispoints = false;
                foreach (PointData pd in pdc.Points)
                {
                    ispoints = true;
                    time_difference = time - pd.Time;
                    break;
                }
                if (ispoints == true)
                {
                    break;
                }
            }

            // A zero difference covers two cases: the drawing already starts at that time, or it
            // has no points. Either way nothing changes.
            if (time_difference == 0)
            {
                return;
            }

            foreach (PointDataCollection pdc in points_)
            {
                foreach (PointData pd in pdc.Points)
                {
                    pd.Time += time_difference;
                }
            }
        }

        /// <summary>
        /// Keeps the first stroke's times and restarts each later stroke at the previous stroke's
        /// end time plus the interval. For example, if stroke 1 ends at 900 and the interval is
        /// 100, stroke 2 is reset from 1000; stroke 3 then follows stroke 2's new end time.
        /// </summary>
        public void SetStrokeInterval(long strokeTimeInterval)
        {
            long displayTime = 0;
            for (int i = 0; i < points_.Count; i++)
            {
                PointDataCollection pdc = points_[i];
                if (i == 0)
                {
                    displayTime = pdc.GetEndTime();
                }
                else
                {
                    pdc.ResetTime(displayTime + strokeTimeInterval);
                    displayTime = pdc.GetEndTime();
                }
            }
        }

        /// <summary>
        /// Joins the points of all non-empty strokes into one array in stroke order, growing it
        /// with Array.Resize for each stroke. It returns null, not an empty array, when there are
        /// no points.
        /// </summary>
        public PointF[] ToPointArray()
        {
            PointF[] array = null;
            foreach (PointDataCollection pdc in points_)
            {
                if (pdc.Points.Count > 0)
                {
                    PointF[] vs = pdc.ToPointArray();
                    int pdLength = 0;
                    if (array == null)
                    {
                        array = new PointF[vs.Length];
                    }
                    else
                    {
                        pdLength = array.Length;
                        Array.Resize(ref array, array.Length + vs.Length);
                    }
                    vs.CopyTo(array, pdLength);
                }
            }
            return array;
        }

        /// <summary>
        /// Projects the selected stroke points onto an ellipse that fills rect, given in screen
        /// coordinates. First the selection is centred on the model origin, then each selected
        /// point is placed on the ellipse at the angle it makes with that centre.
        /// </summary>
        public void TransformToEllipse(RectangleF rect)
        {
            // get bounds of selected figures
            RectangleF selectedRect = GetRectangleSelected();

            // The screen rectangle is converted to model space: its corner goes through
            // NormalizePoint and its size is divided by scale_.
            RectangleF elRect = new RectangleF(NormalizePoint(rect.X, rect.Y), new SizeF(rect.Width / scale_, rect.Height / scale_));

            // move selected to center
            MoveSelectedPointTo(-selectedRect.Left * scale_ - selectedRect.Width * scale_ / 2.0f, -selectedRect.Top * scale_ - selectedRect.Height * scale_ / 2.0f, false);

            // convert
            double aR = elRect.Width / 2.0f;
            // aR and bR are the ellipse's half-width and half-height in model units.
            double bR = elRect.Height / 2.0f;

            foreach (PointDataCollection pdc in points_)
            {// for every pointdatacollection
                // The comparisons below rely on the earlier move having placed the selection's
                // centre at (0, 0); MoveSelectedPointTo divides by scale_, so the offsets above
                // are multiplied by it first. unselect is false so that the Selected flags survive
                // for this loop.
                foreach (PointData pd in pdc.Points)
                {// for every point in pointdatacollection
                    if (pd.Selected == true)
                    {// if the point is selected
                        // get angle between the center of figure and the point
                        double radian = Math.Atan2(pd.Y, pd.X);
                        // Atan2 returns values in (-π, π]; the two branches move the lower
                        // half-plane angles into (π, 2π), which gives the same cosine and sine.
                        if ((pd.X < 0 && pd.Y < 0))
                        {
                            radian = Math.Atan2(-pd.Y, -pd.X) + Math.PI;
                        }
                        else if (pd.X >= 0 && pd.Y < 0)
                        {
                            radian = 2 * Math.PI + Math.Atan2(pd.Y, pd.X);
                        }
                        // get points of elipse
                        float xd = (float)(aR * Math.Cos(radian));
                        // For example, a point at (3, 4) has a cosine of 0.6 and a sine of 0.8, so
                        // with aR 10 and bR 5 it lands at (6, 4) from the centre. That offset is
                        // then added to the centre of the target rectangle.
                        float yd = (float)(bR * Math.Sin(radian));
                        // put in position
                        pd.X = xd + elRect.Left + elRect.Width / 2.0f;
                        pd.Y = yd + elRect.Top + elRect.Height / 2.0f;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the selection of the first anchor under the screen position, searching from the
        /// last anchor, and returns its index, or -1 when nothing is hit.
        /// </summary>
        public int UnselectAnchor(float x, float y)
        {
            PointF pt = NormalizePoint(x, y);

            for (int i = anchorPoints_.Points.Count - 1; i >= 0; i--)
            {
                float xL = (anchorPoints_.Points[i].X - ANCHORWIDTH / 2.0f / scale_);
                float yT = (anchorPoints_.Points[i].Y - ANCHORHEIGHT / 2.0f / scale_);
                float xR = (anchorPoints_.Points[i].X + ANCHORWIDTH / 2.0f / scale_);
                float yB = (anchorPoints_.Points[i].Y + ANCHORHEIGHT / 2.0f / scale_);

                if (xL <= pt.X && xR >= pt.X && yT <= pt.Y && yB >= pt.Y)
                {
                    anchorPoints_.Points[i].Selected = false;
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Clears the selection on all anchors and then on all stroke points.
        /// </summary>
        public void UnselectAnchorAll()
        {
            foreach (PointData pd in anchorPoints_.Points)
            {
                pd.Selected = false;
            }
            UnselectPoints();
        }

        public void UnselectPoints()
        {
            foreach (PointDataCollection pdc in points_)
            {
                pdc.UnselectPoints();
            }
        }

        /// <summary>
        /// Saves in the tagged layout that ReadData expects: each value is preceded by its string
        /// tag, and FileMode.Create replaces an existing file. Only the font's name and size are
        /// written.
        /// </summary>
        public void WriteData(string fileName)
        {
            try
            {
                using (BinaryWriter writer = new BinaryWriter(File.Open(fileName, FileMode.Create)))
                {
                    writer.Write("DrawingData");

                    writer.Write("PenSize");
                    writer.Write(penSize_);

                    writer.Write("PenColor");
                    writer.Write(penColor_.ToArgb());

                    writer.Write("PointDataCollection");
                    // Stroke count and then each stroke's point count are written as 32-bit
                    // integers, and every point as X, Y and Time. ReadData uses these counts to
                    // know how many values follow.
                    writer.Write(points_.Count);
                    for (int i = 0; i < points_.Count; i++)
                    {
                        writer.Write("PointData");
                        writer.Write(points_[i].Points.Count);
                        foreach (PointData pd in points_[i].Points)
                        {
                            writer.Write(pd.X);
                            writer.Write(pd.Y);
                            writer.Write(pd.Time);
                        }
                    }

                    writer.Write("Bitmap");
                    // A missing image is stored as size 0 by 0 with no pixel data, which ReadData
                    // reads back as null.
                    if (backgroundImage_ == null)
                    {
                        writer.Write(0);
                        writer.Write(0);
                    }
                    else
                    {
                        writer.Write(backgroundImage_.Width);
                        writer.Write(backgroundImage_.Height);
                        if (backgroundImage_.Width * backgroundImage_.Height > 0)
                        {
                            // Pixels are written row by row, one 32-bit ARGB value each through
                            // GetPixel, so the file grows by 4 bytes per pixel.
                            for (int py = 0; py < backgroundImage_.Height; py++)
                            {
                                for (int px = 0; px < backgroundImage_.Width; px++)
                                {
                                    writer.Write(backgroundImage_.GetPixel(px, py).ToArgb());
                                }//alpha, color
                            }
                        }
                    }

                    writer.Write("FontName");
                    writer.Write(font_.Name);
                    writer.Write("FontSize");
                    writer.Write(font_.Size);
                    writer.Write("TextColor");
                    writer.Write(textColor_.ToArgb());
                    writer.Write("Text");
                    writer.Write(text_);
                }
            }
            catch (Exception exp)
            {
                throw new Exception("[DrawData.WriteData(fileName)](" + exp.Source + ")\r\n  " + exp.Message, exp);
            }
        }

        // write image
        public void WriteImage(string fileNameWithFullPath, int width, int height, bool textDraw, bool backgroundImageDraw, ImageFormat imageFormat)
        {
            try
            {
                // Metafile formats are handed to WriteMetaFile, which frames the drawing from its
                // bounding box instead of the given size.
                if (imageFormat == ImageFormat.Emf || imageFormat == ImageFormat.Wmf)
                {// write metafile
                    WriteMetaFile(fileNameWithFullPath, width, height, textDraw, backgroundImageDraw, imageFormat);
                    return;
                }

                Bitmap bmp = new Bitmap(width, height);
                Graphics gr = Graphics.FromImage(bmp);
                gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                gr.PageUnit = GraphicsUnit.Pixel;

                gr.Clear(Color.White);

                // Centring the offsets on the bitmap puts the model origin in the middle of the
                // output. The values stay in this object after export.
                OffsetX = bmp.Width / 2;
                OffsetY = bmp.Height / 2;

                if (backgroundImageDraw == true)
                {
                    DrawImage(gr);
                }

                if (textDraw == true)
                {
                    DrawString(gr);
                }

                // The strokes are drawn last so they appear above the background image and the
                // text.
                DrawCurve(gr, penColor_, penSize_);

                gr.Dispose();
                bmp.Save(fileNameWithFullPath, imageFormat);
                bmp.Dispose();
            }
            catch (Exception exp)
            {
                throw new Exception("[DrawData.WriteImage(fileNameWithFullPath, width, height \r\n, textDraw, backgroundImageDraw, imageFormat)](" + exp.Source + ")\r\n  " + exp.Message, exp);
            }
        }

        // write image(s)
        public long WriteImages(string fileNameWithFullPath, float fps, int width, int height, bool textDraw, bool backgroundImageDraw, ImageFormat imageFormat)
        {
            // The frame folder is the target path without its extension; for example,
            // ...\clips\anim.png gives ...\clips\anim. A path with no '.' after its first
            // character returns -1 before any folder is created.
            string folderPathToWrite = fileNameWithFullPath;
            if (folderPathToWrite.LastIndexOf(".") > 0)
            {// if file name contains the char "."
                folderPathToWrite = folderPathToWrite.Substring(0, folderPathToWrite.LastIndexOf("."));
            }
            else
            {
                return -1;
            }

            try
            {
                return WriteImages(fileNameWithFullPath, fps, width, height, textDraw, backgroundImageDraw, imageFormat, folderPathToWrite);
            }
            catch (Exception exp)
            {
                throw new Exception("[DrawData.WriteImages(fileNameWithFullPath, fps, width, height \r\n, textDraw, backgroundImageDraw, imageFormat)](" + exp.Source + ")\r\n  " + exp.Message, exp);
            }
        }

        /// <summary>
        /// Writes one image per frame into folderPathToWrite, creating the folder if needed, and
        /// returns the number of frames written or -1 when no file name can be found in the path.
        /// </summary>
        public long WriteImages(string fileNameWithFullPath, float fps, int width, int height, bool textDraw, bool backgroundImageDraw, ImageFormat imageFormat, string folderPathToWrite)
        {
            bool doesGetDir = false;
            string path = folderPathToWrite;
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
                doesGetDir = true;
            }

            string baseName = fileNameWithFullPath;
            // Needs a directory separator after the first character to locate the file name;
            // otherwise it returns -1.
            if (baseName.LastIndexOf(Path.DirectorySeparatorChar) > 0)
            {
                if (baseName.LastIndexOf(".") <= 0)
                {
                    // With no '.' the substring length is 0, so the base name is empty and frames
                    // are named by number alone.
                    baseName = baseName.Substring(baseName.LastIndexOf(Path.DirectorySeparatorChar) + 1, 0);
                }
                else
                {
                    baseName = baseName.Substring(baseName.LastIndexOf(Path.DirectorySeparatorChar) + 1, baseName.LastIndexOf(".") - baseName.LastIndexOf(Path.DirectorySeparatorChar) - 1);
                }
                // For example, ...\clips\anim.png gives the base name anim_ and frames such as
                // anim_0001.png.
                if (baseName.Length > 0)
                {
                    baseName = baseName + "_";
                }
            }
            else
            {
                // Only a folder created by this call is removed on failure; a folder that already
                // existed is left in place.
                if (doesGetDir)
                {
                    Directory.Delete(path);
                }
                return -1;
            }

            // Formats without their own branch here, such as Tiff, Wmf or Icon, get the ".img"
            // extension.
            string extFileName = ".img";
            if (imageFormat == ImageFormat.Bmp)
            {
                extFileName = ".bmp";
            }
            else if (imageFormat == ImageFormat.Emf)
            {
                extFileName = ".emf";
            }
            else if (imageFormat == ImageFormat.Gif)
            {
                extFileName = ".gif";
            }
            else if (imageFormat == ImageFormat.Jpeg)
            {
                extFileName = ".jpg";
            }
            else if (imageFormat == ImageFormat.Png)
            {
                extFileName = ".png";
            }

            try
            {
                // The frame step in point-time units is 1000 / fps multiplied by 10000. For
                // example, at 25 fps msec is 40 and the step is 400000; with a maximum time of
                // 1000000 the frames fall at 0, 400000, 800000 and 1000000, which is 4 frames.
                float msec = 1000f / fps;
                long maxTimeTmp = GetMaxTime();
                long timeTmp = 0;

                int count = 0;
                // When the maximum time is 0, a single frame at time 0 is written and the loop
                // breaks.
                while(timeTmp <= maxTimeTmp)
                {
                    Bitmap bmp = new Bitmap(width, height);
                    Graphics gr = Graphics.FromImage(bmp);
                    gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    gr.PageUnit = GraphicsUnit.Pixel;

                    gr.Clear(Color.White);

                    OffsetX = bmp.Width / 2;
                    OffsetY = bmp.Height / 2;

                    if (backgroundImageDraw == true)
                    {
                        DrawImage(gr);
                    }

                    if (textDraw == true)
                    {
                        DrawString(gr);
                    }

                    // Each frame draws the strokes cut at timeTmp, so the sequence replays the
                    // drawing as it was made.
                    DrawCurve(gr, penColor_, penSize_, timeTmp);

                    gr.Dispose();

                    count++;
                    bmp.Save(path + Path.DirectorySeparatorChar + baseName + count.ToString("0000") + extFileName, imageFormat);
                    bmp.Dispose();

                    // A frame drawn at exactly the maximum time is the last one. Otherwise the
                    // step is clamped below so the final frame always lands on the maximum time.
                    if (timeTmp >= maxTimeTmp)
                    {
                        break;
                    }

                    timeTmp += (long)(msec * 10000);
                    if (timeTmp > maxTimeTmp)
                    {
                        timeTmp = maxTimeTmp;
                    }
                }

                return count;
            }
            catch (Exception exp)
            {
                throw new Exception("[DrawData.WriteImages(fileNameWithFullPath, fps, width, height\r\n, textDraw, backgroundImageDraw, imageFormat\r\n, folderPathToWrite)](" + exp.Source + ")\r\n  " + exp.Message, exp);
            }
        }

        /// <summary>
        /// Records the drawing as an EMF+ dual metafile framed by the strokes' bounding box.
        /// Because the offsets are zero, model coordinates are written directly, so the frame and
        /// the drawing share the same coordinate space.
        /// </summary>
        public void WriteMetaFile(
            string fileNameWithFullPath,
            int width, int height,
            bool textDraw, bool backgroundImageDraw,
            ImageFormat imageFormat)
        {
            try
            {
                RectangleF rect = GetRectangle();
                // The frame is padded by the pen size so round caps at the edges are not cut off.
                // penSize_ / 2 is integer division, so with pen size 5 the corner moves by 2 and
                // the size grows by 5.5.
                RectangleF rectDest = new RectangleF(rect.X - penSize_ / 2, rect.Y - penSize_ / 2, rect.Width + (float)(penSize_ * 1.1), rect.Height + (float)(penSize_ * 1.1));
                // make transparent bmp
                Bitmap bmpTrans = new Bitmap((int)rectDest.Width, (int)rectDest.Height);
                bmpTrans.MakeTransparent(Color.White);

                // The temporary bitmap only provides a device context for the Metafile
                // constructor, which is released as soon as the metafile exists.
                Graphics gr = Graphics.FromImage(bmpTrans);
                gr.Clear(Color.White);
                IntPtr ptr = gr.GetHdc();

                Metafile mf = new Metafile(fileNameWithFullPath, ptr, rectDest, MetafileFrameUnit.Pixel, EmfType.EmfPlusDual);
                gr.ReleaseHdc();
                Graphics gro = Graphics.FromImage(mf);
                gro.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                gro.PageUnit = GraphicsUnit.Pixel;

                // Zero offsets place the model origin at the metafile origin, and these values
                // remain in this object after export.
                OffsetX = 0;
                OffsetY = 0;

                if (backgroundImageDraw == true)
                {
                    DrawImage(gro);
                }

                if (textDraw == true)
                {
                    DrawString(gro);
                }

                DrawCurve(gro, PenColor, PenSize);

                // The metafile's Graphics is disposed before the Metafile, so recording ends
                // before the file is closed; the helper bitmap and its Graphics are disposed
                // afterwards.
                gro.Dispose();
                mf.Dispose();
                gr.Dispose();
                bmpTrans.Dispose();
            }
            catch (Exception exp)
            {
                throw new Exception("[DrawData.WriteMetaFile(fileNameWithFullPath, width, height \r\n, textDraw, backgroundImageDraw, imageFormat)](" + exp.Source + ")\r\n  " + exp.Message, exp);
            }
        }
    }
}
