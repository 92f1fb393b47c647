namespace ElvaTia.IO{

using System;
using System.Collections;
using ElvaTia.Bean;
using ObvoVan.Dto;

/// <summary>
/// Reads the markup bands in the form of the garment part's markup file:
/// &lt;markup&gt;&lt;break-point value="10" percent="15"/&gt;&lt;/markup&gt;.
/// </summary>
public class MarkupParser
{
	public static String dir = ObvoVan.IO.DirInfo.GetExePath();
	public MarkupParser()
	{
	}
	/// <summary>
	/// Maps each band start (the value text) to its MarkupBean, from a file under the
	/// executable directory.
	/// </summary>
	public static Hashtable Parse(String filename){
		Hashtable beans = new Hashtable();
		foreach(MarkupDto dto in ObvoVan.IO.MarkupParser.Parse(dir + filename).Values){
			beans[dto.Value] = new MarkupBean(dto.Value, dto.Percent);
		}
		return beans;
	}
}
}
