/*
 * Loads Albion archives, images, sounds and palettes chosen by the user, shows each piece as one
 * row of a single-column table, and writes them back out. Opening reads each file whole; an
 * archive whose text starts with "XLD0I" is split by ExtractXLD, and each entry or plain file is
 * sent by content type to AddEntry, AddSoundEntry or AddPaletteEntry, which append a row.
 * OpenFiles and EntryCounts are filled while opening and then read by SaveXLD, which rebuilds an
 * archive from the rows of one file; export walks the same rows. Static helpers parse ILBM chunks,
 * undo run-length packing, build colour lists and draw indexed bitmaps. Window size and state go
 * through Program.Config on load and close.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Drawing.Imaging;
using System.Media;
using System.Reflection;
using System.Text;
using Microsoft.VisualBasic;

namespace ImageViewer
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Supplies status images by name, such as "searching", which is shown while files are
		/// being read.
		/// </summary>
		public ResourceManager Resources = new ResourceManager("ImageViewer.Resource1", typeof(Program).Assembly);
		/// <summary>
		/// Archives read by the last Open, offered by both save commands; only XLD archives are
		/// added, and the list is emptied at the start of every Open.
		/// </summary>
		public List<FileInfo> OpenFiles = new List<FileInfo>();
		/// <summary>
		/// Entry count read from each archive's header; SaveXLD sizes its entry table from it, so
		/// every row index of that archive must be below it.
		/// </summary>
		public Dictionary<FileInfo, byte> EntryCounts = new Dictionary<FileInfo, byte>();
		
		public MainForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
			// Localise all menu items and captions
			fileToolStripMenuItem.Text = Program.Language.File;
			openToolStripMenuItem.Text = Program.Language.Open;
			saveFileDialog1.Filter = Program.Language.SaveFileFilter;
			openFileDialog1.Filter = Program.Language.OpenFileFilter;
			saveXLDToolStripMenuItem.Text = Program.Language.SaveXLD;
			saveXLDAsToolStripMenuItem.Text = Program.Language.SaveXLDas;
			exportAllToolStripMenuItem.Text = Program.Language.ExportAllEntries;
			exitToolStripMenuItem.Text = Program.Language.Exit;
			helpToolStripMenuItem.Text = Program.Language.Help;
			aboutToolStripMenuItem.Text = Program.Language.About;
			folderBrowserDialog1.Description = Program.Language.FolderBrowserDescription;

		}
		
		/// <summary>
		/// Typed object because ResourceManager.GetObject returns object; a non-null value must be
		/// an Image or the cast throws. Null hides the label instead of clearing it, and the getter
		/// reports null while hidden.
		/// </summary>
		public object StatusImage {
			get
			{
				if (toolStripStatusLabel1.Visible == false) {
					return null;
				}
				return toolStripStatusLabel1.Image;
			}
			set {
				if (value == null) {
					toolStripStatusLabel1.Visible = false;
					return;
				}
				toolStripStatusLabel1.Visible = true;
				toolStripStatusLabel1.Image = (Image)value;
			}
		}

		/// <summary>
		/// Restores the saved size, and the saved state unless it was minimized, so the window
		/// never opens minimized.
		/// </summary>
		void MainFormLoad(object sender, EventArgs e)
		{
			if (Program.Config.MainFormSize != null)
				Size = Program.Config.MainFormSize.Value;
			if (Program.Config.MainFormState != FormWindowState.Minimized)
				WindowState = Program.Config.MainFormState;
		}
		
		/// <summary>
		/// Size is stored only when not minimized, so a minimized window does not overwrite the
		/// last normal size; the state is always stored, and MainFormLoad ignores a minimized one.
		/// </summary>
		void MainFormFormClosing(object sender, FormClosingEventArgs e)
		{
			if (WindowState != FormWindowState.Minimized)
				Program.Config.MainFormSize = Size;
			Program.Config.MainFormState = WindowState;
			Config.Save();
		}

		/// <summary>
		/// Header byte 6 holds the count; from offset 8 come count 32-bit lengths, read in machine
		/// byte order, then the data back to back in table order. Example: count 3 gives data start
		/// 8 + 12 = 20; lengths 10, 0, 5 put entry 0 at 20–29, skip entry 1 and put entry 2 at
		/// 30–34. Zero lengths yield no entry, but index keeps the table position so SaveXLD can
		/// restore it. The loop stops at the first length larger than the bytes left, dropping that
		/// entry and all later ones.
		/// </summary>
		public static List<XLDInfo> ExtractXLD(byte[] file, out byte entriesc)		// out because they are used beyond the method
		{
			entriesc = file[0x6];
			List<XLDInfo> foundfiles = new List<XLDInfo>();
			int datastart = 0x8 + (entriesc * 4);
			List<int> lengths = new List<int>(entriesc);
			for (int i = 0; i < entriesc * 4; i += 4) {
				int len = BitConverter.ToInt32(file, 0x8 + i);

				lengths.Add(len);
			}

			int currentstart = datastart;
			for (int i = 0; i < lengths.Count; i++) {
				if (lengths[i] > file.Length - currentstart)
					break;
				int len = lengths[i];
				if (len == 0)
					continue;
				byte[] data = new byte[len];
				Array.Copy(file, currentstart, data, 0, len);
				foundfiles.Add(new XLDInfo{index = i, offset = currentstart, data = data});
				currentstart += len;
			}

			return foundfiles;
		}
		public static byte[] ImageFromILBM(byte[] ilbm, out uint width, out byte[] palette, out int transparent)
		{
			byte[] BMHD = GetProperty(ilbm, "PBM BMHD");
			// BMHD fields are big-endian, so each two-byte field is reversed into machine order
			// before BitConverter reads it.
			Array.Reverse(BMHD, 0, 2);
			Array.Reverse(BMHD, 2, 2);
			width = BitConverter.ToUInt16(BMHD, 0);
			ushort height = BitConverter.ToUInt16(BMHD, 2);
			// Byte 9 is the masking and byte 10 the compression flag; a masking of 2 enables the
			// transparent index in bytes 12-13.
			byte masking = BMHD[9];
			byte compression = BMHD[10];
			Array.Reverse(BMHD, 12, 2);
			ushort tid = BitConverter.ToUInt16(BMHD, 12);

			// Raw CMAP bytes, one RGB triple per colour.
			palette = GetProperty(ilbm, "CMAP");

			// PICK AN IMAGE
			byte[] image = GetProperty(ilbm, "BODY");
			// Compression 1 means BODY is run-length packed, as undone by Decompress; any other
			// value returns BODY unchanged.
			if (compression == 1)
				image = Decompress(image);
			if (masking == 2)
				transparent = tid;
			else
				transparent = -1; // won't show
			return image;
		}
		
		/// <summary>
		/// Returns the chunk data after the first match of the ASCII name: the next four bytes are
		/// a big-endian length, turned into machine order by reversing its bytes. Example: "CMAP"
		/// then 00 00 03 00 gives length 768, so the 768 bytes after the length are copied. Returns
		/// null when the name never occurs.
		/// </summary>
		public static byte[] GetProperty(byte[] bytes, string name)
		{
			for (int i = 0; i < bytes.Length - name.Length; i++) {
				if (Encoding.ASCII.GetString(bytes, i, name.Length) == name) {
					// name was found at position i in the array
					uint length = BitConverter.ToUInt32(bytes, i + name.Length);
					byte[] blength = BitConverter.GetBytes(length);
					Array.Reverse(blength);
					length = BitConverter.ToUInt32(blength, 0);

					byte[] data = new byte[length];
					Array.Copy(bytes, i + name.Length + 4, data, 0, length);
					return data;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Each control byte is read as signed n: 0 to 127 copies the next n + 1 bytes, −1 to −127
		/// repeats the next byte −n + 1 times, and −128 does nothing. Example: FD 41 is −3, giving
		/// four 0x41 bytes; 02 A B C copies A B C.
		/// </summary>
		public static byte[] Decompress(byte[] data)
		{
			var list = new List<byte>();

			for (int i = 0; i < data.Length; i++) {
				int count = data[i];
				if (count >= 128)
					count -= 256;
				if (count < 0) { // copy the data `count` times
					if (count == -128) // NOP
						continue;
					count = -count + 1;
					for (int j = 0; j < count; j++)
						list.Add(data[i + 1]);
					i++;
				}
				else { // copy the data as-is
					for (int j = 0; j < count + 1; j++) {
						// A literal run that runs past the end of the input copies only the bytes
						// that remain.
						if (i + j + 1 >= data.Length)
							break;
						list.Add(data[i + j + 1]);
					}
					i += count + 1;
				}
			}
			
			return list.ToArray();
		}
		
		/// <summary>
		/// Both names are combined with Program.DefaultPath; the upper part is optional and is
		/// appended after the lower one.
		/// </summary>
		public static List<Color> ParsePalette(string pathlow, string pathup, int tid)
		{
			byte[] pallow = File.ReadAllBytes(Path.Combine(Program.DefaultPath, pathlow));
			byte[] palup = null;
			if (pathup != null)
				palup = File.ReadAllBytes(Path.Combine(Program.DefaultPath, pathup));
			return ParsePalette(pallow, palup, tid);
		}
		
		/// <summary>
		/// Builds one colour per RGB triple; the colours of palup are appended after those of pal.
		/// </summary>
		public static List<Color> ParsePalette(byte[] pal, byte[] palup, int tid)
		{
			List<Color> palette = new List<Color>(256);
			for (int i = 0; i < pal.Length; i += 3) {
				// tid is a colour number; colour n starts at byte 3n.
				if (i / 3 == tid) {
					palette.Add(Color.Transparent);
					continue;
				}
				byte r = pal[i];
				byte g = pal[i + 1];
				byte b = pal[i + 2];
				Color c = Color.FromArgb(r, g, b);
				palette.Add(c);
			}
			if (palup != null) {
				for (int i = 0; i < palup.Length; i += 3) {
					byte r = palup[i];
					byte g = palup[i + 1];
					byte b = palup[i + 2];
					Color c = Color.FromArgb(r, g, b);
					palette.Add(c);
				}
			}
			return palette;
		}
		
		/// <summary>
		/// True when both of the first two 16-bit words are non-zero; the data needs at least four
		/// bytes. Open uses this to decide whether an entry is treated as an image with a header.
		/// </summary>
		public static bool HasHeader(byte[] data)
		{
			ushort uka = BitConverter.ToUInt16(data, 0);
			ushort ukb = BitConverter.ToUInt16(data, 2);
			return uka != 0 && ukb != 0;
		}
		
		/// <summary>
		/// Each byte is one pixel, used as an index into palette, filled row by row; an index
		/// beyond the palette throws. Height −1 derives rows from the length, rounded up: 100 bytes
		/// at width 64 give 2 rows, and the last 28 pixels are left as the new bitmap's initial
		/// colour. With an explicit height, bytes past the last row are dropped.
		/// </summary>
		public static Bitmap DrawBitmap(byte[] data, int width, int height, IList<Color> palette)
		{
			if (height == -1)
				height = (data.Length + width - 1) / width;
			Bitmap bitmap = new Bitmap(width, height);
			for (int i = 0; i < data.Length; i++) {
				int x = i % width;
				int y = i / width;
				if (x >= width || y >= height)
					continue;
				bitmap.SetPixel(x, y, palette[data[i]]);
			}
			return bitmap;
		}

		void OpenToolStripMenuItemClick(object sender, EventArgs e)
		{
			// Earlier rows and both lists are cleared first, so saving and export only see files
			// from this Open. The File menu stays disabled until loading ends.
			if (openFileDialog1.ShowDialog() == DialogResult.OK) {
				tableLayoutPanel1.Controls.Clear();
				tableLayoutPanel1.RowStyles.Clear();
				tableLayoutPanel1.RowCount = 1;
				OpenFiles.Clear();
				EntryCounts.Clear();
				fileToolStripMenuItem.Enabled = false;
				StatusImage = Resources.GetObject("searching");
				int count = openFileDialog1.FileNames.Length;
				foreach (string filename in openFileDialog1.FileNames) {
					byte[] file = File.ReadAllBytes(filename);
					// Defaults for a file that gets no type dialog: width 64, palette 0, no chosen
					// type.
					int width = 64;
					byte palette = 0;
					var type = ContentType.None;
					FileInfo fileinfo = new FileInfo(filename);
					string name = Path.GetFileName(filename);
					string ext = Path.GetExtension(filename).ToLower();
					// The dialog appears for every file when several are chosen, and for any XLD
					// archive. The extension only preselects a type. Cancelling stops the whole
					// loop, but rows already added stay.
					if (count > 1 || (ext == ".xld" && Encoding.ASCII.GetString(file).StartsWith("XLD0I"))) {
						SelectTypeDialog std = new SelectTypeDialog(Path.GetFileName(filename));
						switch (ext) {
							case ".iff" : std.ContentType = ContentType.ILBMImage; break;
							case ".pcm" : std.ContentType = ContentType.RawPCMSound; break;
							case ".pal" : std.ContentType = ContentType.Palette; break;
						}
						if (std.ShowDialog() != DialogResult.OK) {
							fileToolStripMenuItem.Enabled = true;
							StatusImage = null;
							return;
						}
						width = std.ImageWidth;
						palette = std.ImagePalette;
						type = std.ContentType;
					}
					if (ext == ".xld" && Encoding.ASCII.GetString(file).StartsWith("XLD0I")) {	// type unimportant, sniff
						byte entriesc;
						var foundfiles = ExtractXLD(file, out entriesc);
						EntryCounts[fileinfo] = entriesc;
						foreach (var info in foundfiles) {
							if (info.data != null) {
								int index = info.index;
								int offset = info.offset;
								byte[] entry = info.data;
								// An entry is treated as ILBM only if it begins with "FORM".
								// Entries of other kinds that fail their check, and entries with
								// no chosen type, become raw images using the chosen width.
								if (type == ContentType.ILBMImage && Encoding.ASCII.GetString(entry).StartsWith("FORM")) {
									AddEntry(fileinfo, index, offset, entry, 0, -1, -1, true);
								}
								else if (type == ContentType.HeaderImage && HasHeader(entry)) {
									AddEntry(fileinfo, index, offset, entry, palette, -1, -1, false);
								}
								else if (type == ContentType.RawPCMSound) {
									AddSoundEntry(fileinfo, index, offset, entry, type);
								}
								else if (type == ContentType.Palette && entry.Length % 3 == 0) {
									AddPaletteEntry(fileinfo, index, offset, entry);
								}
								else {
									AddEntry(fileinfo, index, offset, entry, palette, -1, width, false);
								}
							}
						}
						OpenFiles.Add(fileinfo);
					}
					else if (type == ContentType.ILBMImage || (count == 1 && ext == ".iff" && Encoding.ASCII.GetString(file).StartsWith("FORM"))) {
						AddEntry(fileinfo, null, 0, file, 0, -1, -1, true);
					}
					else if (type == ContentType.HeaderImage && HasHeader(file)) {
						AddEntry(fileinfo, null, 0, file, palette, -1, -1, false);
					}
					else if (type == ContentType.RawPCMSound || (count == 1 && ext == ".pcm")) {
						AddSoundEntry(fileinfo, null, 0, file, type);
					}
					else if ((type == ContentType.Palette || (count == 1 && ext == ".pal")) && file.Length % 3 == 0) {
						AddPaletteEntry(fileinfo, null, 0, file);
					}
					else {
						AddEntry(fileinfo, null, 0, file, palette, -1, width, false);
					}
					// Lets the window repaint and handle input between files, since loading runs
					// on the UI thread.
					Application.DoEvents();
				}
			}
			fileToolStripMenuItem.Enabled = true;
			StatusImage = null;
		}
		
		public void AddEntry(FileInfo file, int? index, int offset, byte[] entry, byte palette, int transparent, int width, bool ilbm)
		{
			ImageControl ic = new ImageControl(file, index, offset, entry, palette, transparent, width, ilbm);
			ic.Margin = Padding.Empty;
			ic.Dock = DockStyle.Fill;
			// The row height is the number of pixel rows (bytes ÷ width, rounded up), raised to
			// the control's minimum, plus 16, capped at its maximum. With width −1 the quotient is
			// negative: 1000 bytes give (1000 − 2) ÷ −1 = −998, so the minimum height is used.
			int height = Math.Min(Math.Max((entry.Length + width - 1) / width, ic.MinimumSize.Height) + 16, ic.MaximumSize.Height);
			int row = tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, height));
			ic.Tag = row;
			// RowCount is kept equal to the style count so that the new row exists before the
			// control is placed in it.
			tableLayoutPanel1.RowCount = tableLayoutPanel1.RowStyles.Count;
			tableLayoutPanel1.Controls.Add(ic, 0, row);
		}
		
		public void AddSoundEntry(FileInfo file, int? index, int offset, byte[] entry, ContentType type)
		{
			SoundControl sc = new SoundControl(file, index, offset, entry, type);
			sc.Margin = Padding.Empty;
			sc.Dock = DockStyle.Fill;
			// Sound rows always take the control's minimum height.
			int height = sc.MinimumSize.Height;
			int row = tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, height));
			sc.Tag = row;
			tableLayoutPanel1.RowCount = tableLayoutPanel1.RowStyles.Count;
			tableLayoutPanel1.Controls.Add(sc, 0, row);
		}
		
		public void AddPaletteEntry(FileInfo file, int? index, int offset, byte[] entry)
		{
			PaletteControl pc = new PaletteControl(file, index, offset, entry);
			pc.Margin = Padding.Empty;
			pc.Dock = DockStyle.Fill;
			// Palette rows always take the control's minimum height.
			int height = pc.MinimumSize.Height;
			int row = tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, height));
			pc.Tag = row;
			tableLayoutPanel1.RowCount = tableLayoutPanel1.RowStyles.Count;
			tableLayoutPanel1.Controls.Add(pc, 0, row);
		}

		void ExitToolStripMenuItemClick(object sender, EventArgs e)
		{
			Application.Exit();
		}
		
		void AboutToolStripMenuItemClick(object sender, EventArgs e)
		{
			// AboutText receives a newline as {0} and the assembly version as {1}.
			MessageBox.Show(string.Format(Program.Language.AboutText, Environment.NewLine, Assembly.GetExecutingAssembly().GetName().Version.ToString()), Program.Language.About, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		
		void SaveXLDToolStripMenuItemClick(object sender, EventArgs e)
		{
			var xld = new SelectXLD();
			xld.Files = OpenFiles;
			if (xld.ShowDialog() == DialogResult.OK) {
				FileInfo file = xld.SelectedFile;
				// Overwrites the selected archive at its own path.
				SaveXLD(file, file.FullName);
			}
		}
		
		void SaveXLDAsToolStripMenuItemClick(object sender, EventArgs e)
		{
			var xld = new SelectXLD();
			xld.Files = OpenFiles;
			if (xld.ShowDialog() == DialogResult.OK) {
				FileInfo file = xld.SelectedFile;
				saveFileDialog1.FileName = file.FullName;
				if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
					SaveXLD(file, saveFileDialog1.FileName);
				}
			}
		}
		
		/// <summary>
		/// Writes "XLD0I", a zero byte, a 16-bit count at offset 6, one 32-bit length per entry,
		/// then the data in index order. Entries with no row, or with null data, get length 0 and
		/// no bytes. Example: count 3 with entries 0 and 2 of 10 and 5 bytes gives 8 + 12 + 15 = 35
		/// bytes. src must be a key of EntryCounts; OpenFiles holds only such files.
		/// </summary>
		public void SaveXLD(FileInfo src, string dest)
		{
			var newxldfile = new List<byte>();
			newxldfile.AddRange(Encoding.ASCII.GetBytes("XLD0I"));
			newxldfile.Add(0x00);
			//x data entries
			byte[][] entries = new byte[EntryCounts[src]][];
			foreach (object o in tableLayoutPanel1.Controls) {
				if (o is ImageControl) {
					var ic = o as ImageControl;
					if (ic.SourceFile == src) {
						int? index = ic.index;
						if (index != null)
							entries[index.Value] = ic.OriginalImageData;
					}
				}
				else if (o is SoundControl) {
					var sc = o as SoundControl;
					if (sc.SourceFile == src) {
						int? index = sc.index;
						if (index != null)
							entries[index.Value] = sc.OriginalData;
					}
				}
				else if (o is PaletteControl) {
					var pc = o as PaletteControl;
					if (pc.SourceFile == src) {
						int? index = pc.index;
						if (index != null)
							entries[index.Value] = pc.Palette;
					}
				}
			}
			// The count came from one header byte, so the high byte written at offset 7 is 0.
			ushort entryc = (ushort)entries.Length;
			newxldfile.AddRange(BitConverter.GetBytes(entryc));
			for (int i = 0; i < entries.Length; i++) {
				var entry = entries[i];
				if (entry == null)
					newxldfile.AddRange(new byte[4]);
				else
					newxldfile.AddRange(BitConverter.GetBytes(entry.Length));
			}
			for (int i = 0; i < entries.Length; i++) {
				var entry = entries[i];
				if (entry != null)
					newxldfile.AddRange(entry);
			}
			File.WriteAllBytes(dest, newxldfile.ToArray());
		}
		
		void ExportAllToolStripMenuItemClick(object sender, EventArgs e)
		{
			folderBrowserDialog1.SelectedPath = Environment.CurrentDirectory;
			if (folderBrowserDialog1.ShowDialog() != DialogResult.OK)
				return;
			// Mask fields: {0} entry index, {1} file name, {2} name without extension, {3} default
			// extension. For entry 5 of "GFX.xld" the default gives "GFX-5.png"; a loose file has
			// a null index, which formats as empty, e.g. "photo-.png".
			var mask = "{2}-{0}{3}";
			string nfilenamemask;
			while (true) {
				nfilenamemask = Interaction.InputBox(String.Format(Program.Language.EnterMaskText, Environment.NewLine), Program.Language.EnterMaskCaption, mask, -1, -1);
				// An empty answer, which is also what InputBox returns on Cancel, ends the export.
				if (nfilenamemask.Length == 0)
					return;	//probably on purpose, no need to bug user
				// Braces in the folder path are doubled so String.Format keeps them literally and
				// only the user's fields are replaced.
				nfilenamemask = Path.Combine(folderBrowserDialog1.SelectedPath.Replace("{", "{{").Replace("}", "}}"), nfilenamemask);
				// A mask with no file name part, for example one ending in a separator, brings a
				// warning and asks again with the combined path as the new default.
				if (Path.GetFileName(nfilenamemask).Length == 0) {	//shows when no file is specified
					MessageBox.Show(Program.Language.EnterFileText, Program.Language.EnterFileCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					mask = nfilenamemask;
					continue;
				}
				break;
			}
			foreach (Control c in tableLayoutPanel1.Controls) {
				if (c is ImageControl) {
					var ic = c as ImageControl;
					string filename = ic.SourceFile.Name;
					string finalfilename = String.Format(nfilenamemask, ic.index, filename, Path.GetFileNameWithoutExtension(filename), ".png");
					// The extension of the formatted name decides the output: .png saves the
					// rendered image, any other extension writes the control's OriginalImageData
					// unchanged.
					if (Path.GetExtension(finalfilename).ToLower() == ".png")
						ic.NewImage.Save(finalfilename);
					else
						File.WriteAllBytes(finalfilename, ic.OriginalImageData);
				}
				else if (c is SoundControl) {
					var sc = c as SoundControl;
					string filename = sc.SourceFile.Name;
					string finalfilename = String.Format(nfilenamemask, sc.index, filename, Path.GetFileNameWithoutExtension(filename), ".wav");
					// A .wav name gets the control's WavData; any other name gets its
					// OriginalData.
					if (Path.GetExtension(finalfilename).ToLower() == ".wav")
						File.WriteAllBytes(finalfilename, sc.WavData);
					else
						File.WriteAllBytes(finalfilename, sc.OriginalData);
				}
				else if (c is PaletteControl) {
					var pc = c as PaletteControl;
					string filename = pc.SourceFile.Name;
					string finalfilename = String.Format(nfilenamemask, pc.index, filename, Path.GetFileNameWithoutExtension(filename), ".pal");
					// Palettes are always written as their raw bytes, whatever extension the mask
					// gives.
					File.WriteAllBytes(finalfilename, pc.Palette);
				}
				Application.DoEvents();
			}
		}
	}
}
