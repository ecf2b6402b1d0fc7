/*
 * Lays out ten pin controls in a triangle, with pin 1 alone at the bottom and pins 7 to 10 in the
 * top row. Each pin's PinPresent flag is copied from a BowlingPinCollection on construction. The
 * indexer gives zero-based access to the pins.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SpinController
{
	public class BowlingPinEditorControl : UserControl
	{
		private System.ComponentModel.IContainer components = null;
		private BowlingPinControl bpc7;
		private BowlingPinControl bpc8;
		private BowlingPinControl bpc9;
		private BowlingPinControl bpc10;
		private BowlingPinControl bpc4;
		private BowlingPinControl bpc5;
		private BowlingPinControl bpc6;
		private BowlingPinControl bpc2;
		private BowlingPinControl bpc3;
		private BowlingPinControl bpc1;

		public BowlingPinControl this[int index]
		{
			get
			{
				// Index 0 maps to bpc1 and index 9 to bpc10; any other index throws.
				switch (index)
				{
					case 0:
						return bpc1;
					case 1:
						return bpc2;
					case 2:
						return bpc3;
					case 3:
						return bpc4;
					case 4:
						return bpc5;
					case 5:
						return bpc6;
					case 6:
						return bpc7;
					case 7:
						return bpc8;
					case 8:
						return bpc9;
					case 9:
						return bpc10;
					default:
						throw new System.ArgumentOutOfRangeException();
				}
			}
		}

		public BowlingPinEditorControl(BowlingPinCollection pins)
		{
			InitializeComponent();
			// Every i below MAX_PINS must fall in 0..9, or the indexer throws.
			for (int i = 0; i < BowlingPinCollection.MAX_PINS; i++)
			{
				this[i].PinPresent = pins[i];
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
			this.bpc6 = new BowlingPinControl();
			this.bpc1 = new BowlingPinControl();
			this.bpc5 = new BowlingPinControl();
			this.bpc4 = new BowlingPinControl();
			this.bpc10 = new BowlingPinControl();
			this.bpc3 = new BowlingPinControl();
			this.bpc9 = new BowlingPinControl();
			this.bpc2 = new BowlingPinControl();
			this.bpc8 = new BowlingPinControl();
			this.bpc7 = new BowlingPinControl();
			this.SuspendLayout();
			// 
			// bpc6
			// 
			this.bpc6.Index = 5;
			this.bpc6.Location = new Point(98, 41);
			this.bpc6.Name = "bpc6";
			this.bpc6.PinPresent = false;
			this.bpc6.Size = new Size(32, 32);
			this.bpc6.TabIndex = 5;
			// 
			// bpc1
			// 
			this.bpc1.Index = 0;
			this.bpc1.Location = new Point(60, 117);
			this.bpc1.Name = "bpc1";
			this.bpc1.PinPresent = false;
			this.bpc1.Size = new Size(32, 32);
			this.bpc1.TabIndex = 0;
			// 
			// bpc5
			// 
			this.bpc5.Index = 4;
			this.bpc5.Location = new Point(60, 41);
			this.bpc5.Name = "bpc5";
			this.bpc5.PinPresent = false;
			this.bpc5.Size = new Size(32, 32);
			this.bpc5.TabIndex = 4;
			// 
			// bpc4
			// 
			this.bpc4.Index = 3;
			this.bpc4.Location = new Point(22, 41);
			this.bpc4.Name = "bpc4";
			this.bpc4.PinPresent = false;
			this.bpc4.Size = new Size(32, 32);
			this.bpc4.TabIndex = 3;
			// 
			// bpc10
			// 
			this.bpc10.Index = 9;
			this.bpc10.Location = new Point(117, 3);
			this.bpc10.Name = "bpc10";
			this.bpc10.PinPresent = false;
			this.bpc10.Size = new Size(32, 32);
			this.bpc10.TabIndex = 9;
			// 
			// bpc3
			// 
			this.bpc3.Index = 2;
			this.bpc3.Location = new Point(79, 79);
			this.bpc3.Name = "bpc3";
			this.bpc3.PinPresent = false;
			this.bpc3.Size = new Size(32, 32);
			this.bpc3.TabIndex = 2;
			// 
			// bpc9
			// 
			this.bpc9.Index = 8;
			this.bpc9.Location = new Point(79, 3);
			this.bpc9.Name = "bpc9";
			this.bpc9.PinPresent = false;
			this.bpc9.Size = new Size(32, 32);
			this.bpc9.TabIndex = 8;
			// 
			// bpc2
			// 
			this.bpc2.Index = 1;
			this.bpc2.Location = new Point(41, 79);
			this.bpc2.Name = "bpc2";
			this.bpc2.PinPresent = false;
			this.bpc2.Size = new Size(32, 32);
			this.bpc2.TabIndex = 1;
			// 
			// bpc8
			// 
			this.bpc8.Index = 7;
			this.bpc8.Location = new Point(41, 3);
			this.bpc8.Name = "bpc8";
			this.bpc8.PinPresent = false;
			this.bpc8.Size = new Size(32, 32);
			this.bpc8.TabIndex = 7;
			// 
			// bpc7
			// 
			this.bpc7.Index = 6;
			this.bpc7.Location = new Point(3, 3);
			this.bpc7.Name = "bpc7";
			this.bpc7.PinPresent = false;
			this.bpc7.Size = new Size(32, 32);
			this.bpc7.TabIndex = 6;
			// 
			// BowlingPinEditorControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.bpc6);
			this.Controls.Add(this.bpc1);
			this.Controls.Add(this.bpc5);
			this.Controls.Add(this.bpc4);
			this.Controls.Add(this.bpc10);
			this.Controls.Add(this.bpc3);
			this.Controls.Add(this.bpc9);
			this.Controls.Add(this.bpc2);
			this.Controls.Add(this.bpc8);
			this.Controls.Add(this.bpc7);
			this.MaximumSize = new Size(152, 152);
			this.MinimumSize = new Size(152, 152);
			this.Name = "BowlingPinEditorControl";
			this.Size = new Size(152, 152);
			this.ResumeLayout(false);
		}
	}
}
