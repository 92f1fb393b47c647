/*
 * Holds one size line with a quantity and unit price; ExtendedPrice is computed on each read, so 3
 * at 2.50 gives 7.5.
 */
namespace ObvoVan.Dto
{
	public class LiSizeDto
	{
		private string	size;
		private int		qty;
		private double	piecePrice;
		
		public LiSizeDto()
		{
		}

		public string Size
		{
			get{return size;}
			set{size = value;}
		}

		public int Qty
		{
			get{return qty;}
			set{qty = value;}
		}

		public double PiecePrice
		{
			get{return piecePrice;}
			set{piecePrice = value;}
		}

		public double ExtendedPrice
		{
			get{return piecePrice * qty;}
		}
	}
}
