/*
 * Lets a property grid edit a BowlingGate value through a modal dialog. EditValue builds a
 * BowlingGateEditorForm from the current gate, shows it through the grid's editor service, and
 * returns the form's gate only if OK was pressed; otherwise it returns the original value. In the
 * form, the checkbox enables or disables the gate editor control, and the control's background
 * darkens while it is disabled. With the checkbox unchecked, the result is a gate built from four
 * zeros, whatever the control shows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace SpinController
{
	public class BowlingGateEditor : UITypeEditor
	{
		public override bool GetPaintValueSupported(
			ITypeDescriptorContext context)
		{
			return false;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(
			ITypeDescriptorContext context,
			IServiceProvider provider, object value)
		{
			// The check is an exact type match, so a value of any other type, including a
			// subclass, is handed back unedited.
			if (value.GetType() != typeof(BowlingGate))
			{ return value; }
			IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

			using (BowlingGateEditorForm form = new BowlingGateEditorForm((BowlingGate)value))
			{
				edSvc.ShowDialog(form);
				// Only OK sets isOK, so Cancel or closing the window keeps the original value.
				return form.isOK ? form.GetGate() : value;
			}
		}
	}

	public class BowlingGateEditorForm : Form
	{
		public bool isOK = false;

		private IContainer components = null;
		private BowlingGateEditorControl bgec;
		private CheckBox spawnGateCB;
		private Button cancelB;
		private Button okB;

		public BowlingGateEditorForm(BowlingGate gate)
		{
			InitializeComponent();
			if (gate.IsEnabled())
			{
				bgec.Gate = gate;
			}
			else
			{
				// Unchecking raises CheckedChanged, which disables bgec and, through
				// EnabledChanged, darkens it; bgec keeps its default gate position.
				spawnGateCB.Checked = false;
			}
		}

		public BowlingGate GetGate()
		{
			if (!spawnGateCB.Checked)
			{
				return new BowlingGate(0, 0, 0, 0);
			}
			return bgec.Gate;
		}

		private void SpawnGateCB_CheckedChanged(object sender, EventArgs e)
		{
			bgec.Enabled = spawnGateCB.Checked;
		}

		private void bgec_EnabledChanged(object sender, EventArgs e)
		{
			bgec.BackColor = bgec.Enabled ? Color.FromKnownColor(KnownColor.Control) : Color.FromKnownColor(KnownColor.ControlDark);
		}

		private void cancelB_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void OkB_Click(object sender, EventArgs e)
		{
			isOK = true;
			Close();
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
			this.spawnGateCB = new CheckBox();
			this.cancelB = new Button();
			this.okB = new Button();
			this.bgec = new BowlingGateEditorControl();
			this.SuspendLayout();
			// 
			// spawnGateCB
			// 
			this.spawnGateCB.AutoSize = true;
			this.spawnGateCB.Checked = true;
			this.spawnGateCB.CheckState = CheckState.Checked;
			this.spawnGateCB.Location = new Point(12, 12);
			this.spawnGateCB.Name = "spawnGateCB";
			this.spawnGateCB.Size = new Size(85, 17);
			this.spawnGateCB.TabIndex = 1;
			this.spawnGateCB.Text = "Enable Gate";
			this.spawnGateCB.UseVisualStyleBackColor = true;
			this.spawnGateCB.CheckedChanged += new EventHandler(this.SpawnGateCB_CheckedChanged);
			// 
			// cancelB
			// 
			this.cancelB.Location = new Point(301, 287);
			this.cancelB.Name = "cancelB";
			this.cancelB.Size = new Size(75, 25);
			this.cancelB.TabIndex = 2;
			this.cancelB.Text = "Cancel";
			this.cancelB.UseVisualStyleBackColor = true;
			this.cancelB.Click += new EventHandler(this.cancelB_Click);
			// 
			// okB
			// 
			this.okB.Location = new Point(220, 287);
			this.okB.Name = "okB";
			this.okB.Size = new Size(75, 25);
			this.okB.TabIndex = 2;
			this.okB.Text = "OK";
			this.okB.UseVisualStyleBackColor = true;
			this.okB.Click += new EventHandler(this.OkB_Click);
			// 
			// bgec
			// 
			this.bgec.BackColor = SystemColors.Control;
			this.bgec.BorderStyle = BorderStyle.FixedSingle;
			this.bgec.Location = new Point(107, 12);
			this.bgec.MaximumSize = new Size(269, 269);
			this.bgec.MinimumSize = new Size(269, 269);
			this.bgec.Name = "bgec";
			this.bgec.Size = new Size(269, 269);
			this.bgec.TabIndex = 0;
			this.bgec.EnabledChanged += new EventHandler(this.bgec_EnabledChanged);
			// 
			// BowlingGateEditorForm
			// 
			this.AcceptButton = this.okB;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(388, 324);
			this.Controls.Add(this.okB);
			this.Controls.Add(this.cancelB);
			this.Controls.Add(this.spawnGateCB);
			this.Controls.Add(this.bgec);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MaximumSize = new Size(404, 363);
			this.MinimizeBox = false;
			this.MinimumSize = new Size(404, 363);
			this.Name = "BowlingGateEditorForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Edit Gate";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
