using System;
using PDF.Records.EntityEnhanced;
using ValreVio;

namespace PDF.ViewModel
{
    /// <summary>
    /// Ein Eintrag des Mängelkatalogs, wie ihn die Katalogliste zur Auswahl zeigt; GetRecord macht daraus den Mangel,
    /// den das ViewModel der Mängel (VmMaengel.NewMangel) neu erfasst
    /// </summary>
    public class MangelInhaltListModel
    {
        private readonly EMangelinhalt inhalt;

        public MangelInhaltListModel(EMangelinhalt inhalt)
        {
            this.inhalt = inhalt;
        }

        /// <summary>der Mangel mit Nummer, Text und Vorschlag des Katalogs; hat der Eintrag eine Frist, warnt er nach ihr</summary>
        public PMangel GetRecord()
        {
            return new PMangel
            {
                Inhalt = inhalt,
                Mangelid = inhalt.Id,
                Nummer = inhalt.Nummer,
                Text = inhalt.Inhalt,
                Zusatz = inhalt.Vorschlag,
                Beanstandung = true,
                Warndatum = inhalt.Frist > 0 ? DateTime.Today.AddDays(inhalt.Frist.Value) : (DateTime?)null
            };
        }
    }
}
