using ObvoVan.Model;

namespace ObvoVan.Model
{
	/// <summary>
	/// CustomColor maintains associated a,r,g,b values
	/// allowing for storage and retrieval of custom colors.
	/// </summary>
	public class CustomColor
	{
		private int a;
		private int r;
		private int g;
		private int b;
		
		public CustomColor()
		{
		
		}
		
		public CustomColor(int a, int r, int g, int b)
		{
			this.a = a;
			this.r = r;
			this.g = g;
			this.b = b;
		}
		
		public int A
		{
			get{ return this.a; }
			set{ this.a = value; }
		}
		
		public int R
		{
			get{ return this.r; }
			set{ this.r = value; }
		}
		
		public int G
		{
			get{ return this.g; }
			set{ this.g = value; }
		}
						
		public int B
		{
			get{ return this.b; }
			set{ this.b = value; }
		}				
	}
}
