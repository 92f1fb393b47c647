using System;
using System.Windows.Forms;

namespace ElvaTia.ChildForm
{
	/// <summary>
	/// The program's message boxes (Info, Warn), and a Yes/No/Cancel question.
	/// </summary>
	public class SBMessage : ObvoVan.TBMessage
	{
		public static DialogResult Question(Form owner, string text)
		{
			return MessageBox.Show(owner, text, "ObvoVan", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
		}
	}
}
