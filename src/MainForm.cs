/*
 * Shows one BowlingChallenge in a property grid. Open replaces it with one parsed from a file, and
 * Save writes it out. The grid's SelectedObject is the only holder of the current challenge, so
 * both handlers go through it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SpinController
{
	/// <summary>
	/// Main window: a property grid over the open BowlingChallenge, with File Open… and Save….
	/// </summary>
	public class MainForm : Form
	{
		private IContainer components = null;
		private MenuStrip menuStrip;
		private ToolStripMenuItem fileMenuItem;
		private ToolStripMenuItem openMenuItem;
		private ToolStripMenuItem saveMenuItem;
		private PropertyGrid propertyGrid;
		private OpenFileDialog openFileDialog;
		private SaveFileDialog saveFileDialog;

		/// <summary>
		/// With no file given, a blank challenge is shown.
		/// </summary>
		public MainForm() : this(new BowlingChallenge())
		{
		}

		public MainForm(BowlingChallenge challenge)
		{
			InitializeComponent();
			this.propertyGrid.SelectedObject = challenge;
		}

		private void openMenuItem_Click(object sender, EventArgs e)
		{
			if (this.openFileDialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			// A file the parser rejects leaves the current challenge shown.
			try
			{
				using (var stream = this.openFileDialog.OpenFile())
				{
					this.propertyGrid.SelectedObject = new BowlingChallenge(stream);
				}
			}
			catch (Exception ex)
			{
				// Only the exception's message is shown, in a dialog owned by this form and titled
				// with its caption.
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void saveMenuItem_Click(object sender, EventArgs e)
		{
			if (this.saveFileDialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			// SaveFileDialog.OpenFile creates or truncates the chosen file, and the using block
			// closes it once Write returns.
			using (var stream = this.saveFileDialog.OpenFile())
			{
				((BowlingChallenge)this.propertyGrid.SelectedObject).Write(stream);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The grid is added before the menu strip, so in docking order the menu takes its row at
		/// the top and the filled grid gets the rest.
		/// </summary>
		private void InitializeComponent()
		{
			this.menuStrip = new MenuStrip();
			this.fileMenuItem = new ToolStripMenuItem();
			this.openMenuItem = new ToolStripMenuItem();
			this.saveMenuItem = new ToolStripMenuItem();
			this.propertyGrid = new PropertyGrid();
			this.openFileDialog = new OpenFileDialog();
			this.saveFileDialog = new SaveFileDialog();
			this.menuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip
			// 
			this.menuStrip.Items.AddRange(new ToolStripItem[] { this.fileMenuItem });
			this.menuStrip.Location = new Point(0, 0);
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.Size = new Size(484, 24);
			this.menuStrip.TabIndex = 1;
			// 
			// fileMenuItem
			// 
			this.fileMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.openMenuItem, this.saveMenuItem });
			this.fileMenuItem.Name = "fileMenuItem";
			this.fileMenuItem.Text = "&File";
			// 
			// openMenuItem
			// 
			this.openMenuItem.Name = "openMenuItem";
			this.openMenuItem.Text = "&Open…";
			this.openMenuItem.Click += new EventHandler(this.openMenuItem_Click);
			// 
			// saveMenuItem
			// 
			this.saveMenuItem.Name = "saveMenuItem";
			this.saveMenuItem.Text = "&Save…";
			this.saveMenuItem.Click += new EventHandler(this.saveMenuItem_Click);
			// 
			// propertyGrid
			// 
			this.propertyGrid.Dock = DockStyle.Fill;
			this.propertyGrid.Location = new Point(0, 24);
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.Size = new Size(484, 437);
			this.propertyGrid.TabIndex = 0;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(484, 461);
			this.Controls.Add(this.propertyGrid);
			this.Controls.Add(this.menuStrip);
			this.MainMenuStrip = this.menuStrip;
			this.Name = "MainForm";
			this.Text = "SpinController";
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
