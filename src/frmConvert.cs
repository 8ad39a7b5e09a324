/*
 * Dialog that turns chosen drawing files into image sequences: the Convert button opens a
 * multi-select file dialog and passes the names to ConvertFiles, which reads each file into a new
 * DrawingData and has it write PNG frames. The frame size, frame rate and the two drawing switches
 * come from the public properties, which are read each time a file is converted. Each file's
 * outcome, its frame count or its error message, is appended as one row to the result list.
 */
using System;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace RalsaBex.LANVITRO.Belrilor.Writimation {
    /// <summary>
    /// Converts saved drawings (.wrn) to numbered PNG sequences, one folder for each file.
    /// </summary>
    public class frmConvert : Form {
        private Button btnConvert;
        private Button btnClose;
        private ListBox lstResult;

        private IContainer components = null;

        public frmConvert() {
            InitializeComponent();
        }

        public int ImageWidth { get; set; }
        public int ImageHeight { get; set; }
        public float FPS { get; set; }
        public bool BackgroundImageDraw { get; set; }
        public bool TextDraw { get; set; }

        /// <summary>
        /// Writes the frames of each drawing beside it, "a/sketch.wrn" to "a/sketch/sketch_0001.png"
        /// and on, and lists the frame count, or the error of a file that cannot be converted.
        /// </summary>
        public void ConvertFiles(string[] fileNames) {
            foreach(string fileName in fileNames) {
                // A failure in one file is caught and listed, so the remaining files are still
                // converted.
                try {
                    DrawingData objDrawingData = new DrawingData();
                    objDrawingData.ReadData(fileName);
                    long count = objDrawingData.WriteImages(fileName, FPS, ImageWidth, ImageHeight, TextDraw, BackgroundImageDraw, ImageFormat.Png);
                    lstResult.Items.Add(Path.GetFileName(fileName) + ": " + count + " frames");
                }
                catch(Exception ex) {
                    // Line breaks are replaced so a multi-line message stays on a single list row.
                    lstResult.Items.Add(Path.GetFileName(fileName) + ": " + ex.Message.Replace("\r\n", " "));
                }
            }
        }

        private void btnConvert_Click(object sender, EventArgs e) {
            OpenFileDialog objOpenFileDialog = new OpenFileDialog();
            objOpenFileDialog.Filter = "*.wrn|*.wrn";
            objOpenFileDialog.Multiselect = true;
            if(objOpenFileDialog.ShowDialog() == DialogResult.OK) {
                // The finally puts the cursor back even if the conversion call throws.
                try {
                    this.Cursor = Cursors.WaitCursor;
                    ConvertFiles(objOpenFileDialog.FileNames);
                }
                finally {
                    this.Cursor = Cursors.Default;
                }
            }
        }

        #region コンポーネント初期化
        protected override void Dispose(bool disposing) {
            if(disposing) {
                if(components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.btnConvert = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.lstResult = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // btnConvert
            // 
            this.btnConvert.Location = new System.Drawing.Point(12, 12);
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Size = new System.Drawing.Size(100, 23);
            this.btnConvert.TabIndex = 0;
            this.btnConvert.Text = "Convert...";
            this.btnConvert.UseVisualStyleBackColor = true;
            this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
            // 
            // lstResult
            // 
            this.lstResult.FormattingEnabled = true;
            this.lstResult.HorizontalScrollbar = true;
            this.lstResult.Location = new System.Drawing.Point(12, 41);
            this.lstResult.Name = "lstResult";
            this.lstResult.Size = new System.Drawing.Size(360, 160);
            this.lstResult.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(297, 211);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // frmConvert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(384, 246);
            this.Controls.Add(this.btnConvert);
            this.Controls.Add(this.lstResult);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConvert";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "create sequential image file";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
