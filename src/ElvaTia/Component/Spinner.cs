using System;
using System.Windows.Forms;

namespace ElvaTia.Component
{
	/// <summary>
	/// Shows a progress bar and runs it once from start to end while work is under way.
	/// </summary>
	public class Spinner
	{
		public static void Spin(ProgressBar bar)
		{
			bar.Visible = true;
			for(int i = bar.Minimum; i <= bar.Maximum; i++)
			{
				bar.Value = i;
				bar.Refresh();
			}
		}
	}
}
