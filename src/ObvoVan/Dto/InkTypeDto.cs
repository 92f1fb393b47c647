/*
 * Holds one ink type name, set at construction and changeable later.
 */
namespace ObvoVan.Dto
{
	public class InkTypeDto
	{
		public InkTypeDto( string type )
		{
			inkType = type;
		}
		
		private string inkType;
		public string InkType
		{
			get{return inkType;}
			set{inkType = value;}
		}
	}
}
