/*
 * Reads tax rates from an XML file into a list of TaxDto, taking each element's code, val and
 * default attributes once a rate element has appeared.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO.Compression;
using System.Xml;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
	/// <summary>
	/// Summary description for TaxParser.
	/// </summary>
	public class TaxParser
	{
		public TaxParser()
		{
		}
		
		public static IList Parse( string filename ) 
		{
			XmlTextReader reader = null;
			
			IList taxes = new ArrayList();
			
			try
			{
				reader = new XmlTextReader( filename );
				// A null resolver keeps the reader from loading external resources.
				reader.XmlResolver = null;
				reader.WhitespaceHandling = WhitespaceHandling.None;
				reader.MoveToContent();
				
				// Set by the first rate element and never cleared, so every later element,
				// whatever its name, also yields a TaxDto.
				bool start = false;
				while( reader.Read() )
				{
					switch( reader.NodeType )
					{
						case XmlNodeType.Element:
						{
							if( reader.Name.Equals( "rate" ) )
							{
								start = true;
							}
							
							string code = null;
							// Missing attributes leave code null, val 0 and isDefault false.
							double val = 0;
							bool isDefault = false;

							while( reader.MoveToNextAttribute() )
							{
								if( reader.Name.Equals( "code" ) )
								{
									code = reader.Value.Trim();
								}

								if( reader.Name.Equals( "val" ) )
								{
									// A non-numeric val makes Double.Parse throw; the finally
									// block still closes the reader.
									val = Double.Parse( reader.Value.Trim() );
								}
								
								if( reader.Name.Equals( "default" ) )
								{
									string tempDefault = reader.Value.Trim();
									// Only the exact text True, after trimming, marks a rate as
									// default; true or 1 do not.
									if( tempDefault != null && tempDefault.Trim().Equals( "True" ) )
										isDefault = true;
								}
							}
							
							if( start )
							{
								TaxDto dto = new TaxDto();
								dto.Code = code;
								dto.Val = val;
								dto.IsDefault = isDefault;
								taxes.Add( dto );
							}

							break;
						}	
					}
				}
			}
			finally
			{
				if( reader != null ) reader.Close();
			}
			
			return taxes;
		}
	}
}
