/*
 * DataSet holding one ChooserTable; AddTables must be called before the table belongs to the set,
 * and Clone finds it by the name "PrintChooser". New and copied rows are built field by field
 * through ChooserRow properties.
 */
using System.Collections;
using System.Data;



namespace ObvoVan.Model
{
	public class ColorChooserModel : System.Data.DataSet
	{
		private ChooserTable chooserTable = new ChooserTable();
		public ChooserTable Chooser
		{
			get
			{
				return this.chooserTable;
			}
		}

		public void AddTables()
		{
			Tables.Add(chooserTable);
		}
		
		public IEnumerator GetEnumerator()
		{
			return this.Chooser.GetEnumerator();
		}
		
		public void RemoveAllThru(int selected)
		{
			
			int rows = this.chooserTable.Rows.Count-1;

			// Deletes every row but the first; with four rows it deletes 3, 2 and 1, counting down
			// so rows removed outright do not shift those still to visit.
			for(int i=rows; i>0; i--)
			{
				this.chooserTable.Rows[i].Delete();
			}
		}

		public void AddBlankRow()
		{
			ChooserRow row = (ChooserRow)chooserTable.NewRow();
			// Numbers from the current count; with two rows the new one is "Color 3".
			int counter = chooserTable.Rows.Count+1;
			row.Chooser = "Color " + counter;
			row.Color = "";
			row.Ink = "";
			row.ScreenNumber = "";
			row.MeshCount = "";
			row.Flash = false;
			row.InkType = "";
			row.Comments = "";
			
			chooserTable.AddChooserRow(row);
		}

		// this gets used for adding a previously existing row to the chooser model
		public void AddChooserRow(ChooserRow nChooserRow)
		{
			// Copies the values into a fresh row because a DataRow can belong to only one table.
			ChooserRow row = (ChooserRow)chooserTable.NewRow();
			row.Chooser = nChooserRow.Chooser;
			row.Color = nChooserRow.Color;
			row.Ink = nChooserRow.Ink;
			row.ScreenNumber = nChooserRow.ScreenNumber;
			row.MeshCount = nChooserRow.MeshCount;
			row.Flash = nChooserRow.Flash;
			row.InkType = nChooserRow.InkType;
			row.Comments = nChooserRow.Comments;
			
			chooserTable.AddChooserRow(row);
		}
				
		public override DataSet Clone()
		{
			//Cloned ColorChooserModel
			ColorChooserModel ccm= new ColorChooserModel();
			ccm.AddTables();
			
			// Clone needs AddTables to have run on this model, or origChooser is null.
			ChooserTable origChooser = (ChooserTable) Tables["PrintChooser"];
			ChooserTable newChooser = (ChooserTable) ccm.Tables["PrintChooser"];
			
			for(int i=0; i<origChooser.Rows.Count; i++)
			{
				ChooserRow origRow = (ChooserRow)origChooser.Rows[i];
				ChooserRow newRow = (ChooserRow)ccm.Tables["PrintChooser"].NewRow();
				
				newRow.Chooser= origRow.Chooser;
				newRow.Color= origRow.Color;
				newRow.Ink= origRow.Ink;
				newRow.InkType= origRow.InkType;
				newRow.ScreenNumber = origRow.ScreenNumber;
				newRow.MeshCount = origRow.MeshCount;
				newRow.Flash = origRow.Flash;
				newRow.Comments = origRow.Comments;

				
				newChooser.AddChooserRow(newRow);
			}
			
			return ccm;
		}


		public ColorChooserModel()
			: base()
		{
		}
	}
}
