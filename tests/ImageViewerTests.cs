/*
 * Round-trip tests for the image viewer's file handling, built on small byte arrays made in the
 * tests themselves. They cover XLD archive extraction and saving, palette parsing, ILBM decoding,
 * saving and loading the config and language files, and the image, palette and sound controls.
 * Each test writes its output to a uniquely named temp file, so tests do not clash with each other
 * or with real user files.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace ImageViewer.Tests
{
	public class MainFormTests
	{
		public static string TempFile(string name)
		{
			// The name is appended straight after a fresh GUID with no separator, so a suffix such
			// as "config.xml" or ".png" gives a unique path on every call.
			return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + name);
		}
		
		[Fact]
		public void SaveXLDWritesBackEverySlotThatExtractXLDFound()
		{
			byte[] image = {1, 2, 3, 4, 5, 6, 7, 9};
			byte[] sound = {128, 200, 60, 7};
			byte[] palette = Enumerable.Range(1, 768).Select(i => (byte)i).ToArray();
			// The header is followed by the byte pair 4,0 and then one 32-bit length per slot: 8,
			// 4, 0 and 768. The entry bodies follow in slot order, and the empty third slot adds
			// no bytes.
			var archive = new List<byte>(Encoding.ASCII.GetBytes("XLD0I\0"));
			archive.AddRange(new byte[] {4, 0});
			foreach (byte[] entry in new[] {image, sound, new byte[0], palette})
				archive.AddRange(BitConverter.GetBytes(entry.Length));
			archive.AddRange(image.Concat(sound).Concat(palette));
			var file = new FileInfo(TempFile(".xld"));
			
			byte count;
			List<XLDInfo> found = MainForm.ExtractXLD(archive.ToArray(), out count);
			// The zero-length slot 2 is skipped, so the extracted indices jump from 1 to 3.
			Assert.Equal(new[] {0, 1, 3}, found.Select(f => f.index));
			Assert.Equal(new[] {image, sound, palette}, found.Select(f => f.data));
			
			var form = new MainForm();
			form.EntryCounts[file] = count;
			form.AddEntry(file, 0, found[0].offset, found[0].data, 0, -1, 4, false);
			form.AddSoundEntry(file, 1, found[1].offset, found[1].data, ContentType.RawPCMSound);
			form.AddPaletteEntry(file, 3, found[2].offset, found[2].data);
			string saved = TempFile(".xld");
			form.SaveXLD(file, saved);
			// Only three entries are registered, so a byte-for-byte match shows that SaveXLD
			// rebuilds the empty slot from the stored count and still writes its zero length.
			Assert.Equal(archive, File.ReadAllBytes(saved));
		}
		
		[Fact]
		public void ParsePaletteMakesTheTransparentColourNumberTransparent()
		{
			byte[] pal = Enumerable.Range(1, 18).Select(i => (byte)i).ToArray();
			// The 18 bytes make six RGB triples, (1,2,3) through (16,17,18), and the extra colour
			// is appended as a seventh. Index 3 is then replaced by Transparent.
			List<Color> colours = MainForm.ParsePalette(pal, new byte[] {9, 8, 7}, 3);
			Assert.Equal(7, colours.Count);
			Assert.Equal(Color.Transparent, colours[3]);
			Assert.Equal(Color.FromArgb(4, 5, 6), colours[1]);
			Assert.Equal(Color.FromArgb(9, 8, 7), colours[6]);
		}
		
		public static byte[] ILBM(byte masking, byte[] cmap)
		{
			// BMHD: width 3, height 2, x, y, 8 planes, masking, compression 1, a pad byte, transparent colour 7.
			byte[] bmhd = {0, 3, 0, 2, 0, 0, 0, 0, 8, masking, 1, 0x55, 0, 7, 1, 1, 0, 3, 0, 2};
			// A literal run of 3 bytes, then 4 repeated 3 times.
			byte[] body = {2, 1, 2, 3, 0xFE, 4};
			// The FORM length is left as zeros and the test still passes. The 0x14 that follows is
			// the 20-byte BMHD length.
			var ilbm = new List<byte>(Encoding.ASCII.GetBytes("FORM\0\0\0\0PBM BMHD\0\0\0\x14"));
			ilbm.AddRange(bmhd);
			ilbm.AddRange(Encoding.ASCII.GetBytes("CMAP\0\0\0\x06"));
			ilbm.AddRange(cmap);
			ilbm.AddRange(Encoding.ASCII.GetBytes("BODY\0\0\0\x06"));
			ilbm.AddRange(body);
			return ilbm.ToArray();
		}
		
		[Fact]
		public void ImageFromILBMReadsTheTransparentColourOnlyWithMasking2()
		{
			byte[] cmap = {10, 20, 30, 40, 50, 60};
			uint width;
			byte[] palette;
			int transparent;
			byte[] pixels = MainForm.ImageFromILBM(ILBM(2, cmap), out width, out palette, out transparent);
			Assert.Equal(3u, width);
			Assert.Equal(cmap, palette);
			Assert.Equal(new byte[] {1, 2, 3, 4, 4, 4}, pixels);
			// Masking 2 reports the BMHD transparent colour 7, while masking 0 reports -1 even
			// though the header still holds 7.
			Assert.Equal(7, transparent);
			MainForm.ImageFromILBM(ILBM(0, cmap), out width, out palette, out transparent);
			Assert.Equal(-1, transparent);
		}
		
		[Fact]
		public void ConfigAndLanguageComeBackFromTheirFiles()
		{
			Config.ConfigPath = TempFile("config.xml");
			Program.Config.MainFormSize = new Size(500, 400);
			Program.Config.MainFormState = System.Windows.Forms.FormWindowState.Maximized;
			Config.Save();
			// Replacing the instance before Load proves that the size and state come from the
			// saved file, not from memory.
			Program.Config = new Config();
			Config.Load();
			Assert.Equal(new Size(500, 400), Program.Config.MainFormSize);
			Assert.Equal(System.Windows.Forms.FormWindowState.Maximized, Program.Config.MainFormState);
			
			Language.LanguagePath = TempFile("lang.xml");
			File.WriteAllText(Language.LanguagePath, "<Language Language=\"Deutsch\" File=\"Datei\" />");
			Language english = Program.Language;
			Language.Load();
			Language loaded = Program.Language;
			// The English instance is put back before the asserts, so a failing assert cannot
			// leave German text for other tests.
			Program.Language = english;
			Assert.Equal("Deutsch", loaded.Lang);
			Assert.Equal("Datei", loaded.File);
			// Open is absent from the written file, so it keeps its English default.
			Assert.Equal("Open", loaded.Open);
		}
	}
	
	public class ImageControlTests
	{
		public static FileInfo Source = new FileInfo("entry");
		
		[Fact]
		public void RawEntryIsDrawnWithTheShippedPalettes()
		{
			byte[] entry = {0, 100, 191, 192, 255, 7};
			var control = new ImageControl(Source, 0, 0, entry, 0, 7, 3, false);
			Assert.Equal(new Size(3, 2), control.NewImage.Size);
			// With width 3, the six bytes form two rows. Pixel (1,0) is index 100, pixel (0,1) is
			// index 192, and pixel (2,1) is index 7, which matches the 7 passed in and comes out
			// with alpha 0.
			Assert.Equal(Color.FromArgb(100, 100, 100).ToArgb(), control.NewImage.GetPixel(1, 0).ToArgb());
			Assert.Equal(Color.FromArgb(192, 192, 192).ToArgb(), control.NewImage.GetPixel(0, 1).ToArgb());
			Assert.Equal(0, control.NewImage.GetPixel(2, 1).A);
		}
		
		[Fact]
		public void HeaderEntryTakesItsSizeFromTheHeaderAndZooms()
		{
			// Passing -1 as the width makes the control read the little-endian 4 and 3 from the
			// header. The 4×3 grid needs the 12 pixel bytes that follow the six header bytes.
			byte[] entry = new byte[] {4, 0, 3, 0, 0, 1}.Concat(Enumerable.Range(10, 12).Select(i => (byte)i)).ToArray();
			var control = new ImageControl(Source, 0, 0, entry, 0, -1, -1, false);
			Assert.Equal(new Size(4, 3), control.DrawnImage.Size);
			control.numericUpDown5.Value = 2;
			control.Redraw();
			Assert.Equal(new Size(8, 6), control.NewImage.Size);
			// At zoom 2, zoomed pixel (3,5) maps back to (3/2, 5/2) = (1,2) by integer division.
			Assert.Equal(control.DrawnImage.GetPixel(1, 2), control.NewImage.GetPixel(3, 5));
		}
		
		[Fact]
		public void PNGImportMapsColoursBackToTheSameIndices()
		{
			byte[] pixels = {0, 7, 64, 191, 192, 250};
			var exported = new ImageControl(Source, 0, 0, pixels, 0, 7, 3, false);
			string png = MainFormTests.TempFile(".png");
			exported.Export(png);
			
			var imported = new ImageControl(Source, 0, 0, new byte[] {3, 0, 2, 0, 9, 2, 0, 0, 0, 0, 0, 0}, 0, 7, -1, false);
			imported.Import(png);
			// Import keeps the target's six-byte header and replaces only the pixel bytes with
			// indices matched from the PNG colours.
			Assert.Equal(new byte[] {3, 0, 2, 0, 9, 2}.Concat(pixels), imported.OriginalImageData);
		}
	}
	
	public class PaletteControlTests
	{
		[Fact]
		public void ReloadDisposesTheSwatchesItReplaces()
		{
			var control = new PaletteControl(ImageControlTests.Source, 0, 0, new byte[6]);
			// ColorPalette must be set before Reload. The six zero bytes give two colours, and so
			// two swatches.
			control.ColorPalette = MainForm.ParsePalette(control.Palette, null, -1);
			control.Reload();
			Control[] swatches = control.Controls.OfType<Panel>().Single().Controls.Cast<Control>().ToArray();
			control.Reload();
			Assert.Equal(2, swatches.Length);
			// The swatches captured before the second Reload must all be disposed once it replaces
			// them.
			Assert.All(swatches, s => Assert.True(s.IsDisposed));
		}
	}
	
	public class SoundControlTests
	{
		[Fact]
		public void WavDataIsAWaveHeaderAtTheSampleRateFollowedByTheEntry()
		{
			byte[] entry = {128, 255, 0, 64, 7};
			var control = new SoundControl(ImageControlTests.Source, 0, 0, entry, ContentType.RawPCMSound);
			Assert.Equal("RIFF", Encoding.ASCII.GetString(control.WavData, 0, 4));
			// Offset 24 of the 44-byte WAV header is the sample rate field, 11025 by default. The
			// raw entry starts at byte 44.
			Assert.Equal(11025, BitConverter.ToInt32(control.WavData, 24));
			Assert.Equal(entry, control.WavData.Skip(44));
			control.numericUpDown1.Value = 22050;
			control.Resample();
			Assert.Equal(22050, BitConverter.ToInt32(control.WavData, 24));
		}
		
		[Fact]
		public void WavImportGivesTheDataChunkAndItsSampleRate()
		{
			var exported = new SoundControl(ImageControlTests.Source, 0, 0, new byte[] {1, 2, 3}, ContentType.RawPCMSound);
			exported.numericUpDown1.Value = 8000;
			exported.Resample();
			string wav = MainFormTests.TempFile(".wav");
			exported.Export(wav);
			
			var imported = new SoundControl(ImageControlTests.Source, 0, 0, new byte[0], ContentType.RawPCMSound);
			imported.Import(wav);
			Assert.Equal(new byte[] {1, 2, 3}, imported.OriginalData);
			// Import reads both the data chunk and the 8000 Hz rate written by Export back into
			// the control.
			Assert.Equal(8000, imported.numericUpDown1.Value);
		}
	}
}
