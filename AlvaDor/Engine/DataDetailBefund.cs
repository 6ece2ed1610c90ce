/*
 * Keeps the findings ("Befunde") that belong to a master record. They are loaded from the
 * "BEFUNDE" table, filtered by the master's object and, for sub-appointments, also by its party
 * id. Editing runs through CreateRecord or GetEditRecord, then SaveRecord or DeleteRecord; these
 * post the list under a static lock and raise a change event. While each record is posted, a
 * record with an attached file has that file's bytes written as XML into the INF folder, unless
 * that file already exists. Records whose Art is "FOTO" count as photos, and their blob file names
 * are resolved through the list's external-object event.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlvaDor.Engine.Tables;
using BraneRa;
using LorleVel;
using ValreVio;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using MeldaVex.PlattformExtensions;

// ReSharper disable once CheckNamespace
namespace AlvaDor.Engine
{
    public class DataDetailBefund : DataDetailTable, IDetail<RecordBefund>, IDetailEdit<RecordBefund>
    {
        /// <summary>
        /// Static, so posts from every instance of this class run one at a time.
        /// </summary>
        private static readonly Object ThisLock = new Object();
        private readonly RecordList<RecordBefund> befunde;
        private readonly TableCollection tableDefinition;

        /// <summary>
        /// The record being edited, plus whether saving it must insert it; both are set by
        /// GetEditRecord and used by SaveRecord, and PrepareKey clears the record when the master
        /// changes.
        /// </summary>
        private RecordBefund editRecord;
        private Boolean isNew;
        private FotoData fotoData;

        public String FotoPath { get; set; }

	    public DataDetailBefund(DbController contr) : base(contr)
	    {
	        this.tableDefinition = new TablesBefunde
	            (this.DevInfo.DbLoader.DbVersion);
	        this.PostLog.Name = "Befunde";
		    this.befunde = new RecordList<RecordBefund>();
	        this.befunde.ItemAdded += this.DoOnBefundeAdded;
            this.befunde.PostChanges +=
                new PostChangesEventHandler(this.DoOnPostChanges);
	        this.befunde.GetExternalObject += this.DoOnGetExternalObject;
		}

        public RecordList<RecordBefund> Befunde
        {
            get
            {
                // Loads lazily, so the first read queries the database for the current master
                // record.
                if (!this.ListLoaded)
                {
                    this.Fill();
                }

                return this.befunde;
            }
        }

        /// <summary>
        /// The match on "FOTO" is case-sensitive, so a record with a null or differently cased Art
        /// lands here; each read builds a new list.
        /// </summary>
        public IList<RecordBefund> EchteBefunde => this.Befunde
            .Where(record => !"FOTO".Equals(record.Art))
            .ToList();

        public IList<RecordBefund> Fotos => this.Befunde
            .Where(record => "FOTO".Equals(record.Art))
            .ToList();

        public FotoData FotoData => this.fotoData ?? (this.fotoData = new FotoData());

        public override String GetTableName()
        {
            return "Befunde";
        }

        public IList<RecordBefund> GetDetailList()
        {
            return this.Befunde;
        }

        public override void PrepareKey(IRecMaster recListe)
        {
            base.PrepareKey(recListe);
            this.editRecord = null;
        }

		private void DoOnBefundeAdded(object sender, GenericItemEventArgs<RecordBefund> e)
		{
		    // New items inherit object and party from the master, and are numbered from the list's
		    // count at the time the event fires, plus one.
		    e.Item.Objekt = this.MasterRecord.Objekt;
            e.Item.Parteiid = this.MasterRecord.Parteiid;
		    e.Item.Nr = (short)(this.Befunde.Count + 1);
            e.Item.UpdateState = RecordBase.UpdateStates.Changed;
		}

        protected void DoOnGetExternalObject(Object sender, GetObjectEventArgs e)
        {
            if (e.Name.Equals("DataDir"))
            {
                e.Value = Path.Combine(this.DevInfo.Config.DataPath, "DAT");
            }

            if (e.Name.StartsWith("BlobFileName:"))
            {
                try
                {
					e.Value = null;
                    // "BlobFileName:" has 13 characters, so "BlobFileName:jpg" leaves "jpg" as the
                    // file type.
                    string filetyp = e.Name.Substring(13);
                    // Value was reset to null first, so a sender that is not a RecordBefund, or a
                    // type that is not an image, yields null; exceptions are collected, not
                    // thrown.
                    if (sender is RecordBefund record && BlobFileFinder.IsImagefile(filetyp))
                    {
                        e.Value = BlobFileFinder.GetBlobfile(FotoPath, record.Id.HasValue ? record.Id.Value.ToString() : null, filetyp, record.Name);
                    }
                }

                catch (Exception error)
                {
                    ErrorCollector.Instance.Add(error);
                }
            }
            else
            {
                // A "DataDir" request is answered above and still reaches this branch, because it
                // does not start with the blob prefix.
                this.InvokeGetExternalObject(sender, e);
            }
        }

        protected override Boolean InternalPostRecord(
	        IDataTransaction trans,
	        IRecBase rec)
	    {
	        // The base write runs first; if it fails, no XML is written for the record.
	        if (!base.InternalPostRecord(trans, rec))
	        {
	            return false;
	        }
	        
		    if (!this.PostLog.Error)
		    {
			    try
			    {
				    if (rec is RecordBefund befund && befund.DateiVorhanden)
				    {
				        befund.PossibleModified = false;
				        // For example, device name "D1" and id 17 give INF\1_D1_DAT_17.xml under
				        // the data path.
				        String bildName = Path.Combine(Path.Combine(this.DevInfo.Config.DataPath, "INF"), "1_" +
				            this.DevInfo.Config.DeviceName + "_DAT_" + befund.Id + ".xml");
					    // An existing XML file is left alone, so posting the same id again neither
					    // rewrites the file nor updates LastAccess.
					    if (!File.Exists(bildName))
					    {
						    RecordBlobDaten bild = new RecordBlobDaten()
						    {
							    Id = befund.Id,
							    Objekt = befund.Objekt,
							    Datum = befund.Datum,
							    Name = befund.Name,
						        Filename = befund.Dateiname,
                                Extension = Path.GetExtension(befund.Dateiname),
						        Data = Path.Combine(
						            befund.DataDir, befund.Dateiname).SaveToByteArray()
						    };
						
					        System.Xml.Serialization.XmlSerializer s =
					            new System.Xml.Serialization.XmlSerializer(bild.GetType());
					        using (StreamWriter sw = new StreamWriter(bildName))
					        {
					            s.Serialize(sw, bild);
					        }

					        befund.LastAccess = File.GetLastWriteTime(bildName);
					        // Non-photo findings are also registered in the changed-findings list
					        // with their file path.
					        if (!befund.IsFoto)
					        {
					            HlpBefundListe.UpdateChangedBefundList(
					                this.DevInfo.Config.DataPath,
					                befund.Name,
					                befund.File.FullName, befund.Id,
					                befund.Objekt);
					        }
					    }
				    }
			    }
			    catch (Exception error)
			    {
				    // Errors are turned into the post log, which also sets the return value below.
				    this.PostLog.Error = true;
				    this.PostLog.Titel = "Befund kann nicht erstellt werden";
				    this.PostLog.Name = error.Message;
			    }
		    }
		
		    return !this.PostLog.Error;
        }

        protected override System.Collections.IList GetRecordList()
        {
            if (!this.ListLoaded)
            {
                this.Fill();
            }

            return this.befunde;
        }

		protected override void Fill()
        {
            base.Fill();
            // Clearing comes before the null check, so without a master record the list is empty.
            this.befunde.Clear();

            if (this.MasterRecord == null)
            {
                return;
            }

            TableDescription tableDesc =
                this.tableDefinition.GetTableDescription("BEFUNDE");
            if (this.MasterRecord.IstSubTermin)
            {
                // Sub-appointments narrow the query to the master's party as well as its object.
                tableDesc.Filter.Add("PARTEI", "PARTEIID = @Parteiid");
                tableDesc.GetParameterByName("@Parteiid").Value =
                    this.MasterRecord.Parteiid;
            }
		    tableDesc.GetParameterByName("@Objekt").Value = this.MasterRecord.Objekt;
            this.DbConn.QuickFill(tableDesc, this.befunde);
		}

        public Boolean ContainsRelevantRecord(int? qualifier)
        {
            // Reading Befunde may trigger a load; the result is true as soon as one record exists.
            return this.Befunde.Count > 0;
        }

        public PostLog DeleteRecord(RecordBase rec)
        {
            if (rec != null)
            {
                this.Befunde.Delete((RecordBefund)rec);
            }

            return this.PostLog;
        }

        event DataChangeEventHandler IDetail<RecordBefund>.OnDataChange
        {
            add => base.OnDataChange += value;
            remove => base.OnDataChange -= value;
        }

        public void SetEditRecord(RecordBefund rec = null)
        {
            this.editRecord = rec;
        }

        public void CreateRecord(int? id)
        {
            this.editRecord = new RecordBefund(Path.Combine(this.DevInfo.Config.DataPath, "DAT"))
            {
                Objekt = this.MasterRecord.Objekt,
                Datum = DateTime.Now,
                Id = id,
                UpdateState = RecordBase.UpdateStates.Changed,
                Table = this.tableDefinition.GetTableDescription("BEFUNDE")
            };
        }

        public RecordBefund GetEditRecord()
        {
            // This first value is replaced below whenever a record exists, which is always true
            // after the next block.
            this.isNew = this.editRecord?.Id == null ||
                         this.editRecord.UpdateState ==
                         RecordBase.UpdateStates.Changed;
            // Without a record or without an id, a fresh record is created with the next id and
            // marked Changed.
            if (this.editRecord?.Id == null)
            {
                this.editRecord = new RecordBefund(Path.Combine(this.DevInfo.Config.DataPath, "DAT"))
                {
                    Objekt = this.MasterRecord.Objekt,
                    Datum = DateTime.Now,
                    Id = this.GetNextId(),
                    UpdateState = RecordBase.UpdateStates.Changed,
                    Table = this.tableDefinition.GetTableDescription("BEFUNDE")
                };
            }

            if (this.editRecord != null)
		    {
			    // Only the Changed state decides isNew, so a loaded record with Changed state is
			    // inserted again on save.
			    this.isNew =
		            this.editRecord.UpdateState == RecordBase.UpdateStates.Changed;
		    }

            return this.editRecord;
        }

        public int? SaveRecord(RecordBefund rec)
        {
            // The first save adopts the passed record; later saves copy its values into the record
            // already held.
            if (this.editRecord == null)
            {
                this.editRecord = rec;
            }
            else
            {
                this.editRecord.CopyFrom(rec);
            }

			if (this.isNew)
			{
				// ein neuer Befund wird in die Tabelle eingefügt
				rec.UpdateState = RecordBase.UpdateStates.Inserted;
				// The passed record, not editRecord, is put at the front of the list with state
				// Inserted.
				this.Befunde.Insert(0, rec);
			}

		    lock (ThisLock)
		    {
			    // Post writes the whole list through PostTable and InternalPostRecord, under the
			    // shared lock.
			    this.Post();
		    }

            this.InvokeDataChange(UnitTypeDefs.DCID_BEFUNDCHANGED, rec);
            // Returns the id of the held record, which may differ from rec when values were copied
            // into it.
            return this.editRecord?.Id;
        }

        public PostLog DeleteRecord(RecordBefund rec)
        {
            if (rec != null)
            {
                this.Befunde.Delete(rec);
            }

            lock (ThisLock)
            {
                this.Post();
            }

		    this.InvokeDataChange(UnitTypeDefs.DCID_BEFUNDCHANGED, rec);
            return this.PostLog;
        }

        protected override void PostTable(IDataTransaction transaction)
        {
            // Posts the list inside the transaction supplied by the base class.
            this.Befunde.Post(transaction, false);
        }
    }

    /// <summary>
    /// Holds the item that photos are attached to and the photo file, with no logic of its own.
    /// </summary>
    public class FotoData
    {
        public IFotosAttachable ReferenzItem { get; set; }

        public Object FotoFile { get; set; }
    }
}
