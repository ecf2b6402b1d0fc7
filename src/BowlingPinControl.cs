using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SpinController
{
	/// <summary>
	/// One pin of the triangle. A click turns it on or off; a present pin is drawn filled, an
	/// absent one as a grey outline, both with the pin number Index + 1.
	/// </summary>
	public class BowlingPinControl : UserControl
	{
		private IContainer components = null;
		private bool pinPresent;

		public int Index { get; set; }

		public bool PinPresent
		{
			get { return this.pinPresent; }
			set
			{
				this.pinPresent = value;
				this.Invalidate();
			}
		}

		public BowlingPinControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Toggles on the press, so a quick second click on a pin is not lost to a double-click.
		/// </summary>
		private void BowlingPinControl_MouseDown(object sender, MouseEventArgs e)
		{
			this.PinPresent = !this.PinPresent;
		}

		private void BowlingPinControl_Paint(object sender, PaintEventArgs e)
		{
			var bounds = new Rectangle(1, 1, this.Width - 3, this.Height - 3);
			var color = this.PinPresent ? Color.Black : Color.Gray;
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			if (this.PinPresent)
			{
				e.Graphics.FillEllipse(Brushes.White, bounds);
			}
			using (var pen = new Pen(color, this.PinPresent ? 2 : 1))
			{
				e.Graphics.DrawEllipse(pen, bounds);
			}
			TextRenderer.DrawText(e.Graphics, (this.Index + 1).ToString(), this.Font, bounds, color, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// BowlingPinControl
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.Cursor = Cursors.Hand;
			this.DoubleBuffered = true;
			this.Name = "BowlingPinControl";
			this.Size = new Size(32, 32);
			this.MouseDown += new MouseEventHandler(this.BowlingPinControl_MouseDown);
			this.Paint += new PaintEventHandler(this.BowlingPinControl_Paint);
			this.ResumeLayout(false);
		}
	}
}
