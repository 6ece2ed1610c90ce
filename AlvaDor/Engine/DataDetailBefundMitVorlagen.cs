/*
 * Collects finding records and finding templates into one list of PDF forms and exposes it as a
 * detail list. Nothing here reads from the database. The list is filled only by the constructor
 * that takes both collections or by AddBefundeVorlagen. GetDetailList returns that same list
 * instance, so later additions are visible to earlier callers.
 */
namespace AlvaDor.Engine
{
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using LorleVel;
    using ValreVio;
    using QuaneNo.Records;
    using MeldaVex.DBConnection;
    using MeldaVex.DBLoader;

    /// <summary>
    /// Verwaltet Befunde und Befundvorlagen als PDF-Formulare.
    /// </summary>
    public class DataDetailBefundMitVorlagen : DataModulBase, IDetail<RecordBefund>
    {
        #region Private Fields
		/// <summary>
		/// Holds findings first and templates after them, in the order they were supplied; nothing
		/// in this class removes entries.
		/// </summary>
		private readonly RecordList<RecordBefund> pdfFiles;

        #endregion
        #region Constructor

        public DataDetailBefundMitVorlagen(DbController cont, RecordList<RecordBefundVorlage> vorlagen, RecordList<RecordBefund> befunde)
            : base(cont)
        {
            this.pdfFiles = new RecordList<RecordBefund>();
            foreach (var befund in befunde)
            {
                this.pdfFiles.Add(befund);
            }

            foreach (var vorlage in vorlagen)
            {
                this.pdfFiles.Add(vorlage);
            }
        }

        public DataDetailBefundMitVorlagen(DbController cont) : base(cont)
        {
            this.pdfFiles = new RecordList<RecordBefund>();
        }
        #endregion
        #region Public Methods

        public override string GetTableName()
        {
            return "PDF-Formulare";
        }

        public IList<RecordBefund> GetDetailList()
        {
            return this.pdfFiles;
        }


        /// <summary>
        /// Appends without checking for existing entries, so passing the same records again lists
        /// them twice.
        /// </summary>
        public void AddBefundeVorlagen(RecordList<RecordBefundVorlage> vorlagen, RecordList<RecordBefund> befunde)
        {
            foreach (var befund in befunde)
            {
                this.pdfFiles.Add(befund);
            }

            foreach (var vorlage in vorlagen)
            {
                this.pdfFiles.Add(vorlage);
            }
        }


        public void DoOnSaveChainedRecord(IRecBase foreignRec, IDataTransaction transaction)
        {
        }
        #endregion

        #region IDetail Implementation
        /// <summary>
        /// Routes interface subscriptions to the inherited OnDataChange event, so handlers attached
        /// through IDetail receive the same notifications.
        /// </summary>
        event DataChangeEventHandler IDetail<RecordBefund>.OnDataChange
        {
            add
            {
                this.OnDataChange += value;
            }
            remove
            {
                this.OnDataChange -= value;
            }
        }
        #endregion
    }
}
