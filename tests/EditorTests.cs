using System;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Xunit;

namespace SpinController.Tests
{
	/// <summary>
	/// The property grid's editors, driven as the grid drives them.
	/// </summary>
	public class EditorTests
	{
		/// <summary>
		/// Stands in for the grid: presses the given pins of the control it drops down.
		/// </summary>
		private class PinPressingService : IServiceProvider, IWindowsFormsEditorService
		{
			private readonly int[] pressed;

			public PinPressingService(params int[] pressed)
			{
				this.pressed = pressed;
			}

			public object GetService(Type serviceType)
			{
				return serviceType == typeof(IWindowsFormsEditorService) ? this : null;
			}

			public void DropDownControl(Control control)
			{
				// OnMouseDown is protected on Control, so it is reached by reflection, and
				// invoking it raises MouseDown as a real press would.
				var onMouseDown = typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
				foreach (var index in this.pressed)
				{
					onMouseDown.Invoke(((BowlingPinEditorControl)control)[index], new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
				}
			}

			public void CloseDropDown()
			{
			}

			public DialogResult ShowDialog(Form dialog)
			{
				throw new NotSupportedException();
			}
		}

		[Fact]
		public void PinEditorReturnsThePinsAsClicked()
		{
			var pins = new BowlingPinCollection { [0] = true, [2] = true };
			// Starting from pins 1 and 3, pressing index 2 clears pin 3 and index 9 sets pin 10,
			// while the two presses of index 4 cancel out, which leaves pins 1 and 10.
			var edited = new BowlingPinCollectionEditor().EditValue(null, new PinPressingService(2, 9, 4, 4), pins);
			Assert.Equal("1-10", edited.ToString());
		}

		[Fact]
		public void GateEditorControlGivesBackTheGateItShows()
		{
			using (var control = new BowlingGateEditorControl())
			{
				control.Gate = new BowlingGate(1.06f, 7f, -2.12f, 90f);
				var gate = control.Gate;
				// The size and positions are compared to three decimal places, and the second
				// value is compared exactly.
				Assert.Equal(1.06, gate.XSize, 3);
				Assert.Equal(7.0, gate.Unused);
				Assert.Equal(-2.12, gate.XPos, 3);
				Assert.Equal(90.0, gate.ZPos, 3);
			}
		}
	}
}
