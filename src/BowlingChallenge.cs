/*
 * Loads and saves a fixed-layout binary file: a 68-byte header of big-endian fields followed by
 * stage records of 336 bytes each. The stream constructor checks the magic and each fixed header
 * value, then reads the string and the stage count. It then reads each stage in turn through
 * BowlingStage, which reads that stage's gates and pins. Write builds the same header in memory
 * and then lets each stage write itself, so reading and writing must agree on field order and
 * sizes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Text;

namespace SpinController
{

	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class BowlingChallenge
	{
		/// <summary>
		/// Compared byte for byte against the first four bytes of the stream, and written back
		/// unchanged at offset 0.
		/// </summary>
		private static readonly byte[] FILE_MAGIC = { 0x42, 0x57, 0x43, 0x48 };

		public const int HEADER_SIZE = 68;
		/// <summary>
		/// Width of the string slot, which runs from offset 8 to offset 39.
		/// </summary>
		public const int INTERNAL_STR_SIZE = 32;

		private string internalString;

		[TypeConverter(typeof(MultilineStringConverter))]
		[Editor(typeof(MultilineStringEditor), typeof(UITypeEditor)), DisplayName("Internal String"), Description("An internal string found within the file.")]
		public string InternalString
		{
			get { return this.internalString; }
			set
			{
				// Internal String must be null terminated
				this.internalString = (value.Length >= 30) ?
					value.Substring(0, 30) :
					value;
			}
		}

		[DisplayName("Stages"), Description("The stages used for the Bowling Challenge.")]
		public BowlingStage[] Stages { get; set; }

		/// <summary>
		/// Empty content with no string and no stages, so Write produces a bare 68-byte header.
		/// </summary>
		public BowlingChallenge()
		{
			this.internalString = string.Empty;
			this.Stages = new BowlingStage[0];
		}

		/// <summary>
		/// Reads fields in file order and throws on the first mismatch. Write puts back every
		/// fixed value checked here unchanged, so a saved file passes these checks.
		/// </summary>
		public BowlingChallenge(Stream stream)
		{
			// One 4-byte buffer is reused for every header field, and each read overwrites it.
			var buf = new byte[4];
			var intStr = new byte[INTERNAL_STR_SIZE];
			// The, uh, header here is a bit gnarly, so I'm not defining those as constants.
			if (stream.Length < BowlingChallenge.HEADER_SIZE)
			{
				// Checked before any read, so a short stream fails here rather than partway
				// through the header.
				throw new Exception("The file is too small to be a valid Bowling Challenge file.");
			}
			stream.Read(buf, 0, 4);
			if (!BowlingChallenge.FILE_MAGIC.SequenceEqual(buf))
			{
				throw new Exception("The file magic is invalid.");
			}
			stream.Read(buf, 0, 4); // Header Version
			// Every header integer is big-endian, and ParameterConverter reverses the bytes on
			// little-endian hosts.
			if (ParameterConverter.GetUInt(buf, 0) != 0x00000002)
			{
				throw new Exception("The header is invalid.");
			}
			stream.Read(intStr, 0, BowlingChallenge.INTERNAL_STR_SIZE); // Internal String
			this.InternalString = Encoding.ASCII.GetString(intStr);
			stream.Read(buf, 0, 4); // Stage 1 data offset
			if (ParameterConverter.GetUInt(buf, 0) != 0x00000034)
			{
				throw new Exception("The header is invalid.");
			}
			stream.Read(buf, 0, 4); // Unknown data offset
			if (ParameterConverter.GetUInt(buf, 0) != 0x00000044)
			{
				throw new Exception("The header is invalid.");
			}
			stream.Read(buf, 0, 4); // Stage count
			var stageCount = (int) ParameterConverter.GetUInt(buf, 0);
			// The length must equal the header plus whole stages exactly, so the stage loop below
			// has just enough bytes. For example, 2 stages need 68 + 2 × 336 = 740 bytes.
			if ((stageCount * BowlingStage.STAGE_SIZE) + BowlingChallenge.HEADER_SIZE != stream.Length)
			{
				throw new Exception("The header is invalid.");
			}
			stream.Read(buf, 0, 4); // X Size
			if (ParameterConverter.GetUInt(buf, 0) != 0x00000190)
			{
				throw new Exception("The header is invalid.");
			}
			stream.Read(buf, 0, 4); // Y Size
			if (ParameterConverter.GetUInt(buf, 0) != 0x00000258)
			{
				throw new Exception("The header is invalid.");
			}
			stream.Read(buf, 0, 4); // X Start
			if (ParameterConverter.GetUInt(buf, 0) != 0x00000384)
			{
				throw new Exception("The header is invalid.");
			}
			stream.Read(buf, 0, 4); // Y Start
			if (ParameterConverter.GetUInt(buf, 0) != 0x000003E8)
			{
				throw new Exception("The header is invalid.");
			}

			// Stages are read back to back, and each constructor consumes 336 bytes from the
			// stream's current position.
			this.Stages = new BowlingStage[stageCount];
			for (int i = 0; i < stageCount; i++)
			{
				this.Stages[i] = new BowlingStage(stream);
			}
		}

		public void Write(Stream stream)
		{
			// The buffer starts zero-filled. With at most 30 characters copied at offset 8, at
			// least two zero bytes remain before offset 40.
			var buf = new byte[HEADER_SIZE];
			BowlingChallenge.FILE_MAGIC.CopyTo(buf, 0);
			ParameterConverter.GetBytes(0x00000002).CopyTo(buf, 4);
			Encoding.ASCII.GetBytes(this.internalString).CopyTo(buf, 8);
			ParameterConverter.GetBytes(0x00000034).CopyTo(buf, 40);
			ParameterConverter.GetBytes(0x00000044).CopyTo(buf, 44);
			// The count comes from the array, so adding or removing stages keeps the reader's
			// length check consistent with the file size.
			ParameterConverter.GetBytes(this.Stages.Length).CopyTo(buf, 48);
			ParameterConverter.GetBytes(0x00000190).CopyTo(buf, 52);
			ParameterConverter.GetBytes(0x00000258).CopyTo(buf, 56);
			ParameterConverter.GetBytes(0x00000384).CopyTo(buf, 60);
			ParameterConverter.GetBytes(0x000003E8).CopyTo(buf, 64);
			// The whole header goes out in one write before any stage data, which is the order the
			// reader expects.
			stream.Write(buf, 0, BowlingChallenge.HEADER_SIZE);
			foreach (var stage in this.Stages)
			{
				stage.Write(stream);
			}
		}
	}
}
