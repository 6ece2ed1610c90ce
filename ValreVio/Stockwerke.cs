/*
 * Declares DiStockwerk, which holds Gebaeudeid, Bezeichnung, a string Typ and a short? Lfdnr, and
 * EStockwerk, a RecordId that wraps one lazily created DiStockwerk. The getters read that item,
 * and the setters route changes through SetPropValue. LoadProperty maps reader columns onto the
 * item by upper-case key and falls back to the base class for the rest.
 */
using LorleVel;
using MeldaVex.DBConnection;

namespace ValreVio
{
 	public class DiStockwerk:DiId
	{

      #region Db properties     

 		[DbProperty]
	  	public int? Gebaeudeid
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public string Bezeichnung
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public string Typ
	  	{
	  		get;
	  		set;
	  	}
		
	  	/// <summary>
	  	/// A nullable short, so it holds values from -32768 to 32767 or null.
	  	/// </summary>
	  	[DbProperty]
	  	public short? Lfdnr
	  	{
	  		get;
	  		set;
	  	}
	      	
	    #endregion Db properties
	}
	
	public class EStockwerk : RecordId
    {
         #region Constructor
		
		

		private DiStockwerk ditem;
		public new DiStockwerk Ditem
            	       	{
            	       		get
            	       		{
            	      		    return this.ditem == null ? this.ditem = CreateDataItem() as DiStockwerk : this.ditem;
            	       		}
            	       	}



		protected override DiBase CreateDataItem()
	    {
	       return  new DiStockwerk();
	    }


        protected override int? IdGetter()
        {
           return Ditem.Id;
        }


        protected override void IdSetter(int? value)
        {
            Ditem.Id = value;
        }
    

    public EStockwerk()
        {
            Ditem.Bezeichnung = null;
            // Lfdnr starts at 0 instead of null, and Bezeichnung is null. Both are written
            // directly to Ditem, so SetPropValue is skipped. Gebaeudeid and Typ keep their null
            // defaults.
            Ditem.Lfdnr = 0;
        }	
   
    #endregion Constructor    



    #region  Properties


    public int? Gebaeudeid
    {
        get { return Ditem.Gebaeudeid; }
        set { Ditem.Gebaeudeid = SetPropValue("Gebaeudeid", Ditem.Gebaeudeid, value,true); }
    }

    public string Bezeichnung
    {
        get { return Ditem.Bezeichnung; }
        set { Ditem.Bezeichnung = SetPropValue("Bezeichnung", Ditem.Bezeichnung, value,true); }
    }

    public string Typ
    {
        get { return Ditem.Typ; }
        set { Ditem.Typ = SetPropValue("Typ", Ditem.Typ, value,true); }
    }

    public short? Lfdnr
    {
        get { return Ditem.Lfdnr; }
        set { Ditem.Lfdnr = SetPropValue("Lfdnr", Ditem.Lfdnr, value,true); }
    }

    #endregion Properties


       
  //---------------------  Eigenschaften ENDE    

    #region  Daten lesen aus die DiItem gemappt werden


   public override bool LoadProperty(System.Data.IDataReader reader, string propName, int index)
        {
            switch (CheckPrefix(propName))
            {
                case "GEBAEUDEID":
                     Ditem.Gebaeudeid =  reader.ReadIntValue(index);
                    return true;
                case "BEZEICHNUNG":
                    Ditem.Bezeichnung = reader.ReadStringValue(index);
                     return true;
                // In this class Typ is text, so it is read with ReadStringValue, not ReadIntValue.
                case "TYP":
                    Ditem.Typ = reader.ReadStringValue(index);
                     return true;
                // ReadShortValue matches the short? type of Lfdnr.
                case "LFDNR":
                     Ditem.Lfdnr =  reader.ReadShortValue(index);
                    return true;
            }

          return base.LoadProperty(reader, propName, index);        
        }
        #endregion
    
    }  
}
