using System;
using System.Windows.Forms;

namespace ObvoVan
{
	/// <summary>
	/// The program's message boxes, owned by the form that shows them.
	/// </summary>
	public class TBMessage
	{
		public static void Info(Form owner, string text)
		{
			MessageBox.Show(owner, text, "ObvoVan", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public static void Warn(Form owner, string text)
		{
			MessageBox.Show(owner, text, "ObvoVan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
	}
}
