using System;
using System.Windows.Forms;
using ObvoVan.Utils;

namespace ObvoVan
{
	/// <summary>
	/// Starts the program: the trial check first, then the main window.
	/// </summary>
	public class Program
	{
		[STAThread]
		public static void Main()
		{
			if(!Reg.IsValid())
			{
				MessageBox.Show("The trial period has ended.", "ObvoVan");
				return;
			}
			Application.Run(new MainForm());
		}
	}
}
