using System.Collections.Generic;
using System.Drawing;
using System;

namespace RalsaBex.LANVITRO.Belrilor.Writimation
{
    /// <summary>
    /// Class PointDataCollection, Collection of PointData.
    /// </summary>
    public class PointDataCollection
    {

        private List<PointData> points_;                     //Array of PointData(Coordinates X and Y, Index of Stroke and Time)

        public const float CURVETHRESHOLD = 0.995f;            //Threashhold of Curvature for reducing the amount of Data of Mouse Trajectry

        
        public PointDataCollection()
        {
            points_ = new List<PointData>();
        }


        /// <param name="x">Float: X cordinate</param>
        /// <param name="y">Float: Y cordinate</param>
        /// <param name="time">Int64: Current time for reference(millisec)</param>
        public PointDataCollection(float x, float y, long time)
        {
            points_ = new List<PointData>();
            Add(x, y, time);
        }

        /// <param name="pt">System.Drawing.PointF: X and Y coordinates str4uctured in a Point</param>
        /// <param name="time">Int64: Current time for reference(millisec)</param>
        public PointDataCollection(PointF pt, long time)
        {
            points_ = new List<PointData>();
            Add(pt.X, pt.Y, time);
        }

        /// <summary>
        /// Property: Points, Array of Point Coordinates data
        /// </summary>
        public List<PointData> Points
        {
            get
            {
                return points_;
            }
            set
            {
                // Replaces the list reference itself. Points set from outside are not culled, and
                // changes made through either reference are seen by both.
                points_ = value;
            }
        }


        /// <summary>
        /// Method: Add (Add new data to Point Coordinates data)
        /// </summary>
        /// <param name="item">PointData: Point Data of X and Y Coordinates for data collection. If data is too close or similar to the last data in the list, it is not added.</param>
        public void Add(PointData item)
        {
            try
            {
                // The new point is appended first and may then be removed, either as a duplicate
                // of the previous point or as the middle point of a nearly straight run.
                points_.Add(item);
                //Maintains only those points needed to compose digital ink.  Points are culled based on two criteria:
                //  1) The curvature of recent points has changed.
                //  2) The euclidian distance between two point is not 0.
                if (points_.Count > 1)
                {
                    // The duplicate check runs before the curvature check. This keeps a
                    // zero-length last segment out of CalculateCurvature.
                    if (points_[points_.Count - 1].ComparePointTo(points_[points_.Count - 2]))
                    {
                        points_.RemoveAt(points_.Count - 1);
                    }
                }
                if (points_.Count >= 3)
                {
                    // Cosine of the turn at the middle point; a value near 1 means the three
                    // points lie almost on a straight line, so the middle point adds little to the
                    // stroke and is dropped.
                    float p = CalculateCurvature(points_[points_.Count - 3], points_[points_.Count - 2], points_[points_.Count - 1]);
                    // 0.995 allows a turn of about 5.7 degrees. For (0,0), (1,0), (2,0) the value
                    // is 1, so (1,0) is removed. For (0,0), (1,0), (2,1) it is about 0.707, so all
                    // three points are kept.
                    if (p > CURVETHRESHOLD)
                    {
                        // Removes the middle point, not the new one, so the newest point always
                        // stays at the end of the stroke.
                        RemoveAt(points_.Count - 2);
                    }
                }
            }
            catch (Exception obj)
            {
                throw new Exception("[PointDataCollection.Add(item)] (" + obj.Source + ")\r\n  " + obj.Message, obj);
            }
        }

        /// <summary>
        /// Method: Add (Add new data to Point Coordinates data)
        /// </summary>
        /// <param name="x">Float: X cordinate of calculated point</param>
        /// <param name="y">Float: Y cordinate of calculated point</param>
        /// <param name="time">Int64: Current time for reference(millisec)</param>
        public void Add(float x, float y, long time)
        {
            try
            {
                Add(new PointData(x, y, time));
            }
            catch (Exception obj)
            {
                throw new Exception("[PointDataCollection.Add(x, y, time)] (" + obj.Source + ")\r\n  " + obj.Message, obj);
            }
        }

        /// <summary>
        /// Method: Add (Add new data to Point Coordinates data)
        /// </summary>
        /// <param name="pt">System.Drawing.PointF: X and Y coordinates str4uctured in a Point</param>
        /// <param name="time">Int64: Current time for reference(millisec)</param>
        public void Add(PointF pt, long time)
        {
            try
            {
                Add(new PointData(pt.X, pt.Y, time));
            }
            catch (Exception obj)
            {
                throw new Exception("[PointDataCollection.Add(x, y, time)] (" + obj.Source + ")\r\n  " + obj.Message, obj);
            }
        }

        /// <summary>
        /// Method: CalculateCurvature (Calculates the curvature of recent movement)
        /// </summary>
        public float CalculateCurvature(PointData pt0, PointData pt1, PointData pt2)
        {
            try
            {
                // Dot product of the two segments divided by the product of their lengths. The
                // result is in [-1, 1]. If either segment has zero length, the double division
                // gives NaN, and NaN compared with the threshold is false, so no point is removed.
                return (float)(((pt1.X - pt0.X) * (pt2.X - pt1.X) + (pt1.Y - pt0.Y) * (pt2.Y - pt1.Y))
                    / (Math.Sqrt((pt1.X - pt0.X) * (pt1.X - pt0.X) + (pt1.Y - pt0.Y) * (pt1.Y - pt0.Y)) * Math.Sqrt((pt2.X - pt1.X) * (pt2.X - pt1.X) + (pt2.Y - pt1.Y) * (pt2.Y - pt1.Y))));
            }
            catch (Exception obj)
            {
                throw new Exception("[PointDataCollection.CalculateCurvature(pt0, pt1, pt2)] (" + obj.Source + ")\r\n  " + obj.Message, obj);
            }

        }

        /// <summary>
        /// Method: Clear (Clear Array of Coordinates data)
        /// </summary>
        public void Clear()
        {
            points_.Clear();
        }

        /// <summary>
        /// Method: CopyTo (Copy Array of Coordinates data to PointDataCollection instance)
        /// </summary>
        public void CopyTo(PointDataCollection data)
        {
            // The target is cleared first, so copying a collection into itself leaves it empty.
            data.Clear();
            PointData pt;
            foreach (PointData i in points_)
            {
                pt = new PointData();
                i.CopyTo(pt);
                // Adds to the list directly, which skips the duplicate and curvature culling, so
                // the copy keeps every point exactly.
                data.Points.Add(pt);
            }
        }

        /// <summary>
        /// Method: DeleteSelectedPoints (Delete selected Coordinates data)
        /// </summary>
        public void DeleteSelectedPoints()
        {
            //The following loop deletes the selected points.
            for (int i = points_.Count - 1; i >= 0; i--)
            {
                if (points_[i].Selected)
                {
                    points_.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Method: GetEndTime (Get the Maximum value(Time) data in Array Coordinates data)
        /// </summary>
        public long GetEndTime()
        {
            // Returns 0 for an empty collection, and also when all times are 0 or less.
            long r = 0;
            if (points_.Count > 0)
            {
                foreach (PointData pt in points_)
                {
                    r = r < pt.Time ? pt.Time : r;
                }
            }
            return r;
        }

        /// <summary>
        /// Method: GetStartTime (Get the minimum value(Time) data in Array Coordinates data)
        /// </summary>
        public long GetStartTime()
        {
            // Returns -1 for an empty collection. Because a negative r means "not set yet",
            // negative point times are treated as unset.
            long r = -1;
            if (points_.Count > 0)
            {
                foreach (PointData pt in points_)
                {
                    r = (r < 0 || r > pt.Time) ? pt.Time : r;
                }
            }
            return r;
        }

        /// <summary>
        /// Method: MoveSelectedPointTo (Move selected Position X and Y in Array Coordinates data)
        /// </summary>
        public void MoveSelectedPointTo(float offsetX, float offsetY)
        {
            foreach (PointData pt in points_)
            {
                if (pt.Selected)
                {
                    pt.MoveTo(offsetX, offsetY);
                }
            }
        }

        /// <summary>
        /// Method: MoveTo (Move Position X and Y in Array Coordinates data)
        /// </summary>
        public void MoveTo(float offsetX, float offsetY)
        {
            foreach (PointData pt in points_)
            {
                pt.MoveTo(offsetX, offsetY);
            }
        }

        /// <summary>
        /// Method: RemoveAt (Remove Array Coordinates data at specified index)
        /// </summary>
        public void RemoveAt(int index)
        {
            try
            {
                points_.RemoveAt(index);
            }
            catch (Exception obj)
            {
                throw new Exception("[PointDataCollection.RemoveAt] (" + obj.Source + ")\r\n  " + obj.Message, obj);
            }
        }

        /// <summary>
        /// Method: ResetTime (Reset Time to initial Time in Array Coordinates data)
        /// </summary>
        public void ResetTime(long newTime)
        {
            if (points_.Count <= 0)
            {
                return;
            }
            // Shifts every time by the same amount, so the earliest point gets newTime and the
            // gaps stay as they are. With a start of 500 and newTime 0, the times 500 and 800
            // become 0 and 300.
            long r = newTime - GetStartTime();
            foreach (PointData pt in points_)
            {
                pt.Time = pt.Time + r;
            }
        }

        /// <summary>
        /// Method: Scale (Resize Array Coordinates data)
        /// </summary>
        public void Scale(float offsetX, float offsetY, float scaleX, float scaleY)
        {
            foreach (PointData pt in points_)
            {
                // Scales about the fixed point (offsetX, offsetY): x' = offsetX + scaleX * (x -
                // offsetX). With offsetX 10, scaleX 2 and x 15, x' is 20, and a point at x 10 does
                // not move.
                pt.X = scaleX * pt.X - offsetX * scaleX + offsetX;
                pt.Y = scaleY * pt.Y - offsetY * scaleY + offsetY;
            }
        }

        /// <summary>
        /// Method: ToPointArray (Convert Array Coordinates data to System.Drawing.PointF array)
        /// </summary>
        public PointF[] ToPointArray()
        {
            return ToPointArray(0, 0, 1, -1);
        }

        /// <summary>
        /// Method: ToPointArray (Convert Array Coordinates data to System.Drawing.PointF array)
        /// </summary>
        /// <param name="time">Int64: Current time for reference(millisec)</param>
        public PointF[] ToPointArray(long time)
        {
            return ToPointArray(0, 0, 1, time);
        }

        /// <summary>
        /// Method: ToPointArray (Convert Array Coordinates data to System.Drawing.PointF array)
        /// </summary>
        public PointF[] ToPointArray(float offsetX, float offsetY, float scale, long time)
        {
            PointF[] array = new PointF[points_.Count];
            int num = 0;
            for (int i = 0; i < points_.Count; i++)
            {
                // A negative time means no limit. The break assumes the points are in time order;
                // a later point with an earlier time after the cut is not included.
                if (time >= 0 && points_[i].Time > time)
                {
                    break;
                }
                
                // Writing at i is the same as writing at num, because the loop only breaks and
                // never skips a point.
                array[i].X = points_[i].X * scale + offsetX;
                array[i].Y = points_[i].Y * scale + offsetY;
                num++;
            }
            if (num == 0)
            {
                // Returns null, not an empty array, when no point qualifies. Callers must check
                // for null.
                array = null;
            }
            else
            {
                Array.Resize(ref array, num);
            }
            return array;
        }

        /// <summary>
        /// Method: UnselectPoints (Unselect Points data in Array Coordinates data)
        /// </summary>
        public void UnselectPoints()
        {
            foreach (PointData pt in points_)
            {
                pt.Selected = false;
            }
        }


    }
}
