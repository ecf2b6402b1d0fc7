/*
 * Converts between host values and big-endian bytes. The readers reverse a byte slice on
 * little-endian hosts before calling BitConverter, and GetBytes reverses BitConverter's output in
 * the same way.
 */
using System;
using System.Linq;
using System.Text;

namespace SpinController
{
	public static class ParameterConverter
	{
		/// <summary>
		/// Uses code page 932 with exception fallbacks, so unmappable text throws instead of being
		/// replaced.
		/// </summary>
		public static readonly Encoding JPN_ENCODING = Encoding.GetEncoding(932, new EncoderExceptionFallback(), new DecoderExceptionFallback());

		private static byte[] FromBigEndian(byte[] buffer, int index, int size)
		{
			// Copies size bytes starting at index, in reverse order. For example, {0,0,0,0x34}
			// becomes {0x34,0,0,0}, which BitConverter on a little-endian host reads as 0x34.
			return buffer.Skip(index).Take(size).Reverse().ToArray();
		}

		public static float GetFloat(byte[] buffer, int index)
		{
			return BitConverter.IsLittleEndian ? BitConverter.ToSingle(FromBigEndian(buffer, index, 4), 0) : BitConverter.ToSingle(buffer, index);
		}

		public static ushort GetUShort(byte[] buffer, int index)
		{
			return BitConverter.IsLittleEndian ? BitConverter.ToUInt16(FromBigEndian(buffer, index, 2), 0) : BitConverter.ToUInt16(buffer, index);
		}

		public static uint GetUInt(byte[] buffer, int index)
		{
			return BitConverter.IsLittleEndian ? BitConverter.ToUInt32(FromBigEndian(buffer, index, 4), 0) : BitConverter.ToUInt32(buffer, index);
		}

		private static byte[] Normalize(byte[] value)
		{
			// On big-endian hosts BitConverter already produces the file's byte order.
			return BitConverter.IsLittleEndian ? value.Reverse().ToArray() : value;
		}

		public static byte[] GetBytes(ushort value)
		{
			return Normalize(BitConverter.GetBytes(value));
		}

		public static byte[] GetBytes(int value)
		{
			return Normalize(BitConverter.GetBytes(value));
		}

		public static byte[] GetBytes(float value)
		{
			return Normalize(BitConverter.GetBytes(value));
		}
	}
}
