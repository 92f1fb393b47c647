using System;

namespace ObvoVan.Dto
{
	public class SpecialDto
	{
		private string opStr;
		private int op;
		private double price;
		private string percent;

		/// <summary>
		/// op 0 means below the price threshold, any other value means above it.
		/// </summary>
		public SpecialDto(int op, double price, string percent) {
			this.op = op;
			this.price = price;
			this.percent = percent;
		}

		public string ItemPrice {
			get{return "Cost";}
		}


		/// <summary>
		/// The getter derives the symbol from op, not from the stored opStr; any setter value
		/// except "&lt;" sets op to 1.
		/// </summary>
		public string OpStr {
			get {
				string retval=null;

				if (op == 0) {
					retval = "<";
				}
				else {
					retval = ">";
				}
				return retval;
			}
			set {
				if (value.Equals("<")) {
					op = 0;
				}
				else {
					op = 1;
				}
				opStr = value;
			}
		}

		public int Op {
			get {return op;}
			set {op = value;}
		}

		public double Price {
			get {return price;}
			set {price = value;}
		}

		public string Percent {
			get {return percent;}
			set {percent = value;}
		}

		/// <summary>
		/// Determine if item price allows for special percentage to be applied.
		/// </summary>
		/// <param name="itemPrice">item price</param>
		/// <returns>true if item price allows for special percentage, false otherwise</returns>
		public bool IsSpecial(double itemPrice) {
			// Both comparisons are strict, so a price equal to the threshold never qualifies. An
			// op set to 2 through the Op property always gives false, although OpStr still shows
			// ">".
			switch(op) {
				case 0: return itemPrice < price;
				case 1: return itemPrice > price;
				default: return false;
			}
		}
	}
}
