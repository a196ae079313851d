/*
 * Turns one entry's bytes into a bitmap kept twice: DrawnImage at source size and NewImage zoomed
 * for the picture box. Redraw reads the palette number, transparent index, width, height and zoom
 * from the spinners, decodes the header or ILBM form through MainForm, and has to run again after
 * a field or the bytes change. Animate cuts DrawnImage into row strips that a timer cycles
 * through, and Button2Click switches between that and the still image. Export and Import write or
 * read either the raw bytes or a PNG mapped back to palette indices.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace ImageViewer
{
	/// <summary>
	/// Shows an image entry, raw, with a header or ILBM, drawn with its palette; it can be redrawn,
	/// zoomed, animated, exported and imported.
	/// </summary>
	public class ImageControl : UserControl
	{
		/// <summary>
		/// The largest width or height shown: the most that a control's coordinates hold.
		/// </summary>
		public const int MaxDimension = 32767;
		
		/// <summary>
		/// The entry's bytes as opened or imported; Export writes them back unchanged unless a PNG
		/// is chosen.
		/// </summary>
		public byte[] OriginalImageData;
		/// <summary>
		/// The decoded image at one pixel per source pixel; Animate and Import's size check use it.
		/// </summary>
		public Bitmap DrawnImage;
		/// <summary>
		/// DrawnImage scaled by the zoom, or DrawnImage itself when scaling would pass
		/// MaxDimension.
		/// </summary>
		public Bitmap NewImage;
		public List<Color> Palette;
		public FileInfo SourceFile;
		/// <summary>
		/// Entry number within the source file, null for a single file; it appears in the title
		/// label.
		/// </summary>
		public int? index;
		public int offset;
		
		/// <summary>
		/// Animation state: frame indexes frames, and step is +1 or -1, flipped at either end only
		/// when reversion is set.
		/// </summary>
		private List<Bitmap> frames = new List<Bitmap>();
		private int frame;
		private int step;
		private bool reversion;
		
		private System.ComponentModel.IContainer components;
		private Timer timer1;
		private SaveFileDialog saveFileDialog1;
		private OpenFileDialog openFileDialog1;
		public Label label7;
		public Label label1;
		public NumericUpDown numericUpDown1;
		public Label label2;
		public NumericUpDown numericUpDown2;
		public Label label3;
		public NumericUpDown numericUpDown3;
		public Label label4;
		public NumericUpDown numericUpDown4;
		public Label label5;
		public NumericUpDown numericUpDown5;
		public CheckBox checkBox1;
		public CheckBox checkBox2;
		public Button button1;
		public Button button2;
		public Button button3;
		public Button button4;
		public FlowLayoutPanel flowLayoutPanel1;
		public Label label8;
		public PictureBox pictureBox1;
		
		/// <summary>
		/// A width of -1 means the entry starts with a header that gives its size.
		/// </summary>
		public ImageControl(FileInfo SourceFile, int? index, int offset, byte[] entry, byte palette, int transparent, int width, bool ilbm)
		{
			InitializeComponent();
			OriginalImageData = entry;
			this.SourceFile = SourceFile;
			this.index = index;
			this.offset = offset;
			label7.Text = SourceFile.Name + (index.HasValue ? ": " + index : "");
			label1.Text = Program.Language.PaletteID;
			label2.Text = Program.Language.Transparent;
			label3.Text = Program.Language.Width;
			label4.Text = Program.Language.Height;
			label5.Text = Program.Language.Zoom;
			checkBox1.Text = Program.Language.Header;
			checkBox2.Text = Program.Language.ILBMHeader;
			button1.Text = Program.Language.Redraw;
			button2.Text = Program.Language.Animate;
			button3.Text = Program.Language.Export;
			button4.Text = Program.Language.Import;
			openFileDialog1.Filter = saveFileDialog1.Filter = Program.Language.ImageControlFileFilter;
			numericUpDown1.Value = palette;
			numericUpDown2.Value = transparent;
			// A width of 0 leaves the designer default of 64; with a header or ILBM, Redraw
			// overwrites the width anyway.
			if (width > 0)
				numericUpDown3.Value = width;
			// ILBM wins over the plain header, so at most one box starts checked.
			checkBox1.Checked = width == -1 && !ilbm;
			checkBox2.Checked = ilbm;
			Redraw();
		}
		
		/// <summary>
		/// Draws OriginalImageData as the fields say into DrawnImage, and NewImage zoomed from it.
		/// </summary>
		public void Redraw()
		{
			byte[] pixels = OriginalImageData;
			if (checkBox2.Checked) {
				uint width;
				byte[] cmap;
				int transparent;
				pixels = MainForm.ImageFromILBM(OriginalImageData, out width, out cmap, out transparent);
				// ILBM fills width and transparent from the file, overwriting what the user typed,
				// and its own colour map replaces the palette files.
				numericUpDown3.Value = width;
				numericUpDown2.Value = transparent;
				Palette = MainForm.ParsePalette(cmap, null, transparent);
			}
			else {
				if (checkBox1.Checked) {
					// The header: UInt16 width, UInt16 height, an unknown byte and the frame count.
					numericUpDown3.Value = BitConverter.ToUInt16(OriginalImageData, 0);
					numericUpDown4.Value = BitConverter.ToUInt16(OriginalImageData, 2);
					pixels = new byte[OriginalImageData.Length - 6];
					Array.Copy(OriginalImageData, 6, pixels, 0, pixels.Length);
				}
				// The palette number picks palettes/N.pal, with palettes/common.pal as the second
				// file and the transparent index passed along.
				Palette = MainForm.ParsePalette(Path.Combine("palettes", numericUpDown1.Value + ".pal"), Path.Combine("palettes", "common.pal"), (int)numericUpDown2.Value);
			}
			// Height comes from numericUpDown4, which stays at its default of -1 unless a header
			// set it.
			DrawnImage = MainForm.DrawBitmap(pixels, (int)numericUpDown3.Value, (int)numericUpDown4.Value, Palette);
			int largest = Math.Max(DrawnImage.Width, DrawnImage.Height);
			int zoom = (int)numericUpDown5.Value;
			NewImage = DrawnImage;
			// A 300 by 200 image at zoom 120 gives 36000 > 32767, so the label warns and NewImage
			// stays unzoomed; an image over 32767 wide is not shown at all.
			label8.Visible = largest * zoom > MaxDimension;
			if (largest > MaxDimension)
				label8.Text = string.Format(Program.Language.Exceed1, MaxDimension);
			else if (largest * zoom > MaxDimension)
				label8.Text = string.Format(Program.Language.Exceed2, MaxDimension);
			else
				NewImage = Zoom(DrawnImage, zoom);
			pictureBox1.Image = largest > MaxDimension ? null : NewImage;
		}
		
		/// <summary>
		/// Each pixel becomes a zoom-by-zoom block, e.g. 3 by 2 at zoom 4 gives 12 by 8;
		/// nearest-neighbour sampling keeps palette colours unblended and the half-pixel offset
		/// keeps blocks on the pixel grid.
		/// </summary>
		public static Bitmap Zoom(Bitmap image, int zoom)
		{
			var zoomed = new Bitmap(image.Width * zoom, image.Height * zoom);
			using (Graphics g = Graphics.FromImage(zoomed)) {
				g.InterpolationMode = InterpolationMode.NearestNeighbor;
				g.PixelOffsetMode = PixelOffsetMode.Half;
				g.DrawImage(image, new Rectangle(0, 0, zoomed.Width, zoomed.Height));
			}
			return zoomed;
		}
		
		/// <summary>
		/// A .png file gets NewImage, any other the entry's bytes.
		/// </summary>
		public void Export(string fileName)
		{
			// The PNG is the zoomed NewImage, so it is zoom times larger than the entry.
			if (Path.GetExtension(fileName).ToLower() == ".png")
				NewImage.Save(fileName, ImageFormat.Png);
			else
				File.WriteAllBytes(fileName, OriginalImageData);
		}
		
		/// <summary>
		/// Any file but a .png replaces the entry's bytes; a .png's pixels become the indices of the
		/// nearest palette colours.
		/// </summary>
		public void Import(string fileName)
		{
			if (Path.GetExtension(fileName).ToLower() != ".png") {
				OriginalImageData = File.ReadAllBytes(fileName);
				Redraw();
				return;
			}
			// This code does not rebuild an ILBM entry from pixels, so a PNG is refused here while
			// raw bytes are still accepted above.
			if (checkBox2.Checked) {
				MessageBox.Show(Program.Language.ILBMConvert, Program.Language.ImportImageCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			using (var image = new Bitmap(fileName)) {
				// A differing size is allowed once the user confirms; the new size then replaces
				// the width or the header fields.
				if (image.Size != DrawnImage.Size && MessageBox.Show(Program.Language.SizeNotMatch, Program.Language.ImportImageCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
					return;
				int start = checkBox1.Checked ? 6 : 0;
				// Header fields hold UInt16 sizes, so larger images stop here.
				if (checkBox1.Checked && (image.Width > ushort.MaxValue || image.Height > ushort.MaxValue)) {
					MessageBox.Show(Program.Language.ImageIsTooBig, Program.Language.ImportImageCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				var data = new byte[start + image.Width * image.Height];
				if (checkBox1.Checked) {
					// Keeps the old header's fifth and sixth bytes while width and height are
					// written fresh.
					Array.Copy(OriginalImageData, 4, data, 4, 2);
					BitConverter.GetBytes((ushort)image.Width).CopyTo(data, 0);
					BitConverter.GetBytes((ushort)image.Height).CopyTo(data, 2);
				}
				else
					numericUpDown3.Value = image.Width;
				// Rows go top to bottom, one byte per pixel: a 4 by 2 image with a header fills
				// data[6..13], and pixel (1,1) lands at 6 + 1*4 + 1 = 11.
				for (int y = 0; y < image.Height; y++) {
					for (int x = 0; x < image.Width; x++)
						data[start + y * image.Width + x] = NearestColor(image.GetPixel(x, y));
				}
				// The new bytes take effect only through the Redraw below, which re-reads the
				// header or width.
				OriginalImageData = data;
			}
			Redraw();
		}
		
		/// <summary>
		/// The index of the palette colour nearest to c; a fully transparent c gives the
		/// transparent index where one is set.
		/// </summary>
		public byte NearestColor(Color c)
		{
			// The spinner goes down to -1, meaning no transparent index, and then transparent
			// pixels are matched by colour like any other.
			if (c.A == 0 && numericUpDown2.Value >= 0)
				return (byte)numericUpDown2.Value;
			int nearest = 0;
			int nearestDistance = int.MaxValue;
			// Squared RGB distance, skipping palette entries with zero alpha; ties keep the lower
			// index and no usable entry gives 0. E.g. c = (10,10,10) scores 300 against black and
			// 108 against (16,16,16), so the second wins.
			for (int i = 0; i < Palette.Count; i++) {
				int r = Palette[i].R - c.R;
				int g = Palette[i].G - c.G;
				int b = Palette[i].B - c.B;
				int distance = r * r + g * g + b * b;
				if (Palette[i].A != 0 && distance < nearestDistance) {
					nearest = i;
					nearestDistance = distance;
				}
			}
			return (byte)nearest;
		}
		
		/// <summary>
		/// Shows frames of frameHeight rows from DrawnImage, one after the other; with reversion
		/// back and forth.
		/// </summary>
		public void Animate(int frameHeight, int framesCount, int interval, bool reversion)
		{
			frames.Clear();
			// The zoom comes from the two bitmaps rather than the spinner, so frames match what is
			// shown; an unzoomed NewImage gives 1.
			int zoom = NewImage.Width / DrawnImage.Width;
			// Stops at framesCount or at the image's bottom, and the last strip may be shorter:
			// height 40 with frameHeight 16 gives strips of 16, 16 and 8.
			for (int i = 0; i < framesCount && i * frameHeight < DrawnImage.Height; i++) {
				var rect = new Rectangle(0, i * frameHeight, DrawnImage.Width, Math.Min(frameHeight, DrawnImage.Height - i * frameHeight));
				frames.Add(Zoom(DrawnImage.Clone(rect, DrawnImage.PixelFormat), zoom));
			}
			this.reversion = reversion;
			frame = 0;
			step = 1;
			pictureBox1.Image = frames[0];
			timer1.Interval = interval;
			timer1.Start();
			button2.Text = Program.Language.Stop;
		}
		
		private void Timer1Tick(object sender, EventArgs e)
		{
			// With reversion the step flips before leaving the range, so 3 frames play
			// 0,1,2,1,0,1; without it the double modulo wraps 2 back to 0 and keeps the index
			// non-negative.
			if (reversion && (frame + step < 0 || frame + step >= frames.Count))
				step = -step;
			frame = ((frame + step) % frames.Count + frames.Count) % frames.Count;
			pictureBox1.Image = frames[frame];
		}
		
		private void Button1Click(object sender, EventArgs e)
		{
			Redraw();
		}
		
		private void Button2Click(object sender, EventArgs e)
		{
			// A running timer means the button reads Stop, so the click ends the animation and
			// restores the still NewImage.
			if (timer1.Enabled) {
				timer1.Stop();
				button2.Text = Program.Language.Animate;
				pictureBox1.Image = NewImage;
				return;
			}
			var dialog = new AnimateDialog();
			if (dialog.ShowDialog() == DialogResult.OK)
				Animate((int)dialog.numericUpDown1.Value, (int)dialog.numericUpDown2.Value, (int)dialog.numericUpDown3.Value, dialog.checkBox1.Checked);
		}
		
		private void Button3Click(object sender, EventArgs e)
		{
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
				Export(saveFileDialog1.FileName);
		}
		
		private void Button4Click(object sender, EventArgs e)
		{
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
				Import(openFileDialog1.FileName);
		}
		
		protected override void Dispose(bool disposing)
		{
			// components holds only the timer, so this frees it along with the control.
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timer1 = new Timer(this.components);
			this.saveFileDialog1 = new SaveFileDialog();
			this.openFileDialog1 = new OpenFileDialog();
			this.label7 = new Label();
			this.label1 = new Label();
			this.numericUpDown1 = new NumericUpDown();
			this.label2 = new Label();
			this.numericUpDown2 = new NumericUpDown();
			this.label3 = new Label();
			this.numericUpDown3 = new NumericUpDown();
			this.label4 = new Label();
			this.numericUpDown4 = new NumericUpDown();
			this.label5 = new Label();
			this.numericUpDown5 = new NumericUpDown();
			this.checkBox1 = new CheckBox();
			this.checkBox2 = new CheckBox();
			this.button1 = new Button();
			this.button2 = new Button();
			this.button3 = new Button();
			this.button4 = new Button();
			this.flowLayoutPanel1 = new FlowLayoutPanel();
			this.label8 = new Label();
			this.pictureBox1 = new PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// timer1
			// 
			this.timer1.Tick += new EventHandler(this.Timer1Tick);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "png";
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.DefaultExt = "png";
			// 
			// label7
			// 
			this.label7.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.label7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
			this.label7.Location = new Point(3, 0);
			this.label7.Name = "label7";
			this.label7.Size = new Size(394, 17);
			// 
			// label1
			// 
			this.label1.Location = new Point(3, 22);
			this.label1.Name = "label1";
			this.label1.Size = new Size(78, 17);
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Location = new Point(84, 20);
			this.numericUpDown1.Maximum = new decimal(255);
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new Size(75, 20);
			this.numericUpDown1.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new Point(3, 48);
			this.label2.Name = "label2";
			this.label2.Size = new Size(78, 17);
			// 
			// numericUpDown2
			// 
			this.numericUpDown2.Location = new Point(84, 46);
			this.numericUpDown2.Maximum = new decimal(255);
			this.numericUpDown2.Minimum = new decimal(-1);
			this.numericUpDown2.Name = "numericUpDown2";
			this.numericUpDown2.Size = new Size(75, 20);
			this.numericUpDown2.TabIndex = 1;
			this.numericUpDown2.Value = new decimal(-1);
			// 
			// label3
			// 
			this.label3.Location = new Point(3, 74);
			this.label3.Name = "label3";
			this.label3.Size = new Size(78, 17);
			// 
			// numericUpDown3
			// 
			this.numericUpDown3.Location = new Point(84, 72);
			this.numericUpDown3.Maximum = new decimal(65535);
			this.numericUpDown3.Minimum = new decimal(1);
			this.numericUpDown3.Name = "numericUpDown3";
			this.numericUpDown3.Size = new Size(75, 20);
			this.numericUpDown3.TabIndex = 2;
			this.numericUpDown3.Value = new decimal(64);
			// 
			// label4
			// 
			this.label4.Location = new Point(3, 100);
			this.label4.Name = "label4";
			this.label4.Size = new Size(78, 17);
			// 
			// numericUpDown4
			// 
			this.numericUpDown4.Location = new Point(84, 98);
			this.numericUpDown4.Maximum = new decimal(65535);
			this.numericUpDown4.Minimum = new decimal(-1);
			this.numericUpDown4.Name = "numericUpDown4";
			this.numericUpDown4.Size = new Size(75, 20);
			this.numericUpDown4.TabIndex = 3;
			this.numericUpDown4.Value = new decimal(-1);
			// 
			// label5
			// 
			this.label5.Location = new Point(3, 126);
			this.label5.Name = "label5";
			this.label5.Size = new Size(78, 17);
			// 
			// numericUpDown5
			// 
			this.numericUpDown5.Location = new Point(84, 124);
			this.numericUpDown5.Minimum = new decimal(1);
			this.numericUpDown5.Name = "numericUpDown5";
			this.numericUpDown5.Size = new Size(75, 20);
			this.numericUpDown5.TabIndex = 4;
			this.numericUpDown5.Value = new decimal(1);
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new Point(3, 150);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new Size(78, 20);
			this.checkBox1.TabIndex = 5;
			// 
			// checkBox2
			// 
			this.checkBox2.Location = new Point(84, 150);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new Size(90, 20);
			this.checkBox2.TabIndex = 6;
			// 
			// button1
			// 
			this.button1.Location = new Point(3, 174);
			this.button1.Name = "button1";
			this.button1.Size = new Size(75, 23);
			this.button1.TabIndex = 7;
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new EventHandler(this.Button1Click);
			// 
			// button2
			// 
			this.button2.Location = new Point(84, 174);
			this.button2.Name = "button2";
			this.button2.Size = new Size(75, 23);
			this.button2.TabIndex = 8;
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new EventHandler(this.Button2Click);
			// 
			// button3
			// 
			this.button3.Location = new Point(3, 202);
			this.button3.Name = "button3";
			this.button3.Size = new Size(75, 23);
			this.button3.TabIndex = 9;
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new EventHandler(this.Button3Click);
			// 
			// button4
			// 
			this.button4.Location = new Point(84, 202);
			this.button4.Name = "button4";
			this.button4.Size = new Size(75, 23);
			this.button4.TabIndex = 10;
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += new EventHandler(this.Button4Click);
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.flowLayoutPanel1.AutoScroll = true;
			this.flowLayoutPanel1.Controls.Add(this.label8);
			this.flowLayoutPanel1.Controls.Add(this.pictureBox1);
			this.flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
			this.flowLayoutPanel1.Location = new Point(165, 20);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new Size(232, 208);
			this.flowLayoutPanel1.WrapContents = false;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Name = "label8";
			this.label8.Visible = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
			// 
			// ImageControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.numericUpDown1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.numericUpDown2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.numericUpDown3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.numericUpDown4);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.numericUpDown5);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.checkBox2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.flowLayoutPanel1);
			this.MaximumSize = new Size(0, 600);
			this.MinimumSize = new Size(400, 228);
			this.Name = "ImageControl";
			this.Size = new Size(400, 228);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
