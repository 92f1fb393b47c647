namespace ElvaTia.IO{

using System;
using System.Collections;

/// <summary>
/// Reads the category names as CategoriesWriter writes them: &lt;category id="..."/&gt;.
/// </summary>
public class CategoriesParser
{
	public static String dir = ObvoVan.IO.DirInfo.GetExePath();
	public CategoriesParser()
	{
	}
	/// <summary>
	/// The names in file order, from a file under the executable directory.
	/// </summary>
	public static IList Parse(String filename){
		return ObvoVan.IO.ThreadColorParser.ParseIds(dir + filename, "category");
	}
}
}
