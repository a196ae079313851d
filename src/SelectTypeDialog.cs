/*
 * Lets the user pick one of five content types plus an image width and palette number, which the
 * caller reads through the properties after the dialog closes. The radio buttons map to
 * ContentType by their position in types, offset by one because None has no button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ImageViewer
{
	/// <summary>
	/// Asks what a file opened with others, or an XLD archive, holds, and the width and palette of
	/// its images.
	/// </summary>
	public class SelectTypeDialog : Form
	{
		private RadioButton[] types;
		public Label label1;
		public RadioButton radioButton1;
		public RadioButton radioButton2;
		public RadioButton radioButton3;
		public RadioButton radioButton4;
		public RadioButton radioButton5;
		public Label label2;
		public NumericUpDown numericUpDown1;
		public Label label3;
		public NumericUpDown numericUpDown2;
		public Button button1;
		public Button button2;
		
		public SelectTypeDialog(string fileName)
		{
			InitializeComponent();
			// In the order of ContentType, from RawImage on.
			types = new RadioButton[] {radioButton1, radioButton2, radioButton3, radioButton4, radioButton5};
			Text = Program.Language.ChooseContentType;
			label1.Text = fileName;
			radioButton1.Text = Program.Language.RawImage;
			radioButton2.Text = Program.Language.ImageWithHeader;
			radioButton3.Text = Program.Language.ILBMImage;
			radioButton4.Text = Program.Language.RawPCMSound;
			radioButton5.Text = Program.Language.ColorPalette;
			label2.Text = Program.Language.ImageWidth;
			label3.Text = Program.Language.ImagePalette;
			button1.Text = Program.Language.OK;
			button2.Text = Program.Language.Cancel;
		}
		
		public ContentType ContentType {
			// With no button checked, FindIndex returns -1 and the result is None; radioButton2
			// checked gives 1 + 1, which is HeaderImage.
			get { return (ContentType)(Array.FindIndex(types, t => t.Checked) + 1); }
			set {
				// None has no button, so setting it checks RawImage through Math.Max; checking one
				// button unchecks the others in the group.
				types[Math.Max((int)value, 1) - 1].Checked = true;
			}
		}
		
		public int ImageWidth {
			get { return (int)numericUpDown1.Value; }
		}
		
		public byte ImagePalette {
			get { return (byte)numericUpDown2.Value; }
		}
		
		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.radioButton1 = new RadioButton();
			this.radioButton2 = new RadioButton();
			this.radioButton3 = new RadioButton();
			this.radioButton4 = new RadioButton();
			this.radioButton5 = new RadioButton();
			this.label2 = new Label();
			this.numericUpDown1 = new NumericUpDown();
			this.label3 = new Label();
			this.numericUpDown2 = new NumericUpDown();
			this.button1 = new Button();
			this.button2 = new Button();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
			this.label1.Location = new Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new Size(196, 17);
			// 
			// radioButton1
			// 
			this.radioButton1.Checked = true;
			this.radioButton1.Location = new Point(12, 30);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new Size(196, 20);
			this.radioButton1.TabIndex = 0;
			// 
			// radioButton2
			// 
			this.radioButton2.Location = new Point(12, 52);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new Size(196, 20);
			this.radioButton2.TabIndex = 1;
			// 
			// radioButton3
			// 
			this.radioButton3.Location = new Point(12, 74);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new Size(196, 20);
			this.radioButton3.TabIndex = 2;
			// 
			// radioButton4
			// 
			this.radioButton4.Location = new Point(12, 96);
			this.radioButton4.Name = "radioButton4";
			this.radioButton4.Size = new Size(196, 20);
			this.radioButton4.TabIndex = 3;
			// 
			// radioButton5
			// 
			this.radioButton5.Location = new Point(12, 118);
			this.radioButton5.Name = "radioButton5";
			this.radioButton5.Size = new Size(196, 20);
			this.radioButton5.TabIndex = 4;
			// 
			// label2
			// 
			this.label2.Location = new Point(12, 148);
			this.label2.Name = "label2";
			this.label2.Size = new Size(100, 17);
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Location = new Point(118, 146);
			this.numericUpDown1.Maximum = new decimal(65535);
			this.numericUpDown1.Minimum = new decimal(1);
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new Size(90, 20);
			this.numericUpDown1.TabIndex = 5;
			this.numericUpDown1.Value = new decimal(64);
			// 
			// label3
			// 
			this.label3.Location = new Point(12, 174);
			this.label3.Name = "label3";
			this.label3.Size = new Size(100, 17);
			// 
			// numericUpDown2
			// 
			this.numericUpDown2.Location = new Point(118, 172);
			this.numericUpDown2.Maximum = new decimal(255);
			this.numericUpDown2.Name = "numericUpDown2";
			this.numericUpDown2.Size = new Size(90, 20);
			this.numericUpDown2.TabIndex = 6;
			// 
			// button1
			// 
			this.button1.DialogResult = DialogResult.OK;
			this.button1.Location = new Point(52, 204);
			this.button1.Name = "button1";
			this.button1.Size = new Size(75, 23);
			this.button1.TabIndex = 7;
			this.button1.UseVisualStyleBackColor = true;
			// 
			// button2
			// 
			this.button2.DialogResult = DialogResult.Cancel;
			this.button2.Location = new Point(133, 204);
			this.button2.Name = "button2";
			this.button2.Size = new Size(75, 23);
			this.button2.TabIndex = 8;
			this.button2.UseVisualStyleBackColor = true;
			// 
			// SelectTypeDialog
			// 
			this.AcceptButton = this.button1;
			this.CancelButton = this.button2;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(220, 239);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.radioButton1);
			this.Controls.Add(this.radioButton2);
			this.Controls.Add(this.radioButton3);
			this.Controls.Add(this.radioButton4);
			this.Controls.Add(this.radioButton5);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.numericUpDown1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.numericUpDown2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button2);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectTypeDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
