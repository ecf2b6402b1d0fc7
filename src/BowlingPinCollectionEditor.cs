/*
 * Lets a property grid edit a BowlingPinCollection. It drops down a BowlingPinEditorControl built
 * from the current value, then copies each pin's state into a new collection once the drop-down
 * closes.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace SpinController
{
	/// <summary>
	/// Property-grid editor that edits a BowlingPinCollection in a drop-down BowlingPinEditorControl.
	/// </summary>
	public class BowlingPinCollectionEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(
			ITypeDescriptorContext context,
			IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

			using (BowlingPinEditorControl control = new BowlingPinEditorControl((BowlingPinCollection)value))
			{
				// DropDownControl returns only when the drop-down closes, and the pins are read
				// inside the using block, before the control is disposed.
				edSvc.DropDownControl(control);
				var pins = new BowlingPinCollection();
				for (var i = 0; i < BowlingPinCollection.MAX_PINS; i++)
				{
					pins[i] = control[i].PinPresent;
				}
				return pins;
			}
		}
	}
}
