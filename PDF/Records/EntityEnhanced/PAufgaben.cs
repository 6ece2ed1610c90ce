/*
 * Extends the EAufgaben task record with a lazily created appointment-type sub-record and a lazily
 * loaded list of completed appointments. The list is read from the TERMINERLEDIGT detail table for
 * this record's Objekt and Id, then cached. A change to any list entry marks this task as changed
 * by the user and copies the entry's date into Letztedurchfuehrung. DoAfterPost writes the list
 * through the given transaction.
 */
using System;
using LorleVel;
using MeldaVex.DBConnection;
using ValreVio;
using QuaneNo.Base;

namespace PDF.Records.EntityEnhanced
{
    [RecordReference(DatabaseGuid = "E846DD7C-F36A-4257-B141-CDDA16DDD05D")]
    public class PAufgaben : EAufgaben
    {
        #region internal members

        private ETermintypen stermintyp;
        private RecordList<PTerminErledigt> terminErledigt;

        #endregion

        #region Properties
        public ETermintypen STermintyp
        {
            get
            {
                if (stermintyp == null)
                {
                    stermintyp = new ETermintypen();
                    RegisterSubRecord("TERMINTYP", stermintyp);
                }
                return this.stermintyp;
            }
            private set
            {
                this.stermintyp = value;
            }
        }
        #endregion

        #region Properties


        public RecordList<PTerminErledigt> TerminErledigt
        {
            get
            {
                // The ?? with assignment stores the first result, including the empty list
                // returned for external records, so LoadTerminErledigt runs at most once per
                // instance.
                return terminErledigt ?? (terminErledigt = LoadTerminErledigt());
            }
        }

        public PTerminErledigt LetzterTerminErledigt
        {
            get
            {
                // Returns the first entry in the order the detail query delivered it, or null for
                // an empty list; reading this property triggers the load.
                return TerminErledigt.Count <= 0 ? null : TerminErledigt[0];
            }
        }

        #endregion

        #region Implementation of LorleVel.RecordBase

        public override bool DoAfterPost(IWorkingDataTransaction trans)
        {
            // If the list was never read there is nothing to write and the result is true;
            // otherwise the result of the list's Post decides.
            return terminErledigt == null || terminErledigt.Post(trans);
        }

        protected override void RegisterSubRecord(string name, IRecBase subRec)
        {
            base.RegisterSubRecord(name, subRec);

            if (subRec is ETermintypen && name.Equals("TERMINTYP"))
            {
                stermintyp = (ETermintypen)subRec;
            }
           
        }
    #endregion

        #region Implementation of WNCompany

        private RecordList<PTerminErledigt> LoadTerminErledigt()
        {
            // A record in the FromExtern state gets an empty list with no connection or table, and
            // no query is run.
            if (UpdateState == UpdateStates.FromExtern)
            {
                return new RecordList<PTerminErledigt>();
            }
            TableDescription tde = Table.GetDetailTable("TERMINERLEDIGT");
            // Uses the owning list's connection when there is one, otherwise null.
            RecordList<PTerminErledigt> res = new RecordList<PTerminErledigt>(RecordList != null ? RecordList.DbConn : null, tde);
            // The handlers are attached before Load, so the before-load forwarding to the owning
            // list already runs for the Load below.
            res.OnBeforeLoad += new BeforeLoadEventHandler((sender, args) =>
            {
                if (RecordList != null)
                    RecordList.DoBeforeLoad(args.RecList, args.Transaction);
            });
            res.OnRecordChanged += TerminErledigtRecordChanged;

            if (tde != null)
            {
                // The detail query is restricted by this record's Objekt and Id. If no
                // TERMINERLEDIGT table is described, the returned list stays empty and unloaded.
                tde.GetParameterByName("@Objekt").Value = Objekt;
                tde.GetParameterByName("@Id").Value = Id;
                res.Load();
                foreach (PTerminErledigt term_erl in res)
                {
                    // Each loaded entry points back to this task as its owner record.
                    term_erl.OwnerRecord = this;
                }
            }

            return res;
        }

        void TerminErledigtRecordChanged(object sender, ChangedEventArgs<IRecBase> e)
        {
            // A change in any entry marks a task that is still in the None state as changed by the
            // user, but leaves every other update state as it is.
            if (UpdateState == UpdateStates.None)
            {
                UpdateState = UpdateStates.FromUser;
            }

            PTerminErledigt obj = e.Record as PTerminErledigt;
            if (obj == null) return;

            // Copies the changed entry's date into Letztedurchfuehrung; events for records of
            // another type return before this line.
            this.Letztedurchfuehrung = obj.Datum;
        }
        #endregion
    }
}
