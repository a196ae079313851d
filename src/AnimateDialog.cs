/*
 * Collects the frame height, frame count, interval in milliseconds and back-and-forth choice that
 * ImageControl reads straight from these controls and passes to Animate once OK closes the dialog;
 * the constructor captions every control from Program.Language.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ImageViewer
{
	/// <summary>
	/// Asks how an image control cuts its image into frames and how it shows them.
	/// </summary>
	public class AnimateDialog : Form
	{
		public Label label1;
		/// <summary>
		/// Frame height counts rows of the unzoomed image, from 1 to 65535, default 16.
		/// </summary>
		public NumericUpDown numericUpDown1;
		public Label label2;
		public NumericUpDown numericUpDown2;
		public Label label3;
		public NumericUpDown numericUpDown3;
		public CheckBox checkBox1;
		public Button button1;
		public Button button2;
		
		public AnimateDialog()
		{
			InitializeComponent();
			Text = Program.Language.AnimateImage;
			label1.Text = Program.Language.FrameHeight;
			label2.Text = Program.Language.FramesCount;
			label3.Text = Program.Language.IntervalInMs;
			checkBox1.Text = Program.Language.Reversion;
			button1.Text = Program.Language.OK;
			button2.Text = Program.Language.Cancel;
		}
		
		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.numericUpDown1 = new NumericUpDown();
			this.label2 = new Label();
			this.numericUpDown2 = new NumericUpDown();
			this.label3 = new Label();
			this.numericUpDown3 = new NumericUpDown();
			this.checkBox1 = new CheckBox();
			this.button1 = new Button();
			this.button2 = new Button();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new Point(12, 14);
			this.label1.Name = "label1";
			this.label1.Size = new Size(90, 17);
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Location = new Point(108, 12);
			this.numericUpDown1.Maximum = new decimal(65535);
			this.numericUpDown1.Minimum = new decimal(1);
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new Size(75, 20);
			this.numericUpDown1.TabIndex = 0;
			this.numericUpDown1.Value = new decimal(16);
			// 
			// label2
			// 
			this.label2.Location = new Point(12, 40);
			this.label2.Name = "label2";
			this.label2.Size = new Size(90, 17);
			// 
			// numericUpDown2
			// 
			this.numericUpDown2.Location = new Point(108, 38);
			this.numericUpDown2.Maximum = new decimal(65535);
			this.numericUpDown2.Minimum = new decimal(1);
			this.numericUpDown2.Name = "numericUpDown2";
			this.numericUpDown2.Size = new Size(75, 20);
			this.numericUpDown2.TabIndex = 1;
			this.numericUpDown2.Value = new decimal(2);
			// 
			// label3
			// 
			this.label3.Location = new Point(12, 66);
			this.label3.Name = "label3";
			this.label3.Size = new Size(90, 17);
			// 
			// numericUpDown3
			// 
			this.numericUpDown3.Location = new Point(108, 64);
			this.numericUpDown3.Maximum = new decimal(60000);
			this.numericUpDown3.Minimum = new decimal(1);
			this.numericUpDown3.Name = "numericUpDown3";
			this.numericUpDown3.Size = new Size(75, 20);
			this.numericUpDown3.TabIndex = 2;
			this.numericUpDown3.Value = new decimal(100);
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new Point(12, 90);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new Size(171, 20);
			this.checkBox1.TabIndex = 3;
			// 
			// button1
			// 
			this.button1.DialogResult = DialogResult.OK;
			this.button1.Location = new Point(27, 118);
			this.button1.Name = "button1";
			this.button1.Size = new Size(75, 23);
			this.button1.TabIndex = 4;
			this.button1.UseVisualStyleBackColor = true;
			// 
			// button2
			// 
			this.button2.DialogResult = DialogResult.Cancel;
			this.button2.Location = new Point(108, 118);
			this.button2.Name = "button2";
			this.button2.Size = new Size(75, 23);
			this.button2.TabIndex = 5;
			this.button2.UseVisualStyleBackColor = true;
			// 
			// AnimateDialog
			// 
			this.AcceptButton = this.button1;
			this.CancelButton = this.button2;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(195, 153);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.numericUpDown1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.numericUpDown2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.numericUpDown3);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button2);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AnimateDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
