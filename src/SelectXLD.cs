/*
 * Lists the opened archive files by name so that a caller can set Files, show the dialog and read
 * SelectedFile after OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ImageViewer
{
	/// <summary>
	/// Asks which of the opened XLD archives to save.
	/// </summary>
	public class SelectXLD : Form
	{
		private List<FileInfo> files;
		public ListBox listBox1;
		public Button button1;
		public Button button2;
		
		public SelectXLD()
		{
			InitializeComponent();
			Text = Program.Language.ChooseXLDFile;
			button1.Text = Program.Language.OK;
			button2.Text = Program.Language.Cancel;
		}
		
		/// <summary>
		/// The archives listed by name, the first selected; with none, only Cancel works.
		/// </summary>
		public List<FileInfo> Files {
			get { return files; }
			set {
				files = value;
				// Clearing first lets Files be set again without keeping the old names.
				listBox1.Items.Clear();
				foreach (FileInfo file in files)
					listBox1.Items.Add(file.Name);
				if (files.Count > 0)
					listBox1.SelectedIndex = 0;
				button1.Enabled = files.Count > 0;
			}
		}
		
		public FileInfo SelectedFile {
			// The list box holds the names in the same order as files, so its selected index
			// indexes the list directly.
			get { return files[listBox1.SelectedIndex]; }
		}
		
		private void InitializeComponent()
		{
			this.listBox1 = new ListBox();
			this.button1 = new Button();
			this.button2 = new Button();
			this.SuspendLayout();
			// 
			// listBox1
			// 
			this.listBox1.Location = new Point(12, 12);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new Size(200, 108);
			this.listBox1.TabIndex = 0;
			// 
			// button1
			// 
			this.button1.DialogResult = DialogResult.OK;
			this.button1.Location = new Point(56, 126);
			this.button1.Name = "button1";
			this.button1.Size = new Size(75, 23);
			this.button1.TabIndex = 1;
			this.button1.UseVisualStyleBackColor = true;
			// 
			// button2
			// 
			this.button2.DialogResult = DialogResult.Cancel;
			this.button2.Location = new Point(137, 126);
			this.button2.Name = "button2";
			this.button2.Size = new Size(75, 23);
			this.button2.TabIndex = 2;
			this.button2.UseVisualStyleBackColor = true;
			// 
			// SelectXLD
			// 
			this.AcceptButton = this.button1;
			this.CancelButton = this.button2;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(224, 161);
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button2);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectXLD";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
