/*
 * Defines a typed DataTable named PrintChooser whose rows are ChooserRow objects. The constructor
 * calls InitClass once to create the eight columns, and internal properties expose those columns
 * to other classes in the assembly. The GetRowType and NewRowFromBuilder overrides make NewRow
 * return ChooserRow instances, which the indexer's cast and AddChooserRow depend on.
 */
using System;
using System.Collections;
using System.Data;
using System.ComponentModel;

  namespace ObvoVan.Model {
    
public class ChooserTable : DataTable, IEnumerable {
    
  
    private DataColumn columnChooser;
    
  
    private DataColumn columnColor;
    
  
    private DataColumn columnInk;
    
  
    private DataColumn columnInkType;
    
  
    private DataColumn columnComments;
    
  
    private DataColumn columnScreenNumber;
    
  
    private DataColumn columnMeshCount;
    
  
    private DataColumn columnFlash;
    
  
    internal ChooserTable() : 
        base("PrintChooser") {
      this.InitClass();
    }
    
  
    /// <summary>
    /// Hidden from designer property grids; it returns the same number as Rows.Count.
    /// </summary>
    [Browsable(false)]
    public int Count {
      get {
        return this.Rows.Count;
      }
    }
    
  
    /// <summary>
    /// An out-of-range index throws from Rows. The cast holds because NewRowFromBuilder creates
    /// each row as a ChooserRow.
    /// </summary>
    public ChooserRow this[int index] {
      get {
        return ((ChooserRow)(Rows[index]));
      }
    }
    
  
    /// <summary>
    /// foreach over the table walks Rows directly, so each item is a ChooserRow typed as object.
    /// </summary>
    public IEnumerator GetEnumerator() {
      return this.Rows.GetEnumerator();
    }
    
  
    /// <summary>
    /// The row must come from this table's NewRow. Rows.Add throws for a row that belongs to
    /// another table or has already been added.
    /// </summary>
    public void AddChooserRow(ChooserRow row) {
      this.Rows.Add(row);
    }
    
  
    protected override Type GetRowType() {
      return typeof(ChooserRow);
    }
    
  
    /// <summary>
    /// DataTable.NewRow calls this, which makes each new row a ChooserRow.
    /// </summary>
    protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
      return new ChooserRow(builder);
    }
    
  
    internal DataColumn ChooserColumn {
      get {
        return this.columnChooser;
      }
    }
    
  
    internal DataColumn ColorColumn {
      get {
        return this.columnColor;
      }
    }
    
  
    internal DataColumn InkTypeColumn {
      get {
        return this.columnInkType;
      }
    }
    
  
    internal DataColumn CommentColumn {
      get {
        return this.columnComments;
      }
    }
    
  
    internal DataColumn InkColumn {
      get {
        return this.columnInk;
      }
    }
    
  
    internal DataColumn ScreenNumberColumn {
      get {
        return this.columnScreenNumber;
      }
    }
    
  
    internal DataColumn MeshCountColumn {
      get {
        return this.columnMeshCount;
      }
    }
    
  
    internal DataColumn FlashColumn {
      get {
        return this.columnFlash;
      }
    }
    
  
    /// <summary>
    /// The order of the Add calls, Chooser first and Comments last, fixes the column indexes.
    /// MappingType.Attribute makes WriteXml write each value as an attribute, and each column's
    /// Namespace is set to its own name. Flash is the only bool column; all the others hold
    /// strings.
    /// </summary>
    private void InitClass() {
      this.columnChooser = new DataColumn("Chooser", typeof(string), null, MappingType.Attribute);
      base.Columns.Add(this.columnChooser);
      this.columnChooser.Namespace = "Chooser";
      this.columnColor = new DataColumn("Color", typeof(string), null, MappingType.Attribute);
      base.Columns.Add(this.columnColor);
      this.columnColor.Namespace = "Color";
      this.columnInk = new DataColumn("Ink", typeof(string), null, MappingType.Attribute);
      base.Columns.Add(this.columnInk);
      this.columnInk.Namespace = "Ink";
      this.columnInkType = new DataColumn("Ink Type", typeof(string), null, MappingType.Attribute);
      base.Columns.Add(this.columnInkType);
      this.columnInkType.Namespace = "Ink Type";
      this.columnScreenNumber = new DataColumn("Screen Number", typeof(string), null, MappingType.Attribute);
      base.Columns.Add(this.columnScreenNumber);
      this.columnScreenNumber.Namespace = "Screen Number";
      this.columnMeshCount = new DataColumn("Mesh Count", typeof(string), null, MappingType.Attribute);
      base.Columns.Add(this.columnMeshCount);
      this.columnMeshCount.Namespace = "Mesh Count";
      this.columnFlash = new DataColumn("Flash", typeof(bool), null, MappingType.Attribute);
      base.Columns.Add(this.columnFlash);
      this.columnFlash.Namespace = "Flash";
      this.columnComments = new DataColumn("Comments", typeof(string), null, MappingType.Attribute);
      base.Columns.Add(this.columnComments);
      this.columnComments.Namespace = "Comments";
    }
  }
}
