/*
 * Wraps one raw sound entry in a panel that turns it into a playable WAVE image and plays, exports
 * or replaces it. OriginalData holds the entry. Resample rebuilds WavData from OriginalData and
 * the rate box, and Play reads only WavData, so any change to the bytes or the rate is heard only
 * after Resample. Import resamples by itself, but a changed rate box needs the Resample button.
 */
using System;
using System.Drawing;
using System.IO;
using System.Media;
using System.Text;
using System.Windows.Forms;

namespace ImageViewer
{
	/// <summary>
	/// Plays a raw PCM entry (8-bit unsigned mono) at a chosen sample rate; it can be exported and
	/// imported as .wav or .pcm.
	/// </summary>
	public class SoundControl : UserControl
	{
		public byte[] OriginalData;
		public byte[] WavData;
		public FileInfo SourceFile;
		public int? index;
		public int offset;
		
		private SoundPlayer player;
		private SaveFileDialog saveFileDialog1;
		private OpenFileDialog openFileDialog1;
		public Label label7;
		public Label label1;
		public NumericUpDown numericUpDown1;
		public Button button1;
		public Button button2;
		public Button button3;
		public Button button4;
		public Button button5;
		public Button button6;
		
		public SoundControl(FileInfo SourceFile, int? index, int offset, byte[] entry, ContentType type)
		{
			InitializeComponent();
			OriginalData = entry;
			this.SourceFile = SourceFile;
			this.index = index;
			this.offset = offset;
			// With an index the caption reads name, colon, index, as "a.xld: 3"; without one it is
			// just the file name.
			label7.Text = SourceFile.Name + (index.HasValue ? ": " + index : "");
			label1.Text = Program.Language.SampleRate;
			button1.Text = Program.Language.Resample;
			button2.Text = Program.Language.Play;
			button3.Text = Program.Language.PlayLooping;
			button4.Text = Program.Language.Stop;
			button5.Text = Program.Language.Export;
			button6.Text = Program.Language.Import;
			openFileDialog1.Filter = saveFileDialog1.Filter = Program.Language.SoundControlFileFilter;
			// Builds WavData at the box's default rate of 11025, so Play and Export have data at
			// once.
			Resample();
		}
		
		/// <summary>
		/// Builds WavData, a RIFF WAVE file of OriginalData at the sample rate shown.
		/// </summary>
		public void Resample()
		{
			int rate = (int)numericUpDown1.Value;
			var wav = new MemoryStream();
			var writer = new BinaryWriter(wav);
			writer.Write(Encoding.ASCII.GetBytes("RIFF"));
			// The RIFF size counts everything after this field: 4 for "WAVE", 24 for the fmt chunk
			// and 8 for the data header. So 1000 sample bytes give 1036 here and a 1044-byte file.
			writer.Write(36 + OriginalData.Length);
			writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
			writer.Write(16);
			writer.Write((short)1);	// PCM
			writer.Write((short)1);	// channels
			writer.Write(rate);
			writer.Write(rate);	// bytes a second: one byte a sample
			writer.Write((short)1);	// bytes a sample
			writer.Write((short)8);	// bits a sample
			writer.Write(Encoding.ASCII.GetBytes("data"));
			writer.Write(OriginalData.Length);
			writer.Write(OriginalData);
			WavData = wav.ToArray();
		}
		
		public void Play(bool looping)
		{
			// Stopping first ends any looping sound before the reference to the old player is
			// replaced.
			Stop();
			// Resample does not touch this player, so a new rate or import is heard only on the
			// next Play.
			player = new SoundPlayer(new MemoryStream(WavData));
			if (looping)
				player.PlayLooping();
			else
				player.Play();
		}
		
		public void Stop()
		{
			if (player != null)
				player.Stop();
		}
		
		/// <summary>
		/// A .wav file gets WavData, any other the entry's bytes.
		/// </summary>
		public void Export(string fileName)
		{
			File.WriteAllBytes(fileName, Path.GetExtension(fileName).ToLower() == ".wav" ? WavData : OriginalData);
		}
		
		/// <summary>
		/// A .wav file gives its data chunk and its sample rate, any other file is taken as it is.
		/// </summary>
		public void Import(string fileName)
		{
			byte[] file = File.ReadAllBytes(fileName);
			if (Path.GetExtension(fileName).ToLower() != ".wav")
				OriginalData = file;
			else {
				// The chunks follow "RIFF", the size and "WAVE", each padded to an even length.
				for (int i = 12; i + 8 <= file.Length; ) {
					string id = Encoding.ASCII.GetString(file, i, 4);
					int length = BitConverter.ToInt32(file, i + 4);
					// The rate follows the 8-byte chunk header, 2 bytes of format and 2 of
					// channels, hence i + 12.
					if (id == "fmt ")
						numericUpDown1.Value = BitConverter.ToInt32(file, i + 12);
					else if (id == "data") {
						// A later data chunk replaces an earlier one.
						OriginalData = new byte[length];
						Array.Copy(file, i + 8, OriginalData, 0, length);
					}
					// A chunk of odd length skips a pad byte: a 5-byte chunk at 12 moves i to 26.
					i += 8 + length + (length & 1);
				}
			}
			Resample();
		}
		
		private void Button1Click(object sender, EventArgs e)
		{
			Resample();
		}
		
		private void Button2Click(object sender, EventArgs e)
		{
			Play(false);
		}
		
		private void Button3Click(object sender, EventArgs e)
		{
			Play(true);
		}
		
		private void Button4Click(object sender, EventArgs e)
		{
			Stop();
		}
		
		private void Button5Click(object sender, EventArgs e)
		{
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
				Export(saveFileDialog1.FileName);
		}
		
		private void Button6Click(object sender, EventArgs e)
		{
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
				Import(openFileDialog1.FileName);
		}
		
		private void InitializeComponent()
		{
			this.saveFileDialog1 = new SaveFileDialog();
			this.openFileDialog1 = new OpenFileDialog();
			this.label7 = new Label();
			this.label1 = new Label();
			this.numericUpDown1 = new NumericUpDown();
			this.button1 = new Button();
			this.button2 = new Button();
			this.button3 = new Button();
			this.button4 = new Button();
			this.button5 = new Button();
			this.button6 = new Button();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			this.SuspendLayout();
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "wav";
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.DefaultExt = "wav";
			// 
			// label7
			// 
			this.label7.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.label7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
			this.label7.Location = new Point(3, 0);
			this.label7.Name = "label7";
			this.label7.Size = new Size(399, 17);
			// 
			// label1
			// 
			this.label1.Location = new Point(3, 24);
			this.label1.Name = "label1";
			this.label1.Size = new Size(78, 17);
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Location = new Point(84, 22);
			this.numericUpDown1.Maximum = new decimal(192000);
			this.numericUpDown1.Minimum = new decimal(1);
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new Size(75, 20);
			this.numericUpDown1.TabIndex = 0;
			this.numericUpDown1.Value = new decimal(11025);
			// 
			// button1
			// 
			this.button1.Location = new Point(165, 20);
			this.button1.Name = "button1";
			this.button1.Size = new Size(75, 23);
			this.button1.TabIndex = 1;
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new EventHandler(this.Button1Click);
			// 
			// button2
			// 
			this.button2.Location = new Point(3, 48);
			this.button2.Name = "button2";
			this.button2.Size = new Size(75, 23);
			this.button2.TabIndex = 2;
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new EventHandler(this.Button2Click);
			// 
			// button3
			// 
			this.button3.Location = new Point(84, 48);
			this.button3.Name = "button3";
			this.button3.Size = new Size(75, 23);
			this.button3.TabIndex = 3;
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new EventHandler(this.Button3Click);
			// 
			// button4
			// 
			this.button4.Location = new Point(165, 48);
			this.button4.Name = "button4";
			this.button4.Size = new Size(75, 23);
			this.button4.TabIndex = 4;
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += new EventHandler(this.Button4Click);
			// 
			// button5
			// 
			this.button5.Location = new Point(246, 48);
			this.button5.Name = "button5";
			this.button5.Size = new Size(75, 23);
			this.button5.TabIndex = 5;
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new EventHandler(this.Button5Click);
			// 
			// button6
			// 
			this.button6.Location = new Point(327, 48);
			this.button6.Name = "button6";
			this.button6.Size = new Size(75, 23);
			this.button6.TabIndex = 6;
			this.button6.UseVisualStyleBackColor = true;
			this.button6.Click += new EventHandler(this.Button6Click);
			// 
			// SoundControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.numericUpDown1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.button5);
			this.Controls.Add(this.button6);
			this.MinimumSize = new Size(405, 75);
			this.Name = "SoundControl";
			this.Size = new Size(405, 75);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
