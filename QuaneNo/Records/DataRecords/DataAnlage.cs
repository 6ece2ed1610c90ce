/*
 * Turns entity records into plain data items: each LoadDetails reads a record's child collections
 * and appends every child's Ditem to a list exposed as a property. DataAnlage takes the Feuer,
 * Messungen and Aufgaben of a RecordAnlage, and DataTerminErledigt takes the first Auftrag and its
 * Arbeit rows. DataKehrung and DataUeberpruefung first run the base version, then add their own
 * children when the record is the matching subtype and its Termintyp fits. Reading the record's
 * collections triggers their lazy database load, so LoadDetails has to run while the record can
 * still reach its connection.
 */
using System.Collections.Generic;
using System.Linq;
using QuaneNo.Base;
using QuaneNo.Records.EntityEnhanced;
using ValreVio;

namespace QuaneNo.Records.DataRecords
{
    
    public class DataAnlage : DiRauchfang
    {
        List<DiFeuerstaette> dataFeuerstaette = new List<DiFeuerstaette>();
        public List<DiFeuerstaette> DataFeuerstaette { get { return dataFeuerstaette; } }
        List<DiEmission> dataEmission = new List<DiEmission>();
        public List<DiEmission> DataEmission { get { return dataEmission; } }
        List<DiAufgaben> dataAufgaben = new List<DiAufgaben>();
        public List<DiAufgaben> DataAufgaben { get { return dataAufgaben; } }

        /// <summary>
        /// Appends to the lists without clearing them, so calling it twice on the same instance
        /// adds every item a second time.
        /// </summary>
        public virtual void LoadDetails(RecordAnlage anlage)
        {
            // Reading Feuer here is what first loads it; an empty collection adds nothing.
            if (anlage.Feuer.Any())
            {
                foreach (EFeuerstaette feurstatt in anlage.Feuer)
                {
                    DataFeuerstaette.Add(feurstatt.Ditem);
                }
            }
            if (anlage.Messungen.Any())
            {
                foreach (EEmission emission in anlage.Messungen)
                {
                    DataEmission.Add(emission.Ditem);
                }
            }
            if (anlage.Aufgaben.Any())
            {
                foreach (EAufgaben aufgaben in anlage.Aufgaben)
                {
                    DataAufgaben.Add(aufgaben.Ditem);
                }
            }
        }

    }

    public class DataKehrung : DataTerminErledigt
    {
        List<DiVwLeistung> dataleistungen = new List<DiVwLeistung>();
        public List<DiVwLeistung> DataLeistungen
        {
            get { return dataleistungen; }
        }

        public override void LoadDetails(RecordTerminErl terminErl)
        {
	        base.LoadDetails(terminErl);
            // A RecordTerminErl that is not a RecordKehrung keeps only the Auftrag and Arbeit data
            // filled in by the base call.
            if (!(terminErl is RecordKehrung kehrung))
                return;
            // Leistungen are copied only for Termintyp 1, and because of the short-circuit the
            // Leistungen collection is not even loaded for any other type.
            if (terminErl.Termintyp == 1 && kehrung.Leistungen.Any())
            {
                foreach (EVwLeistung leistung in kehrung.Leistungen)
                {
                    DataLeistungen.Add(leistung.Ditem);
                }
            }
        }
    }


    public class DataTerminErledigt : DiTerminerledigt
    {
        /// <summary>
        /// Starts as an empty DiAuftrag, so DataAuftrag is not null even when the record has no
        /// Auftrag.
        /// </summary>
        DiAuftrag dataAuftrag = new DiAuftrag();
        List<DiArbeit> dataArbeiten = new List<DiArbeit>();

        public DiAuftrag DataAuftrag => dataAuftrag;

        public List<DiArbeit> DataArbeiten
        {
            get { return dataArbeiten; }
        }

        public virtual void LoadDetails(RecordTerminErl terminErl)
        {
            if (terminErl.Auftrag.Any())
            {
                // Only the first Auftrag is used, and Arbeit is read only inside this branch, so
                // with no Auftrag DataArbeiten stays empty.
                dataAuftrag = terminErl.Auftrag[0].Ditem;
                foreach (EArbeit arbeit in terminErl.Arbeit)
                {
                    DataArbeiten.Add(arbeit.Ditem);
                }
            }


        }

    }


    public class DataUeberpruefung : DataTerminErledigt
    {
        List<DiMangel> datamaengel = new List<DiMangel>();
        /// <summary>
        /// This list belongs to this class alone, since it derives from DataTerminErledigt and not
        /// from DataAnlage.
        /// </summary>
        List<DiAufgaben> dataAufgaben = new List<DiAufgaben>();
        public List<DiMangel> DataMaengel
        {
            get { return datamaengel; }
        }
        public List<DiAufgaben> DataAufgaben { get { return dataAufgaben; } }

        public override void LoadDetails(RecordTerminErl terminErl)
        {
	        base.LoadDetails(terminErl);
            if (!(terminErl is RecordUeberpruefung ueberpruefung))
                return;
            // Maengel are copied only for a Termintyp above 1, for example 2; types 0 and 1 leave
            // DataMaengel empty.
            if (terminErl.Termintyp > 1)
            {
                if (ueberpruefung.Maengel.Any())
                {
                    foreach (EMangel mangel in ueberpruefung.Maengel)
                    {
                        DataMaengel.Add(mangel.Ditem);
                    }
                }
            }
            
            // Aufgaben are copied for every Termintyp, unlike the Maengel above.
            if(ueberpruefung.Aufgaben.Any())
            {
                foreach(EAufgaben aufgaben in ueberpruefung.Aufgaben)
                {
                    DataAufgaben.Add(aufgaben.Ditem);
                }
            }
        }
    }

}
