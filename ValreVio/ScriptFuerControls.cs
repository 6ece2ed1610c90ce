/*
 * Declares DiScript, which holds an int? Typ, a string Data and a bool Original, and EScript, a
 * RecordId that wraps one lazily created DiScript. Its properties forward to that item and send
 * each change through SetPropValue. LoadProperty copies matching reader columns straight onto the
 * item.
 */
using LorleVel;
using MeldaVex.DBConnection;

namespace ValreVio
{
 	public class DiScript:DiId
	{

      #region Db properties     

 		[DbProperty]
	  	public int? Typ
	  	{
	  		get;
	  		set;
	  	}
		
	  	[DbProperty]
	  	public string Data
	  	{
	  		get;
	  		set;
	  	}
		
		/// <summary>
		/// The only bool here and the only property tagged with DataBaseTypes.PostgreSQL.
		/// </summary>
		[DbProperty(DataBaseTypes.PostgreSQL)]
	  	public bool Original
	  	{
	  		get;
	  		set;
	  	}
	      	
	    #endregion Db properties
	}
	
	public class EScript : RecordId
    {
         #region Constructor
		
		

		private DiScript ditem;
		public new DiScript Ditem
            	       	{
            	       		get
            	       		{
            	      		    return this.ditem == null ? this.ditem = CreateDataItem() as DiScript : this.ditem;
            	       		}
            	       	}



		protected override DiBase CreateDataItem()
	    {
	       return  new DiScript();
	    }


        protected override int? IdGetter()
        {
           return Ditem.Id;
        }


        protected override void IdSetter(int? value)
        {
            Ditem.Id = value;
        }
    

    public EScript()
        {
            // A new record starts with Typ at 0, not null. It is written straight to the item, so
            // SetPropValue does not see it. Data is left null.
            Ditem.Typ = 0;
            Ditem.Original = false;
        }	
   
    #endregion Constructor    



    #region  Properties


    public int? Typ
    {
        get { return Ditem.Typ; }
        set { Ditem.Typ = SetPropValue("Typ", Ditem.Typ, value,true); }
    }

    public string Data
    {
        get { return Ditem.Data; }
        set { Ditem.Data = SetPropValue("Data", Ditem.Data, value,true); }
    }

    public bool Original
    {
        get { return Ditem.Original; }
        set { Ditem.Original = SetPropValue("Original", Ditem.Original, value,true); }
    }

    #endregion Properties


       
  //---------------------  Eigenschaften ENDE    

    #region  Daten lesen aus die DiItem gemappt werden


   public override bool LoadProperty(System.Data.IDataReader reader, string propName, int index)
        {
            switch (CheckPrefix(propName))
            {
                // Keys are compared after CheckPrefix. TYP uses ReadIntValue, DATA uses
                // ReadStringValue and ORIGINAL uses ReadBoolValue. Unmatched names go to the base
                // class.
                case "TYP":
                     Ditem.Typ =  reader.ReadIntValue(index);
                    return true;
                case "DATA":
                    Ditem.Data = reader.ReadStringValue(index);
                     return true;
                case "ORIGINAL":
                    Ditem.Original = reader.ReadBoolValue(index);
                     return true;
            }

          return base.LoadProperty(reader, propName, index);        
        }
        #endregion
    
    }          
}
