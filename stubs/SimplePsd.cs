// Stand-in for SimplePsd (served by no registry): CPSD, the Photoshop (.psd) reader that
// src/ObvoVan/Dto/ArtDto.cs loads artwork with. It reads the merged (composite) image of 8-bit RGB and
// grayscale files, raw or RLE (PackBits) compressed, from the layout of Adobe's PSD file format.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace SimplePsd
{
	/// <summary>
	/// Reads the merged image of a Photoshop file and hands it out as a bitmap handle.
	/// </summary>
	public class CPSD
	{
		private Bitmap bitmap = null;

		/// <summary>
		/// Reads the file at path. Throws when it is not a PSD, or not an 8-bit RGB or grayscale one
		/// with raw or RLE image data; the image of an earlier call is dropped either way.
		/// </summary>
		public void Load(string path)
		{
			if (null != this.bitmap)
				this.bitmap.Dispose();
			this.bitmap = null;

			byte[] data = File.ReadAllBytes(path);
			// Header: "8BPS", version 1, 6 reserved bytes, channels, height, width, depth, colour mode.
			if (0x38425053 != ReadInt32(data, 0) || 1 != ReadInt16(data, 4))
				throw new FormatException(path + " is not a Photoshop file");
			int channels = ReadInt16(data, 12);
			int height = ReadInt32(data, 14);
			int width = ReadInt32(data, 18);
			int depth = ReadInt16(data, 22);
			int mode = ReadInt16(data, 24);
			// Colour modes: 1 grayscale (one colour channel), 3 RGB (three); any further channels are alpha.
			int colors = (1 == mode) ? 1 : (3 == mode) ? 3 : 0;
			if (8 != depth || 0 == colors || channels < colors)
				throw new NotSupportedException(path + ": only 8-bit RGB and grayscale images are read");

			// Colour mode data, image resources, layer and mask information: each is a length and its bytes.
			int pos = 26;
			for (int section = 0; section < 3; section++)
				pos += 4 + ReadInt32(data, pos);
			int compression = ReadInt16(data, pos);
			pos += 2;

			byte[][] planes = new byte[colors][];
			int size = width * height;
			// RLE data starts with the byte count of every row of every channel.
			int rowCounts = pos;
			if (1 == compression)
				pos += 2 * channels * height;
			else if (0 != compression)
				throw new NotSupportedException(path + ": only raw and RLE image data are read");
			for (int c = 0; c < colors; c++)
			{
				planes[c] = new byte[size];
				if (0 == compression)
				{
					Array.Copy(data, pos, planes[c], 0, size);
					pos += size;
					continue;
				}
				for (int row = 0; row < height; row++)
				{
					int count = ReadInt16(data, rowCounts + 2 * (c * height + row));
					UnpackBits(data, pos, pos + count, planes[c], row * width);
					pos += count;
				}
			}
			this.bitmap = ToBitmap(planes, width, height);
		}

		/// <summary>
		/// A new GDI bitmap handle of the image Load read.
		/// </summary>
		public IntPtr GetHBitmap()
		{
			return this.bitmap.GetHbitmap();
		}

		/// <summary>
		/// PackBits: a count byte n, then n + 1 bytes as they are (n 0 to 127) or one byte repeated
		/// 1 - n times (n -1 to -127); -128 is skipped.
		/// </summary>
		private static void UnpackBits(byte[] data, int pos, int end, byte[] plane, int at)
		{
			while (pos < end)
			{
				int n = (sbyte)data[pos++];
				if (n >= 0)
				{
					Array.Copy(data, pos, plane, at, n + 1);
					pos += n + 1;
					at += n + 1;
				}
				else if (-128 != n)
				{
					for (int i = 0; i < 1 - n; i++)
						plane[at++] = data[pos];
					pos++;
				}
			}
		}

		/// <summary>
		/// A 24-bit bitmap of the planes: red, green, blue, or one gray plane for all three.
		/// </summary>
		private static Bitmap ToBitmap(byte[][] planes, int width, int height)
		{
			byte[] red = planes[0];
			byte[] green = planes[planes.Length / 2];
			byte[] blue = planes[planes.Length - 1];
			Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
			BitmapData bits = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
			byte[] line = new byte[width * 3];
			for (int y = 0; y < height; y++)
			{
				for (int x = 0, i = y * width; x < width; x++, i++)
				{
					line[3 * x] = blue[i];
					line[3 * x + 1] = green[i];
					line[3 * x + 2] = red[i];
				}
				Marshal.Copy(line, 0, new IntPtr(bits.Scan0.ToInt64() + (long)y * bits.Stride), line.Length);
			}
			bitmap.UnlockBits(bits);
			return bitmap;
		}

		private static int ReadInt16(byte[] data, int pos)
		{
			return (data[pos] << 8) | data[pos + 1];
		}

		private static int ReadInt32(byte[] data, int pos)
		{
			return (data[pos] << 24) | (data[pos + 1] << 16) | (data[pos + 2] << 8) | data[pos + 3];
		}
	}
}
