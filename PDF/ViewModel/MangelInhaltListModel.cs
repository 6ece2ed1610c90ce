using System;
using PDF.Records.EntityEnhanced;
using ValreVio;

namespace PDF.ViewModel
{
    /// <summary>
    /// Ein Eintrag des Mängelkatalogs in der Auswahlliste; GetRecord macht daraus den neuen Mangel des Objekts
    /// </summary>
    public class MangelInhaltListModel
    {
        private readonly EMangelinhalt inhalt;

        public MangelInhaltListModel(EMangelinhalt inhalt)
        {
            this.inhalt = inhalt;
        }

        /// <summary>der Mangel mit Nummer, Text und Vorschlag des Katalogs; mit einer Frist wird er zu ihrem Ende gemahnt</summary>
        public PMangel GetRecord()
        {
            var mangel = new PMangel
            {
                Inhalt = inhalt,
                Mangelid = inhalt.Id,
                Nummer = inhalt.Nummer,
                Text = inhalt.Inhalt,
                Zusatz = inhalt.Vorschlag,
                Beanstandung = true
            };
            if (inhalt.Frist.HasValue)
                mangel.Warndatum = DateTime.Today.AddDays(inhalt.Frist.Value);
            return mangel;
        }
    }
}
