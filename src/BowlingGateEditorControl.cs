/*
 * Maps a BowlingGate onto a 250-pixel grid inside this control. The bar's Y position encodes ZPos
 * over 0..180, inverted so that the top is 180. The X positions of its two buttons encode the
 * gate's left and right edges over -5.3..5.3. The Gate setter writes these positions and then
 * resizes the bar's panel; the getter reads them back. Dragging the bar raises VerticalMove, which
 * OffsetV clamps to the same 0..250 range.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace SpinController
{
	public class BowlingGateEditorControl : UserControl
	{
		public BowlingGate Gate
		{
			get
			{
				// The pixel gap is scaled over 0..5.3, half the horizontal span, so it yields the
				// half-width. For example, XSize 1 puts the buttons at 101 and 149, and 48/250*5.3
				// gives about 1.02.
				var w = DequantizeInt(bgc.buttonR.Location.X - bgc.buttonL.Location.X, 0, hMax);
				var cx = DequantizeInt((bgc.buttonL.Location.X + bgc.buttonR.Location.X) / 2.0f, hMin, hMax);
				// Y grows downward, so Y 0 reads as 180 and Y 250 as 0, matching the 250 minus the
				// quantized value used in the setter.
				var cy = vMax - DequantizeInt(bgc.Location.Y, vMin, vMax);
				return new BowlingGate(w, unused, cx, cy);
			}
			set
			{
				unused = value.Unused;
				bgc.Location = new Point(bgc.Location.X, 250 - QuantizeFloat(value.ZPos, vMin, vMax));
				bgc.buttonL.Location = new Point(QuantizeFloat(value.XPos - value.XSize, hMin, hMax), bgc.buttonL.Location.Y);
				bgc.buttonR.Location = new Point(QuantizeFloat(value.XPos + value.XSize, hMin, hMax), bgc.buttonR.Location.Y);
				bgc.ResizePanel();
			}
		}

		float unused = 0;

		/// <summary>
		/// Clamps to 0..250 and scales linearly, so 90 over 0..180 gives 125.
		/// </summary>
		static int QuantizeFloat(float dequant, float min, float max)
		{
			if (dequant < min)
			{ return 0; }
			else if (dequant > max)
			{ return 250; }
			else
			{
				return (int)Math.Round((dequant - min) / (max - min) * 250);
			}
		}

		/// <summary>
		/// This is the inverse of QuantizeFloat and clamps to min and max: 125 over -5.3..5.3 gives
		/// 0.
		/// </summary>
		static float DequantizeInt(float quant, float min, float max)
		{
			if (quant < 0)
			{ return min; }
			else if (quant > 250)
			{ return max; }
			else
			{
				return min + ((quant / 250) * (max - min));
			}
		}

		const float vMin = 0;
		const float vMax = 180.0f;

		const float hMin = -5.3f;
		const float hMax = 5.3f;

		private IContainer components = null;
		private BowlingGateControl bgc;

		public BowlingGateEditorControl()
		{
			InitializeComponent();
		}

		private void button1_Click(object sender, EventArgs e)
		{
			Gate = new BowlingGate(0, 0, 0, 0);
		}

		private void bgc_VerticalMove(object sender, MouseEventArgs e)
		{
			OffsetV(e.Y);
		}
		private void OffsetV(int dy)
		{
			// Keeps the bar inside 0..250, the span the getter dequantizes.
			if (bgc.Location.Y + dy < 0)
			{
				bgc.Location = new Point(bgc.Location.X, 0);
			}
			else if (bgc.Location.Y + dy > 250)
			{
				bgc.Location = new Point(bgc.Location.X, 250);
			}
			else
			{
				bgc.Location += new Size(0, dy);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.bgc = new BowlingGateControl();
			this.SuspendLayout();
			// 
			// bgc
			// 
			this.bgc.BackColor = SystemColors.Control;
			this.bgc.BorderStyle = BorderStyle.FixedSingle;
			this.bgc.Location = new Point(0, 250);
			this.bgc.MaximumSize = new Size(267, 17);
			this.bgc.MinimumSize = new Size(267, 17);
			this.bgc.Name = "bgc";
			this.bgc.PanelFoc = false;
			this.bgc.Size = new Size(267, 17);
			this.bgc.TabIndex = 0;
			this.bgc.VerticalMove += new MouseEventHandler(this.bgc_VerticalMove);
			// 
			// BowlingGateEditorControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.Control;
			this.BorderStyle = BorderStyle.FixedSingle;
			this.Controls.Add(this.bgc);
			this.MaximumSize = new Size(269, 269);
			this.MinimumSize = new Size(269, 269);
			this.Name = "BowlingGateEditorControl";
			this.Size = new Size(267, 267);
			this.ResumeLayout(false);
		}
	}
}
