/*
 * Reads a price matrix XML file into a list of PrintDetailDto. As a side effect, it stores a
 * MatrixDetailDto in a static field that GetMatrixDetails returns afterwards. Parse must be called
 * before GetMatrixDetails. That field holds the result of the most recent Parse and is shared by
 * all callers.
 */
using System;
using System.Collections;
using System.Xml;
using ObvoVan.Dto;
namespace ObvoVan.IO
{
	public class MatrixParser
	{
		private static MatrixDetailDto mdto;

		public MatrixParser()
		{
		}

		public static IList Parse(String filename)
		{
			XmlTextReader reader = null;
			IList prices = new ArrayList();
			
			try 
			{
				reader = new XmlTextReader(filename);
				reader.XmlResolver = null;
				reader.WhitespaceHandling = WhitespaceHandling.None;
				reader.MoveToContent();

				// Both flags turn on at the first param or details element and stay on, so each
				// later element also adds a price entry or rebuilds the details dto.
				bool isColors = false;				
				bool isDetails = false;

				
				// id, description and maxColors live outside the loop and keep their last values
				// across elements, whereas color, breakPoint and price below reset to 0 for each
				// element.
				String id = null;
				String description = null;
				int maxColors = 0;


				while(reader.Read())
				{					
					if(reader.NodeType == XmlNodeType.Element)
					{
						
						if(reader.Name.Equals("param"))
						{
							isColors=true;
						}
						if(reader.Name.Equals("details"))
						{
							isDetails = true;							
						}

										 
						int color = 0;
						int breakPoint = 0;
						double price = 0;

						while(reader.MoveToNextAttribute())
						{
							if(reader.Name.Equals("id"))
							{
								id = reader.Value.Trim();
							}
							if(reader.Name.Equals("description"))
							{
								description = reader.Value.Trim();
							}
							if(reader.Name.Equals("maxcolors"))
							{
								maxColors = Convert.ToInt16(reader.Value.Trim());
							}
							if(reader.Name.Equals("color"))
							{
								color = Convert.ToInt16(reader.Value.Trim());		
							}
							if(reader.Name.Equals("break-point"))
							{
								breakPoint = Convert.ToInt16(reader.Value.Trim());
							}
							if(reader.Name.Equals("price"))
							{																
								price = Convert.ToDouble(reader.Value.Trim());
							}							
						}
						if(isColors)
						{
							// For example, color="2" break-point="48" price="3.5" yields
							// PrintDetailDto(2, 48, 3.5).
							PrintDetailDto pdto = new PrintDetailDto(color, breakPoint, price);
							prices.Add(pdto);
						}
						if(isDetails)
						{							
							mdto = new MatrixDetailDto(id, description, maxColors);							
						}
					}
				}
			} 
			finally 
			{
				if (reader != null) reader.Close();
			}			
			return prices;
		}

		public static MatrixDetailDto GetMatrixDetails()
		{			
			return mdto;
		}

	}
}
