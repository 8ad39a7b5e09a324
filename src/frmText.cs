/*
 * Modal dialog for a caption's text, font and colour, which the caller presets and reads back
 * through three properties. The font is kept in a field and shown as its name and point size in a
 * label. The colour is stored as the back colour of a small picture box, and clicking that box
 * opens a colour dialog. The Font button opens a font dialog seeded with the current font and
 * routes the choice through FontDisplay, so the label stays in step with the stored font.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RalsaBex.LANVITRO.Belrilor.Writimation {
    /// <summary>
    /// Asks for the caption drawn under the strokes, its font and its colour. An empty text means
    /// no caption.
    /// </summary>
    public class frmText : Form {
        private Label lblText;
        private TextBox txtText;
        private Button btnFont;
        private Label lblFont;
        private PictureBox picTextColor;
        private Button btnOK;
        private Button btnCancel;
        private Font font_;

        private IContainer components = null;

        public frmText() {
            InitializeComponent();
        }

        public string TextData {
            get { return txtText.Text; }
            set { txtText.Text = value; }
        }

        public Font FontDisplay {
            get { return font_; }
            set {
                font_ = value;
                // This dereferences the font, so null is not accepted, and the label stays blank
                // until the setter has run once.
                lblFont.Text = font_.Name + ", " + font_.SizeInPoints + "pt";
            }
        }

        public Color TextColor {
            get { return picTextColor.BackColor; }
            set { picTextColor.BackColor = value; }
        }

        private void btnFont_Click(object sender, EventArgs e) {
            FontDialog objFontDialog = new FontDialog();
            objFontDialog.Font = font_;
            if(objFontDialog.ShowDialog() == DialogResult.OK) {
                FontDisplay = objFontDialog.Font;
            }
        }

        private void picTextColor_Click(object sender, EventArgs e) {
            ColorDialog objColorDialog = new ColorDialog();
            objColorDialog.Color = picTextColor.BackColor;
            if(objColorDialog.ShowDialog() == DialogResult.OK) {
                picTextColor.BackColor = objColorDialog.Color;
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
            this.lblText = new System.Windows.Forms.Label();
            this.txtText = new System.Windows.Forms.TextBox();
            this.btnFont = new System.Windows.Forms.Button();
            this.lblFont = new System.Windows.Forms.Label();
            this.picTextColor = new System.Windows.Forms.PictureBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picTextColor)).BeginInit();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.Location = new System.Drawing.Point(12, 15);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(28, 13);
            this.lblText.TabIndex = 0;
            this.lblText.Text = "Text";
            // 
            // txtText
            // 
            this.txtText.Location = new System.Drawing.Point(50, 12);
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(250, 20);
            this.txtText.TabIndex = 1;
            // 
            // btnFont
            // 
            this.btnFont.Location = new System.Drawing.Point(12, 40);
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new System.Drawing.Size(75, 23);
            this.btnFont.TabIndex = 2;
            this.btnFont.Text = "Font...";
            this.btnFont.UseVisualStyleBackColor = true;
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // lblFont
            // 
            this.lblFont.AutoSize = true;
            this.lblFont.Location = new System.Drawing.Point(93, 45);
            this.lblFont.Name = "lblFont";
            this.lblFont.Size = new System.Drawing.Size(0, 13);
            this.lblFont.TabIndex = 3;
            // 
            // picTextColor
            // 
            this.picTextColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picTextColor.Location = new System.Drawing.Point(276, 40);
            this.picTextColor.Name = "picTextColor";
            this.picTextColor.Size = new System.Drawing.Size(24, 24);
            this.picTextColor.TabIndex = 4;
            this.picTextColor.TabStop = false;
            this.picTextColor.Click += new System.EventHandler(this.picTextColor_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(144, 76);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(225, 76);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmText
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(312, 111);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.txtText);
            this.Controls.Add(this.btnFont);
            this.Controls.Add(this.lblFont);
            this.Controls.Add(this.picTextColor);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmText";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "text";
            ((System.ComponentModel.ISupportInitialize)(this.picTextColor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
