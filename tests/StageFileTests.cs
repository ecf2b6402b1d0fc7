/*
 * Builds stage files byte by byte, every word big-endian, and checks that BowlingChallenge reads
 * them into stages, rejects a bad header and writes back identical bytes. It also edits a new
 * stage through the grid's property descriptors, reads pins from their float pairs, and locates
 * pins in the private bit field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace SpinController.Tests
{
	/// <summary>
	/// Stage files built here field by field, read and written through BowlingChallenge.
	/// </summary>
	public class StageFileTests
	{
		/// <summary>
		/// Each pin takes eight bytes, two big-endian floats, and these are the two patterns the
		/// writer emits for a pin that is on and one that is off.
		/// </summary>
		private static readonly byte[] PinOn = { 0x47, 0xC3, 0x4F, 0x80, 0x47, 0xC3, 0x4F, 0x80 };
		private static readonly byte[] PinOff = { 0xC7, 0xC3, 0x4F, 0x80, 0xC7, 0xC3, 0x4F, 0x80 };

		private static byte[] Word(uint value)
		{
			return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
		}

		private static byte[] Word(float value)
		{
			// GetBytes and ToUInt32 use the same machine byte order, so this yields the float's
			// raw bits, which are then written big-endian.
			return Word(BitConverter.ToUInt32(BitConverter.GetBytes(value), 0));
		}

		/// <summary>
		/// A header, then each stage's 16 gates (the given sizes, then zero) and its pins by number.
		/// </summary>
		private static byte[] StageFile(string internalString, params (float[] GateSizes, int[] Pins)[] stages)
		{
			var file = new List<byte> { 0x42, 0x57, 0x43, 0x48 };
			file.AddRange(Word(2u));
			file.AddRange(Encoding.ASCII.GetBytes(internalString.PadRight(BowlingChallenge.INTERNAL_STR_SIZE, '\0')));
			// The third word is the stage count, and the other six must come back unchanged for
			// the round trip to pass.
			foreach (var word in new uint[] { 0x34, 0x44, (uint)stages.Length, 0x190, 0x258, 0x384, 0x3E8 })
			{
				file.AddRange(Word(word));
			}
			foreach (var stage in stages)
			{
				for (var i = 0; i < BowlingGate.MAX_GATES; i++)
				{
					// Gates past the given sizes get size 0, so every stage has exactly MAX_GATES
					// gates of four floats.
					var size = i < stage.GateSizes.Length ? stage.GateSizes[i] : 0f;
					foreach (var value in new[] { size, 0.5f, i * 0.25f, i * 10f })
					{
						file.AddRange(Word(value));
					}
				}
				for (var pin = 1; pin <= BowlingPinCollection.MAX_PINS; pin++)
				{
					file.AddRange(stage.Pins.Contains(pin) ? PinOn : PinOff);
				}
			}
			return file.ToArray();
		}

		[Fact]
		public void ReadsAStageFileAndWritesTheSameBytes()
		{
			var file = StageFile("Challenge", (new[] { 1.5f, 0.05f, 3f }, new[] { 1, 3 }), (new[] { 0.1f }, new int[0]));
			var challenge = new BowlingChallenge(new MemoryStream(file));
			// The first stage has three nonzero sizes but is expected to read as 2 gates, so 0.05
			// is not counted while the second stage's 0.1 is.
			Assert.Equal(new[] { "2 Gates (1-3)", "Single Gate (No Pins)" }, challenge.Stages.Select(s => s.ToString()));

			var saved = new MemoryStream();
			challenge.Write(saved);
			Assert.Equal(file, saved.ToArray());
		}

		[Theory]
		[InlineData(0, 0x00, "The file magic is invalid.")]
		[InlineData(7, 0x03, "The header is invalid.")]
		[InlineData(51, 0x03, "The header is invalid.")]
		public void RejectsABadHeader(int offset, byte value, string message)
		{
			// Byte 0 is the magic, 7 the version's low byte and 51 the stage count's (3 for 2 stages).
			var file = StageFile("", (new float[0], new int[0]), (new float[0], new int[0]));
			file[offset] = value;
			// Assert.Throws matches the exact type, so the reader must throw Exception itself
			// rather than a subclass.
			var error = Assert.Throws<Exception>(() => new BowlingChallenge(new MemoryStream(file)));
			Assert.Equal(message, error.Message);
		}

		[Fact]
		public void ANewStageHasSixteenDisabledGatesThatCanBeEditedAndSaved()
		{
			// The grid reads and edits a stage boxed, through its property descriptors.
			object stage = new BowlingStage();
			// Editing this array changes the saved stage only if the descriptor returns the
			// stage's own array, which the last assertion shows.
			var gates = (BowlingGate[])TypeDescriptor.GetProperties(stage)["Gates"].GetValue(stage);
			Assert.Equal(BowlingGate.MAX_GATES, gates.Length);
			Assert.Equal("No Gates (No Pins)", stage.ToString());
			gates[4] = new BowlingGate(2f, 0f, 1f, 90f);

			var saved = new MemoryStream();
			new BowlingChallenge { Stages = new[] { (BowlingStage)stage } }.Write(saved);
			// The builder above lays out a stage as 16 gates of 16 bytes plus 10 pins of 8 bytes,
			// 336 bytes in all.
			Assert.Equal(BowlingChallenge.HEADER_SIZE + BowlingStage.STAGE_SIZE, saved.Length);
			saved.Position = 0;
			Assert.Equal("Single Gate (No Pins)", new BowlingChallenge(saved).Stages.Single().ToString());
		}

		[Fact]
		public void PinsAreOnOnlyWhenBothFloatsReachMinusAThousand()
		{
			var pins = new List<byte>(PinOn);
			// Pin 2 has both floats at -1000 and is expected on, while pin 3's second float of
			// -1000.1 and pin 4's NaN and 0 are both expected off.
			pins.AddRange(Word(-1000f).Concat(Word(-1000f)));
			pins.AddRange(Word(-1000f).Concat(Word(-1000.1f)));
			pins.AddRange(Word(float.NaN).Concat(Word(0f)));
			for (var pin = 5; pin <= BowlingPinCollection.MAX_PINS; pin++)
			{
				pins.AddRange(pin == 10 ? PinOn : PinOff);
			}
			var read = new BowlingPinCollection(new MemoryStream(pins.ToArray()));
			Assert.Equal("1-2-10", read.ToString());

			// Written back, each pin is one of the two patterns, in pin order.
			var written = new MemoryStream();
			read.Write(written);
			var expected = Enumerable.Range(1, BowlingPinCollection.MAX_PINS).SelectMany(pin => pin == 1 || pin == 2 || pin == 10 ? PinOn : PinOff);
			Assert.Equal(expected, written.ToArray());
		}

		[Fact]
		public void PinOneIsBitNineAndPinTenBitZero()
		{
			// The field is private, so it is read by reflection, and its boxed value is a ushort,
			// hence the casts on the expected values.
			var bitField = typeof(BowlingPinCollection).GetField("bitField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			Assert.Equal("No Pins", new BowlingPinCollection().ToString());
			Assert.Equal((ushort)0x200, bitField.GetValue(new BowlingPinCollection { [0] = true }));
			Assert.Equal((ushort)0x001, bitField.GetValue(new BowlingPinCollection { [9] = true }));
		}
	}
}
