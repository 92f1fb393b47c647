/*
 * Holds the data of one invoice or quote: its order type, number, file name, line rows, money
 * amounts, notes, three month/day/year triples, four single-letter counters and a customer record.
 * Each property is a plain get/set over a private field, with no checks and no calculations.
 * NetTotal is therefore not derived from SubTotal, Discount, Tax, Shipping or Deposit here, and
 * whatever sets these values must keep them consistent.
 */
using ObvoVan.Dto;

namespace ElvaTia.Model {
    public class InvoiceModel {


        /// <summary>
        /// OrderType starts at 0, the same value as INVOICE, because the constructor never sets it.
        /// </summary>
        public static int INVOICE = 0;
        public static int QUOTE = 1;

        private int orderType;
        private string orderNumber;
        private string fileName;



        /// <summary>
        /// An untyped ArrayList, so each row comes back as object and readers must cast it; it
        /// stays null until Rows is assigned.
        /// </summary>
        private System.Collections.ArrayList rows;

        private double subTotal;
        private double discount;
        /// <summary>
        /// Only stored next to discount; nothing in this class applies it to the other amounts.
        /// </summary>
        private bool isDiscountPercent;
        private double tax;
        private double deposit;
        private double shipping;
        private double netTotal;

        private string artImagePath;
        private string artNotes;
        private string notes;

        /// <summary>
        /// Each date is kept as three separate ints with no range check, so a value such as month
        /// 2, day 31 is stored as given.
        /// </summary>
        private int jmonth;
        private int jday;
        private int jyear;

        private int dmonth;
        private int dday;
        private int dyear;

        private int smonth;
        private int sday;
        private int syear;


        private int a;
        private int c;
        private int g;
        private int p;

        /// <summary>
        /// Independent of complexity below; setting one never updates the other.
        /// </summary>
        private int complexityValue;

        private double complexity;

        /// <summary>
        /// Null until Customer is assigned.
        /// </summary>
        private CustomerDto customer;


        /// <summary>
        /// Sets nothing, so every string, the row list and the customer start null, and every
        /// number starts at zero.
        /// </summary>
        public InvoiceModel() {

        }

        public double Complexity {
            set { complexity = value; }
            get { return complexity; }
        }

        public int ComplexityValue {
            set { complexityValue = value; }
            get { return complexityValue; }
        }


        public int A {
            set { a = value; }
            get { return a; }
        }
        public int G {
            set { g = value; }
            get { return g; }
        }
        public int C {
            set { c = value; }
            get { return c; }
        }
        public int P {
            set { p = value; }
            get { return p; }
        }




        public int Jmonth {
            get { return jmonth; }
            set { jmonth = value; }
        }


        public int Jday {
            get { return jday; }
            set { jday = value; }
        }


        public int Jyear {
            get { return jyear; }
            set { jyear = value; }
        }


        public int Dmonth {
            get { return dmonth; }
            set { dmonth = value; }
        }


        public int Dday {
            get { return dday; }
            set { dday = value; }
        }


        public int Dyear {
            get { return dyear; }
            set { dyear = value; }
        }


        public int Smonth {
            get { return smonth; }
            set { smonth = value; }
        }


        public int Sday {
            get { return sday; }
            set { sday = value; }
        }


        public int Syear {
            get { return syear; }
            set { syear = value; }
        }





        public string ArtImagePath {
            get { return artImagePath; }
            set { artImagePath = value; }
        }


        public string ArtNotes {
            get { return artNotes; }
            set { artNotes = value; }
        }


        public string Notes {
            get { return notes; }
            set { notes = value; }
        }





        public int OrderType {
            get { return orderType; }
            set { orderType = value; }
        }



        public double SubTotal {
            set { subTotal = value; }
            get { return subTotal; }
        }

        public double Tax {
            set { tax = value; }
            get { return tax; }
        }

        public double NetTotal {
            set { netTotal = value; }
            get { return netTotal; }
        }

        public bool IsDiscountPercent {
            get { return isDiscountPercent; }
            set { isDiscountPercent = value; }
        }

        public double Shipping {
            set { shipping = value; }
            get { return shipping; }
        }

        public double Deposit {
            set { deposit = value; }
            get { return deposit; }
        }


        public double Discount {
            set { discount = value; }
            get { return discount; }
        }


        public CustomerDto Customer {
            set { customer = value; }
            get { return customer; }
        }


        public string FileName {
            get { return fileName; }
            set { fileName = value; }
        }

        public string OrderNumber {
            get { return orderNumber; }
            set { orderNumber = value; }
        }

        /// <summary>
        /// The getter hands out the stored list itself, so callers can add or remove rows in place,
        /// while the setter swaps in a different list.
        /// </summary>
        public System.Collections.ArrayList Rows {
            get { return rows; }
            set { rows = value; }
        }


    }
}
