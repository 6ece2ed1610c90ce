/*
 * Extends ValreVio.EBefund so a record can resolve its attached file lazily and remember whether
 * that file exists. The File getter first asks GetExternalObject for a FileInfo keyed by
 * "BlobFileName:" plus Dateiname. With a DataDir, it either searches that directory for Id + ".*"
 * when Dateiname is empty, or combines DataDir with Dateiname. Otherwise it falls back to a
 * placeholder FileInfo marked as absent. The result is cached in the file field and the existence
 * flag in dateiVorhanden. When SetDateiname gets a new name it clears both caches, and
 * AfterLoadedProperties sets DataDir after a database load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data;
using LorleVel;

namespace QuaneNo.Records
{
   public class RecordBefund : ValreVio.EBefund
   {
//--------------- private  variable -----------------------
      private FileInfo file;
      /// <summary>
      /// Null means not yet checked, and DateiVorhanden fills it on first read. SetNullfile forces
      /// false, and SetDateiname resets it to null or sets it to true.
      /// </summary>
      private bool? dateiVorhanden;
      /// <summary>
      /// Lower-cased extension of the resolved file; it stays null when File returned early, such
      /// as from the cache or for a missing DataDir.
      /// </summary>
      private string extension;

//-------------- Public Properties --------------
      public double Version { get; set; } = 1;
      /// <summary>
      /// DataDir stays null here, so File returns the placeholder until DataDir is assigned.
      /// </summary>
      public RecordBefund()
      {
         Datum = DateTime.Now;
         IsVorlage = false; 
      }

      public RecordBefund(string dataDirectory)
      {
         DataDir = dataDirectory;
      }

      public bool PossibleModified { get; set; }

      public string DataDir { get; set; }

      public bool IsVorlage { get; set; }

      /// <summary>
      /// Ordinal, case-sensitive comparison, so "foto" or a null Art gives false.
      /// </summary>
      public bool IsFoto => "FOTO".Equals(Art);
      
      public List<IPreview> Previews { get; set; }

      public FileInfo File
      {
         get
         {
            // The cache includes the placeholder, so a failed lookup is not retried until
            // SetDateiname clears file.
            if (file != null) return file;
            // The "as" cast yields null when the external object is missing or not a FileInfo, and
            // the getter then continues.
            file = GetExternalObject("BlobFileName:" + Dateiname) as FileInfo;
            if (file != null) return file;
            // Without a directory no path can be built; returns the placeholder before extension
            // is set.
            if (DataDir == null)
            {
               return SetNullfile();
            }

            if (string.IsNullOrEmpty(Dateiname))
            {
               var dir = new DirectoryInfo(DataDir);
               // With Id 42 the pattern is "42.*". The first entry of the listing is taken when
               // several match.
               var foundFiles = dir.GetFiles(Id + ".*");
               if (foundFiles.Length!=0)
               {
                 file = foundFiles[0];
               }
               else
               {
                  file = SetNullfile();
               }
            }
            else
            {
               // The FileInfo is created whether or not the file exists on disk; DateiVorhanden
               // checks that later.
               file = new FileInfo(Path.Combine(DataDir, Dateiname));
            }

            if (file != null)
            {
               extension = file.Extension.ToLower();
            }
    
            if (file == null)
            {
               file = SetNullfile();
            }
            return file;
         }
      }

      /// <summary>
      /// Produces a placeholder so callers never receive null. Setting dateiVorhanden to false lets
      /// DateiVorhanden skip the disk check.
      /// </summary>
      private FileInfo SetNullfile()
      {
         file = new FileInfo("Kein Dateiname vorhanden");
         dateiVorhanden = false;
         return file;
      }

      public bool DateiVorhanden
      {
         get
         {
            if (dateiVorhanden == null)
            {
               // The property pattern is false for null. Exists is read once and cached, so later
               // disk changes are not seen until the cache is reset.
               dateiVorhanden = File is { Exists: true };
            }
            return dateiVorhanden.Value;
         }
      }

      public string Extension => extension;

      public DateTime? LastAccess { get; set; }

      public void SetDateiname(string datei)
      {
         if (!string.IsNullOrEmpty(datei))
         {
            if (!datei.Equals(Dateiname))
            {
               // For "C:\data\a.pdf", Dateiname becomes "a.pdf" and DataDir becomes "C:\data". A
               // bare file name keeps the current DataDir.
               Dateiname = Path.GetFileName(datei);
               file = null;
               dateiVorhanden = null;
               string dir = Path.GetDirectoryName(datei);
               if (!string.IsNullOrEmpty(dir))
                  DataDir = dir;
            }
         }
         else
         {
            try
            {
               var dir = new DirectoryInfo(DataDir);
               // With an empty name the file is searched as Id_Name, so Id 7 and Name "Plan" give
               // "7_Plan.*". Any exception from the listing leaves the fields unchanged.
               var foundFiles = dir.GetFiles(Id + "_" + Name + ".*");
               if (foundFiles.Any())
               {
                  Dateiname = foundFiles[0].Name;
                  file = new FileInfo(Path.Combine(DataDir, Dateiname));
                  // Marked present without another disk check, because the listing just found the
                  // file.
                  dateiVorhanden = true;
               }
               else
               {
                  SetNullfile();
               }
            } catch (Exception)
            {
               
            }
         }
      }

      protected override void AfterLoadedProperties(IDataReader reader)
      {
         base.AfterLoadedProperties(reader);
         // Base loading runs first, then DataDir is taken from the external object's ToString.
         DataDir = GetExternalObject("DataDir").ToString();
      }
   }
}
