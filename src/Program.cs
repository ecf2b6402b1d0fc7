/*
 * Starts the editor window, and opens the file named by the first argument when one is given.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SpinController
{
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run((args?.Length > 0) && !String.IsNullOrWhiteSpace(args[0]) ? GetForm(args[0]) : new MainForm());
		}

		private static MainForm GetForm(string file)
		{
			try
			{
				using (var stream = File.OpenRead(file))
				{
					// The constructor reads every stage before returning, so the stream can be
					// closed once the object is built.
					return new MainForm(new BowlingChallenge(stream));
				}
			}
			catch
			{
				// Any load failure, from a missing file to a rejected header, opens an empty
				// window instead.
				return new MainForm();
			}
		}
	}
}
