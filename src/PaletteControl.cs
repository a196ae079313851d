/*
 * A user control that shows a byte palette as a grid of clickable color swatches and lets the user
 * edit, export and import it. The raw bytes in Palette and the parsed list ColorPalette are kept
 * in step: an edit writes to both, and an import replaces both before rebuilding. Swatches exist
 * only while the control has focus, since Enter builds them through Reload and Leave disposes
 * them.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Linq;

namespace ImageViewer
{
	public class PaletteControl : UserControl
	{
		/// <summary>
		/// Three bytes per color in R, G, B order, as read by GetColor and written by SetColor.
		/// Edits change this array in place, so the array passed to the constructor sees them until
		/// an import replaces the reference.
		/// </summary>
		public byte[] Palette;
		public List<Color> ColorPalette;
		public FileInfo SourceFile;
		public int? index;
		public int offset;
		
		private System.ComponentModel.IContainer components;
		private SaveFileDialog saveFileDialog1;
		private OpenFileDialog openFileDialog1;
		private Button button2;
		private Button button1;
		private ColorDialog colorDialog1;
		private Panel panel1;
		public Label label7;
		
		public PaletteControl(FileInfo SourceFile, int? index, int offset, byte[] palette)
		{
			InitializeComponent();
			Palette = palette;
			this.SourceFile = SourceFile;
			this.index = index;
			this.offset = offset;
			// Index 3 of "a.xld" shows "a.xld: 3", and a null index shows just the file name.
			label7.Text = SourceFile.Name + (index.HasValue ? ": " + index : "");
			button2.Text = Program.Language.Export;
			button1.Text = Program.Language.Import;
			openFileDialog1.Filter = saveFileDialog1.Filter = Program.Language.PaletteControlFileFilter;
		}
		
		private void PaletteControlLoad(object sender, EventArgs e)
		{
			// ColorPalette stays null until this handler runs, and Reload depends on it.
			ColorPalette = MainForm.ParsePalette(Palette, null, -1);
		}
		
		public Color GetColor(byte[] palette, int offset)
		{
			// Reads offset through offset+2, so at least three bytes must remain from offset.
			return Color.FromArgb(palette[offset], palette[offset+1], palette[offset+2]);
		}
		
		public void SetColor(byte[] palette, int offset, Color c)
		{
			palette[offset] = c.R;
			palette[offset+1] = c.G;
			palette[offset+2] = c.B;
		}
		
		private void PaletteControlEnter(object sender, EventArgs e)
		{
			panel1.Visible = true;
			Reload();
		}
		
		public void Reload()
		{
			foreach (Control swatch in panel1.Controls.Cast<Control>().ToArray())
				swatch.Dispose();
			panel1.Controls.Clear();
			// A 16 by 16 grid of 14-pixel swatches fills the 224-pixel panel with up to 256
			// colors, and indices past ColorPalette.Count are skipped. Row 2, column 5 gives
			// cindex 37 at position (70, 28).
			for (int i = 0; i <= 15; i++)
			{
				for (int x = 0; x <= 15; x++)
				{
					// Declared inside the loop so each click handler captures its own index.
					int cindex = i * 16 + x;
					if (cindex < ColorPalette.Count) {
						var swatch = new Panel();
						swatch.Size = new Size(14, 14);
						swatch.Location = new Point(x * 14, i * 14);
						swatch.BackColor = ColorPalette[cindex];
						swatch.Click += delegate (object c, EventArgs e) {
							colorDialog1.Color = ColorPalette[cindex];
							if (colorDialog1.ShowDialog() == DialogResult.OK) {
								swatch.BackColor = colorDialog1.Color;
								ColorPalette[cindex] = colorDialog1.Color;
								// Color 37 maps to bytes 111 through 113 of Palette.
								SetColor(Palette, cindex * 3, colorDialog1.Color);
							}
						};
						panel1.Controls.Add(swatch);
						// Pumps messages after each swatch so the grid appears progressively,
						// which also lets other events run partway through the rebuild.
						Application.DoEvents();
					}
				}
			}
		}

		private void PaletteControlLeave(object sender, EventArgs e)
		{
			panel1.Visible = false;
			// Swatches are disposed on leave and rebuilt by Reload on the next Enter.
			foreach (Control swatch in panel1.Controls.Cast<Control>().ToArray())
				swatch.Dispose();
			panel1.Controls.Clear();
		}
		
		private void Button2Click(object sender, EventArgs e)
		{
			if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
				// Writes the current byte array exactly as held, including any swatch edits.
				File.WriteAllBytes(saveFileDialog1.FileName, Palette);
			}
		}
		
		private void Button1Click(object sender, EventArgs e)
		{
			if (openFileDialog1.ShowDialog() == DialogResult.OK) {
				// Replacing the reference means the array given to the constructor no longer
				// receives later edits.
				Palette = File.ReadAllBytes(openFileDialog1.FileName);
				ColorPalette = MainForm.ParsePalette(Palette, null, -1);
				Reload();
			}
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.label7 = new Label();
			this.panel1 = new Panel();
			this.colorDialog1 = new ColorDialog();
			this.button1 = new Button();
			this.button2 = new Button();
			this.openFileDialog1 = new OpenFileDialog();
			this.saveFileDialog1 = new SaveFileDialog();
			this.SuspendLayout();
			// 
			// label7
			// 
			this.label7.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.label7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
			this.label7.Location = new Point(3, 0);
			this.label7.Name = "label7";
			this.label7.Size = new Size(301, 17);
			this.label7.TabIndex = 22;
			// 
			// panel1
			// 
			this.panel1.Location = new Point(3, 20);
			this.panel1.Margin = new Padding(0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(224, 224);
			this.panel1.TabIndex = 23;
			this.panel1.Visible = false;
			// 
			// colorDialog1
			// 
			this.colorDialog1.FullOpen = true;
			// 
			// button1
			// 
			this.button1.Location = new Point(229, 52);
			this.button1.Name = "button1";
			this.button1.Size = new Size(75, 23);
			this.button1.TabIndex = 24;
			this.button1.Text = "Import";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new EventHandler(this.Button1Click);
			// 
			// button2
			// 
			this.button2.Location = new Point(229, 23);
			this.button2.Name = "button2";
			this.button2.Size = new Size(75, 23);
			this.button2.TabIndex = 25;
			this.button2.Text = "Export";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new EventHandler(this.Button2Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.DefaultExt = "pal";
			this.openFileDialog1.Filter = "Palette files (*.pal)|*.pal";
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "pal";
			this.saveFileDialog1.Filter = "Palette files (*.pal)|*.pal";
			// 
			// PaletteControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label7);
			this.MinimumSize = new Size(230, 247);
			this.Name = "PaletteControl";
			this.Size = new Size(307, 247);
			this.Load += new EventHandler(this.PaletteControlLoad);
			this.Leave += new EventHandler(this.PaletteControlLeave);
			this.Enter += new EventHandler(this.PaletteControlEnter);
			this.ResumeLayout(false);
		}
	}
}
