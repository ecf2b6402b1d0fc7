/*
 * Draws a horizontal strip with two draggable handle buttons and a panel filling the space between
 * them. Dragging a handle with the left button moves it by the pointer's offset within the handle.
 * The move is clamped to the control's edges and keeps the handle at least 16 pixels from the
 * other one, after which the panel is resized to fit. Dragging on the panel raises VerticalMove
 * instead, and PanelFoc tracks whether the pointer is over the panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SpinController
{
	public class BowlingGateControl : UserControl
	{
		private const int MIN_DISTANCE = 16;

		private IContainer components;
		public Button buttonL;
		public Button buttonR;
		public Panel panel1;

		public event MouseEventHandler VerticalMove;

		public bool PanelFoc { get; set; }

		public BowlingGateControl()
		{
			InitializeComponent();
		}

		public void ResizePanel()
		{
			// The panel starts 16 pixels right of the left handle and ends at the right handle.
			// With handles at 0 and 249 it is 233 wide at x = 16, matching the initial layout.
			this.panel1.Size = new Size((this.buttonR.Location.X - this.buttonL.Location.X) - MIN_DISTANCE, this.panel1.Size.Height);
			this.panel1.Location = new Point(this.buttonL.Location.X + MIN_DISTANCE, this.panel1.Location.Y);
		}

		#region Event Handlers

		private void buttonR_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				OffsetR(e.X);
			}
		}

		private void OffsetR(int dx)
		{
			// e.X is relative to the handle, so adding it moves the handle's left edge under the
			// pointer. Past the right edge the handle snaps to Width - 2 - its width, which is 247
			// for the initial 265-wide control.
			if (this.buttonR.Location.X + dx > this.Width - this.buttonR.Width)
			{
				this.buttonR.Location = new Point(this.Width - 2 - this.buttonR.Width, this.buttonR.Location.Y);
			}
			else if ((this.buttonR.Location.X + dx) - MIN_DISTANCE > this.buttonL.Location.X)
			{
				this.buttonR.Location += new Size(dx, 0);
			}
			else
			{
				// When the move would come too close to the left handle, the right handle is
				// placed exactly 16 pixels to its right.
				this.buttonR.Location = this.buttonL.Location + new Size(MIN_DISTANCE, 0);
			}
			ResizePanel();
		}

		private void OffsetL(int dx)
		{
			if (this.buttonL.Location.X + dx < 0)
			{
				// Clamped at the control's left edge.
				this.buttonL.Location = new Point(0, this.buttonR.Location.Y);
			}
			else if ((this.buttonL.Location.X + dx) + MIN_DISTANCE < this.buttonR.Location.X)
			{
				this.buttonL.Location += new Size(dx, 0);
			}
			else
			{
				// Keeps the left handle 16 pixels to the left of the right handle.
				this.buttonL.Location = this.buttonR.Location - new Size(MIN_DISTANCE, 0);
			}
			ResizePanel();
		}

		private void buttonL_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				this.OffsetL(e.X);
			}
		}

		private void panel1_MouseEnter(object sender, EventArgs e)
		{
			this.PanelFoc = true;
		}

		private void panel1_MouseLeave(object sender, EventArgs e)
		{
			this.PanelFoc = false;
		}

		private void panel1_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Forwards the panel's own mouse arguments, so the coordinates are relative to the
				// panel rather than the control.
				this.VerticalMove?.Invoke(this, e);
			}
		}

		#endregion

		#region Code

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
			this.buttonL = new Button();
			this.buttonR = new Button();
			this.panel1 = new Panel();
			this.SuspendLayout();
			// 
			// buttonL
			// 
			this.buttonL.BackColor = Color.FromArgb(140, 110, 80);
			this.buttonL.Cursor = Cursors.Arrow;
			this.buttonL.FlatStyle = FlatStyle.Flat;
			this.buttonL.Location = new Point(0, 0);
			this.buttonL.Name = "buttonL";
			this.buttonL.Size = new Size(16, 15);
			this.buttonL.TabIndex = 0;
			this.buttonL.UseVisualStyleBackColor = false;
			this.buttonL.MouseMove += this.buttonL_MouseMove;
			// 
			// buttonR
			// 
			this.buttonR.BackColor = Color.FromArgb(140, 110, 80);
			this.buttonR.Cursor = Cursors.Arrow;
			this.buttonR.FlatStyle = FlatStyle.Flat;
			this.buttonR.Location = new Point(249, 0);
			this.buttonR.Name = "buttonR";
			this.buttonR.Size = new Size(16, 15);
			this.buttonR.TabIndex = 1;
			this.buttonR.UseVisualStyleBackColor = false;
			this.buttonR.MouseMove += this.buttonR_MouseMove;
			// 
			// panel1
			// 
			this.panel1.BackColor = Color.FromArgb(160, 180, 170);
			this.panel1.BorderStyle = BorderStyle.FixedSingle;
			this.panel1.Location = new Point(16, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(233, 15);
			this.panel1.TabIndex = 2;
			this.panel1.MouseEnter += this.panel1_MouseEnter;
			this.panel1.MouseLeave += this.panel1_MouseLeave;
			this.panel1.MouseMove += this.panel1_MouseMove;
			// 
			// BowlingGateControl
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = SystemColors.Control;
			this.BorderStyle = BorderStyle.FixedSingle;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.buttonR);
			this.Controls.Add(this.buttonL);
			this.Name = "BowlingGateControl";
			this.Size = new Size(265, 15);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
