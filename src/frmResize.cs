/*
 * Modal dialog that returns two percentages through read-only properties, each a whole number from
 * 1 to 99999 that starts at 100. OK and Cancel set the dialog result, and because the minimum is
 * 1, neither value is ever zero or negative.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace RalsaBex.LANVITRO.Belrilor.Writimation {
    /// <summary>
    /// Asks for the horizontal and vertical size of the drawing in percent; 100 leaves it as it is.
    /// </summary>
    public class frmResize : Form {
        private Label lblXRatio;
        private Label lblYRatio;
        private NumericUpDown nudXRatio;
        private NumericUpDown nudYRatio;
        private Button btnOK;
        private Button btnCancel;

        private IContainer components = null;

        public frmResize() {
            InitializeComponent();
        }

        /// <summary>
        /// There is no setter, so every new dialog opens at 100% and the caller cannot preset it.
        /// </summary>
        public float XRatio {
            get { return (float)nudXRatio.Value; }
        }

        public float YRatio {
            get { return (float)nudYRatio.Value; }
        }

        #region コンポーネント初期化
        protected override void Dispose(bool disposing) {
            if(disposing) {
                if(components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.lblXRatio = new System.Windows.Forms.Label();
            this.lblYRatio = new System.Windows.Forms.Label();
            this.nudXRatio = new System.Windows.Forms.NumericUpDown();
            this.nudYRatio = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudXRatio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudYRatio)).BeginInit();
            this.SuspendLayout();
            // 
            // lblXRatio
            // 
            this.lblXRatio.AutoSize = true;
            this.lblXRatio.Location = new System.Drawing.Point(12, 15);
            this.lblXRatio.Name = "lblXRatio";
            this.lblXRatio.Size = new System.Drawing.Size(28, 13);
            this.lblXRatio.TabIndex = 0;
            this.lblXRatio.Text = "X %";
            // 
            // lblYRatio
            // 
            this.lblYRatio.AutoSize = true;
            this.lblYRatio.Location = new System.Drawing.Point(12, 41);
            this.lblYRatio.Name = "lblYRatio";
            this.lblYRatio.Size = new System.Drawing.Size(28, 13);
            this.lblYRatio.TabIndex = 2;
            this.lblYRatio.Text = "Y %";
            // 
            // nudXRatio
            // 
            this.nudXRatio.Location = new System.Drawing.Point(50, 13);
            this.nudXRatio.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.nudXRatio.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudXRatio.Name = "nudXRatio";
            this.nudXRatio.Size = new System.Drawing.Size(100, 20);
            this.nudXRatio.TabIndex = 1;
            this.nudXRatio.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // nudYRatio
            // 
            this.nudYRatio.Location = new System.Drawing.Point(50, 39);
            this.nudYRatio.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.nudYRatio.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudYRatio.Name = "nudYRatio";
            this.nudYRatio.Size = new System.Drawing.Size(100, 20);
            this.nudYRatio.TabIndex = 3;
            this.nudYRatio.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(12, 72);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(93, 72);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmResize
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(184, 107);
            this.Controls.Add(this.lblXRatio);
            this.Controls.Add(this.nudXRatio);
            this.Controls.Add(this.lblYRatio);
            this.Controls.Add(this.nudYRatio);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmResize";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "resize";
            ((System.ComponentModel.ISupportInitialize)(this.nudXRatio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudYRatio)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
