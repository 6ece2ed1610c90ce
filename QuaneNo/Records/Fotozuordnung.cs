namespace QuaneNo.Records
{
   // wem ein Foto (Befund der Art FOTO) zugeordnet ist (Zuordnung): dem Objekt, einem Rauchfang, einer Feuerstätte oder einem Mangel
   public enum Fotozuordnung
   {
      /// <summary>
      /// Members take the values 0 to 3 in declaration order; reordering changes them.
      /// </summary>
      FOTO_OBJEKT,
      FOTO_FANG,
      FOTO_FST,
      FOTO_MANGEL
   }
}
