/*
 * Holds one 16-byte gate record made of four big-endian floats, which are read and written in the
 * same order, and reports whether the gate is in use based on its size.
 */
using System.ComponentModel;
using System.IO;

namespace SpinController
{
	[Editor(typeof(BowlingGateEditor), typeof(System.Drawing.Design.UITypeEditor)), TypeConverter(typeof(ExpandableObjectConverter))]
	public struct BowlingGate
	{
		/// <summary>
		/// A stage always holds this many gates, and 16 gates of 16 bytes make up 256 of a stage's
		/// 336 bytes.
		/// </summary>
		public const int MAX_GATES = 16;
		public const int GATE_SIZE = 16;

		[DisplayName("Size")]
		public float XSize { get; set; }
		[DisplayName("Unused")]
		public float Unused { get; set; }
		[DisplayName("Relative X Position")]
		public float XPos { get; set; }
		[DisplayName("Relative Z Position")]
		public float ZPos { get; set; }

		/// <summary>
		/// Sets all four properties, because a struct constructor must assign every field before it
		/// returns.
		/// </summary>
		public BowlingGate(float xSize, float unused, float xPos, float zPos)
		{
			this.Unused = unused;
			this.XSize = xSize;
			this.XPos = xPos;
			this.ZPos = zPos;
		}

		/// <summary>
		/// The field order here must match the order Write uses below.
		/// </summary>
		public BowlingGate(Stream stream)
		{
			var buf = new byte[BowlingGate.GATE_SIZE];
			stream.Read(buf, 0, BowlingGate.GATE_SIZE);
			this.XSize = ParameterConverter.GetFloat(buf, 0);
			this.Unused = ParameterConverter.GetFloat(buf, 4);
			this.XPos = ParameterConverter.GetFloat(buf, 8);
			this.ZPos = ParameterConverter.GetFloat(buf, 12);
		}

		public void Write(Stream stream)
		{
			var buf = new byte[BowlingGate.GATE_SIZE];
			ParameterConverter.GetBytes(this.XSize).CopyTo(buf, 0);
			ParameterConverter.GetBytes(this.Unused).CopyTo(buf, 4);
			ParameterConverter.GetBytes(this.XPos).CopyTo(buf, 8);
			ParameterConverter.GetBytes(this.ZPos).CopyTo(buf, 12);
			stream.Write(buf, 0, BowlingGate.GATE_SIZE);
		}

		/// <summary>
		/// Used as the gate's summary text when it is shown as an expandable object. For example, a
		/// size of 0.05 shows as "Disabled".
		/// </summary>
		public override string ToString()
		{
			return this.IsEnabled() ? "Enabled" : "Disabled";
		}

		public bool IsEnabled()
		{
			// A gate counts as enabled once its size reaches 0.1, and BowlingStage counts enabled
			// gates with this same test.
			return this.XSize >= 0.1;
		}
	}
}
