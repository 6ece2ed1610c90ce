using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace QuaneNo.Records
{
   /// <summary>
   /// Installierte Befundvorlage (PDF- oder FRM-Formular) mit den Angaben aus ihrer Formularliste
   /// </summary>
   public class RecordBefundVorlage : RecordBefund, MeldaVex.DBConnection.IRecKennung, LorleVel.ISelectable
   {
      /// <summary>
      /// Art is the upper-case extension without the dot, so "vorlage.pdf" gives "PDF". Version
      /// stays 1 when the text is null or not a number in invariant culture, where "2.5" parses and
      /// "2,5" does not.
      /// </summary>
      public RecordBefundVorlage(int id, FileInfo file, string printer, Dictionary<string, string> filters, bool preview, bool onlyPrint, string version)
      {
         Id = id;
         IsVorlage = true;
         // SetDateiname splits the full path into Dateiname and DataDir, so File resolves to this
         // very file.
         SetDateiname(file.FullName);
         Name = file.Name;
         Art = file.Extension.TrimStart('.').ToUpper();
         Printer = printer ?? "";
         Filters = filters ?? new Dictionary<string, string>();
         Preview = preview;
         OnlyPrint = onlyPrint;
         if (double.TryParse(version, NumberStyles.Float, CultureInfo.InvariantCulture, out double v))
            Version = v;
      }

      public string Printer { get; }

      // Filter der Vorlage (/FILTER Name=Wert), nach denen die Vorlagen zu einem Termin ausgewählt werden
      public Dictionary<string, string> Filters { get; }

      public bool Preview { get; }

      public bool OnlyPrint { get; }

      // die Vorlagendatei, wie die Parameterauswahl (ActAuswahlPdfParam) sie nennt
      public FileInfo FileInfo => File;

      public bool IsFrm => ".FRM".Equals(File.Extension.ToUpper());

      // Auswahl im Formular-Adapter (AdapterPdfForm): Art als Kennung, Name als Langtext
      public int RecId() => Id ?? -1;
      public string Kurz() => Art;
      public string Lang() => Name;
      public object GetKey() => Id;
      public object GetName() => Name;
   }
}
