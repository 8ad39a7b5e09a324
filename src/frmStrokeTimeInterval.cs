/*
 * Modal dialog for a whole number of milliseconds from 0 to 99999999, with arrows that step by
 * 100. The caller presets the value and reads it back through StrokeTimeInterval.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace RalsaBex.LANVITRO.Belrilor.Writimation {
    /// <summary>
    /// Asks for the pause between strokes in milliseconds.
    /// </summary>
    public class frmStrokeTimeInterval : Form {
        private Label lblStrokeTimeInterval;
        private NumericUpDown nudStrokeTimeInterval;
        private Button btnOK;
        private Button btnCancel;

        private IContainer components = null;

        public frmStrokeTimeInterval() {
            InitializeComponent();
        }

        public long StrokeTimeInterval {
            get { return (long)nudStrokeTimeInterval.Value; }
            // The long converts implicitly to decimal, and a value below 0 or above 99999999 makes
            // the NumericUpDown throw ArgumentOutOfRangeException.
            set { nudStrokeTimeInterval.Value = value; }
        }

        #region コンポーネント初期化
        protected override void Dispose(bool disposing) {
            if(disposing) {
                if(components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.lblStrokeTimeInterval = new System.Windows.Forms.Label();
            this.nudStrokeTimeInterval = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudStrokeTimeInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // lblStrokeTimeInterval
            // 
            this.lblStrokeTimeInterval.AutoSize = true;
            this.lblStrokeTimeInterval.Location = new System.Drawing.Point(12, 15);
            this.lblStrokeTimeInterval.Name = "lblStrokeTimeInterval";
            this.lblStrokeTimeInterval.Size = new System.Drawing.Size(20, 13);
            this.lblStrokeTimeInterval.TabIndex = 0;
            this.lblStrokeTimeInterval.Text = "ms";
            // 
            // nudStrokeTimeInterval
            // 
            this.nudStrokeTimeInterval.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudStrokeTimeInterval.Location = new System.Drawing.Point(40, 13);
            this.nudStrokeTimeInterval.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.nudStrokeTimeInterval.Name = "nudStrokeTimeInterval";
            this.nudStrokeTimeInterval.Size = new System.Drawing.Size(100, 20);
            this.nudStrokeTimeInterval.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(12, 46);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(93, 46);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmStrokeTimeInterval
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(184, 81);
            this.Controls.Add(this.lblStrokeTimeInterval);
            this.Controls.Add(this.nudStrokeTimeInterval);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmStrokeTimeInterval";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "adjust a stroke interval";
            ((System.ComponentModel.ISupportInitialize)(this.nudStrokeTimeInterval)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
