/*
 * Declares DiRauchfanggruppe, which holds an int? Gebaeudeid and a string Bezeichnung, and
 * ERauchfanggruppe, a RecordId that exposes both fields through its own properties on one lazily
 * created item. Its setters go through SetPropValue, and LoadProperty fills the item from a data
 * reader.
 */
using LorleVel;
using MeldaVex.DBConnection;


namespace ValreVio
{
 	public class DiRauchfanggruppe:DiId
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

	      	
	    #endregion Db properties
 
	}


    public class ERauchfanggruppe : RecordId
    {
         #region Constructor
		
		

		private DiRauchfanggruppe ditem;
		public new DiRauchfanggruppe Ditem
            	       	{
            	       		get
            	       		{
            	      		    // The first read creates the item through CreateDataItem and
            	      		    // caches it, so every later access shares that one instance.
            	      		    return this.ditem == null ? this.ditem = CreateDataItem() as DiRauchfanggruppe : this.ditem;
            	       		}
            	       	}



		protected override DiBase CreateDataItem()
	    {
	       return  new DiRauchfanggruppe();
	    }


        protected override int? IdGetter()
        {
           return Ditem.Id;
        }


        protected override void IdSetter(int? value)
        {
            Ditem.Id = value;
        }
    

    public ERauchfanggruppe()
        {
            // Writes directly to Ditem and bypasses SetPropValue. Gebaeudeid is not touched and so
            // stays null.
            Ditem.Bezeichnung = null;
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

    #endregion Properties


       
  //---------------------  Eigenschaften ENDE    

    #region  Daten lesen aus die DiItem gemappt werden


   public override bool LoadProperty(System.Data.IDataReader reader, string propName, int index)
        {
            // GEBAEUDEID is read with ReadIntValue and BEZEICHNUNG with ReadStringValue. Any other
            // name, Id included, falls through to base.LoadProperty.
            switch (CheckPrefix(propName))
            {
                case "GEBAEUDEID":
                     Ditem.Gebaeudeid =  reader.ReadIntValue(index);
                    return true;
                case "BEZEICHNUNG":
                    Ditem.Bezeichnung = reader.ReadStringValue(index);
                     return true;
            }

          return base.LoadProperty(reader, propName, index);        
        }
        #endregion
    
    }       
}
