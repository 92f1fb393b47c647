/*
 * Holds the dialog filter strings and the folder paths the program builds around its install
 * folder. Paths are made by appending relative folders to GetExePath. Each customer gets
 * records\customer\<name> with art, invoices and quotes subfolders, and the path getters fall back
 * to shared records folders when that customer folder is absent. Names are checked against
 * invalidChars before any folder is created.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace ObvoVan.IO
{
	public class DirInfo
	{
		/* Filter */
        private const string FILTER = @"Image Files (JPEG,GIF,BMP,PNG,TIF)|*.jpg;*.jpeg;*.gif;*.bmp;*.png;*.tif;*.tiff|" 
			+ @"JPEG Files(*.jpg;*.jpeg)|*.jpg;*.jpeg|"
			+ @"GIF Files(*.gif)|*.gif|"
			+ @"BMP Files(*.bmp)|*.bmp|"
			+ @"PNG Files(*.png)|*.png|"
			+ @"TIF Files(*.tif;*.tiff)|*.tif;*.tiff";
		
		/// <summary>
		/// Each filter uses the FileDialog format of label|patterns pairs, with patterns split by
		/// semicolons. The first pair of the image filters lists every type as a combined entry.
		/// </summary>
		private const string COMP_FILTER = @"Image Files (JPEG,GIF,BMP)|*.jpg;*.jpeg;*.gif;*.bmp|" 
			+ @"JPEG Files(*.jpg;*.jpeg)|*.jpg;*.jpeg|"
			+ @"GIF Files(*.gif)|*.gif|"
			+ @"BMP Files(*.bmp)|*.bmp";
		
		private const string OBVOVAN_FILTER = @"ObvoVan Network File (OBVOVAN)|*.obvovan";
		   

		/* Filter */
        private const string PSD_FILTER = @"Image Files (JPEG,GIF,BMP,PNG,TIF)|*.jpg;*.jpeg;*.gif;*.bmp;*.png;*.tif;*.tiff;|" 
			+ @"JPEG Files(*.jpg;*.jpeg)|*.jpg;*.jpeg|"
			+ @"GIF Files(*.gif)|*.gif|"
			+ @"BMP Files(*.bmp)|*.bmp|"
			+ @"PNG Files(*.png)|*.png|"
			+ @"TIF Files(*.tif;*.tiff)|*.tif;*.tiff";

		/// <summary>
		/// Includes both path separators, so a name that passes is a single folder name rather than
		/// a nested path.
		/// </summary>
		public static char[] invalidChars = {'<', '>', '?', '*', '|', ':', '"', '/', '\\'};		
		
		public DirInfo()
		{
		}

		/* Getters */
		public static string GetFilter()
		{
			return FILTER;
		}

		/* Getters */
		public static string GetPSDFilter()
		{
			return PSD_FILTER;
		}

		public static string GetCompanyFilter()
		{
			return COMP_FILTER;
		}

		public static string GetObvoVanFilter()
		{
			return OBVOVAN_FILTER;
		}

		public static string GetExePath()
		{
			// For example, C:\app\prog.exe gives C:\app\, and callers rely on that trailing
			// backslash when they append relative folders.
			string appPath  = Application.ExecutablePath;
			// Remove file name
			appPath = appPath.Substring(0,appPath.Length - Path.GetFileName(appPath).Length); 
			return appPath;
		}
		 
		/// <summary>
		/// Returns false when the name has an invalid character or when any directory creation
		/// throws. An existing customer folder counts as success and is left as is, with no
		/// subfolders added.
		/// </summary>
		public static bool CreateCustDir(string customer)
		{
			if(!IsValidPath(customer))
			{
				return false;
			}			
			
			try 
			{
				if(!Directory.Exists(GetExePath() + @"records\customer\" + customer))
				{
					Directory.CreateDirectory(GetExePath() + @"records\customer\" +  customer);
			
					// art sub dir
					Directory.CreateDirectory(GetExePath() + @"records\customer\" +  customer + @"\art");
			
					// invoices sub dir
					Directory.CreateDirectory(GetExePath() + @"records\customer\" +  customer + @"\invoices");
			
					// quotes sub dir
					Directory.CreateDirectory(GetExePath() + @"records\customer\" +  customer + @"\quotes");
				}
			} 
			catch (Exception) 
			{
				return false;	
			}
			return true;
		}
		
		public static bool IsValidPath(string path)
		{
			for(int i = 0; i < path.Length; i++) 
			{
				char c = path[i];
				for (int j = 0; j < invalidChars.Length; j++) 
				{
					char sc = invalidChars[j];
					if (c == sc) 
					{
						return false;
					}
				}
			}
			return true;
		}
		
		public static bool IsValidChar(char sc)
		{
			for (int j = 0; j < invalidChars.Length; j++) 
			{
				char c = invalidChars[j];
				if (sc == c) 
				{
					return false;
				}
			}
			return true;
		}
		
		/// <summary>
		/// The result is relative to the executable folder, and the quote and art getters below
		/// follow the same fallback rule.
		/// </summary>
		public static string GetCustomerInvoicePath(string customer)
		{
			string custPath = @"records\customer\" + customer + @"\invoices";
			if(Directory.Exists(GetExePath() + custPath))
			{
				return custPath;
			}
			else
			{
				return @"records\invoices";
			}
		}
		
		public static string GetCustomerQuotePath(string customer)
		{
			string custPath = @"records\customer\" + customer + @"\quotes";
			if(Directory.Exists(GetExePath() + custPath))
			{
				return custPath;
			}
			else
			{	
				return @"records\quotes";
			}
		}
		
		public static string GetCustomerArtPath(string customer)
		{
			string custPath = @"records\customer\" + customer + @"\art";
			if(Directory.Exists(GetExePath() + custPath))
			{
				return custPath;
			}
			else
			{	
				return @"records\art";
			}
		}

	}
}
