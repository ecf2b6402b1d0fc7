/*
 * Packs ten pin flags into one ushort and converts them to and from ten 8-byte records, one per
 * pin in pin order, for 80 bytes in all.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;

namespace SpinController
{
	[Editor(typeof(BowlingPinCollectionEditor), typeof(UITypeEditor))]
	public struct BowlingPinCollection
	{
		private const float ObfuscatedCondition = -1000f;
		private static readonly byte[] ObfuscatedFalse = { 0xC7, 0xC3, 0x4F, 0x80, 0xC7, 0xC3, 0x4F, 0x80 };
		private static readonly byte[] ObfuscatedTrue = { 0x47, 0xC3, 0x4F, 0x80, 0x47, 0xC3, 0x4F, 0x80 };

		public const int MAX_PINS = 10;
		public const int PIN_SIZE = 8;

		/// <summary>
		/// Pin 0 maps to the highest bit, 0x200, and pin 9 maps to 0x001. An index outside 0 to 9
		/// throws from this array lookup.
		/// </summary>
		private static readonly ushort[] bitLookupTable =
		{
			0x200, 0x100, 0x080, 0x040,
			0x020, 0x010, 0x008, 0x004,
			0x002, 0x001
		};

		private ushort bitField;

		public bool this[int i]
		{
			get { return (this.bitField & bitLookupTable[i]) != 0; }
			set
			{
				if (value)
				{
					this.bitField |= bitLookupTable[i];
					return;
				}

				this.bitField &= (ushort) ~bitLookupTable[i];
			}
		}

		public BowlingPinCollection(Stream stream)
		{
			this.bitField = 0;
			var buf = new byte[PIN_SIZE];
			for (var i = 0; i < MAX_PINS; i++)
			{
				stream.Read(buf, 0, PIN_SIZE);
				// A pin counts as present only when both big-endian floats in its record are at
				// least -1000.
				this[i] = ParameterConverter.GetFloat(buf, 0) >= ObfuscatedCondition &
				          ParameterConverter.GetFloat(buf, 4) >= ObfuscatedCondition;
			}
		}

		public void Write(Stream stream)
		{
			for (var i = 0; i < MAX_PINS; i++)
			{
				// Each pin is written as one of two fixed 8-byte patterns, so the float values
				// read from the file are not kept.
				stream.Write(this[i] ? ObfuscatedTrue : ObfuscatedFalse, 0, PIN_SIZE);
			}
		}

		public override string ToString()
		{
			// Lists the present pins numbered from 1. For example, pins 0, 1 and 4 give "1-2-5".
			return this.bitField != 0 ? String.Join("-", this.ToStrings()) : "No Pins";
		}

		private IEnumerable<string> ToStrings()
		{
			for (var i = 0; i < MAX_PINS; i++)
			{
				if (this[i])
				{
					yield return (i + 1).ToString();
				}
			}
		}
	}
}
