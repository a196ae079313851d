using System;

namespace ImageViewer
{
	/// <summary>
	/// One non-empty entry of an XLD archive: its slot in the length table, where its data starts
	/// and its bytes.
	/// </summary>
	public class XLDInfo
	{
		public int index;
		public int offset;
		public byte[] data;
	}
}
