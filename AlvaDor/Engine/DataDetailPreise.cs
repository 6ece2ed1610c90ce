/*
 * Holds one order and its work positions for an appointment and writes them back. A mode flag
 * decides where the data lives: normally in the module's own two lists, which are filtered by
 * appointment id and order id, and after Calculate in the price module, which is fetched once from
 * the controller. LoadAuftrag loads the order for an appointment or builds one from a template
 * when none is stored. ErstelleAuftrag either hands writing to the price module or fills in
 * payment and status itself, adds a discount line and posts the order before its positions. The
 * edit methods add, change or delete positions in memory and raise a tariff change notice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlvaDor.Engine.Preisberechnung;
using RalbeDor;
using LorleVel;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using JALVORO.Engine;

namespace AlvaDor.Engine
{
    public class DataDetailPreise : DataDetailTable, IPreise, IDetail<RecordArbeit>, IDetailEdit<RecordArbeit>
    {
        /// <summary>
        /// When the controller announces this change, the lists are cleared.
        /// </summary>
        private const int ChangedTerminListe = 527;
        private const int Tarifaenderung = 526;
        private const int AuftragsstatusOkAbgenommen = 102;
        private const int AuftragsstatusNok = 103;

        public DataDetailPreise(DbController contr)
            : base(contr)
        {
            // LoadAuftrag fills @Terminid before loading.
            auftrag = new RecordList<RecAuftrag>(DbConn,
                TableFactoryPreisberechnung.GetTableAuftrag(DevInfo.DbLoader.DbVersion))
            {
                Table = {SqlCondition = "WHERE TerminID=@Terminid"}
            };

            // @Auftragid is taken from the first loaded order's id.
            arbeiten = new RecordList<RecordArbeit>(DbConn,
                TableFactoryPreisberechnung.GetTableArbeit(DevInfo.DbLoader.DbVersion))
            {
                Table = {SqlCondition = "WHERE AuftragID=@Auftragid"}
            };

            arbeiten.PostChanges += DoOnPostChanges;
        }

        protected IPreisberechnung Preise
        {
            get
            {
                // The result is cached on the first lookup; a null result is looked up again on
                // the next call.
                return preise ?? (preise = (IPreisberechnung)Controller.DataProvider.GetDataModul("DataPreisberechnung"));
            }
        }

        #region Properties
        public override string GetTableName()
        {
            return "Auftragsübersicht";
        }

        public IList<RecordArbeit> GetDetailList()
        {
            return Arbeiten;
        }

        public RecordList<RecordArbeit> Arbeiten
        {
            get
            {
                // While istKehrung is set, Arbeiten and Auftrag both refer to the price module's
                // lists.
                if (!istKehrung)
                    return arbeiten;

                return Preise.Arbeiten;
            }
        }

        public RecordList<RecAuftrag> Auftrag
        {
            get
            {
                if (!istKehrung)
                    return auftrag;
                return Preise.Auftrag;
            }
        }

        public double Brutto
        {
            // Sums whichever position list the current mode selects.
            get { return Arbeiten.Sum(p => p.Brutto); }
        }

        public double Netto
        {
            get { return Arbeiten.Sum(p => p.Netto); }
        }
        #endregion

        public override void PrepareKey(IRecMaster recListe)
        {
            base.PrepareKey(recListe);
            editRecord = null;
            aktuellesObjekt = null;
        }

        protected override void ControllerOnNotifyChange(object sender,
            ControllerBase.NotifyChangeEventArgs e)
        {
            base.ControllerOnNotifyChange(sender, e);
            if (e.ChangeId == ChangedTerminListe)
                ClearList();
        }

        public override void ClearList()
        {
            base.ClearList();
            arbeiten.Clear();
            // Also clears the price module's list, which loads that module if it has not been
            // loaded yet.
            Preise.Arbeiten.Clear();
        }

        protected override System.Collections.IList GetRecordList()
        {
            // Always the module's own order list, whichever mode is active.
            return auftrag;
        }

        protected override void PostTable(IDataTransaction trans)
        {
            // The order is posted before its positions.
            Auftrag.Post(trans);
            Arbeiten.Post(trans);
        }

        // Wird nur fuer die Kehrung verwendet:
        public void Calculate(IRecObjektPreis objekt, IList<RecordLeistung> leistungen,
            short monat, bool barzahlung)
        {
            // Does nothing once the list is loaded, so a second call does not recalculate.
            if (ListLoaded)
                return;
            Fill();
            aktuellesObjekt = objekt;
            istKehrung = true;
            try
            {
                // Errors go to the controller's handler and are not thrown, and the mode flag
                // stays set.
                Preise?.Calculate(objekt, leistungen, monat, barzahlung);
            }
            catch (Exception ex)
            {
                Controller.HandleException(ex);
            }
        }

        public bool ErstelleAuftrag(IDataTransaction trans, int? terminId, int? erledigtId, UnterschriftData unterschrift)
        {
            Fill();
            if (istKehrung)
                return Preise.SchreibeAuftrag(trans, terminId, erledigtId,
                    unterschrift.BelegNr, unterschrift.Barbetrag, unterschrift.RabattAbsolut);
            return SchreibeExtraAuftrag(trans, terminId, erledigtId, unterschrift);
        }

        public void FillTarifDefault(RecordArbeit arbeit, string tarifNr, int preisklasse)
        {
            var tarifPreis = Preise.GetPreis(null, tarifNr, preisklasse);
            // If no price is found, the position stays unchanged.
            if (tarifPreis == null)
                return;
            arbeit.Tarif = tarifPreis.Tarif.Tarifnr;
            arbeit.Tarifid = tarifPreis.Tarif.Id;
            arbeit.Bezeichnung = tarifPreis.Tarif.Name;
            arbeit.Hlpreis = tarifPreis.Preis?.Hauptbetrag?.ToCurrency();
            arbeit.Kontoname = tarifPreis.Tarif.Kontoname;
            // The tax rate comes from the price's account, not from the tariff's account.
            arbeit.Ustproz = tarifPreis.Kontoname.Ust_proz;
        }

        // von DataDetailTermin
        public void LoadAuftrag(IRecObjektPreis objekt, IRecTermin recTermin)
        {
            // Compares references, so the same appointment object is not loaded again.
            if (recTermin == aktuellerTermin)
                return;
            if (recTermin == null)
                return; // kann sein, wenn gefiltert wird
            aktuellerTermin = recTermin;
            Fill();
            aktuellesObjekt = objekt;
            Auftrag.Clear();
            Arbeiten.Clear();
            istKehrung = false;
            Auftrag.Table.GetParameterByName("@Terminid").Value = recTermin.Id;

            Auftrag.Load();
            // Without a stored order the template builds one and may fill Arbeiten; a null result
            // leaves the order list empty.
            if (Auftrag.Count == 0)
            {
                var musterRechnung = new DataDetailMusterrechnung(Controller);
                var newAuftrag = musterRechnung.LoadAuftragForTermintyp(
                    recTermin.Termintyp, objekt, Preise, Arbeiten);
                if (newAuftrag != null)
                    Auftrag.Add(newAuftrag);
            }
            else if (Auftrag.Count > 0)
            {
                // Positions are loaded only for the first order.
                Arbeiten.Table.GetParameterByName("@Auftragid").Value = Auftrag[0].Id;
                Arbeiten.Load();
            }
        }

        public IKassandro PrepareBarzahlung()
        {
            var kasse = new Kassandro(Arbeiten);
            return kasse;
        }

        private bool SchreibeExtraAuftrag(IDataTransaction trans, int? terminId, int? erledigtId,
            UnterschriftData unterschrift)
        {
            if (Auftrag.Count == 0)
                return true;

            try
            {
                var auftr = Auftrag[0];
                auftr.Erledigtid = erledigtId;
                auftr.Terminid = terminId;
                auftr.Belegnr = unterschrift.BelegNr;
                auftr.Bezahlt = unterschrift.Barbetrag;
                if (unterschrift.Barbetrag.HasValue)
                    auftr.Isbrutto = 3;
                auftr.Kassakonto = DevInfo.DbLoader.DieserAnwender.Kassakonto;

                // Status order: paid gives Bearbeitet; otherwise status id 102 gives
                // Abgeschlossen; any other id except 103 gives Vorbereitet; 103 leaves the status
                // unchanged.
                if (auftr.Bezahlt.HasValue)
                    auftr.Status = (short)StatusAuftrag.Bearbeitet;
                else
                    if (unterschrift.StatusId == AuftragsstatusOkAbgenommen)
                    auftr.Status = (short) StatusAuftrag.Abgeschlossen;
                else
                        if (unterschrift.StatusId != AuftragsstatusNok)
                    auftr.Status = (short) StatusAuftrag.Vorbereitet;

                if (auftr.Id == null)
                    auftr.Id = GetNextId(trans);

                // The discount line is added before posting, so it is saved together with the
                // other positions.
                if (unterschrift.RabattAbsolut != 0)
                    InsertRabattAbsolut(unterschrift.RabattAbsolut);

                var result = Auftrag.Post(trans);
                // Positions are posted only if the order was posted; each one gets an id if it
                // lacks one and receives the order's id.
                if (result)
                {
                    foreach (var pos in Arbeiten)
                    {
                        if (pos.Id == null)
                            pos.Id = GetNextId(trans);

                        pos.Auftragid = auftr.Id;
                    }
                    result = Arbeiten.Post(trans);
                }

                return result;
            }
            catch (Exception e)
            {
                Controller.HandleException(e);
                return false;
            }
        }

        private void InsertRabattAbsolut(double rabatt)
        {
            // Uses the last position in the list, not the one with the highest Lfdnr. Example:
            // last Lfdnr 4 with 20 percent and a discount of 12 gives Lfdnr 5 and Hlpreis -12 /
            // 1.2 = -10. With no positions the rate defaults to 20.
            var maxArbeit = Arbeiten.Count > 0 ? Arbeiten[Arbeiten.Count - 1] : null;
            var rabattArbeit = new RecordArbeit
            {
                Lfdnr = (short?) ((maxArbeit?.Lfdnr ?? 0) + 1),
                Tariftyp = 0,
                Extra = false,
                Bezeichnung = "Rabatt",
                Stk = 1,
                Anzahl = 1,
                Kontoname = (int) AccountingAccount.Rabatt,
                Ustproz = maxArbeit?.Ustproz ?? 20
            };
            // The discount is given gross and is stored as a negative net price.
            rabattArbeit.Hlpreis = -rabatt / (1 + rabattArbeit.Ustproz / 100f);
            Arbeiten.Add(rabattArbeit);
        }

        private void MakeNewAuftrag()
        {
            // The current month is passed for both month arguments.
            var newAuftrag = Preise.CreateNewAuftrag(aktuellesObjekt, (short)DateTime.Today.Month,
                (short)DateTime.Today.Month);
            if (newAuftrag != null)
                Auftrag.Add(newAuftrag);
        }

        #region IEdit
        public void SetEditRecord(RecordArbeit rec = null)
        {
            editRecord = rec;
        }

        public RecordArbeit GetEditRecord()
        {
            // Creates an order first, so new positions have an order id to refer to.
            if (Auftrag.Count == 0)
                MakeNewAuftrag();

            // Lfdnr is the highest existing number plus one; with no positions Max yields null, so
            // the result is 1. Existing numbers 1, 2 and 3 give 4.
            if (editRecord == null)
                editRecord = new RecordArbeit
                {
                    Auftragid = Auftrag[0]?.Id,
                    Extra = true,
                    Tariftyp = 0,
                    Stk = 1,
                    Anzahl = 1,
                    Kontoname = (int)AccountingAccount.Rabatt,
                    Ustproz = 20,
                    Lfdnr = (short?) (Arbeiten.Max(p => p.Lfdnr) + 1 ?? 1),
                    UpdateState = RecordBase.UpdateStates.New
                };
            // A record that already belongs to a list counts as existing and is changed in place
            // instead of being added again.
            isNew = editRecord.RecordList == null;
            return editRecord;
        }

        public int? SaveRecord(RecordArbeit rec)
        {
            // Nothing is posted here; the change reaches the database through PostTable.
            editRecord.CopyFrom(rec);
            if (isNew)
                Arbeiten.Add(editRecord);
            InvokeDataChange(Tarifaenderung, rec);
            return editRecord.Id;
        }

        public PostLog DeleteRecord(RecordArbeit rec)
        {
            if (rec != null)
                Arbeiten.Delete(rec);
            InvokeDataChange(Tarifaenderung, rec);
            return PostLog;
        }
        #endregion

        #region IDetail
        /// <summary>
        /// Routes the interface event to the base class event.
        /// </summary>
        event DataChangeEventHandler IDetail<RecordArbeit>.OnDataChange
        {
            add { base.OnDataChange += value; }
            remove { base.OnDataChange -= value; }
        }
        #endregion

        private IPreisberechnung preise;

        private readonly RecordList<RecordArbeit> arbeiten;
        private readonly RecordList<RecAuftrag> auftrag;
        private IRecTermin aktuellerTermin;
        private IRecObjektPreis aktuellesObjekt;
        private RecordArbeit editRecord;

        private bool isNew;
        /// <summary>
        /// Set by Calculate and cleared by LoadAuftrag; it selects which lists Arbeiten and Auftrag
        /// return.
        /// </summary>
        private bool istKehrung;

    }
}
