/*
 * Reads and writes one 336-byte stage, made of sixteen 16-byte gates followed by the 80-byte pin
 * record, and builds a display summary such as "Single Gate (1-2-3)".
 */
using System.ComponentModel;
using System.IO;

namespace SpinController
{
	public struct BowlingStage
	{
		public const int STAGE_SIZE = 336;

		[Description("The pins which appear in the stage.")]
		public BowlingPinCollection Pins { get; set; }

		private BowlingGate[] gates;

		[ReadOnly(true), Description("The barriers which appear in the stage.")]
		public BowlingGate[] Gates
		{
			get
			{
				// A default stage has no array, so the getter creates one holding 16 empty gates,
				// which lets Write and EnabledGateCount index 0 to 15.
				if (this.gates == null)
				{
					this.gates = new BowlingGate[BowlingGate.MAX_GATES];
				}
				return this.gates;
			}
			set { this.gates = value; }
		}

		/// <summary>
		/// The this() call zeroes every field first, which a struct constructor needs before it can
		/// use the property setters.
		/// </summary>
		public BowlingStage(Stream stream) : this()
		{
			this.Gates = new BowlingGate[BowlingGate.MAX_GATES];
			for (var i = 0; i < BowlingGate.MAX_GATES; ++i)
			{
				this.Gates[i] = new BowlingGate(stream);
			}
			// Pins follow the gates, and Write keeps that order.
			this.Pins = new BowlingPinCollection(stream);
		}

		public void Write(Stream stream)
		{
			// Writes exactly 16 gates, so an assigned array shorter than that throws here.
			for (var i = 0; i < BowlingGate.MAX_GATES; ++i)
			{
				this.Gates[i].Write(stream);
			}
			this.Pins.Write(stream);
		}

		private string EnabledGateCount()
		{
			var gates = 0;
			for (var i = 0; i < BowlingGate.MAX_GATES; i++)
			{
				if (this.Gates[i].IsEnabled())
				{
					gates++;
				}
			}

			switch (gates)
			{
				case 0: return "No Gates";
				case 1: return "Single Gate";
				// Counts above one read, for example, "3 Gates".
				default: return gates + " Gates";
			}
		}

		public override string ToString()
		{
			return this.EnabledGateCount() + " (" + this.Pins + ")";
		}
	}
}
