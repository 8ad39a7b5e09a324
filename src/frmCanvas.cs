/*
 * Records strokes as timed points, lets the user edit them through anchor points, and replays or
 * exports them as images. Canvas mouse handlers add points to the DrawingData held in ddata_. Each
 * point is stamped with a time built from drawingTime_ and baseTime_, so a long pause between
 * strokes is cut down to the stroke interval. elapsedTime_ is the shared playback state: -1 shows
 * the whole drawing with its guides, and a value of zero or more, advanced by tmrCanvas, limits
 * what the paint handler draws. Most editing handlers first push a copy of ddata_ onto
 * undoBuffer_, and SetDrawingDataProperties runs before drawing or hit-testing so that offset,
 * scale and pen match the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace RalsaBex.LANVITRO.Belrilor.Writimation {
    /// <summary>
    /// The form keeps all editor state in its own fields; Undo swaps ddata_ for a different object,
    /// so code should read ddata_ afresh rather than keep a reference to it.
    /// </summary>
    public class frmCanvas : Form {
        /// <summary>
        /// Measured in DateTime ticks of 100 ns, so 10,000,000 ticks is the one second named in the
        /// Click handler's summary.
        /// </summary>
        private const long CLICKTHRESHOLD = 10000000;

        private PictureBox picCanvas;
        private NumericUpDown nudPenSize;
        private Panel pnlControl;
        private Button btnClear;
        private Button btnBackgroundImage;
        private Button btnReadData;
        private ImageList imglstCanvas;
        private Button btnWriteData;
        private PictureBox picPenColor;
        private Button btnForward;
        private Button btnPlay;
        private Button btnPause;
        private Button btnRewind;
        private PictureBox picTimeLine;
        /// <summary>
        /// Playback clock; each tick advances elapsedTime_ by the timer's own Interval and stops
        /// the timer once the drawing's latest time is passed.
        /// </summary>
        private Timer tmrCanvas;
        private Label lblElapsedTime;
        private CheckBox chkEdit;
        private ContextMenuStrip cmnuCanvas;
        private ToolStripMenuItem mnuAddPoint;
        private ToolStripMenuItem mnuDeletePoint;
        private ToolTip toolTipCanvas;
        private Button btnClearBackground;
        private Panel pnlTimeLine;
        private Label lblScale;
        private NumericUpDown nudScale;
        /// <summary>
        /// Index 1 ("Show image") shows the background and text during replay, and the same test
        /// supplies two flags to every export call.
        /// </summary>
        private ComboBox cmbBGAtReplay;
        private Button btnMove;
        private Button btnDeletePoint;
        private Button btnAddPoint;
        private Label lblClipSize;
        private NumericUpDown nudClipHeight;
        private NumericUpDown nudClipWidth;
        private Button btnSaveSequence;
        private Button btnUndo;
        private Label lblFPS;
        /// <summary>
        /// Frames per second, 1 to 60; sets the playback timer interval and the minimum spacing of
        /// recorded points, and is passed to the exports.
        /// </summary>
        private NumericUpDown nudFPS;
        private Button btnText;
        private Button btnAlignCenteredHorizontal;
        private Button btnAlignCenteredVertical;
        private Button btnConvert;
        /// <summary>
        /// Last mouse position in picture box pixels; during a selection-box drag it stays at the
        /// press point, while anchor dragging and right-button panning update it on each event so
        /// deltas stay incremental.
        /// </summary>
        private float mouseX;
        private float mouseY;
        /// <summary>
        /// mouseDown_ is set on a left press and cleared after MouseUp and Click; mouseMove_
        /// records whether the left button moved since the press, which MouseUp uses to tell a
        /// click from a drag and KeyUp uses to ignore Space while dragging.
        /// </summary>
        private bool mouseDown_;
        private bool mouseMove_;
        /// <summary>
        /// True when the current left press in edit mode hit an anchor, so moves drag the selection
        /// instead of drawing a selection box.
        /// </summary>
        private bool anchorSelected_;
        /// <summary>
        /// Whether the anchor under the press was already selected before SelectAnchor ran;
        /// pressing and releasing such an anchor without moving unselects it.
        /// </summary>
        private bool selectSelectedAnchor_;
        /// <summary>
        /// The drawing being edited; Undo replaces it with a stored copy.
        /// </summary>
        private DrawingData ddata_;
        /// <summary>
        /// Snapshots with the newest last, pushed by SetUndoData before changes; the list has no
        /// size limit.
        /// </summary>
        private List<DrawingData> undoBuffer_;
        /// <summary>
        /// Offset in ticks added to every new point time, so a new stroke continues after the
        /// earlier ones instead of at zero.
        /// </summary>
        private long baseTime_;
        /// <summary>
        /// Tick count when the current recording run started; zero means no run has started and the
        /// next left press starts one.
        /// </summary>
        private long drawingTime_;
        /// <summary>
        /// Tick count of the last recorded point, used by CheckStepTime to space points one frame
        /// apart.
        /// </summary>
        private long stepTime_;
        /// <summary>
        /// Playback position in ticks; -1 means no replay, and paint then shows the full drawing
        /// with frame and axes.
        /// </summary>
        private long elapsedTime_;
        /// <summary>
        /// Tick count of the last left press, compared with CLICKTHRESHOLD in the Click handler.
        /// </summary>
        private long mouseDownTime_;
        /// <summary>
        /// Output clip size in pixels, kept in step with nudClipWidth and nudClipHeight and drawn
        /// as the frame rectangle.
        /// </summary>
        private int canvasWidth_;
        private int canvasHeight_;
        private string fileName_;
        /// <summary>
        /// Set by the form's KeyDown when it used a key as a shortcut; the numeric boxes copy it
        /// into SuppressKeyPress or Handled so that key does not also edit their text.
        /// </summary>
        private bool suppressKeyPress_;
        /// <summary>
        /// Selection-box rectangle in screen pixels during an edit-mode drag, shown as a red
        /// rectangle or a grey ellipse; RectangleF.Empty means none.
        /// </summary>
        private RectangleF tmpRect_;
        /// <summary>
        /// Alternate scale swapped in by Ctrl+0; starts at 100.
        /// </summary>
        private decimal scaleAlter_;
        /// <summary>
        /// Scale value in force before the latest nudScale change, so ScaleCanvas can rescale the
        /// pan offsets by the ratio.
        /// </summary>
        private decimal scaleCache_;
        private Button btnResetTime;
        /// <summary>
        /// Modifier state from the last key event; shiftKeyPressed_ makes the selection box square.
        /// </summary>
        private bool shiftKeyPressed_;
        private bool controlKeyPressed_;
        private bool altKeyPressed_;
        private Keys keyCode_;
        private Button btnWriteImage;
        /// <summary>
        /// Pan in screen pixels from right-button drags, added to the picture box centre to form
        /// the drawing's origin.
        /// </summary>
        private float canvasOffsetX_;
        private float canvasOffsetY_;
        /// <summary>
        /// Button of the last press of any kind, stored before MouseDown filters for the left
        /// button so DoubleClick can detect a right double-click.
        /// </summary>
        private MouseButtons mouseButton_;
        private Button btnEllipseTest;
        private CheckBox chkCircle;
        private Button btnAdjustStrokeInterval;
        /// <summary>
        /// Milliseconds that a pause between strokes is cut down to; multiplied by 10,000 to get
        /// ticks.
        /// </summary>
        private long strokeTimeInterval_;
        private Button btnResize;

        private IContainer components;

        #region フォーム機能
        /// <summary>
        /// Starts with an empty drawing, no playback (-1), a 640 by 480 clip and a 500 ms stroke
        /// interval; scaleCache_ reads nudScale, so InitializeComponent must run first.
        /// </summary>
        public frmCanvas() {
            InitializeComponent();
            mouseX = 0.0F;
            mouseY = 0.0F;
            mouseDown_ = false;
            mouseMove_ = false;
            anchorSelected_ = false;
            selectSelectedAnchor_ = false;
            ddata_ = new DrawingData();
            undoBuffer_ = new List<DrawingData>();
            baseTime_ = 0;
            drawingTime_ = 0;
            stepTime_ = 0;
            elapsedTime_ = - 1;
            mouseDownTime_ = 0;
            canvasWidth_ = 640;
            canvasHeight_ = 480;
            fileName_ = "NoName";

            tmpRect_ = RectangleF.Empty;

            scaleAlter_ = 100;
            scaleCache_ = nudScale.Value;

            shiftKeyPressed_ = false;
            controlKeyPressed_ = false;
            altKeyPressed_ = false;

            canvasOffsetX_ = 0.0F;
            canvasOffsetY_ = 0.0F;
            mouseButton_ = MouseButtons.None;

            strokeTimeInterval_ = 500;
        }

        /// <summary>
        /// Prompts whenever the drawing has any points; answering No cancels the close, and Yes
        /// lets it proceed.
        /// </summary>
        private void frmCanvas_FormClosing(object sender, FormClosingEventArgs e) {
            //##ファイルを保存せずに終了しようとしていないかチェック
            if(ddata_.GetPointCount() > 0) {
                if(MessageBox.Show("Quit without saving.\r\nAre you sure?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) {
                    e.Cancel = true;
                }
            }

        }

        private void frmCanvas_Load(object sender, EventArgs e) {
            this.Text = fileName_;
            lblElapsedTime.Text = "";

            // Index 1 is "Show image", so replay includes the background by default.
            if(cmbBGAtReplay.Items.Count > 0) {
                cmbBGAtReplay.SelectedIndex = 1;
            }

            // Replaces the designer's width of 720 with canvasWidth_; the ValueChanged handlers
            // then copy the values back and redraw.
            nudClipWidth.Value = canvasWidth_;
            nudClipHeight.Value = canvasHeight_;
        }

        #endregion

        #region コントロールイベント
        /// <summary>
        /// Writes a .wrn file chosen by the user; on success the path becomes the current file name
        /// and the window title.
        /// </summary>
        private void btnWriteData_Click(object sender, EventArgs e) {
            try {
                SaveFileDialog objSaveFileDialog = new SaveFileDialog();
                objSaveFileDialog.AutoUpgradeEnabled = true;
                objSaveFileDialog.CheckPathExists = true;
                objSaveFileDialog.DefaultExt = "wrn";
                objSaveFileDialog.Filter = "*.wrn|*.wrn|*.*|*.*";
                objSaveFileDialog.FileName = fileName_;
                if(objSaveFileDialog.ShowDialog() == DialogResult.OK) {
                    fileName_ = objSaveFileDialog.FileName;
                    //##線色、太さ情報を最新のものに更新
                    ddata_.PenSize = (int)nudPenSize.Value;
                    ddata_.PenColor = picPenColor.BackColor;

                    ddata_.WriteData(fileName_);
                    this.Text = fileName_;
                }

                //フォーカスをキャンバスに移す
                picCanvas.Focus();
            }
            catch(Exception ex) {
                MessageBox.Show("[frmCanvas.btnWriteData_Click](" + ex.Source + ")\r\n  " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnReadData_Click(object sender, EventArgs e) {
            try {
                OpenFileDialog objOpenFileDialog = new OpenFileDialog();
                objOpenFileDialog.Filter = "*.wrn|*.wrn";

                if(objOpenFileDialog.ShowDialog() == DialogResult.OK) {
                    fileName_ = objOpenFileDialog.FileName;
                    this.Text = fileName_;

                    // The snapshot is taken before ReadData so that loading a file can be undone.
                    SetUndoData();

                    ddata_.ReadData(objOpenFileDialog.FileName);
                    // With baseTime_ at the loaded drawing's latest time and drawingTime_ cleared,
                    // a new stroke is timed after the loaded ones.
                    SetBaseTime();
                    drawingTime_ = 0;
                    //##ペン太さ情報を保存
                    nudPenSize.Value = ddata_.PenSize;
                    // If edit mode was on, unchecking it fires its handler, which clears the
                    // anchors.
                    chkEdit.Checked = false;
                    picPenColor.BackColor = ddata_.PenColor;

                    RedrawCanvas();
                }

                //フォーカスをキャンバスに移す
                picCanvas.Focus();
            }
            catch(Exception ex) {
                MessageBox.Show("[frmCanvas.btnReadData_Click](" + ex.Source + ")\r\n  " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only the point list is cleared; the background image and text remain. With both times at
        /// zero, the next stroke is stamped from zero.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e) {
            SetUndoData();

            //##パスをクリア
            ddata_.Points.Clear();
            //##ベースタイムをクリア
            baseTime_ = 0;
            //描画開始時刻のクリア
            drawingTime_ = 0;
            //再生時間を負の値に設定することで再生タイマーに働きかける
            elapsedTime_ = - 1;

            RedrawCanvas();
        }

        private void btnBackgroundImage_Click(object sender, EventArgs e) {
            OpenFileDialog objOpenFileDialog = new OpenFileDialog();
            objOpenFileDialog.Filter = "*.png|*.png|*.bmp|*.bmp|*.jpg|*.jpg|*.*|*.*";

            if (objOpenFileDialog.ShowDialog() == DialogResult.OK) {
                SetUndoData();
                // The clone is stored and the bitmap loaded from the file is disposed, so ddata_
                // does not keep that file-backed object.
                Image backgroundImage = new Bitmap(objOpenFileDialog.FileName);
                ddata_.BackgroundImage = (Bitmap)backgroundImage.Clone();
                backgroundImage.Dispose();
                RedrawCanvas();
            }
        }

        /// <summary>
        /// Edit mode is turned off first; a paused replay resumes from its position, while no
        /// replay (-1) starts from zero.
        /// </summary>
        private void btnPlay_Click(object sender, EventArgs e) {
            chkEdit.Checked = false;
            if(elapsedTime_ < 0) {
                elapsedTime_ = 0;
            }

            // Integer division: 30 fps gives an interval of 33 ms.
            tmrCanvas.Interval = 1000 / (int)nudFPS.Value;
            tmrCanvas.Enabled = true;
        }

        private void btnForward_Click(object sender, EventArgs e) {
            Forward();
        }

        /// <summary>
        /// Pausing keeps elapsedTime_, so Play continues from the same point.
        /// </summary>
        private void btnPause_Click(object sender, EventArgs e) {
            tmrCanvas.Enabled = false;
            RedrawCanvas();
        }

        private void btnRewind_Click(object sender, EventArgs e) {
            Rewind();
        }

        private void btnClearBackground_Click(object sender, EventArgs e) {
            SetUndoData();
            ddata_.BackgroundImage = null;
            RedrawCanvas();
        }

        /// <summary>
        /// The shift from frmMove is applied to the whole drawing by MoveTo, and the anchors are
        /// rebuilt to match the moved points.
        /// </summary>
        private void btnMove_Click(object sender, EventArgs e) {
            //##移動量を入力するフォームを起動
            frmMove objFrmMove = new frmMove();
            objFrmMove.X = 0.0F;
            objFrmMove.Y = 0.0F;
            if(objFrmMove.ShowDialog() == DialogResult.OK) {
                SetUndoData();
                ddata_.MoveTo(objFrmMove.X, objFrmMove.Y);
                ddata_.SetAnchorPoints();
                RedrawCanvas();
            }
            //##フォーカスをキャンバスに移す
            picCanvas.Focus();
        }

        private void nudPenSize_ValueChanged(object sender, EventArgs e) {
            RedrawCanvas();
        }

        private void picPenColor_Click(object sender, EventArgs e) {
            ColorDialog objColorDialog = new ColorDialog();
            objColorDialog.Color = picPenColor.BackColor;
            if(objColorDialog.ShowDialog() == DialogResult.OK) {
                picPenColor.BackColor = objColorDialog.Color;
                RedrawCanvas();
            }
        }

        /// <summary>
        /// Leaving edit mode also turns off ellipse mode and drops the anchors.
        /// </summary>
        private void chkEdit_CheckedChanged(object sender, EventArgs e) {
            //編集モデルをONにした場合，アンカーポイントを設定する
            if(chkEdit.Checked) {
                ddata_.SetAnchorPoints();
            }
            //編集モデルをOFFにした場合，編集状態のすべての情報をオフにする
            else {
                chkCircle.Checked = false;
                ddata_.AnchorPoints.Clear();
                // Edits may change times, so baseTime_ is set to the latest point time and
                // drawingTime_ cleared; the next press restarts the clock and its first point gets
                // that time.
                SetBaseTime();
                drawingTime_ = 0;
            }
            RedrawCanvas();
        }

        /// <summary>
        /// Does nothing outside edit mode; the base time is recomputed from the remaining points,
        /// so a new stroke starts right after the last one left.
        /// </summary>
        private void btnDeletePoint_Click(object sender, EventArgs e) {
            if(!chkEdit.Checked) {
                return;
            }
            SetUndoData();
            ddata_.DeleteSelectedAnchorPoints();
            //##削除部分の時間情報を保持しないようにする。
            SetBaseTime();
            drawingTime_ = 0;
            RedrawCanvas();
        }

        /// <summary>
        /// Exports frames through WriteImages at the chosen FPS and clip size. The suggested name
        /// drops the current extension, so "walk.wrn" becomes "walk", and a name whose only dot is
        /// its first character is kept whole.
        /// </summary>
        private void btnSaveSequence_Click(object sender, EventArgs e) {
            try {
                try {
                    SaveFileDialog objSaveFileDialog = new SaveFileDialog();
                    objSaveFileDialog.AddExtension = false;
                    objSaveFileDialog.Filter = "*.png|*.png|*.bmp|*.bmp|*.jpg|*.jpg|*.*|*.*";
                    if(fileName_.LastIndexOf(".") > 0) {
                        objSaveFileDialog.FileName = fileName_.Substring(0, fileName_.LastIndexOf("."));
                    }
                    else {
                        objSaveFileDialog.FileName = fileName_;
                    }

                    if(objSaveFileDialog.ShowDialog() == DialogResult.OK) {
                        this.Cursor = Cursors.WaitCursor;
                        // Refreshes offset, scale and pen in ddata_ from the controls before they
                        // are used by WriteImages.
                        SetDrawingDataProperties();
                        ddata_.WriteImages(objSaveFileDialog.FileName, (float)nudFPS.Value, (int)nudClipWidth.Value, (int)nudClipHeight.Value, cmbBGAtReplay.SelectedIndex == 1, cmbBGAtReplay.SelectedIndex == 1, ImageFormat.Png);
                    }
                }
                catch(Exception ex) {
                    MessageBox.Show("[frmCanvas.btnSaveSequence_Click](" + ex.Source + ")\r\n  " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally {
                // Runs after success, failure or cancel, so the wait cursor never stays.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// A clip size change redraws the frame rectangle at once.
        /// </summary>
        private void nudClipHeight_ValueChanged(object sender, EventArgs e) {
            canvasHeight_ = (int)nudClipHeight.Value;
            RedrawCanvas();
        }

        private void nudClipWidth_ValueChanged(object sender, EventArgs e) {
            canvasWidth_ = (int)nudClipWidth.Value;
            RedrawCanvas();
        }

        private void btnUndo_Click(object sender, EventArgs e) {
            Undo();
        }
        
        private void btnConvert_Click(object sender, EventArgs e) {
            ConvertToPictures();
        }

        /// <summary>
        /// Text, font and colour are edited in frmText and written back only on OK.
        /// </summary>
        private void btnText_Click(object sender, EventArgs e) {
            frmText objFrmText = new frmText();
            objFrmText.TextData = ddata_.Text;
            objFrmText.FontDisplay = ddata_.Font;
            objFrmText.TextColor = ddata_.TextColor;
            if(objFrmText.ShowDialog() == DialogResult.OK) {
                ddata_.Text = objFrmText.TextData;
                ddata_.Font = objFrmText.FontDisplay;
                ddata_.TextColor = objFrmText.TextColor;
                RedrawCanvas();
            }

            //##フォーカスをキャンバスに移す
            picCanvas.Focus();
        }

        private void btnAlignCenteredVertical_Click(object sender, EventArgs e) {
            ddata_.AlignSelectedObjectsCenteredVertical();
            RedrawCanvas();
        }

        private void btnAlignCenteredHorizontal_Click(object sender, EventArgs e) {
            ddata_.AlignSelectedObjectsCenteredHorizontal();
            RedrawCanvas();
        }

        private void btnResetTime_Click(object sender, EventArgs e) {
            ResetTime();
        }

        private void btnWriteImage_Click(object sender, EventArgs e) {
            WriteImage();
        }

        private void btnAdjustStrokeInterval_Click(object sender, EventArgs e) {
            AdjustStrokeInterval();
            //フォーカスをキャンバスに移す
            picCanvas.Focus();
       }

        /// <summary>
        /// Toggling ellipse mode drops any pending selection box.
        /// </summary>
        private void chkCircle_CheckedChanged(object sender, EventArgs e) {
            tmpRect_ = RectangleF.Empty;
            RedrawCanvas();
        }

        private void btnResize_Click(object sender, EventArgs e) {
            ResizeObject();
        }

        private void frmCanvas_Click(object sender, EventArgs e) {
        }

        private void frmCanvas_FormClosed(object sender, FormClosedEventArgs e) {
        }
        #endregion

        #region ドローイング
        /// <summary>
        /// Draws in this order: background and text, then frame and axes only when not replaying,
        /// then strokes up to elapsedTime_, anchors in edit mode, and last the selection box so it
        /// sits on top.
        /// </summary>
        private void picCanvas_Paint(object sender, PaintEventArgs e) {
            try {
                SetDrawingDataProperties();

                // Background and text appear when not replaying, or during replay if "Show image"
                // is selected.
                if((elapsedTime_ < 0) || ((elapsedTime_ >= 0) && (cmbBGAtReplay.SelectedIndex == 1))) {
                    ddata_.DrawImage(e.Graphics);
                    if(ddata_.Text.Length > 0) {
                        ddata_.DrawString(e.Graphics);
                    }
                }
                if(elapsedTime_ < 0) {
                    // The frame is centred in the box; with a 760×558 client area, a 640×480 clip
                    // and scale 1, its corner is at (60, 39).
                    e.Graphics.DrawRectangle(Pens.CadetBlue,
                        (picCanvas.ClientSize.Width - canvasWidth_ * ddata_.Scale) / 2.0F,
                        (picCanvas.ClientSize.Height - canvasHeight_ * ddata_.Scale) / 2.0F,
                        canvasWidth_ * ddata_.Scale, canvasHeight_ * ddata_.Scale);
                    //座標軸の表示
                    e.Graphics.DrawLine(Pens.CadetBlue, picCanvas.ClientSize.Width / 2, 0, picCanvas.ClientSize.Width / 2, picCanvas.ClientSize.Height);
                    // The axes cross at the box centre, which is the drawing origin while the pan
                    // is zero.
                    e.Graphics.DrawLine(Pens.CadetBlue, 0, picCanvas.ClientSize.Height / 2, picCanvas.ClientSize.Width, picCanvas.ClientSize.Height / 2);
                }

                //##点データを描く
                ddata_.DrawCurve(e.Graphics, picPenColor.BackColor, (int)nudPenSize.Value, elapsedTime_);

                //##アンカーポイントを描く
                if(chkEdit.Checked) {
                    ddata_.DrawAnchorPoints(e.Graphics);
                }

                //##仮矩形を描く
                if(tmpRect_ != RectangleF.Empty) {
                    // 円描画モード
                    if(chkCircle.Checked) {
                        e.Graphics.DrawEllipse(Pens.DarkGray, tmpRect_);
                    }
                    // 通常の矩形描画モード
                    else {
                        e.Graphics.DrawRectangle(Pens.Red, tmpRect_.X, tmpRect_.Y, tmpRect_.Width, tmpRect_.Height);
                    }
                }
            }
            catch(Exception ex) {
                MessageBox.Show("[frmCanvas.picCanvas_Paint](" + ex.Source + ")\r\n  " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Position and button are stored for every press so right-drag panning and right
        /// double-click work; only the left button goes further.
        /// </summary>
        private void picCanvas_MouseDown(object sender, MouseEventArgs e) {
            mouseX = e.X;
            mouseY = e.Y;
            mouseButton_ = e.Button;

            if(e.Button != System.Windows.Forms.MouseButtons.Left) return;

            mouseDown_ = true;
            mouseMove_ = false;
            mouseDownTime_ = DateTime.Now.Ticks;

            // A left press leaves the replay view so drawing or editing shows the full drawing.
            elapsedTime_ = - 1;

            //##描画開始時刻の設定
            //描画開始時刻が設定されていないか，設定されていても描画データが空だった場合
            if((drawingTime_ == 0) || (ddata_.GetPointCount() <= 0)) {
                // With no run yet or an empty drawing, the clock starts now, so the first point's
                // time equals baseTime_.
                drawingTime_ = DateTime.Now.Ticks;
            }
            //描画済みのデータがあった場合
            else {
                //##直前の線の最後の点の時刻取得
                long maxTime = ddata_.GetMaxTime();
                //##現在時刻の取得
                DateTime dtNow = DateTime.Now;

                //##直前の線の最後の点からの経過時間が基準値を超えているか判定
                if((dtNow.Ticks - drawingTime_ + baseTime_ - maxTime) > (strokeTimeInterval_ * 10000)) {
                    //##ベースタイムを直前の線の最後の点の時刻で初期化する
                    baseTime_ = maxTime + (strokeTimeInterval_ * 10000);
                    //##新たに描画開始時刻を記録
                    drawingTime_ = DateTime.Now.Ticks;
                }
            }

            try {
                // A snapshot is pushed on every left press, edit-mode clicks included.
                SetUndoData();
                SetDrawingDataProperties();

                //アンカーポイント編集モードの場合
                if(chkEdit.Checked) {
                    // Read before SelectAnchor changes the selection; MouseUp uses it to toggle
                    // the anchor off.
                    selectSelectedAnchor_ = ddata_.IsAnchorSelected(mouseX, mouseY);
                    anchorSelected_ = false;
                    // A non-negative index means an anchor was hit; its index and coordinates are
                    // shown in the time label.
                    int anchorIndex = ddata_.SelectAnchor(mouseX, mouseY);
                    //アンカーポイントをクリックした場合
                    if(anchorIndex >= 0) {
                        PointData selectedAnchorPoint = ddata_.AnchorPoints.Points[anchorIndex];
                        lblElapsedTime.Text = "[" + anchorIndex + "](" + selectedAnchorPoint.X + ", " + selectedAnchorPoint.Y + ")";
                        anchorSelected_ = true;
                        RedrawCanvas();
                    }
                }
                else {
                    // Outside edit mode, the press records its first point with the current time,
                    // and stepTime_ starts the frame spacing for the moves that follow.
                    ddata_.Add(mouseX, mouseY, CalcPointTime());
                    stepTime_ = DateTime.Now.Ticks;
                }
            }
            catch(Exception ex) {
                MessageBox.Show("[frmCanvas.picCanvas_MouseDown](" + ex.Source + ")\r\n  " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void picCanvas_MouseMove(object sender, MouseEventArgs e) {
            // Runs on every move, even with no button held, so offsets and scale stay current.
            SetDrawingDataProperties();

            switch (e.Button) {
                case MouseButtons.Left:
                    try {
                        mouseMove_ = true;
                        float x = e.X;
                        float y = e.Y;
                        //アンカーポイント編集モードの場合
                        if (chkEdit.Checked) {
                            tmpRect_ = RectangleF.Empty;
                            if (anchorSelected_) {
                                // Drags the selection by the change since the last event, then
                                // makes this event the new reference so the deltas do not add up
                                // twice.
                                ddata_.MoveSelectedPointTo(x - mouseX, y - mouseY);
                                mouseX = x;
                                mouseY = y;
                            }
                            //##アンカー以外のところをドラッグしている場合
                            else {
                                //##仮矩形色塗りつぶし部分に接している点を着色する
                                float x1 = mouseX;
                                float y1 = mouseY;
                                float x2 = x;
                                float y2 = y;
                                // Corners are sorted so (x1, y1) is top-left whatever the drag
                                // direction; with Shift the shorter side grows to the longer, so a
                                // 30×10 box becomes 30×30.
                                if (x1 > x2) { x1 = x; x2 = mouseX; }
                                if (y1 > y2) { y1 = y; y2 = mouseY; }
                                float width = Math.Abs(x2 - x1);
                                float height = Math.Abs(y2 - y1);
                                if (shiftKeyPressed_) {
                                    if (width > height) {
                                        height = width;
                                    }
                                    else if (width < height) {
                                        width = height;
                                    }
                                }
                                tmpRect_ = new RectangleF(x1, y1, width, height);
                                // 楕円モードでなければ矩形内のアンカーを選択する
                                if(!chkCircle.Checked) {
                                    // In ellipse mode the box only defines the ellipse applied on
                                    // MouseUp, so no anchors are selected.
                                    ddata_.SelectAnchorInRegion(x1, y1, x2, y2);
                                }
                            }
                        }
                        //アンカーポイント編集モードではない場合
                        else {
                            // A point is kept only after one frame period since the last, giving
                            // about one point per playback frame.
                            if (CheckStepTime()) {
                                ddata_.AddPoint(x, y, CalcPointTime());
                                stepTime_ = DateTime.Now.Ticks;
                            }
                        }

                        RedrawCanvas();
                    }
                    catch (Exception ex) {
                        MessageBox.Show("[frmCanvas.picCanvas_MouseMove](" + ex.Source + ")\r\n  " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    break;
                case MouseButtons.Right:
                    // Right drag pans by the movement since the last event; the right press set
                    // mouseX and mouseY in MouseDown.
                    canvasOffsetX_ += e.X - mouseX;
                    canvasOffsetY_ += e.Y - mouseY;
                    mouseX = e.X;
                    mouseY = e.Y;
                    RedrawCanvas();
                    break;
            }
        }

        private void picCanvas_MouseUp(object sender, MouseEventArgs e) {
            if(e.Button != System.Windows.Forms.MouseButtons.Left) return;

            mouseX = e.X;
            mouseY = e.Y;

            elapsedTime_ = - 1;

            try {
                SetDrawingDataProperties();

                //アンカーポイント編集モードの場合
                if(chkEdit.Checked) {
                    //楕円描画の場合
                    if (chkCircle.Checked) {
                        // 楕円描画エリアの領域が確定している場合
                        if(tmpRect_ != RectangleF.Empty) {
                            SetUndoData();
                            // The ellipse is built from the selection box and the anchors are
                            // rebuilt; unchecking ellipse mode then clears tmpRect_ through its
                            // handler.
                            ddata_.TransformToEllipse(tmpRect_);
                            ddata_.SetAnchorPoints();
                        }
                        chkCircle.Checked = false;
                    }
                    //通常の範囲選択の場合
                    else {
                        // The body is empty; because && short-circuits, UnselectAnchor runs only
                        // when the pressed anchor was already selected and the mouse did not move,
                        // so such a click toggles it off.
                        if(selectSelectedAnchor_ && (!mouseMove_ && ddata_.UnselectAnchor(mouseX, mouseY) >= 0)) {
                        }
                    }
                }
                else {
                    // If the last stroke has only one point (a click without a move), the release
                    // position is added; if the count is still one, a point one pixel off in each
                    // direction is added.
                    if(ddata_.GetPointsCount(ddata_.Points.Count - 1) == 1) {
                        ddata_.AddPoint(e.X, e.Y, CalcPointTime());
                        if(ddata_.GetPointsCount(ddata_.Points.Count - 1) == 1) {
                            ddata_.AddPoint(e.X + 1.0F, e.Y + 1.0F, CalcPointTime());
                        }
                        stepTime_ = DateTime.Now.Ticks;
                    }
                }
                // The selection box is dropped on every left release.
                tmpRect_ = RectangleF.Empty;
                RedrawCanvas();
            }
            catch(Exception ex) {
                MessageBox.Show("[frmCanvas.picCanvas_MouseUp](" + ex.Source + ")\r\n  " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally {
                // Cleared in finally so a failure cannot leave a drag state behind.
                mouseDown_ = false;
                mouseMove_ = false;
            }
        }

        private void nudScale_ValueChanged(object sender, EventArgs e) {
            ScaleCanvas();
        }

        #endregion

        #region ユーティリティ関数
        /// <summary>
        /// Focus returns to the canvas so arrow keys act on anchors; Invalidate schedules a Paint
        /// instead of drawing at once.
        /// </summary>
        private void RedrawCanvas() {
            picCanvas.Focus();
            picCanvas.Invalidate();
        }

        /// <summary>
        /// CopyTo fills a fresh DrawingData with the current state, so Undo restores the state from
        /// before the change that follows.
        /// </summary>
        private void SetUndoData() {
            DrawingData objUndoData = new DrawingData();
            ddata_.CopyTo(objUndoData);
            undoBuffer_.Add(objUndoData);
        }

        /// <summary>
        /// The origin is the box centre plus the pan; Scale turns the percentage into a factor, so
        /// 150 gives 1.5.
        /// </summary>
        private void SetDrawingDataProperties() {
            ddata_.OffsetX = canvasOffsetX_ + picCanvas.ClientSize.Width / 2;
            ddata_.OffsetY = canvasOffsetY_ + picCanvas.ClientSize.Height / 2;
            ddata_.PenSize = (int)nudPenSize.Value;
            ddata_.PenColor = picPenColor.BackColor;
            ddata_.Scale = (float)(nudScale.Value / 100.0M);
        }

        /// <summary>
        /// Stops the timer and returns to -1, showing the finished drawing with its guides.
        /// </summary>
        private void Forward() {
            tmrCanvas.Enabled = false;
            elapsedTime_ = -1;

            RedrawCanvas();
        }

        /// <summary>
        /// Sets the position to zero without touching the timer: while playing, replay restarts;
        /// while paused, paint shows the state at time zero.
        /// </summary>
        private void Rewind() {
            elapsedTime_ = 0;
            RedrawCanvas();
        }

        /// <summary>
        /// The new interval is kept for later stroke gaps and sent to SetStrokeInterval in ticks,
        /// so 500 ms becomes 5,000,000.
        /// </summary>
        private void AdjustStrokeInterval() {
            frmStrokeTimeInterval objStrokeTimeInterval = new frmStrokeTimeInterval();
            objStrokeTimeInterval.StrokeTimeInterval = strokeTimeInterval_;
            if (objStrokeTimeInterval.ShowDialog() == DialogResult.OK) {
                strokeTimeInterval_ = objStrokeTimeInterval.StrokeTimeInterval;
                SetUndoData();
                ddata_.SetStrokeInterval(strokeTimeInterval_ * 10000);
                MessageBox.Show("The stroke time interval was set.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            //フォーカスをキャンバスに移す
            picCanvas.Focus();
        }

        /// <summary>
        /// SetStartTime(1) runs after a snapshot, so Undo can bring back the old times.
        /// </summary>
        private void ResetTime() {
            SetUndoData();
            ddata_.SetStartTime(1);
            MessageBox.Show("Start time was set.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            //フォーカスをキャンバスに移す
            picCanvas.Focus();
        }

        /// <summary>
        /// Ratios from frmResize are percentages: 200 and 50 scale x by 2 and y by 0.5, and scale
        /// the font size by the larger factor, 2.
        /// </summary>
        public void ResizeObject() {
            frmResize objFrmResize = new frmResize();
            if(objFrmResize.ShowDialog() == DialogResult.OK) {
                float xRatio = objFrmResize.XRatio;
                float yRatio = objFrmResize.YRatio;
                SetUndoData();
                SetDrawingDataProperties();
                ddata_.FontSize *= Math.Max(xRatio, yRatio) / 100.0F;
                ddata_.ScaleObject(xRatio / 100.0F, yRatio / 100.0F);
                ddata_.SetAnchorPoints();
                RedrawCanvas();
            }
            //フォーカスをキャンバスに移す
            picCanvas.Focus();
        }

        /// <summary>
        /// Passes only the clip size, FPS and the background and text choice to frmConvert; ddata_
        /// is not handed over here.
        /// </summary>
        private void ConvertToPictures() {
            frmConvert objFrmConvert = new frmConvert();
            objFrmConvert.ImageWidth = (int)nudClipWidth.Value;
            objFrmConvert.ImageHeight = (int)nudClipHeight.Value;
            objFrmConvert.FPS = (float)nudFPS.Value;
            objFrmConvert.BackgroundImageDraw = (cmbBGAtReplay.SelectedIndex == 1);
            objFrmConvert.TextDraw = (cmbBGAtReplay.SelectedIndex == 1);
            objFrmConvert.ShowDialog();

            //フォーカスをキャンバスに移す
            picCanvas.Focus();
        }

        /// <summary>
        /// Pops the newest snapshot and makes it the current drawing, rebuilding anchors when
        /// editing and moving baseTime_ to its latest time; an empty list does nothing.
        /// </summary>
        private void Undo() {
            if(undoBuffer_.Count > 0) {
                ddata_ = undoBuffer_[undoBuffer_.Count - 1];
                undoBuffer_.RemoveAt(undoBuffer_.Count - 1);
                if(chkEdit.Checked) {
                    ddata_.SetAnchorPoints();
                }
                SetBaseTime();
                RedrawCanvas();
            }
            //フォーカスをキャンバスに移す
            picCanvas.Focus();
        }

        /// <summary>
        /// Point time in ticks is the time since drawingTime_ plus baseTime_; 0.2 s into a run with
        /// baseTime_ at 35,000,000 gives 37,000,000.
        /// </summary>
        private long CalcPointTime() {
            return DateTime.Now.Ticks - drawingTime_ + baseTime_;
        }

        /// <summary>
        /// Keeps the pan in proportion to zoom, so an offset of 50 px at 100 % becomes 100 px at
        /// 200 %; nudScale has a minimum of 1, so the divisor is never zero.
        /// </summary>
        private void ScaleCanvas() {
            canvasOffsetX_ *= (float)(nudScale.Value / scaleCache_);
            canvasOffsetY_ *= (float)(nudScale.Value / scaleCache_);
            scaleCache_ = nudScale.Value;
            RedrawCanvas();
        }

        /// <summary>
        /// 前回の点追加から1フレーム分の時間が経過したか判定する
        /// </summary>
        /// <returns></returns>
        private bool CheckStepTime() {
            // One frame is 10,000,000 / fps ticks, about 333,333 at 30 fps (33.3 ms); the
            // comparison is done in decimal.
            return DateTime.Now.Ticks - stepTime_ > (10000000 / nudFPS.Value);
        }

        /// <summary>
        /// Puts the next stroke after the latest point; callers clear drawingTime_ when the clock
        /// must restart.
        /// </summary>
        private void SetBaseTime() {
            baseTime_ = ddata_.GetMaxTime();
        }

        /// <summary>
        /// Exports one image at the clip size as EMF; the default name is built as for the sequence
        /// save, and pen settings are copied in first.
        /// </summary>
        private void WriteImage() {
            try
            {
                SaveFileDialog objSFD = new SaveFileDialog();
                objSFD.AutoUpgradeEnabled = true;
                objSFD.CheckPathExists = true;
                objSFD.DefaultExt = "wmf";
                objSFD.Filter = "*.wmf|*.wmf|*.emf|*.emf|*.*|*.*";
                if (fileName_.IndexOf(".") > 0) {
                    objSFD.FileName = fileName_.Substring(0, fileName_.LastIndexOf("."));
                }
                else {
                    objSFD.FileName = fileName_;
                }
                if (objSFD.ShowDialog() == DialogResult.OK) {
                    string imageFile = objSFD.FileName;
                    //##線色、太さ情報を最新のものに更新
                    ddata_.PenSize = (int)nudPenSize.Value;
                    ddata_.PenColor = picPenColor.BackColor;

                    ddata_.WriteImage(imageFile, (int)nudClipWidth.Value, (int)nudClipHeight.Value, (cmbBGAtReplay.SelectedIndex == 1), (cmbBGAtReplay.SelectedIndex == 1), ImageFormat.Emf);
                }
                //フォーカスをキャンバスに移す
                picCanvas.Focus();
            }
            catch (Exception ex) {
                MessageBox.Show("[frmCanvas.btnWriteData_Click](" + ex.Source + ")\r\n  " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The timer is off during the tick and turned back on only while time remains. Each tick
        /// adds Interval as ticks, so 33 ms adds 330,000. Past the latest point time, elapsedTime_
        /// returns to -1 and the full drawing shows.
        /// </summary>
        private void tmrCanvas_Tick(object sender, EventArgs e) {
            tmrCanvas.Enabled = false;
            elapsedTime_ += tmrCanvas.Interval * 10000;
            lblElapsedTime.Text = elapsedTime_.ToString();
            lblElapsedTime.Refresh();
            if(elapsedTime_ > ddata_.GetMaxTime()) {
                elapsedTime_ = - 1;
            }
            else {
                tmrCanvas.Enabled = true;
            }
            RedrawCanvas();
        }

        /// <summary>
        /// 楕円のみ描くテストメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEllipseTest_Click(object sender, EventArgs e) {
            // Draws straight onto the picture box window outside Paint, so the next repaint erases
            // it; the outer ellipse has semi-axes 80 and 60 around (100, 100), inside the 160×120
            // rectangle.
            Graphics g = Graphics.FromHwnd(picCanvas.Handle);

            g.DrawRectangle(new Pen(Color.Blue), 20, 40, 160, 120);

            for(int i = 0; i <= 360; i++) {
                double theta = i * Math.PI / 180.0;
                // 外側の楕円上の点
                double x1 = 80.0 * Math.Cos(theta);
                double y1 = 60.0 * Math.Sin(theta);
                g.FillEllipse(new SolidBrush(Color.LightBlue), (float)(100 + x1), (float)(100 + y1), 5.0F, 5.0F);
                // psi is the polar angle of the outer point, moved from Atan2's range into 0 to
                // 2π; the inner ellipse uses it as its parameter, so the inner point differs from
                // theta except on the axes.
                double psi = Math.Atan2(y1, x1);
                if(x1 < 0 && y1 < 0) {
                    psi = Math.Atan2(-y1, -x1) + Math.PI;
                }
                else if(x1 >= 0 && y1 < 0) {
                    psi = 2.0 * Math.PI + Math.Atan2(y1, x1);
                }
                // 内側の楕円上の点
                double x2 = 40.0 * Math.Cos(psi);
                double y2 = 30.0 * Math.Sin(psi);
                g.FillEllipse(new SolidBrush(Color.Indigo), (float)(100 + x2), (float)(100 + y2), 2.0F, 2.0F);
            }
        }

        #endregion

        #region キー処理
        /// <summary>
        /// KeyPreview lets the form see keys before the focused control. suppressKeyPress_ starts
        /// true and is cleared only at the end, so every shortcut that returns early leaves it set
        /// and the numeric boxes drop that key.
        /// </summary>
        private void frmCanvas_KeyDown(object sender, KeyEventArgs e) {
            this.suppressKeyPress_ = true;
            e.SuppressKeyPress = true;
            shiftKeyPressed_ = e.Shift;
            controlKeyPressed_ = e.Control;
            altKeyPressed_ = e.Alt;
            keyCode_ = e.KeyCode;

            SetDrawingDataProperties();

            switch(e.KeyCode) {
                case Keys.Enter:
                    picCanvas.Focus();
                    return;
                case Keys.Up:
                    // Acts only when the canvas has focus, edit mode is on and an anchor is
                    // selected; otherwise break lets the key reach the control.
                    if((picCanvas.Focused) && (chkEdit.Checked) && (ddata_.IsSelectedAnchorExist())) {
                        // The step is 100 divided by the scale percentage: 1 at 100 %, 0.5 at 200
                        // %.
                        ddata_.MoveSelectedPointTo(0.0F, (float)(-100.0M / nudScale.Value));
                        RedrawCanvas();
                        return;
                    }
                    break;
                case Keys.Down:
                    if((picCanvas.Focused) && (chkEdit.Checked) && (ddata_.IsSelectedAnchorExist())) {
                        ddata_.MoveSelectedPointTo(0.0F, (float)(100.0M / nudScale.Value));
                        RedrawCanvas();
                        return;
                    }
                    break;
                case Keys.Left:
                    if((picCanvas.Focused) && (chkEdit.Checked) && (ddata_.IsSelectedAnchorExist())) {
                        ddata_.MoveSelectedPointTo((float)(-100.0M / nudScale.Value), 0.0F);
                        RedrawCanvas();
                        return;
                    }
                    break;
                case Keys.Right:
                    if((picCanvas.Focused) && (chkEdit.Checked) && (ddata_.IsSelectedAnchorExist())) {
                        ddata_.MoveSelectedPointTo((float)(100.0M / nudScale.Value), 0.0F);
                        RedrawCanvas();
                        return;
                    }
                    break;
                case Keys.Home:
                    Rewind();
                    return;
                case Keys.End:
                    Forward();
                    return;
                case Keys.Delete:
                    if(chkEdit.Checked) {
                        // Reuses the button handler; outside edit mode the key passes on to the
                        // focused control.
                        btnDeletePoint_Click(null, null);
                        return;
                    }
                    break;
                case Keys.D0:
                    if(e.Control) {
                        // Swaps the current and alternate scale: at 250 the scale goes to 100 and
                        // 250 is remembered, and pressing again returns to 250; setting Value
                        // fires ScaleCanvas.
                        decimal tmp = nudScale.Value;
                        nudScale.Value = scaleAlter_;
                        scaleAlter_ = tmp;
                        return;
                    }
                    break;
                case Keys.A:
                    if(e.Control) {
                        // Ctrl+A selects all anchors and Ctrl+Shift+A clears the selection;
                        // outside edit mode the key is still used up.
                        if(chkEdit.Checked) {
                            if(e.Shift) {
                                ddata_.UnselectAnchorAll();
                            }
                            else {
                                ddata_.SelectAnchorAll();
                            }
                            RedrawCanvas();
                        }
                        return;
                    }
                    break;
                case Keys.E:
                    if(e.Control) {
                        chkEdit.Checked = !chkEdit.Checked;
                        return;
                    }
                    break;
                case Keys.M:
                    if(e.Control) {
                        btnMove_Click(null, null);
                        return;
                    }
                    break;
                case Keys.O:
                    if(e.Control) {
                        btnReadData_Click(null, null);
                        return;
                    }
                    break;
                case Keys.S:
                    if(e.Control) {
                        btnWriteData_Click(null, null);
                        return;
                    }
                    break;
                case Keys.T:
                    if(e.Control) {
                        btnText_Click(null, null);
                        return;
                    }
                    break;
                case Keys.W:
                    if(e.Control) {
                        Close();
                        return;
                    }
                    break;
                case Keys.Z:
                    if(e.Control) {
                        Undo();
                        return;
                    }
                    break;
                case Keys.Add:
                case Keys.Oemplus:
                    if(e.Control) {
                        // Zooms by the Increment of 10 only while the result stays in range, so
                        // Ctrl+plus does nothing at 9995.
                        if(nudScale.Maximum >= nudScale.Value + nudScale.Increment) {
                            nudScale.Value += nudScale.Increment;
                        }
                        return;
                    }
                    break;
                case Keys.Subtract:
                case Keys.OemMinus:
                    if(e.Control) {
                        // Likewise Ctrl+minus does nothing at 5, since 5 − 10 is below the minimum
                        // of 1.
                        if(nudScale.Minimum <= nudScale.Value - nudScale.Increment) {
                            nudScale.Value -= nudScale.Increment;
                        }
                        return;
                    }
                    break;
            }
            this.suppressKeyPress_ = false;
            e.SuppressKeyPress = false;
        }

        /// <summary>
        /// Space toggles playback on release unless a drag is in progress; suppressKeyPress_ is
        /// reset after every key release.
        /// </summary>
        private void frmCanvas_KeyUp(object sender, KeyEventArgs e) {
            switch(e.KeyCode) {
                case Keys.Space:
                    if(!mouseMove_) {
                        if(tmrCanvas.Enabled) btnPause_Click(null, null);
                        else btnPlay_Click(null, null);
                    }
                    break;
            }
            shiftKeyPressed_ = e.Shift;
            controlKeyPressed_ = e.Control;
            altKeyPressed_ = e.Alt;
            keyCode_ = e.KeyCode;
            this.suppressKeyPress_ = false;
        }
        #endregion

        #region 数値入力テキストボックス処理
        private void nudScale_KeyDown(object sender, KeyEventArgs e) {
            // Takes over the form's decision, so a key used as a shortcut does not also edit the
            // scale.
            e.SuppressKeyPress = suppressKeyPress_;
            switch(e.KeyCode) {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    break;
            }
        }

        private void nudScale_KeyUp(object sender, KeyEventArgs e) {
            e.Handled = suppressKeyPress_;
        }

        /// <summary>
        /// Only backspace and digits reach the box, and even these are dropped when the form used
        /// the key; (char)Keys.D0 is '0' because the key code equals the character code.
        /// </summary>
        private void nudScale_KeyPress(object sender, KeyPressEventArgs e) {
            e.Handled = suppressKeyPress_;
            switch(e.KeyChar) {
                case (char)(Keys.Back):
                case (char)(Keys.D0):
                case (char)(Keys.D1):
                case (char)(Keys.D2):
                case (char)(Keys.D3):
                case (char)(Keys.D4):
                case (char)(Keys.D5):
                case (char)(Keys.D6):
                case (char)(Keys.D7):
                case (char)(Keys.D8):
                case (char)(Keys.D9):
                    break;
                default:
                    e.Handled = true;
                    break;
            }
        }

        private void nudFPS_KeyDown(object sender, KeyEventArgs e) {
            // Same rule as the scale box: keys the form used as shortcuts are dropped here.
            e.SuppressKeyPress = suppressKeyPress_;
        }

        private void nudFPS_KeyPress(object sender, KeyPressEventArgs e) {

        }

        private void nudClipHeight_KeyDown(object sender, KeyEventArgs e) {
            e.SuppressKeyPress = suppressKeyPress_;
        }

        private void nudClipHeight_KeyPress(object sender, KeyPressEventArgs e) {

        }

        private void nudClipWidth_KeyDown(object sender, KeyEventArgs e) {
            e.SuppressKeyPress = suppressKeyPress_;
        }

        private void nudClipWidth_KeyPress(object sender, KeyPressEventArgs e) {

        }

        private void nudPenSize_KeyDown(object sender, KeyEventArgs e) {
            e.SuppressKeyPress = suppressKeyPress_;
        }

        private void nudPenSize_KeyPress(object sender, KeyPressEventArgs e) {
            e.Handled = suppressKeyPress_;
        }
        #endregion

        #region キャンバス処理
        /// <summary>
        /// mouseButton_ from the last press decides the action: a right double-click recentres by
        /// clearing the pan, and a left one does nothing here.
        /// </summary>
        private void picCanvas_DoubleClick(object sender, EventArgs e) {
            switch(mouseButton_) {
                case System.Windows.Forms.MouseButtons.Right:
                    canvasOffsetX_ = 0.0F;
                    canvasOffsetY_ = 0.0F;
                    RedrawCanvas();
                    break;
                case System.Windows.Forms.MouseButtons.Left:
                    break;
            }
        }

        /// <summary>
        /// クリックでポイント選択が解除されないようにする
        /// 
        /// クリック -> MouseDown -> Click
        /// ダブルクリック　-> MouseDown -> Click -> DoubleClick -> Click
        /// 
        /// MouseDownから数えてCLICKTHRESHOLD(1秒)未満の
        /// Clickイベント発火だった時はなにもしない
        /// </summary>
        /// <param name="sender">任意のオブジェクト</param>
        /// <param name="e">Mouse処理に使用するデータ</param>
        private void picCanvas_Click(object sender, EventArgs e) {
            try {
                if(chkEdit.Checked) {
                    if ((DateTime.Now.Ticks - mouseDownTime_) < CLICKTHRESHOLD) {
                        return;
                    }
                    SetDrawingDataProperties();
                    // Only a Click arriving at least a second after the press gets here; it
                    // unselects the anchor at the press position, mapped with the current offsets.
                    if(ddata_.UnselectAnchor(mouseX, mouseY) >= 0) {
                        RedrawCanvas();
                    }
                }
            }
            catch(Exception ex) {
                MessageBox.Show("[frmCanvas.picCanvas_Click](" + ex.Source + ")\r\n  " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally {
                mouseDown_ = false;
            }
        }
        #endregion

        #region コンポーネント初期化
        /// <summary>
        /// Disposing the designer container releases the image list, timer, tooltip and context
        /// menu created with it.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing) {
                if(components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and wires their events; KeyPreview set here sends keys
        /// to frmCanvas_KeyDown first, and the picture box's mouse and Paint events drive the
        /// drawing logic.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmCanvas));
            this.picCanvas = new System.Windows.Forms.PictureBox();
            this.nudPenSize = new System.Windows.Forms.NumericUpDown();
            this.pnlControl = new System.Windows.Forms.Panel();
            this.chkCircle = new System.Windows.Forms.CheckBox();
            this.imglstCanvas = new System.Windows.Forms.ImageList(this.components);
            this.lblClipSize = new System.Windows.Forms.Label();
            this.lblScale = new System.Windows.Forms.Label();
            this.chkEdit = new System.Windows.Forms.CheckBox();
            this.btnUndo = new System.Windows.Forms.Button();
            this.btnText = new System.Windows.Forms.Button();
            this.btnBackgroundImage = new System.Windows.Forms.Button();
            this.btnReadData = new System.Windows.Forms.Button();
            this.btnSaveSequence = new System.Windows.Forms.Button();
            this.btnWriteData = new System.Windows.Forms.Button();
            this.btnEllipseTest = new System.Windows.Forms.Button();
            this.btnResize = new System.Windows.Forms.Button();
            this.btnAlignCenteredHorizontal = new System.Windows.Forms.Button();
            this.btnAlignCenteredVertical = new System.Windows.Forms.Button();
            this.btnDeletePoint = new System.Windows.Forms.Button();
            this.btnAddPoint = new System.Windows.Forms.Button();
            this.btnMove = new System.Windows.Forms.Button();
            this.btnClearBackground = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.picPenColor = new System.Windows.Forms.PictureBox();
            this.nudClipHeight = new System.Windows.Forms.NumericUpDown();
            this.nudClipWidth = new System.Windows.Forms.NumericUpDown();
            this.nudScale = new System.Windows.Forms.NumericUpDown();
            this.lblElapsedTime = new System.Windows.Forms.Label();
            this.btnForward = new System.Windows.Forms.Button();
            this.btnPlay = new System.Windows.Forms.Button();
            this.btnPause = new System.Windows.Forms.Button();
            this.btnRewind = new System.Windows.Forms.Button();
            this.cmnuCanvas = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAddPoint = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeletePoint = new System.Windows.Forms.ToolStripMenuItem();
            this.picTimeLine = new System.Windows.Forms.PictureBox();
            this.tmrCanvas = new System.Windows.Forms.Timer(this.components);
            this.toolTipCanvas = new System.Windows.Forms.ToolTip(this.components);
            this.cmbBGAtReplay = new System.Windows.Forms.ComboBox();
            this.btnWriteImage = new System.Windows.Forms.Button();
            this.btnResetTime = new System.Windows.Forms.Button();
            this.btnConvert = new System.Windows.Forms.Button();
            this.btnAdjustStrokeInterval = new System.Windows.Forms.Button();
            this.pnlTimeLine = new System.Windows.Forms.Panel();
            this.nudFPS = new System.Windows.Forms.NumericUpDown();
            this.lblFPS = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picCanvas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPenSize)).BeginInit();
            this.pnlControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPenColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudClipHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudClipWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScale)).BeginInit();
            this.cmnuCanvas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTimeLine)).BeginInit();
            this.pnlTimeLine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFPS)).BeginInit();
            this.SuspendLayout();
            // 
            // picCanvas
            // 
            this.picCanvas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picCanvas.BackColor = System.Drawing.Color.White;
            this.picCanvas.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picCanvas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picCanvas.Location = new System.Drawing.Point(12, 147);
            this.picCanvas.Name = "picCanvas";
            this.picCanvas.Size = new System.Drawing.Size(760, 558);
            this.picCanvas.TabIndex = 0;
            this.picCanvas.TabStop = false;
            this.picCanvas.DoubleClick += new System.EventHandler(this.picCanvas_DoubleClick);
            this.picCanvas.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picCanvas_MouseMove);
            this.picCanvas.Click += new System.EventHandler(this.picCanvas_Click);
            this.picCanvas.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picCanvas_MouseDown);
            this.picCanvas.Paint += new System.Windows.Forms.PaintEventHandler(this.picCanvas_Paint);
            this.picCanvas.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picCanvas_MouseUp);
            // 
            // nudPenSize
            // 
            this.nudPenSize.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.nudPenSize.Location = new System.Drawing.Point(217, 4);
            this.nudPenSize.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudPenSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPenSize.Name = "nudPenSize";
            this.nudPenSize.Size = new System.Drawing.Size(53, 23);
            this.nudPenSize.TabIndex = 9;
            this.toolTipCanvas.SetToolTip(this.nudPenSize, "pen size");
            this.nudPenSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudPenSize.ValueChanged += new System.EventHandler(this.nudPenSize_ValueChanged);
            this.nudPenSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nudPenSize_KeyPress);
            this.nudPenSize.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nudPenSize_KeyDown);
            // 
            // pnlControl
            // 
            this.pnlControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(206)))), ((int)(((byte)(203)))));
            this.pnlControl.Controls.Add(this.chkCircle);
            this.pnlControl.Controls.Add(this.lblClipSize);
            this.pnlControl.Controls.Add(this.lblScale);
            this.pnlControl.Controls.Add(this.chkEdit);
            this.pnlControl.Controls.Add(this.btnUndo);
            this.pnlControl.Controls.Add(this.btnText);
            this.pnlControl.Controls.Add(this.btnBackgroundImage);
            this.pnlControl.Controls.Add(this.btnReadData);
            this.pnlControl.Controls.Add(this.btnSaveSequence);
            this.pnlControl.Controls.Add(this.btnWriteData);
            this.pnlControl.Controls.Add(this.btnEllipseTest);
            this.pnlControl.Controls.Add(this.btnResize);
            this.pnlControl.Controls.Add(this.btnAlignCenteredHorizontal);
            this.pnlControl.Controls.Add(this.btnAlignCenteredVertical);
            this.pnlControl.Controls.Add(this.btnDeletePoint);
            this.pnlControl.Controls.Add(this.btnAddPoint);
            this.pnlControl.Controls.Add(this.btnMove);
            this.pnlControl.Controls.Add(this.btnClearBackground);
            this.pnlControl.Controls.Add(this.btnClear);
            this.pnlControl.Controls.Add(this.picPenColor);
            this.pnlControl.Controls.Add(this.nudClipHeight);
            this.pnlControl.Controls.Add(this.nudClipWidth);
            this.pnlControl.Controls.Add(this.nudScale);
            this.pnlControl.Controls.Add(this.nudPenSize);
            this.pnlControl.Location = new System.Drawing.Point(12, 107);
            this.pnlControl.Name = "pnlControl";
            this.pnlControl.Size = new System.Drawing.Size(760, 34);
            this.pnlControl.TabIndex = 0;
            // 
            // chkCircle
            // 
            this.chkCircle.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkCircle.AutoSize = true;
            this.chkCircle.FlatAppearance.BorderSize = 0;
            this.chkCircle.FlatAppearance.CheckedBackColor = System.Drawing.Color.Red;
            this.chkCircle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkCircle.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkCircle.ImageIndex = 22;
            this.chkCircle.ImageList = this.imglstCanvas;
            this.chkCircle.Location = new System.Drawing.Point(667, 4);
            this.chkCircle.Name = "chkCircle";
            this.chkCircle.Size = new System.Drawing.Size(22, 22);
            this.chkCircle.TabIndex = 20;
            this.toolTipCanvas.SetToolTip(this.chkCircle, "Ellipse mode");
            this.chkCircle.UseVisualStyleBackColor = true;
            this.chkCircle.CheckedChanged += new System.EventHandler(this.chkCircle_CheckedChanged);
            // 
            // imglstCanvas
            // 
            this.imglstCanvas.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglstCanvas.ImageStream")));
            this.imglstCanvas.TransparentColor = System.Drawing.Color.Transparent;
            this.imglstCanvas.Images.SetKeyName(0, "DeleteHS.png");
            this.imglstCanvas.Images.SetKeyName(1, "saveHS.png");
            this.imglstCanvas.Images.SetKeyName(2, "openHS.png");
            this.imglstCanvas.Images.SetKeyName(3, "DataContainer_MoveFirstHS.png");
            this.imglstCanvas.Images.SetKeyName(4, "DataContainer_MoveLastHS.png");
            this.imglstCanvas.Images.SetKeyName(5, "DataContainer_MoveNextHS.png");
            this.imglstCanvas.Images.SetKeyName(6, "PauseHS.png");
            this.imglstCanvas.Images.SetKeyName(7, "generic_picture.png");
            this.imglstCanvas.Images.SetKeyName(8, "DocumentHS.png");
            this.imglstCanvas.Images.SetKeyName(9, "Delete_tableHH.bmp");
            this.imglstCanvas.Images.SetKeyName(10, "Move.png");
            this.imglstCanvas.Images.SetKeyName(11, "EditInformationHS.png");
            this.imglstCanvas.Images.SetKeyName(12, "New.ico");
            this.imglstCanvas.Images.SetKeyName(13, "error.ico");
            this.imglstCanvas.Images.SetKeyName(14, "SaveAllHS.png");
            this.imglstCanvas.Images.SetKeyName(15, "Edit_UndoHS.png");
            this.imglstCanvas.Images.SetKeyName(16, "FontDialogHS.png");
            this.imglstCanvas.Images.SetKeyName(17, "TextboxHS.png");
            this.imglstCanvas.Images.SetKeyName(18, "AlignObjectsCenteredHorizontalHS.png");
            this.imglstCanvas.Images.SetKeyName(19, "AlignObjectsCenteredVerticalHS.png");
            this.imglstCanvas.Images.SetKeyName(20, "SymbolHS.png");
            this.imglstCanvas.Images.SetKeyName(21, "RestartHS.png");
            this.imglstCanvas.Images.SetKeyName(22, "circle16.ico");
            this.imglstCanvas.Images.SetKeyName(23, "RenameFolderHS.png");
            this.imglstCanvas.Images.SetKeyName(24, "CanvasScaleHS.png");
            // 
            // lblClipSize
            // 
            this.lblClipSize.AutoSize = true;
            this.lblClipSize.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblClipSize.Location = new System.Drawing.Point(446, 9);
            this.lblClipSize.Name = "lblClipSize";
            this.lblClipSize.Size = new System.Drawing.Size(16, 16);
            this.lblClipSize.TabIndex = 13;
            this.lblClipSize.Text = "X";
            // 
            // lblScale
            // 
            this.lblScale.AutoSize = true;
            this.lblScale.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblScale.Location = new System.Drawing.Point(365, 9);
            this.lblScale.Name = "lblScale";
            this.lblScale.Size = new System.Drawing.Size(16, 16);
            this.lblScale.TabIndex = 11;
            this.lblScale.Text = "%";
            // 
            // chkEdit
            // 
            this.chkEdit.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkEdit.AutoSize = true;
            this.chkEdit.FlatAppearance.BorderSize = 0;
            this.chkEdit.FlatAppearance.CheckedBackColor = System.Drawing.Color.Red;
            this.chkEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkEdit.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkEdit.ImageIndex = 11;
            this.chkEdit.ImageList = this.imglstCanvas;
            this.chkEdit.Location = new System.Drawing.Point(527, 5);
            this.chkEdit.Name = "chkEdit";
            this.chkEdit.Size = new System.Drawing.Size(22, 22);
            this.chkEdit.TabIndex = 15;
            this.toolTipCanvas.SetToolTip(this.chkEdit, "edit mode");
            this.chkEdit.UseVisualStyleBackColor = true;
            this.chkEdit.CheckedChanged += new System.EventHandler(this.chkEdit_CheckedChanged);
            // 
            // btnUndo
            // 
            this.btnUndo.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnUndo.ImageIndex = 15;
            this.btnUndo.ImageList = this.imglstCanvas;
            this.btnUndo.Location = new System.Drawing.Point(118, 3);
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.Size = new System.Drawing.Size(24, 26);
            this.btnUndo.TabIndex = 5;
            this.toolTipCanvas.SetToolTip(this.btnUndo, "undo");
            this.btnUndo.UseVisualStyleBackColor = true;
            this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
            // 
            // btnText
            // 
            this.btnText.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnText.ImageIndex = 17;
            this.btnText.ImageList = this.imglstCanvas;
            this.btnText.Location = new System.Drawing.Point(95, 3);
            this.btnText.Name = "btnText";
            this.btnText.Size = new System.Drawing.Size(24, 26);
            this.btnText.TabIndex = 4;
            this.btnText.UseVisualStyleBackColor = true;
            this.btnText.Click += new System.EventHandler(this.btnText_Click);
            // 
            // btnBackgroundImage
            // 
            this.btnBackgroundImage.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnBackgroundImage.ImageIndex = 7;
            this.btnBackgroundImage.ImageList = this.imglstCanvas;
            this.btnBackgroundImage.Location = new System.Drawing.Point(72, 3);
            this.btnBackgroundImage.Name = "btnBackgroundImage";
            this.btnBackgroundImage.Size = new System.Drawing.Size(24, 26);
            this.btnBackgroundImage.TabIndex = 3;
            this.toolTipCanvas.SetToolTip(this.btnBackgroundImage, "select background image...");
            this.btnBackgroundImage.UseVisualStyleBackColor = true;
            this.btnBackgroundImage.Click += new System.EventHandler(this.btnBackgroundImage_Click);
            // 
            // btnReadData
            // 
            this.btnReadData.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnReadData.ImageIndex = 2;
            this.btnReadData.ImageList = this.imglstCanvas;
            this.btnReadData.Location = new System.Drawing.Point(49, 3);
            this.btnReadData.Name = "btnReadData";
            this.btnReadData.Size = new System.Drawing.Size(24, 26);
            this.btnReadData.TabIndex = 2;
            this.btnReadData.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTipCanvas.SetToolTip(this.btnReadData, "open the file...");
            this.btnReadData.UseVisualStyleBackColor = true;
            this.btnReadData.Click += new System.EventHandler(this.btnReadData_Click);
            // 
            // btnSaveSequence
            // 
            this.btnSaveSequence.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnSaveSequence.ImageIndex = 14;
            this.btnSaveSequence.ImageList = this.imglstCanvas;
            this.btnSaveSequence.Location = new System.Drawing.Point(26, 3);
            this.btnSaveSequence.Name = "btnSaveSequence";
            this.btnSaveSequence.Size = new System.Drawing.Size(24, 26);
            this.btnSaveSequence.TabIndex = 1;
            this.btnSaveSequence.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTipCanvas.SetToolTip(this.btnSaveSequence, "save image sequence...");
            this.btnSaveSequence.UseVisualStyleBackColor = true;
            this.btnSaveSequence.Click += new System.EventHandler(this.btnSaveSequence_Click);
            // 
            // btnWriteData
            // 
            this.btnWriteData.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnWriteData.ImageIndex = 1;
            this.btnWriteData.ImageList = this.imglstCanvas;
            this.btnWriteData.Location = new System.Drawing.Point(3, 3);
            this.btnWriteData.Name = "btnWriteData";
            this.btnWriteData.Size = new System.Drawing.Size(24, 26);
            this.btnWriteData.TabIndex = 0;
            this.btnWriteData.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTipCanvas.SetToolTip(this.btnWriteData, "save...");
            this.btnWriteData.UseVisualStyleBackColor = true;
            this.btnWriteData.Click += new System.EventHandler(this.btnWriteData_Click);
            // 
            // btnEllipseTest
            // 
            this.btnEllipseTest.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnEllipseTest.ImageIndex = 18;
            this.btnEllipseTest.Location = new System.Drawing.Point(732, 3);
            this.btnEllipseTest.Name = "btnEllipseTest";
            this.btnEllipseTest.Size = new System.Drawing.Size(24, 26);
            this.btnEllipseTest.TabIndex = 21;
            this.btnEllipseTest.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnEllipseTest.UseVisualStyleBackColor = true;
            this.btnEllipseTest.Visible = false;
            this.btnEllipseTest.Click += new System.EventHandler(this.btnEllipseTest_Click);
            // 
            // btnResize
            // 
            this.btnResize.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnResize.ImageIndex = 24;
            this.btnResize.ImageList = this.imglstCanvas;
            this.btnResize.Location = new System.Drawing.Point(640, 3);
            this.btnResize.Name = "btnResize";
            this.btnResize.Size = new System.Drawing.Size(24, 26);
            this.btnResize.TabIndex = 19;
            this.btnResize.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTipCanvas.SetToolTip(this.btnResize, "resize");
            this.btnResize.UseVisualStyleBackColor = true;
            this.btnResize.Click += new System.EventHandler(this.btnResize_Click);
            // 
            // btnAlignCenteredHorizontal
            // 
            this.btnAlignCenteredHorizontal.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnAlignCenteredHorizontal.ImageIndex = 18;
            this.btnAlignCenteredHorizontal.ImageList = this.imglstCanvas;
            this.btnAlignCenteredHorizontal.Location = new System.Drawing.Point(617, 3);
            this.btnAlignCenteredHorizontal.Name = "btnAlignCenteredHorizontal";
            this.btnAlignCenteredHorizontal.Size = new System.Drawing.Size(24, 26);
            this.btnAlignCenteredHorizontal.TabIndex = 19;
            this.btnAlignCenteredHorizontal.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTipCanvas.SetToolTip(this.btnAlignCenteredHorizontal, "align vertical");
            this.btnAlignCenteredHorizontal.UseVisualStyleBackColor = true;
            this.btnAlignCenteredHorizontal.Click += new System.EventHandler(this.btnAlignCenteredHorizontal_Click);
            // 
            // btnAlignCenteredVertical
            // 
            this.btnAlignCenteredVertical.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnAlignCenteredVertical.ImageIndex = 19;
            this.btnAlignCenteredVertical.ImageList = this.imglstCanvas;
            this.btnAlignCenteredVertical.Location = new System.Drawing.Point(594, 3);
            this.btnAlignCenteredVertical.Name = "btnAlignCenteredVertical";
            this.btnAlignCenteredVertical.Size = new System.Drawing.Size(24, 26);
            this.btnAlignCenteredVertical.TabIndex = 18;
            this.btnAlignCenteredVertical.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTipCanvas.SetToolTip(this.btnAlignCenteredVertical, "align horizontal");
            this.btnAlignCenteredVertical.UseVisualStyleBackColor = true;
            this.btnAlignCenteredVertical.Click += new System.EventHandler(this.btnAlignCenteredVertical_Click);
            // 
            // btnDeletePoint
            // 
            this.btnDeletePoint.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDeletePoint.ImageIndex = 13;
            this.btnDeletePoint.ImageList = this.imglstCanvas;
            this.btnDeletePoint.Location = new System.Drawing.Point(571, 3);
            this.btnDeletePoint.Name = "btnDeletePoint";
            this.btnDeletePoint.Size = new System.Drawing.Size(24, 26);
            this.btnDeletePoint.TabIndex = 17;
            this.btnDeletePoint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTipCanvas.SetToolTip(this.btnDeletePoint, "delete points");
            this.btnDeletePoint.UseVisualStyleBackColor = true;
            this.btnDeletePoint.Click += new System.EventHandler(this.btnDeletePoint_Click);
            // 
            // btnAddPoint
            // 
            this.btnAddPoint.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnAddPoint.ImageIndex = 12;
            this.btnAddPoint.ImageList = this.imglstCanvas;
            this.btnAddPoint.Location = new System.Drawing.Point(548, 3);
            this.btnAddPoint.Name = "btnAddPoint";
            this.btnAddPoint.Size = new System.Drawing.Size(24, 26);
            this.btnAddPoint.TabIndex = 16;
            this.btnAddPoint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTipCanvas.SetToolTip(this.btnAddPoint, "add new point");
            this.btnAddPoint.UseVisualStyleBackColor = true;
            // 
            // btnMove
            // 
            this.btnMove.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnMove.ImageIndex = 10;
            this.btnMove.ImageList = this.imglstCanvas;
            this.btnMove.Location = new System.Drawing.Point(187, 3);
            this.btnMove.Name = "btnMove";
            this.btnMove.Size = new System.Drawing.Size(24, 26);
            this.btnMove.TabIndex = 8;
            this.btnMove.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTipCanvas.SetToolTip(this.btnMove, "move image...");
            this.btnMove.UseVisualStyleBackColor = true;
            this.btnMove.Click += new System.EventHandler(this.btnMove_Click);
            // 
            // btnClearBackground
            // 
            this.btnClearBackground.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClearBackground.ImageIndex = 9;
            this.btnClearBackground.ImageList = this.imglstCanvas;
            this.btnClearBackground.Location = new System.Drawing.Point(164, 3);
            this.btnClearBackground.Name = "btnClearBackground";
            this.btnClearBackground.Size = new System.Drawing.Size(24, 26);
            this.btnClearBackground.TabIndex = 7;
            this.btnClearBackground.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTipCanvas.SetToolTip(this.btnClearBackground, "clear background image");
            this.btnClearBackground.UseVisualStyleBackColor = true;
            this.btnClearBackground.Click += new System.EventHandler(this.btnClearBackground_Click);
            // 
            // btnClear
            // 
            this.btnClear.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClear.ImageIndex = 0;
            this.btnClear.ImageList = this.imglstCanvas;
            this.btnClear.Location = new System.Drawing.Point(141, 3);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(24, 26);
            this.btnClear.TabIndex = 6;
            this.btnClear.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTipCanvas.SetToolTip(this.btnClear, "clear canvas");
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // picPenColor
            // 
            this.picPenColor.BackColor = System.Drawing.Color.Black;
            this.picPenColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPenColor.Location = new System.Drawing.Point(276, 4);
            this.picPenColor.Name = "picPenColor";
            this.picPenColor.Size = new System.Drawing.Size(24, 26);
            this.picPenColor.TabIndex = 2;
            this.picPenColor.TabStop = false;
            this.toolTipCanvas.SetToolTip(this.picPenColor, "pen color");
            this.picPenColor.Click += new System.EventHandler(this.picPenColor_Click);
            // 
            // nudClipHeight
            // 
            this.nudClipHeight.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.nudClipHeight.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudClipHeight.Location = new System.Drawing.Point(468, 4);
            this.nudClipHeight.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudClipHeight.Minimum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.nudClipHeight.Name = "nudClipHeight";
            this.nudClipHeight.Size = new System.Drawing.Size(53, 23);
            this.nudClipHeight.TabIndex = 14;
            this.toolTipCanvas.SetToolTip(this.nudClipHeight, "sequence image height");
            this.nudClipHeight.Value = new decimal(new int[] {
            480,
            0,
            0,
            0});
            this.nudClipHeight.ValueChanged += new System.EventHandler(this.nudClipHeight_ValueChanged);
            this.nudClipHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nudClipHeight_KeyPress);
            this.nudClipHeight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nudClipHeight_KeyDown);
            // 
            // nudClipWidth
            // 
            this.nudClipWidth.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.nudClipWidth.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudClipWidth.Location = new System.Drawing.Point(387, 4);
            this.nudClipWidth.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudClipWidth.Minimum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.nudClipWidth.Name = "nudClipWidth";
            this.nudClipWidth.Size = new System.Drawing.Size(53, 23);
            this.nudClipWidth.TabIndex = 12;
            this.toolTipCanvas.SetToolTip(this.nudClipWidth, "sequence image width");
            this.nudClipWidth.Value = new decimal(new int[] {
            720,
            0,
            0,
            0});
            this.nudClipWidth.ValueChanged += new System.EventHandler(this.nudClipWidth_ValueChanged);
            this.nudClipWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nudClipWidth_KeyPress);
            this.nudClipWidth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nudClipWidth_KeyDown);
            // 
            // nudScale
            // 
            this.nudScale.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.nudScale.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudScale.Location = new System.Drawing.Point(306, 4);
            this.nudScale.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudScale.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudScale.Name = "nudScale";
            this.nudScale.Size = new System.Drawing.Size(53, 23);
            this.nudScale.TabIndex = 10;
            this.toolTipCanvas.SetToolTip(this.nudScale, "scale of the drawing");
            this.nudScale.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudScale.ValueChanged += new System.EventHandler(this.nudScale_ValueChanged);
            this.nudScale.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudScale_KeyUp);
            this.nudScale.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nudScale_KeyPress);
            this.nudScale.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nudScale_KeyDown);
            // 
            // lblElapsedTime
            // 
            this.lblElapsedTime.AutoSize = true;
            this.lblElapsedTime.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblElapsedTime.ForeColor = System.Drawing.Color.White;
            this.lblElapsedTime.Location = new System.Drawing.Point(123, 5);
            this.lblElapsedTime.Name = "lblElapsedTime";
            this.lblElapsedTime.Size = new System.Drawing.Size(120, 16);
            this.lblElapsedTime.TabIndex = 4;
            this.lblElapsedTime.Text = "lblElapsedTime";
            // 
            // btnForward
            // 
            this.btnForward.ImageIndex = 4;
            this.btnForward.ImageList = this.imglstCanvas;
            this.btnForward.Location = new System.Drawing.Point(93, 3);
            this.btnForward.Name = "btnForward";
            this.btnForward.Size = new System.Drawing.Size(24, 26);
            this.btnForward.TabIndex = 3;
            this.toolTipCanvas.SetToolTip(this.btnForward, "forward");
            this.btnForward.UseVisualStyleBackColor = true;
            this.btnForward.Click += new System.EventHandler(this.btnForward_Click);
            // 
            // btnPlay
            // 
            this.btnPlay.ImageIndex = 5;
            this.btnPlay.ImageList = this.imglstCanvas;
            this.btnPlay.Location = new System.Drawing.Point(63, 3);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(24, 26);
            this.btnPlay.TabIndex = 0;
            this.toolTipCanvas.SetToolTip(this.btnPlay, "play");
            this.btnPlay.UseVisualStyleBackColor = true;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // btnPause
            // 
            this.btnPause.ImageIndex = 6;
            this.btnPause.ImageList = this.imglstCanvas;
            this.btnPause.Location = new System.Drawing.Point(33, 3);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(24, 26);
            this.btnPause.TabIndex = 1;
            this.toolTipCanvas.SetToolTip(this.btnPause, "pause");
            this.btnPause.UseVisualStyleBackColor = true;
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // btnRewind
            // 
            this.btnRewind.ImageIndex = 3;
            this.btnRewind.ImageList = this.imglstCanvas;
            this.btnRewind.Location = new System.Drawing.Point(3, 3);
            this.btnRewind.Name = "btnRewind";
            this.btnRewind.Size = new System.Drawing.Size(24, 26);
            this.btnRewind.TabIndex = 2;
            this.toolTipCanvas.SetToolTip(this.btnRewind, "rewind");
            this.btnRewind.UseVisualStyleBackColor = true;
            this.btnRewind.Click += new System.EventHandler(this.btnRewind_Click);
            // 
            // cmnuCanvas
            // 
            this.cmnuCanvas.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAddPoint,
            this.mnuDeletePoint});
            this.cmnuCanvas.Name = "cmnuCanvas";
            this.cmnuCanvas.Size = new System.Drawing.Size(139, 48);
            // 
            // mnuAddPoint
            // 
            this.mnuAddPoint.Name = "mnuAddPoint";
            this.mnuAddPoint.Size = new System.Drawing.Size(138, 22);
            this.mnuAddPoint.Text = "&Add point";
            // 
            // mnuDeletePoint
            // 
            this.mnuDeletePoint.Name = "mnuDeletePoint";
            this.mnuDeletePoint.Size = new System.Drawing.Size(138, 22);
            this.mnuDeletePoint.Text = "&Delete point";
            // 
            // picTimeLine
            // 
            this.picTimeLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picTimeLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(206)))), ((int)(((byte)(203)))));
            this.picTimeLine.Location = new System.Drawing.Point(3, 34);
            this.picTimeLine.Name = "picTimeLine";
            this.picTimeLine.Size = new System.Drawing.Size(752, 49);
            this.picTimeLine.TabIndex = 7;
            this.picTimeLine.TabStop = false;
            // 
            // tmrCanvas
            // 
            this.tmrCanvas.Interval = 10;
            this.tmrCanvas.Tick += new System.EventHandler(this.tmrCanvas_Tick);
            // 
            // cmbBGAtReplay
            // 
            this.cmbBGAtReplay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbBGAtReplay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBGAtReplay.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cmbBGAtReplay.FormattingEnabled = true;
            this.cmbBGAtReplay.Items.AddRange(new object[] {
            "Hide image",
            "Show image"});
            this.cmbBGAtReplay.Location = new System.Drawing.Point(634, 3);
            this.cmbBGAtReplay.Name = "cmbBGAtReplay";
            this.cmbBGAtReplay.Size = new System.Drawing.Size(121, 24);
            this.cmbBGAtReplay.TabIndex = 0;
            this.toolTipCanvas.SetToolTip(this.cmbBGAtReplay, "background image at replay time");
            // 
            // btnWriteImage
            // 
            this.btnWriteImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWriteImage.ImageKey = "generic_picture.png";
            this.btnWriteImage.ImageList = this.imglstCanvas;
            this.btnWriteImage.Location = new System.Drawing.Point(574, 3);
            this.btnWriteImage.Name = "btnWriteImage";
            this.btnWriteImage.Size = new System.Drawing.Size(24, 26);
            this.btnWriteImage.TabIndex = 8;
            this.toolTipCanvas.SetToolTip(this.btnWriteImage, "save Windows Meta File");
            this.btnWriteImage.UseVisualStyleBackColor = true;
            this.btnWriteImage.Click += new System.EventHandler(this.btnWriteImage_Click);
            // 
            // btnResetTime
            // 
            this.btnResetTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetTime.ImageKey = "RestartHS.png";
            this.btnResetTime.ImageList = this.imglstCanvas;
            this.btnResetTime.Location = new System.Drawing.Point(544, 3);
            this.btnResetTime.Name = "btnResetTime";
            this.btnResetTime.Size = new System.Drawing.Size(24, 26);
            this.btnResetTime.TabIndex = 9;
            this.toolTipCanvas.SetToolTip(this.btnResetTime, "reset start time");
            this.btnResetTime.UseVisualStyleBackColor = true;
            this.btnResetTime.Click += new System.EventHandler(this.btnResetTime_Click);
            // 
            // btnConvert
            // 
            this.btnConvert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConvert.ImageIndex = 20;
            this.btnConvert.ImageList = this.imglstCanvas;
            this.btnConvert.Location = new System.Drawing.Point(604, 3);
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Size = new System.Drawing.Size(24, 26);
            this.btnConvert.TabIndex = 7;
            this.toolTipCanvas.SetToolTip(this.btnConvert, "create sequential image file");
            this.btnConvert.UseVisualStyleBackColor = true;
            this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
            // 
            // btnAdjustStrokeInterval
            // 
            this.btnAdjustStrokeInterval.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdjustStrokeInterval.ImageKey = "RenameFolderHS.png";
            this.btnAdjustStrokeInterval.ImageList = this.imglstCanvas;
            this.btnAdjustStrokeInterval.Location = new System.Drawing.Point(514, 3);
            this.btnAdjustStrokeInterval.Name = "btnAdjustStrokeInterval";
            this.btnAdjustStrokeInterval.Size = new System.Drawing.Size(24, 26);
            this.btnAdjustStrokeInterval.TabIndex = 9;
            this.toolTipCanvas.SetToolTip(this.btnAdjustStrokeInterval, "adjust a stroke interval");
            this.btnAdjustStrokeInterval.UseVisualStyleBackColor = true;
            this.btnAdjustStrokeInterval.Click += new System.EventHandler(this.btnAdjustStrokeInterval_Click);
            // 
            // pnlTimeLine
            // 
            this.pnlTimeLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlTimeLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(113)))), ((int)(((byte)(116)))));
            this.pnlTimeLine.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTimeLine.Controls.Add(this.nudFPS);
            this.pnlTimeLine.Controls.Add(this.btnWriteImage);
            this.pnlTimeLine.Controls.Add(this.btnAdjustStrokeInterval);
            this.pnlTimeLine.Controls.Add(this.btnResetTime);
            this.pnlTimeLine.Controls.Add(this.cmbBGAtReplay);
            this.pnlTimeLine.Controls.Add(this.picTimeLine);
            this.pnlTimeLine.Controls.Add(this.lblFPS);
            this.pnlTimeLine.Controls.Add(this.lblElapsedTime);
            this.pnlTimeLine.Controls.Add(this.btnRewind);
            this.pnlTimeLine.Controls.Add(this.btnPause);
            this.pnlTimeLine.Controls.Add(this.btnConvert);
            this.pnlTimeLine.Controls.Add(this.btnForward);
            this.pnlTimeLine.Controls.Add(this.btnPlay);
            this.pnlTimeLine.Location = new System.Drawing.Point(12, 13);
            this.pnlTimeLine.Name = "pnlTimeLine";
            this.pnlTimeLine.Size = new System.Drawing.Size(760, 88);
            this.pnlTimeLine.TabIndex = 1;
            // 
            // nudFPS
            // 
            this.nudFPS.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.nudFPS.Location = new System.Drawing.Point(263, 4);
            this.nudFPS.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nudFPS.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudFPS.Name = "nudFPS";
            this.nudFPS.Size = new System.Drawing.Size(53, 23);
            this.nudFPS.TabIndex = 5;
            this.nudFPS.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudFPS.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nudFPS_KeyPress);
            this.nudFPS.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nudFPS_KeyDown);
            // 
            // lblFPS
            // 
            this.lblFPS.AutoSize = true;
            this.lblFPS.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblFPS.ForeColor = System.Drawing.Color.White;
            this.lblFPS.Location = new System.Drawing.Point(322, 7);
            this.lblFPS.Name = "lblFPS";
            this.lblFPS.Size = new System.Drawing.Size(80, 16);
            this.lblFPS.TabIndex = 6;
            this.lblFPS.Text = "frame/sec";
            // 
            // frmCanvas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(784, 718);
            this.Controls.Add(this.picCanvas);
            this.Controls.Add(this.pnlTimeLine);
            this.Controls.Add(this.pnlControl);
            this.KeyPreview = true;
            this.Name = "frmCanvas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmCanvas";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmCanvas_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCanvas_FormClosed);
            this.Click += new System.EventHandler(this.frmCanvas_Click);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmCanvas_KeyUp);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCanvas_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCanvas_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.picCanvas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPenSize)).EndInit();
            this.pnlControl.ResumeLayout(false);
            this.pnlControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPenColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudClipHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudClipWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScale)).EndInit();
            this.cmnuCanvas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picTimeLine)).EndInit();
            this.pnlTimeLine.ResumeLayout(false);
            this.pnlTimeLine.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFPS)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
