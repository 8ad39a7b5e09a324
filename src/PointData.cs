namespace RalsaBex.LANVITRO.Belrilor.Writimation
{
    /// <summary>
    /// Class PointData, a point of a stroke (Coordinates X and Y and Time).
    /// </summary>
    public class PointData
    {

        private float x_;                       //X coordinate
        private float y_;                       //Y coordinate
        private long time_;                     //Time of the point (ticks)
        private bool selected_;                 //Selected in edit mode
        private PointData linkedPointData_;     //Stroke point that an anchor copy stands for


        public PointData()
        {
        }

        /// <param name="x">Float: X cordinate</param>
        /// <param name="y">Float: Y cordinate</param>
        /// <param name="time">Int64: Time of the point (ticks)</param>
        public PointData(float x, float y, long time)
        {
            x_ = x;
            y_ = y;
            time_ = time;
        }

        public float X
        {
            get { return x_; }
            set { x_ = value; }
        }
        public float Y
        {
            get { return y_; }
            set { y_ = value; }
        }
        public long Time
        {
            get { return time_; }
            set { time_ = value; }
        }
        public bool Selected
        {
            get { return selected_; }
            set { selected_ = value; }
        }
        public PointData LinkedPointData
        {
            get { return linkedPointData_; }
            set { linkedPointData_ = value; }
        }

        /// <summary>
        /// Method: ComparePointTo (True when pt has the same X and Y coordinates)
        /// </summary>
        public bool ComparePointTo(PointData pt)
        {
            return x_ == pt.X && y_ == pt.Y;
        }

        /// <summary>
        /// Method: CopyTo (Copy every field, the selection and the link included, to data)
        /// </summary>
        public void CopyTo(PointData data)
        {
            data.X = x_;
            data.Y = y_;
            data.Time = time_;
            data.Selected = selected_;
            data.LinkedPointData = linkedPointData_;
        }

        /// <summary>
        /// Method: MoveTo (Move the point by the offsets)
        /// </summary>
        public void MoveTo(float offsetX, float offsetY)
        {
            x_ += offsetX;
            y_ += offsetY;
        }
    }
}
