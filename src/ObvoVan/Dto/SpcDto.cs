/*
 * Holds an spc string with a colour; Link returns the fixed text "add color" whatever either value
 * holds.
 */
using System.Drawing;

namespace ObvoVan.Dto
{
	/// <summary>
	/// SpcDto.
	/// </summary>
	public class SpcDto
	{

		public SpcDto(string spc)
		{
			this.spc = spc;
		}

		private string spc;
		/// <summary>
		/// Until set, this is the default Color, which equals Color.Empty.
		/// </summary>
		private Color spColor;

		public string Link
		{
			get 
			{
				return "add color"; 
			}
		}

		public string Spc
		{
			set 
			{ 
				spc = value; 
			}
			get
			{
				return spc; 
			}
		}

		public Color SpColor
		{
			set 
			{	
				spColor = value; 
			}
			get
			{
				return spColor; 
			}
		}
	}
}
