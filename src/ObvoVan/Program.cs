using System;
using System.Windows.Forms;
using ObvoVan.IO;
using ObvoVan.Utils;

namespace ObvoVan
{
	/// <summary>
	/// Starts the program: the trial check first, then the data files, then the main window.
	/// </summary>
	public class Program
	{
		private delegate void Loader();

		[STAThread]
		public static void Main()
		{
			if(!Reg.IsValid())
			{
				MessageBox.Show("The trial period has ended.", "ObvoVan");
				return;
			}
			string failed = LoadCaches();
			if(failed.Length > 0)
			{
				MessageBox.Show("These data could not be loaded:\n" + failed, "ObvoVan");
			}
			Application.Run(new MainForm());
		}

		/// <summary>
		/// Loads every cache from the files beside the exe, categories before catalogs and
		/// catalogs before favorites, as their parsers look them up. A cache that fails is
		/// named in the returned text, one a line, and the others still load.
		/// </summary>
		private static string LoadCaches()
		{
			Loader[] loaders = {
				new Loader(CompanyCache.Cache),
				new Loader(CategoryCache.Cache),
				new Loader(CatalogCache.Cache),
				new Loader(FavoritesCache.Cache),
				new Loader(CustomerCache.Cache),
				new Loader(InvoiceDetailCache.Cache),
				new Loader(MatrixCache.Cache),
				new Loader(EmbMatrixCache.Cache),
				new Loader(MarkupCache.Cache),
				new Loader(SpecialCache.Cache),
				new Loader(OtherCache.Cache),
				new Loader(PrintDetailsCache.Cache),
				new Loader(EmbDetailsCache.Cache),
				new Loader(InventoryControlCache.Cache),
				new Loader(PoControlCache.Cache),
				new Loader(NetworkCache.Cache),
				new Loader(ActivityCache.Cache),
				new Loader(TodoCache.Cache),
				new Loader(ElvaTia.IO.DBCache.Cache)
			};
			string failed = "";
			foreach(Loader load in loaders)
			{
				try
				{
					load();
				}
				catch(Exception e)
				{
					failed += load.Method.DeclaringType.Name + ": " + e.Message + "\n";
				}
			}
			return failed;
		}
	}
}
