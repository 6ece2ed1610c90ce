/*
 * Declares DiSketch, which holds a string Objektnr, two byte[] fields Grundriss and Aufriss, and a
 * string Notiz, and ESketch, a RecordId that exposes them through one lazily created DiSketch.
 * Property writes pass through SetPropValue, while LoadProperty copies reader values straight onto
 * the item.
 */
using LorleVel;
using MeldaVex.DBConnection;
namespace ValreVio
{
 	public class DiSketch:DiId
	{

      #region Db properties     

 		[DbProperty]
	  	public string Objektnr
	  	{
	  		get;
	  		set;
	  	}
		
	  	/// <summary>
	  	/// Grundriss and Aufriss are raw byte arrays. Nothing in this file interprets their
	  	/// content; LoadProperty only reads them as blobs.
	  	/// </summary>
	  	[DbProperty]
	  	public byte[] Grundriss
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public byte[] Aufriss
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public string Notiz
	  	{
	  		get;
	  		set;
	  	}
	      	
	    #endregion Db properties
	}
	
	public class ESketch : RecordId
    {
         #region Constructor
		
		

		private DiSketch ditem;
		public new DiSketch Ditem
            	       	{
            	       		get
            	       		{
            	      		    return this.ditem == null ? this.ditem = CreateDataItem() as DiSketch : this.ditem;
            	       		}
            	       	}



		protected override DiBase CreateDataItem()
	    {
	       return  new DiSketch();
	    }


        protected override int? IdGetter()
        {
           return Ditem.Id;
        }


        protected override void IdSetter(int? value)
        {
            Ditem.Id = value;
        }
    

    public ESketch()
        {
            // Only Objektnr is reset here, to null, directly on the item. The byte arrays and
            // Notiz keep their null defaults.
            Ditem.Objektnr = null;
        }	
   
    #endregion Constructor    



    #region  Properties


    public string Objektnr
    {
        get { return Ditem.Objektnr; }
        set { Ditem.Objektnr = SetPropValue("Objektnr", Ditem.Objektnr, value,true); }
    }

    public byte[] Grundriss
    {
        get { return Ditem.Grundriss; }
        set { Ditem.Grundriss = SetPropValue("Grundriss", Ditem.Grundriss, value,true); }
    }

    public byte[] Aufriss
    {
        get { return Ditem.Aufriss; }
        set { Ditem.Aufriss = SetPropValue("Aufriss", Ditem.Aufriss, value,true); }
    }

    public string Notiz
    {
        get { return Ditem.Notiz; }
        set { Ditem.Notiz = SetPropValue("Notiz", Ditem.Notiz, value,true); }
    }

    #endregion Properties


       
  //---------------------  Eigenschaften ENDE    

    #region  Daten lesen aus die DiItem gemappt werden


   public override bool LoadProperty(System.Data.IDataReader reader, string propName, int index)
        {
            switch (CheckPrefix(propName))
            {
                case "OBJEKTNR":
                    Ditem.Objektnr = reader.ReadStringValue(index);
                     return true;
                // Both byte[] columns use ReadBlobValue, and the string columns use
                // ReadStringValue. Any other name is passed to base.LoadProperty.
                case "GRUNDRISS":
                    Ditem.Grundriss = reader.ReadBlobValue(index);
                     return true;
                case "AUFRISS":
                    Ditem.Aufriss = reader.ReadBlobValue(index);
                     return true;
                case "NOTIZ":
                    Ditem.Notiz = reader.ReadStringValue(index);
                     return true;
            }

          return base.LoadProperty(reader, propName, index);        
        }
        #endregion
    
    }  
}
