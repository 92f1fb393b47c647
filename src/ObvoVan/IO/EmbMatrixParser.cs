using System;
using System.Collections;
using System.Xml;
using ObvoVan.Dto;

namespace ObvoVan.IO
{
	/// <summary>
	/// Reads one embroidery matrix as EmbMatrixWriter writes it:
	/// &lt;matrix&gt;&lt;details id description divisor/&gt;&lt;param break-point price/&gt;...&lt;/matrix&gt;.
	/// </summary>
	public class EmbMatrixParser
	{
		/// <summary>
		/// The details of the file parsed last, for GetMatrixDetails.
		/// </summary>
		private static EmbMatrixDetailDto matrixDetails;

		public EmbMatrixParser()
		{
		}

		/// <summary>
		/// The rows in ascending break-point order.
		/// </summary>
		public static IList Parse(string filename)
		{
			ArrayList rows = new ArrayList();
			ArrayList breakPoints = new ArrayList();
			XmlTextReader reader = new XmlTextReader(filename);
			try
			{
				reader.XmlResolver = null;
				while(reader.Read())
				{
					if(reader.NodeType != XmlNodeType.Element)
					{
						continue;
					}
					if(reader.Name.Equals("details"))
					{
						matrixDetails = new EmbMatrixDetailDto(reader.GetAttribute("id").Trim(),
							reader.GetAttribute("description"), double.Parse(reader.GetAttribute("divisor").Trim()));
					}
					if(reader.Name.Equals("param"))
					{
						int breakPoint = int.Parse(reader.GetAttribute("break-point").Trim());
						breakPoints.Add(breakPoint);
						rows.Add(new EmbDetailDto(breakPoint, double.Parse(reader.GetAttribute("price").Trim())));
					}
				}
			}
			finally
			{
				reader.Close();
			}
			EmbDetailDto[] sorted = (EmbDetailDto[])rows.ToArray(typeof(EmbDetailDto));
			Array.Sort((int[])breakPoints.ToArray(typeof(int)), sorted);
			return new ArrayList(sorted);
		}

		public static EmbMatrixDetailDto GetMatrixDetails()
		{
			return matrixDetails;
		}
	}
}
