/*
 * Overwrites the markup XML file beside the executable with one break-point element per markup
 * entry, writing its value and percent as attributes.
 */
using System;
using System.Collections;
using System.IO;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
	/// <summary>
	/// Summary description for MarkupWriter.
	/// </summary>
	public class MarkupWriter
	{
		public MarkupWriter()
		{
		}
		
		public static bool Write( IList markups )
		{
			FileInfo file = new FileInfo( DirInfo.GetExePath() + "resources\\markup\\markup.xml" );
			
			StreamWriter writer = file.CreateText();
			writer.WriteLine("<markup>" );
			
			foreach( MarkupDto dto in markups )
			{
				// Entries whose value is blank or only whitespace are skipped, so they produce no
				// break-point.
				if ( !dto.Value.Trim().Equals("") )
				{
					writer.WriteLine("<break-point value=\"" + dto.Value + "\" " +
						"percent=\"" + dto.Percent + "\" />" );
				}
			}
			
			writer.WriteLine("</markup>" );
			
			writer.Close();
			
			return true;
		}
		
	}
}
