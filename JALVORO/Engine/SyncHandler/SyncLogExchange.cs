/*
 * Reads the sync files that other parties have left in the LOG folder under the data path and
 * turns each one into local effects. InternalExecute first takes the archives with this side's
 * prefix and either hands them to a template or configuration importer or unpacks them back into
 * LOG. It then lists LOG again and routes every prefixed file by name pattern or extension. The
 * readers import change records into CHANGES, store documents in the DAT folder or blob tables,
 * raise status events, and run the line commands of acceptance files. Each reader decides whether
 * its file is deleted, moved to BAK or ERR, or left for a later run. The readers share the
 * controller's DbConn and the DevInfo configuration.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using BraneRa;
using LorleVel;
using QuaneNo;
using ValreVio;
using QuaneNo.Records;
using WNGlobals;
using RalbeDor;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using MeldaVex.FtpService;
using MeldaVex.GZip;
using Path = System.IO.Path;
using MeldaVex.PlattformExtensions;

namespace JALVORO.Engine.SyncHandler
{
	public class SyncLogExchange : SyncBase
	{
		/// <summary>
		/// Table descriptions chosen by whether the configuration is a PC one; ReadLogFile takes
		/// its CHANGES description from here.
		/// </summary>
		private readonly TableCollection tableDefinition;

		public SyncLogExchange(ControllerBase cont) : base(cont)
		{
			tableDefinition = new TablesChanges(DevInfo.Config.IsPc);
		}

		/// <summary>
		/// Null when there is no controller; every database call below goes through this connection
		/// module.
		/// </summary>
		protected IDbConnectionModul? DbConn => Controller?.DbConnection;

		protected override bool InternalExecute(SyncTaskExecuter taskExecuter, SyncTask syncTask)
		{
			// Any other task id is left to other handlers by returning false.
			if (syncTask.TaskId != SyncTask.SYNCTASK_EXCH_LOGFILE)
				return false;

			var logPath = Path.Combine(DevInfo.Config.DataPath, "LOG");

			var p = new DirectoryInfo(logPath);

			// The server reads only files starting with "1_" and a client only those starting with
			// "0_". Outgoing files written by PrepareBefund use the opposite prefix, so this pass
			// does not read them back.
			string mask = DevInfo.IsServer ? "1_" : "0_";

			// ----- Conf-Zip, Rtf-Zip über die Sync-Files
			var fis = p.GetFiles(mask + "*.zip");
			// Archives are handled first because ReadZipFile unpacks the generic ones into this
			// same LOG folder. The listing below is taken afterwards, so their contents are
			// processed in the same run.
			foreach (var fi in fis)
				ReadZipFile(fi);

			// ----- *.xml, *.acc über die Sync-Files
			fis = p.GetFiles(mask + "*.*");

			var ReadClients = new List<string>();
			foreach (var fi in fis)
			{
				if (DevInfo.IsServer)
				{
					var DevName = DataExchange.GetClientName(fi.Name);
					if (ReadClients.IndexOf(DevName) < 0)
						ReadClients.Add(DevName);
				}

				// The "_dat_" and "_epen_" checks must come before the ".xml" check, or those XML
				// documents would be imported as change logs. Names are lower-cased, so matching
				// ignores case. A file that matches no branch stays in LOG.
				if (fi.Name.ToLower().Contains("_dat_"))
					ReadDatFile(fi);
				else if (fi.Name.ToLower().Contains("_epen_"))
					ReadEPenFile(fi);
				else if (fi.Name.ToLower().EndsWith(".xml"))
					ReadLogFile(fi);
				else if (fi.Name.ToLower().EndsWith(".acc"))
					ReadAccFile(fi);
				else if (fi.Name.ToLower().EndsWith(".inf"))
					ReadAccFile(fi);
				else if (fi.Name.ToLower().EndsWith(".db"))
					ReadSdfFile(fi);
				else if (fi.Name.ToLower().EndsWith(".sdf"))
					ReadSdfFile(fi);
				else if (fi.Name.ToLower().EndsWith(".mss"))
					ReadMsgFile(fi);
				else if (fi.Name.ToLower().EndsWith(".new"))
					ReadNewFile(fi);
				else if (fi.Name.ToLower().EndsWith(".pdf"))
					ReadPdfFile(fi);
				else if (fi.Name.ToLower().EndsWith(".fbk"))
					ReadFbkFile(fi,taskExecuter);
			}
			// Counts every prefixed file in the second listing, including ones no branch handled.
			SyncState.WorkDone = fis.Length > 0;
			return true;
		}

		/// <summary>
		/// Reverts rows marked by ReadLogFile (State 11 to 19) to their plain state. For example,
		/// 17 becomes 7, so those changes count as pending again.
		/// </summary>
		private void ResendPendingChanges()
		{
			DbConn.QuickExecuteCommand(new SqlCommand("UPDATE Changes SET State=State-10 WHERE State>10 AND State<20"));
		}

		private void ReadLogFile(FileInfo fileInfo)
		{
			// A client whose database is being replaced skips change imports entirely; the file
			// stays in LOG and is tried on a later run.
			if (!DevInfo.IsServer && DevInfo.DbLoader.DieserAnwender.Login.DatabaseInPreparation)
				return;

			// Becomes true only once the whole file has been deserialized, and the import loop
			// later lowers it on the first failed record.
			bool ready = false;
			var clName = DataExchange.GetClientName(fileInfo.Name);

			EventList<RecordChange>? recs = null;
			try
			{
				using (var sr = new StreamReader(fileInfo.FullName))
				{
					var ser = new XmlSerializer(typeof(EventList<RecordChange>));
					// DTD processing is prohibited and no resolver is set, so the XML reader does
					// not fetch external entities.
					recs = (EventList<RecordChange>)ser.Deserialize(XmlReader.Create(sr, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));
				}
				ready = true;

				Sh.InvokeStatusChanged(this, new StatusChangedEventArgs(StdMessages.READ_ONE_FILE,
					"Datei " + fileInfo.Name + " eingelesen", clName));
			}
			catch (Exception ex)
			{
				Sh.InvokeStatusChanged(this, new StatusChangedEventArgs(StdMessages.ERROR_READ_ONE_FILE,
					"Fehler beim Lesen der Datei " + fileInfo.Name, clName, ex));
				// Data Move File to Error Folder
				try
				{
					fileInfo.MoveTo(Path.Combine(Path.Combine(DevInfo.Config.DataPath, "ERR"), fileInfo.Name));
				}
				catch (Exception ex2)
				{
					Sh.InvokeStatusChanged(this, new StatusChangedEventArgs(StdMessages.ERROR_READ_ONE_FILE,
						"Fehler beim Verschieben der Datei " + fileInfo.Name, clName, ex2));
				}
			}

			// On the server, the user whose Name equals the client name taken from the file name
			// is stamped with the current time, but only if the file held at least one record.
			if (DevInfo.IsServer && (recs != null) && recs.Any())
			{
				var a = DevInfo.DbLoader.Anwender.FirstOrDefault(p => p.Name.Equals(clName));
				if (a != null)
					a.Lastsync = DateTime.Now;
			}

			// All records are posted inside one transaction on a freshly opened connection, so a
			// failed import can be rolled back as a whole.
			var tdLog = tableDefinition.GetTableDescription("CHANGES");

			using (var conn = DbConn.OpenDataConnection())
			using (var trans = conn.GetDataTransaction(false))
			{
				try
				{
					Sh.InvokeStatusChanged(this,
						new StatusChangedEventArgs(StdMessages.READ_FILE_IMPORT, "XML-Datei einlesen", clName));
					int diffs = 0;
					// eingelesene Dateien verarbeiten
					if (recs != null)
						foreach (var rec in recs)
						{
							// Every record is inserted as new, whatever state it carried in the
							// file.
							rec.UpdateState = RecordBase.UpdateStates.INSERT;
							rec.State += 10; // 10er-Kennzeichen vorsetzen, nach Import bestätigen (7 oder 8/9)
							// A failed post still counts as success when the error text names the
							// constraint or a primary-key violation, because the row already
							// exists. This lets a file that was partly imported before be read
							// again without aborting.
							if (!trans.PostUpdates(tdLog, rec))
							{
								ready = false;
								if (trans.ErrorHandler.LastException != null)
								{
									if (trans.ErrorHandler.LastException.Message.Contains("WCCONSTR_00110"))
									{
										// Basisdaten schon vorhanden ?!
										ready = true;
									}
									if (trans.ErrorHandler.LastException.Message.Contains("PRIMARY KEY"))
									{
										// Changedaten schon vorhanden ?!
										ready = true;
									}
								}
							}

							// The first real failure stops the loop, and the records after it are
							// not posted.
							if (!ready)
								break;

							diffs = diffs + 1;
							// Reports progress every 25 records, for example after records 25, 50
							// and 75 of a file of 80.
							if (diffs % 25 == 0)
							{
								Sh.InvokeStatusChanged(this,
									new StatusChangedEventArgs(StdMessages.SYNC_CURRENT, diffs + "/" + diffs + "/" + recs.Count, clName));
							}
						}

					// The file is deleted only when the commit succeeds; if the commit fails, the
					// file stays in LOG and is read again on the next run.
					if (ready)
					{
						// Löschen wenn alles OK
						if (trans.Commit())
							fileInfo.Delete();
							
					}
					else
					{
						// Keeps the failed file in BAK and then discards whatever was posted
						// before the failure.
						fileInfo.MoveTo(Path.Combine(Path.Combine(DevInfo.Config.DataPath, "BAK"), fileInfo.Name));

						trans.Rollback();

						this.Sh.InvokeStatusChanged(this,
							new StatusChangedEventArgs(-15, "Logfiles in Tabelle CHANGES importieren - FEHLER", clName));
					}
				}
				catch (Exception ex)
				{
					// An unexpected exception rolls back and leaves the file where it is.
					var tmp = SingletonProvider<ErrorCollector>.Instance;
					tmp.Add(ex, DalnoNor.MessageStatus.Error);
					this.Sh.InvokeStatusChanged(this,
						new StatusChangedEventArgs(-15, "Logfiles in Tabelle CHANGES importieren - FEHLER", clName));
					trans.Rollback();
				}
			}
		}

		/// <summary>
		/// Empty hook for ".fbk" files; it is the only reader that also receives the task executer.
		/// </summary>
		protected virtual void ReadFbkFile(FileInfo fileInfo, SyncTaskExecuter taskExecuter) { }

		private void ReadConfFile(FileInfo fileInfo)
		{
			var clName = DataExchange.GetClientName(fileInfo.Name);
			try
			{
				string dir;
				// A PC keeps each client's configuration in its own CONF subfolder, creating both
				// levels on demand. Any other device unpacks straight into its data path.
				if (DevInfo.Config.IsPc)
				{
					dir = Path.Combine(DevInfo.Config.DataPath, "CONF");
					if (!Directory.Exists(dir))
						Directory.CreateDirectory(dir);
					dir = Path.Combine(dir, clName);
					if (!Directory.Exists(dir))
						Directory.CreateDirectory(dir);
				}
				else
					dir = DevInfo.Config.DataPath;
				// A successful extraction deletes the archive, and a failed one is moved to BAK.
				// The status event below is raised in both cases.
				if (ZipService.ExtractZipFile(fileInfo, dir, UnitGlobals.GetZipKey()))
					fileInfo.Delete();
				else
					fileInfo.MoveTo(Path.Combine(Path.Combine(DevInfo.Config.DataPath, "BAK"), fileInfo.Name));

				Sh.InvokeStatusChanged(this, new StatusChangedEventArgs(StdMessages.READ_FILE_IMPORT,
					"Konfigurationsdateien eingelesen", clName));
			}
			catch (Exception ex)
			{
				var tmp = SingletonProvider<ErrorCollector>.Instance;
				tmp.Add(ex, DalnoNor.MessageStatus.Error);
				Sh.InvokeStatusChanged(this,
					new StatusChangedEventArgs(StdMessages.ERROR_READ_FILE_IMPORT,
						"Fehler beim Konfigurationsdateien einlesen", clName));
			}
		}

		private void ReadFrmFile(FileInfo fileInfo)
		{
			var clName = DataExchange.GetClientName(fileInfo.Name);
			try
			{
				// Form templates are unpacked into the configured PDF template path rather than
				// the data path.
				if (ZipService.ExtractZipFile(fileInfo, DevInfo.Config.PdfVorlagenPath, UnitGlobals.GetZipKey()))
					fileInfo.Delete();
				else
					fileInfo.MoveTo(Path.Combine(Path.Combine(DevInfo.Config.DataPath, "BAK"), fileInfo.Name));

				// Removes the FrmInstalled.xml marker in the FRM folder after every import.
				if (File.Exists(Path.Combine(Controller.DevInfo.Config.DataPath, "FRM", @"FrmInstalled.xml")))
					File.Delete(Path.Combine(Controller.DevInfo.Config.DataPath, "FRM", @"FrmInstalled.xml"));

				Sh.InvokeStatusChanged(this, new StatusChangedEventArgs(StdMessages.READ_FILE_IMPORT,
					"PDF-Vorlagen eingelesen", clName));

				// Notifies the controller and the progress listeners that form templates changed.
				Ctrl.InvokeNotifyChange(StdMessages.FORMTEMPLATE_CHANGED);
				Sh.SendProgressMsg(this, new StatusChangedEventArgs(StdMessages.FORMTEMPLATE_CHANGED));
			}
			catch (Exception ex)
			{
				var tmp = SingletonProvider<ErrorCollector>.Instance;
				tmp.Add(ex, DalnoNor.MessageStatus.Error);
				Sh.InvokeStatusChanged(this,
					new StatusChangedEventArgs(StdMessages.ERROR_READ_FILE_IMPORT,
						"Fehler beim einlesen der PDF-Vorlagen", clName));
			}
		}

		private void ReadRtfFile(FileInfo fileInfo)
		{
			var clName = DataExchange.GetClientName(fileInfo.Name);
			try
			{
				// When no Word template folder is configured, the archive is left untouched in LOG
				// and is seen again on every run.
				if (DevInfo.Config is not IPdfConfiguration conf || conf.WordVorlagen == null)
					return;
				if (ZipService.ExtractZipFile(fileInfo, conf.WordVorlagen, UnitGlobals.GetZipKey()))
					fileInfo.Delete();
				else
					fileInfo.MoveTo(Path.Combine(Path.Combine(DevInfo.Config.DataPath, "BAK"), fileInfo.Name));

				Sh.InvokeStatusChanged(this, new StatusChangedEventArgs(StdMessages.READ_FILE_IMPORT,
					"Word-Vorlagen eingelesen", clName));
			}
			catch (Exception ex)
			{
				var tmp = SingletonProvider<ErrorCollector>.Instance;
				tmp.Add(ex, DalnoNor.MessageStatus.Error);
				Sh.InvokeStatusChanged(this,
					new StatusChangedEventArgs(StdMessages.ERROR_READ_FILE_IMPORT,
						"Fehler beim Einlesen der Word-Vorlagen", clName));
			}
		}

		private void ReadZipFile(FileInfo fileInfo)
		{
			// The suffix checks ignore case and run in this order, so each archive goes to exactly
			// one importer.
			if (fileInfo.Name.Contains("_conf.zip", StringComparison.InvariantCultureIgnoreCase))
			{
				ReadConfFile(fileInfo);
				return;
			}

			if (fileInfo.Name.Contains("_frm.zip", StringComparison.InvariantCultureIgnoreCase))
			{
				ReadFrmFile(fileInfo);
				return;
			}

			if (fileInfo.Name.Contains("_rtf.zip", StringComparison.InvariantCultureIgnoreCase))
			{
				ReadRtfFile(fileInfo);
				return;
			}

			// Any other archive is unpacked into LOG itself, and InternalExecute's second listing
			// then picks up what it contained.
			if (ZipService.ExtractZipFile(fileInfo, Path.Combine(DevInfo.Config.DataPath, "LOG"), UnitGlobals.GetZipKey()))
			{
				// On a non-PC device, a "_DB.zip" archive sets DatabaseInPreparation, which makes
				// ReadLogFile skip change imports while it is set.
				if (!DevInfo.Config.IsPc && fileInfo.Name.EndsWith("_DB.zip", StringComparison.InvariantCultureIgnoreCase))
				{
					DevInfo.DbLoader.DieserAnwender.Login.CheckDbFile = true;
					DevInfo.DbLoader.DieserAnwender.Login.DatabaseInPreparation = true;
				}
				fileInfo.Delete();
			}
			else
			{
				// Data Move File to Bak-Folder
				try
				{
					// If the move to BAK fails, for example because that name already exists
					// there, the archive is deleted instead.
					fileInfo.MoveTo(Path.Combine(Path.Combine(DevInfo.Config.DataPath, "BAK"), fileInfo.Name));
				}
				catch
				{
					fileInfo.Delete();
				}
			}
		}

		private void ReadDatFile(FileInfo fileInfo)
		{
			RecordBlobDaten? rec = null;
			try
			{
				using (var sr = new StreamReader(fileInfo.FullName))
				{
					var ser = new XmlSerializer(typeof(RecordBlobDaten));
					rec = (RecordBlobDaten)ser.Deserialize(XmlReader.Create(sr, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));
				}
			}
			catch (Exception ex)
			{
				var tmp = SingletonProvider<ErrorCollector>.Instance;
                tmp.Add(ex, DalnoNor.MessageStatus.Warning);
			}
			finally
			{
				// The file is deleted whether or not parsing worked, so an unreadable DAT file is
				// not retried.
				fileInfo.Delete();
			}

			try
			{
				if (rec != null)
				{
					try
					{
						// Non-PC devices save every document into the DAT folder, while a PC saves
						// only PDFs there. The file keeps its own name, or its Id when no name is
						// set.
						if (!DevInfo.Config.IsPc || string.Equals(rec.Extension, ".pdf", StringComparison.InvariantCultureIgnoreCase))
							rec.Data.SaveToFile(
							!string.IsNullOrEmpty(rec.Filename)
								? Path.Combine(Path.Combine(DevInfo.Config.DataPath, "DAT"), rec.Filename)
								: Path.Combine(Path.Combine(DevInfo.Config.DataPath, "DAT"), rec.Id.ToString())
							);
							
					}
					catch (Exception ex )
					{
						// If saving under the file's own name fails, a second attempt saves under
						// the Id. A failure of that second attempt is ignored, and the first error
						// is logged.
						try
						{
							rec.Data.SaveToFile(Path.Combine(Path.Combine(DevInfo.Config.DataPath, "DAT"), rec.Id.ToString()));
						}
						catch
						{
						}

						var tmp = SingletonProvider<ErrorCollector>.Instance;
						tmp.Add(ex, DalnoNor.MessageStatus.Warning);
					}

					// A mobile device only announces that a document is waiting; a PC also writes
					// it into the blob database.
					if (!DevInfo.Config.IsPc)
					{
						Sh.InvokeStatusChanged(this,new StatusChangedEventArgs(StdMessages.DOCUMENT_PENDING, "Befund vorhanden!"));
					}
					else
					{
						// Datei ins Blob schreiben
						using (var blobConn = DbConn.OpenDataConnection(((IBeldadexConfiguration)DevInfo.Config).BlobParams))
						{
							if (blobConn == null)
								// kein Blob-Connect
								return;
							using (var trans = blobConn.GetDataTransaction(false))
							{
								var blobTables = new TablesBlobdata();
								var tdBlob = blobTables.GetTableDescription("DATEN");
								// Looks up an existing DATEN row with the same Id. If one is
								// found, the record is posted as an update, otherwise as an
								// insert.
								tdBlob.GetParameterByName("@Id").Value = rec.Id;
								var recs = new RecordList<RecordBlobDaten>();
								trans!.Fill(tdBlob, recs);
								if (recs.Count > 0)
								{
									recs[0].CopyFrom(rec);
									rec.UpdateState = RecordBase.UpdateStates.UPDATE;
								}
								else
								{
									rec.UpdateState = RecordBase.UpdateStates.INSERT;
									recs.Add(rec);
								}

								trans.PostUpdates(tdBlob, rec);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				var tmp = SingletonProvider<ErrorCollector>.Instance;
                tmp.Add(ex, DalnoNor.MessageStatus.Warning);
			}
		}

		private void ReadEPenFile(FileInfo fileInfo)
		{
			RecordEpenPdf? rec = null;
			try
			{
				using (var sr = new StreamReader(fileInfo.FullName))
				{
					var ser = new XmlSerializer(typeof(RecordEpenPdf));
					rec = (RecordEpenPdf)ser.Deserialize(XmlReader.Create(sr, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));
				}
			}
			catch (Exception ex)
			{
				var tmp = SingletonProvider<ErrorCollector>.Instance;
                tmp.Add(ex, DalnoNor.MessageStatus.Warning);
			}
			finally
			{
				// As in ReadDatFile, the file is removed right after the read attempt, whatever
				// its outcome.
				fileInfo.Delete();
			}
			
			try
			{
				if (rec != null)
				{
					
					// Epen-PDF ins Blob schreiben
					using (var blobConn = DbConn.OpenDataConnection(((IBeldadexConfiguration)DevInfo.Config).BlobParams))
					{
						if (blobConn == null)
							// kein Blob-Connect
							return;
						using (var trans = blobConn.GetDataTransaction(false))
						{
							var blobTables = new TablesBlobdata();
							// The PDF record is written to EPENPDF with the same insert-or-update
							// lookup by Id used for DATEN.
							var tdBlob = blobTables.GetTableDescription("EPENPDF");
							tdBlob.GetParameterByName("@Id").Value = rec.Id;
							var recs = new RecordList<RecordEpenPdf>();
							trans!.Fill(tdBlob, recs);
							if (recs.Count > 0)
							{
								recs[0].CopyFrom(rec);
								rec.UpdateState = RecordBase.UpdateStates.UPDATE;
							}
							else
							{
								rec.UpdateState = RecordBase.UpdateStates.INSERT;
								recs.Add(rec);
							}

							trans.PostUpdates(tdBlob, rec);

							// Each child record is always inserted into the EPEN table, with no
							// check for existing rows.
							foreach (var epen in rec.Epen)
							{
								epen.UpdateState = RecordBase.UpdateStates.INSERT;
								epen.Table = blobTables.GetTableDescription("EPEN");
								trans.PostUpdates(epen.Table, epen);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				var tmp = SingletonProvider<ErrorCollector>.Instance;
                tmp.Add(ex, DalnoNor.MessageStatus.Warning);
			}
			
		}

		private void ReadMsgFile(FileInfo fileInfo)
		{
			try
			{
				// Each line has the form "id;text;timestamp;message", and missing trailing fields
				// fall back to defaults.
				var lines = MhFunctions.ReadToList(fileInfo);
				foreach (var i in lines)
				{
					try
					{
						var values = i.Split(';');
						// For example, "42;abc" gives status 42, second field "abc", the current
						// time and an empty message. An empty line fails the integer parse and is
						// reported on its own.
						var sid = values.Length > 0 ? int.Parse(values[0]) : 0;
						var ts = values.Length > 2 ? DateTime.Parse(values[2]) : DateTime.Now;
						var msg = values.Length > 3 ? values[3] : "";
						var ts2 = values.Length > 1 ? values[1] : "";

						Sh.InvokeStatusChanged(this,
							new StatusChangedEventArgs(sid, msg, DataExchange.GetClientName(fileInfo.Name), ts2, ts));
					}
					catch (Exception ex)
					{
						var tmp = SingletonProvider<ErrorCollector>.Instance;
						Sh.InvokeStatusChanged(this,
							new StatusChangedEventArgs(StdMessages.ERROR_READ_STATUSINFO,
								"Statusfile " + fileInfo.FullName.ToUpper() + " konnte nicht verarbeitet werden", DataExchange.GetClientName(fileInfo.Name), ex));

						tmp.Add(ex, DalnoNor.MessageStatus.Error);
					}
				}

				// The file is deleted even when some lines failed, because those failures are
				// caught inside the loop.
				fileInfo.Delete();
			}
			catch (Exception ex)
			{
				Sh.InvokeStatusChanged(this,
					new StatusChangedEventArgs(StdMessages.ERROR_READ_STATUSINFO,
						"Statusfile " + fileInfo.FullName.ToUpper() + " konnte nicht verarbeitet werden", DataExchange.GetClientName(fileInfo.Name), ex));

				var tmp = SingletonProvider<ErrorCollector>.Instance;
				tmp.Add(ex, DalnoNor.MessageStatus.Warning);
			}
		}

		private void ReadNewFile(FileInfo fileInfo)
		{
			// Only the server keeps ".new" files, replacing any file of the same name in SDF;
			// clients discard them.
			if (DevInfo.IsServer)
			{
				var file = Path.Combine(Path.Combine(DevInfo.Config.DataPath, "SDF"), fileInfo.Name);
				if (File.Exists(file))
					File.Delete(file);
				fileInfo.MoveTo(file);
			}
			else
			{
				fileInfo.Delete();
			}
		}

		private void ReadPdfFile(FileInfo fileInfo)
		{
			// The server keeps incoming PDFs in DAT, replacing any existing file of the same name;
			// clients discard them.
			if(DevInfo.IsServer)
			{
				var file = Path.Combine(Path.Combine(DevInfo.Config.DataPath, "DAT"), fileInfo.Name);
				if (File.Exists(file))
					File.Delete(file);
				fileInfo.MoveTo(file);
			} 
			else
			{
				fileInfo.Delete();
			}
		}
		
		private void ReadSdfFile(FileInfo fileInfo)
		{
			// Globale Suchlisten und weitere Referenzdaten werden jetzt in eine ANDROID.SDF geschrieben
			// die liegt im Server-Bereich!
			// Android-Geräte: Die Außendienst-Datenbank wird regelmäßig geprüft ob sie aktualisiert werden soll...
			// nach dem Kopieren mit DevInfo.Config.DbParams.CheckDbFile = true ein neues Update prüfen

			try
			{
				// Writes the mobile log files before the database file is moved. The second call,
				// with true, is skipped for the demo user name and in demo mode.
				var Log = new JALVORO.Engine.SyncWorker.WorkerWriteLogFilesMobile(Controller);
				Log.WriteMobileLogFiles(false);
				if (!"ANDROIDDEMO".Equals(DevInfo.DbLoader.DieserAnwender.Name) && !Controller.IsInDemo)
				{
					Log.WriteMobileLogFiles(true);
				}

				// The server keeps the received database in BAK, while a client places it in SDF
				// where it is picked up as its database.
				var tbarget = Path.Combine(Path.Combine(DevInfo.Config.DataPath, DevInfo.IsServer ? "BAK" : "SDF"),
					fileInfo.Name);
				if (File.Exists(tbarget))
					File.Delete(tbarget);
				fileInfo.MoveTo(tbarget);

				// After the move, the configuration is flagged to check the database file,
				// listeners are notified, the configuration is reloaded and the login is marked as
				// preparing a new database.
				DevInfo.Config.DbParams.CheckDbFile = true;
				Sh.InvokeStatusChanged(this,
					new StatusChangedEventArgs(StdMessages.DBFILE_CHANGED,
						"Neue Datenbank wurde empfangen"));

				Controller.InvokeNotifyChange(StdMessages.DBFILE_CHANGED);

				DevInfo.LoadConfiguration(DbConn);

				DevInfo.DbLoader.DieserAnwender.Login.CheckDbFile = true;
				DevInfo.DbLoader.DieserAnwender.Login.DatabaseInPreparation = true;
			}
			catch (Exception)
			{
			}
		}

		private void ReadAccFile(FileInfo fileInfo)
		{
			try
			{
				// Every line is a command chosen by its prefix. One line failing does not stop the
				// others, but it sends the file to BAK instead of deleting it.
				var lines = MhFunctions.ReadToList(fileInfo);
				bool ready = true;

				Sh.InvokeStatusChanged(this,
					new StatusChangedEventArgs(StdMessages.READ_FILE_IMPORT, "Änderungen bestätigen",
						DataExchange.GetClientName(fileInfo.Name)));
				int diffs = 0;
				var configChanged = false;
				IDataTransaction trans = null;
				IDataConnection conn = null;
				try
				{
					foreach (string i in lines)
					{
						try
						{
							if (i.StartsWith("Change:") && i.Contains(";"))
							{
								var ci = i.Substring(7).Trim();
								var changesIds = ci.Split(';');
								// All "Change:" lines share one transaction, which is opened
								// lazily by the first of them and committed in the finally block
								// below.
								trans = GetTransaction(trans, ref conn);
								// The format is "Change:range;change[;status]", with status 7 when
								// omitted. For example, "Change:3;120" confirms change 120 of
								// range 3 with status 7.
								ready &= ConfirmChanges(trans, int.Parse(changesIds[0]), int.Parse(changesIds[1]),
									changesIds.Length >= 3 ? int.Parse(changesIds[2]) : 7);
							}
							else if (i.StartsWith("RemovePdf:"))
								RemovePdf(i.Substring(10).Trim());
							else if (i.StartsWith("RemoveAllPdf:"))
								RemovePdf("*");
							else if (i.StartsWith("DeleteDevice:"))
								DeleteDevice();
							else if (i.StartsWith("SetSuspended:"))
								SuspendDevice();
							else if (i.StartsWith("Resend:"))
								ResendPendingChanges();
							else if (i.StartsWith("ResendData:"))
							{
								var wrd = new JALVORO.Engine.SyncWorker.WorkerResendData(Ctrl, i.Substring(11).Trim());
							}
							else if (i.StartsWith("DeviceConfig:"))
								ChangeFtpDir(i.Substring(13).Trim(), false);
							else if (i.StartsWith("RequestBefund:"))
								PrepareBefund("BEFUND", i.Substring(14).Trim());
							else if (i.StartsWith("RequestData:"))
							{
								var devName = DataExchange.GetClientName(fileInfo.Name);
								ResendBefundData(i.Substring(12).Trim(), devName);
							}
							else if (i.StartsWith("DirChange:"))
								ChangeFtpDir(i.Substring(10).Trim(), true);
							else if (i.StartsWith("RequestSettings:"))
								PrepareSettings(i.Substring(16).Trim());
							else if (i.StartsWith("ChangeSetting:"))
							{
								ChangeSetting(i.Substring(14).Trim());
								configChanged = true;
							}
							else if (i.StartsWith("ChangeMaxId:"))
							{
								ChangeMaxId(i.Substring(12).Trim());
								configChanged = true;
							}
							else if (i.StartsWith("ClearDir:"))
								ClearDir(i.Substring(9).Trim());
							else if (i.StartsWith("SqlCommand:"))
								ExecuteSql(i.Substring(11).Trim());

							// Every line is counted, including ones that match no prefix, and
							// progress is reported every 25 lines.
							diffs = diffs + 1;
							if (diffs % 25 == 0)
							{
								Sh.InvokeStatusChanged(this,
									new StatusChangedEventArgs(StdMessages.SYNC_CURRENT,
										diffs + "/" + diffs + "/" + lines.Count,
										DataExchange.GetClientName(fileInfo.Name)));
							}
						}
						catch (Exception ex)
						{
							ready = false;
							var tmp = SingletonProvider<ErrorCollector>.Instance;
							tmp.Add(ex, DalnoNor.MessageStatus.Warning);
						}
					}

					
				}
				finally
				{
					// The shared transaction is committed even when some lines failed; the
					// connection is disposed only when a transaction was opened.
					if (trans != null)
					{
						trans.Commit();
						trans.Dispose();
						conn?.Dispose();
					}
				}

				// Löschen wenn alles lesbar war
				if (ready)
					fileInfo.Delete();
				else
					fileInfo.MoveTo(Path.Combine(Path.Combine(DevInfo.Config.DataPath, "BAK"), fileInfo.Name));

				// Android settings are stored once, after all ChangeSetting and ChangeMaxId lines
				// have run.
				if (configChanged)
					DevInfo.Config?.AndroidSettings?.StoreSettings();

			}
			catch (Exception ex)
			{
				Sh.InvokeStatusChanged(this,
					new StatusChangedEventArgs(StdMessages.ERROR_READ_FILE_ACCEPTCHANGES, "Fehler beim Auswerten des Files: " + fileInfo.FullName.ToUpper(), DataExchange.GetClientName(fileInfo.Name), ex));

				var tmp = SingletonProvider<ErrorCollector>.Instance;
				tmp.Add(ex, DalnoNor.MessageStatus.Warning);
			}
		}

		private void SuspendDevice()
		{
			// Both statements are given the current user's Idrange before the local user is
			// suspended and the database is reported as out of date.
			ExecuteSql(TablesChanges.SQL_SET_ANDROID_SUSPENDED.Replace("@Idrange", DevInfo.DbLoader.DieserAnwender.Idrange.ToString()));
			ExecuteSql(TablesChanges.SQL_SET_PC_SUSPENDED.Replace("@Idrange", DevInfo.DbLoader.DieserAnwender.Idrange.ToString()));
			DevInfo.DbLoader.DieserAnwender.Suspend();
			Sh.InvokeStatusChanged(this,
				new StatusChangedEventArgs(StdMessages.DB_IS_OUTOFDATE, "Datenbank ist veraltet! - Neue Datenbank erforderlich!"));
			Ctrl.InvokeNotifyChange(StdMessages.DB_IS_OUTOFDATE);
		}
		
		private void RemovePdf(string pdfFilename)
		{
			// "*" empties the template folder except for FrmInstalled.xml, compared without regard
			// to case. Any other value names a single file in that folder, and a missing file is
			// ignored.
			if (pdfFilename == "*")
			{
				// Alle Löschen außer "FrmInstalled.xml"
				var p = new DirectoryInfo(DevInfo.Config.PdfVorlagenPath);
				var fi = p.GetFiles();
				foreach (var f in fi)
				{
					if (!f.Name.Equals("FrmInstalled.xml", StringComparison.InvariantCultureIgnoreCase))
						f.Delete();
				}
				
				Ctrl.InvokeNotifyChange(StdMessages.FORMTEMPLATE_CHANGED);
				return;
			}

			var fil = new FileInfo(Path.Combine(DevInfo.Config.PdfVorlagenPath, pdfFilename));
			if (fil.Exists)
				fil.Delete();

			Ctrl.InvokeNotifyChange(StdMessages.FORMTEMPLATE_CHANGED);
		}

		private void DeleteDevice()
		{
			try
			{
				// delete config.txt from config folder 
				var cfi = new FileInfo(Path.Combine(DevInfo.Config.DataPath, "Config.txt"));
				if (cfi.Exists)
					cfi.Delete();
			}
			catch
			{
			}

			try
			{
				// create Wait.txt Info for next Startup
				var tmp = new List<string> { "DeviceDeleted" };
				// Wait.txt is written again after the recursive delete and the re-creation of the
				// folder, so the "DeviceDeleted" marker exists for the next start. Errors are
				// ignored.
				tmp.SaveToFile(Path.Combine(DevInfo.Config.DataPath, "Wait.txt"));

				Directory.Delete(DevInfo.Config.DataPath, true);
				Directory.CreateDirectory(DevInfo.Config.DataPath);
				tmp.SaveToFile(Path.Combine(DevInfo.Config.DataPath, "Wait.txt"));

				Sh.InvokeStatusChanged(this,
					new StatusChangedEventArgs(StdMessages.EXIT_PHASE1_DONE, "Geräte erkannt und Daten gelöscht"));
			}
			catch
			{
				// Zur Sicherheit
			}
		}

		private void ChangeMaxId(string newId)
		{
			// Only mobile users have this id to move; others return at once, as does text that is
			// not an integer.
			if (!DevInfo.DbLoader.DieserAnwender.IsMobile)
				// PC hat keine KDB
				return;

			if (!long.TryParse(newId, NumberStyles.Integer, CultureInfo.InvariantCulture, out var changeId))
				return;

			// The condition AKT_G<@Changeid means the value only rises for the current user's
			// Idrange. For example, with AKT_G at 500, a new id of 400 changes no row.
			var sql = "UPDATE Anwender SET LastSync='now', AKT_CHANGE=@Changeid, AKT_G=@Changeid WHERE IDRANGE=@Idrange AND AKT_G<@Changeid"
				.Replace("@Idrange", DevInfo.DbLoader.DieserAnwender.Idrange.ToString())
				.Replace("@Changeid", changeId.ToString(CultureInfo.InvariantCulture));
			var sc = new SqlCommand(sql);
			DbConn.QuickExecuteCommand(sc);

			Sh.InvokeStatusChanged(this,
				new StatusChangedEventArgs(StdMessages.DBFILE_CHANGED,
					"MaxID wurde geändert"));

			Ctrl.InvokeNotifyChange(StdMessages.DBFILE_CHANGED);

		}

		private void PrepareSettings(string fileMask)
		{
			try
			{
				var di = new DirectoryInfo(DevInfo.Config.DataPath);
				// The files in the data path that match the mask are zipped into LOG under a name
				// built from CreateLogfileName plus "_CONF.zip". If nothing matches, no archive is
				// written.
				var fi = di.GetFiles(fileMask);
				if (fi.Any()) 
					ZipService.ZipToFile(fi, Path.Combine(Path.Combine(DevInfo.Config.DataPath, "LOG"), DataExchange.CreateLogfileName(DevInfo.IsServer, DevInfo.DbLoader.DieserAnwender.Name)) + "_CONF.zip", false);
			}
			catch (Exception ex)
			{
				Sh.InvokeStatusChanged(this,
					new StatusChangedEventArgs(StdMessages.ERROR_READ_FILE_ACCEPTCHANGES, "Fehler beim Erstellen des Registry-Zipfiles", DevInfo.DbLoader.DieserAnwender.Name, ex));

				var tmp = SingletonProvider<ErrorCollector>.Instance;
				tmp.Add(ex, DalnoNor.MessageStatus.Warning);
			}
		}

		private void ChangeSetting(string setting)
		{
			if (DevInfo.Config.IsPc)
				// PC hat kein Android-Settings
				return;
			try
			{
				// The text is "name=value", and a value containing another "=" is ignored because
				// it splits into more than two parts. "True" and "False" must match case exactly.
				var values = setting.Split('=');
				if (values.Count() == 2)
				{
					if ("True".Equals(values[1]))
						DevInfo.Config.AndroidSettings.SetProperty(values[0], true);
					else if ("False".Equals(values[1]))
						DevInfo.Config.AndroidSettings.SetProperty(values[0], false);
					else if (values[1].StartsWith("(int)"))
					{
						// "(int)" introduces a whole number, so "Limit=(int) 30" sets 30. An
						// unparsable number leaves the setting unchanged.
						if (int.TryParse(values[1].Substring(5).Trim(), out int tmpInt))
							DevInfo.Config.AndroidSettings.SetProperty(values[0], tmpInt);
					}
					else
						DevInfo.Config.AndroidSettings.SetProperty(values[0], values[1]);
				}
			}
			catch (Exception ex)
			{
				var tmp = SingletonProvider<ErrorCollector>.Instance;
				tmp.Add(ex, DalnoNor.MessageStatus.Warning);
			}
		}

		private void ClearDir(string param)
		{
			try
			{
				// The format is "subfolder;mask", resolved under the data path. With fewer than
				// two parts nothing is deleted.
				var values = param.Split(';');
				if (values.Count() >= 2)
				{
					var dir = Path.Combine(DevInfo.Config.DataPath, values[0]);
					var di = new DirectoryInfo(dir);
					var fi = di.GetFiles(values[1]);
					foreach (var f in fi)
						f.Delete();
				}
			}
			catch (Exception ex)
			{
				var tmp = SingletonProvider<ErrorCollector>.Instance;
				tmp.Add(ex, DalnoNor.MessageStatus.Warning);
			}
		}

		public bool ExecuteSql(string sql)
		{
			try
			{
				// Returns the command's own result, and any exception is logged and turned into
				// false.
				return DbConn.QuickExecuteCommand(new SqlCommand(sql));
			}
			catch (Exception ex)
			{
				var tmp = SingletonProvider<ErrorCollector>.Instance;
				tmp.Add(ex, DalnoNor.MessageStatus.Warning);
				return false;
			}
		}

		private void PrepareBefund(string tableName, string parameter)
		{
			try
			{
				// Only a PC answers this request; the parameter is "device;id".
				if (DevInfo.Config.IsPc)
				{
					var values = parameter.Split(';');
					if (values.Count() >= 2)
					{
						var blobTables = new TablesBlobdata();
						var tdBlob = blobTables.GetTableDescription(tableName + "_ARCHIVID");
						tdBlob.GetParameterByName("@Id").Value = values[1];
						// The archive number stays 0 when the lookup returns nothing or something
						// that is not an integer, and the archive login is then taken for 0.
						var blobIdent = 0;
						using (var blobConn = DbConn.OpenDataConnection())
						{
							using var trans = blobConn.GetDataTransaction(false);
							var archivObj = trans?.ExecuteScalar(tdBlob);
							if (archivObj != null)
							{
								try
								{
									blobIdent = int.Parse(archivObj.ToString());
								}
								catch
								{
									blobIdent = 0;
								}
							}
						}

						if (!(DevInfo.DbLoader is IDbLoaderBeldadex dbLoader))
						{
							return;
						}

						using var archivConn = DbConn.OpenDataConnection(dbLoader.GetArchivLogin(blobIdent));
						if (archivConn == null) // kein Blob-Connect
						{
							return;
						}

						var td = blobTables.GetTableDescription("DATEN");
						td.GetParameterByName("@Id").Value = values[1];
						var records = new RecordList<RecordBlobDaten>();
						using (var trans = archivConn.GetDataTransaction(false))
						{
							trans!.Fill(td, records);
						}
						if (records.Count > 0)
						{
							var ser = new XmlSerializer(records[0].GetType());
							// Only the first matching row is written, as
							// "<prefix><device>_DAT_<id>.xml" in LOG. The prefix is the one this
							// side does not read, so the next pass leaves the file for the other
							// side.
							var fn = (DevInfo.IsServer? "0_":"1_") + values[0] + "_DAT_" + records[0].Id.ToString() + ".xml";
							using (var sw = new StreamWriter(Path.Combine(Path.Combine(DevInfo.Config.DataPath, "LOG"), fn)))
							{
								ser.Serialize(sw, records[0]);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				var tmp = SingletonProvider<ErrorCollector>.Instance;
				tmp.Add(ex, DalnoNor.MessageStatus.Error);
			}
		}

		private void ResendBefundData(string parameter, string devName)
		{
			var values = parameter.Split(';');
			// The format is "Befund;object;id;mask[;label]", with at least four parts. A PC
			// forwards the request to PrepareBefund as "device;id".
			if ((values.Count() >= 4) && (values[0] == "Befund"))
			{
				if (DevInfo.Config.IsPc)
				{
					PrepareBefund("BEFUND", devName + ";" + values[2]);
					return;
				}

				// An empty mask becomes "<id>.*"; for example, "Befund;X;77;" searches DAT with
				// "77.*".
				string filemask = string.IsNullOrEmpty(values[3]) ? values[2] + ".*" : values[3];
				var bf = BlobFileFinder.GetBlobfile(Path.Combine(DevInfo.Config.DataPath, "DAT"), values[2],
					filemask, values.Length > 4 ? values[4] : "");
				var bezeichnung = values.Length > 4 ? values[4] : "";
				if (bf != null)
				{
					var fn = Path.Combine(Path.Combine(DevInfo.Config.DataPath, "LOG"),
						"1_" + DevInfo.Config.DeviceName + "_DAT_" + values[2] + ".xml");
					// Nothing is written if the outgoing file already exists. A non-integer id
					// makes the parse throw, and the calling ReadAccFile loop catches that.
					if (!File.Exists(fn))
					{
						var rec = new RecordBlobDaten
						{
							Id = int.Parse(values[2]),
							Objekt = values[1],
							Datum = bf.CreationTime,
							Name = bezeichnung,
							Filename = bf.Name,
							Extension = bf.Extension,
							Data = bf.FullName.SaveToByteArray()
						};
						var ser = new XmlSerializer(rec.GetType());
						using (var sw = new StreamWriter(fn))
						{
							ser.Serialize(sw, rec);
						}
					}
				}
			}
		}

		private void ChangeFtpDir(string newFtpParams, bool onlyDir)
		{
			var values = newFtpParams.Split(';');
			// "DeviceConfig:" text starts with the device id and a configuration value, while
			// "DirChange:" text starts directly with the user name. The offset of 2 aligns both
			// forms to the same connection fields.
			var offs = onlyDir ? 2 : 0;
			if (values.Length < (6-offs))
				// falsches Format
				return;
			try
			{
				if (!onlyDir)
				{
					// Only the full form rewrites Config.txt, which then holds the device id and
					// the second part, followed by a reload of the configuration.
					string filenameConf = Path.Combine(DevInfo.Config.IniPath, "Config.txt");
					if (File.Exists(filenameConf))
						File.Delete(filenameConf);
					List<string> save = new() { DevInfo.Config.DeviceId, values[1] };
					save.SaveToFile(filenameConf);
					DevInfo.Config.ReloadConfiguration();
				}
				var filenameFtp = Path.Combine(DevInfo.Config.IniPath, "ftp.xml");
				// The connection fields are changed only when ftp.xml already exists; otherwise
				// the command has no effect.
				if (File.Exists(filenameFtp))
				{
					var ser = new XmlSerializer(typeof(FtpParams));
					FtpParams? ftpParams;
					using (var sr = new StreamReader(filenameFtp))
					{
						ftpParams = ser.Deserialize(sr) as FtpParams;
					}
					if (ftpParams != null)
					{
						ftpParams.Username = values[2 - offs];
						ftpParams.Password = values[3 - offs];
						ftpParams.FtpServer = values[4 - offs];
						ftpParams.FtpRootDir = values[5 - offs];
						ftpParams.FtpKey = null;
						ftpParams.Ssh = true;
						ftpParams.Port = 10422;
						// The key is taken from the part after the root folder and is not stored
						// in ftp.xml. It only goes into the "3_" info file written below.
						var ftpKEY = values[6 - offs];
						using (var sw = new StreamWriter(filenameFtp))
						{
							ser.Serialize(sw, ftpParams);
						}

						var newParams = "DeviceConfig:" + DevInfo.Config.DeviceId +
						                ";" + DevInfo.Config.DeviceName +
						                ";" + ftpParams.Username + ";" + ftpParams.Password +
						                ";" + ftpParams.FtpServer + ";" + ftpParams.FtpRootDir +
						                ";" + ftpKEY;
						// Writes a "DeviceConfig:" line into LOG under the "3_" prefix, which
						// neither side's own reading pass uses.
						var fn = Path.Combine(Path.Combine(DevInfo.Config.DataPath, "LOG"),
							"3_" + DevInfo.Config.DeviceId + ".inf");
						newParams.SaveToFile(fn);

						Sh.InvokeStatusChanged(this,
							new StatusChangedEventArgs(StdMessages.NOTIFY_USER_MSG,
								"Gerät " + DevInfo.Config.DeviceName + " erkannt und konfiguriert"));
						Ctrl.InvokeNotifyChange(StdMessages.NOTIFY_USER_MSG,
							"Gerät " + DevInfo.Config.DeviceName + " erkannt und konfiguriert");
					}
				}
			}
			catch (Exception ex)
			{
				var tmp = SingletonProvider<ErrorCollector>.Instance;
				tmp.Add(ex, DalnoNor.MessageStatus.Error);
			}
		}

		private bool ConfirmChanges(IDataTransaction trans, int idRange, int idChange, int status)
		{
			SqlCommand sc;
			// A non-PC device deletes the confirmed CHANGES row by change id alone, without using
			// the range.
			if (!DevInfo.Config.IsPc)
			{
				sc = new SqlCommand("DELETE FROM CHANGES WHERE ID=@ChangeId"
					.Replace("@ChangeId", idChange.ToString(CultureInfo.InvariantCulture)));
			}
			else
			{
				// On a PC, status 7 removes the LOG_TOSYNC row, and any other status is written
				// into that row.
				if (status == 7)
					sc = new SqlCommand("DELETE FROM LOG_TOSYNC WHERE ID=@Id AND IDRANGE=@Idrange"
						.Replace("@Idrange", idRange.ToString(CultureInfo.InvariantCulture))
						.Replace("@Id", idChange.ToString(CultureInfo.InvariantCulture)));
				else
					sc = new SqlCommand("UPDATE LOG_TOSYNC SET Status=@Status WHERE ID=@Id AND IDRANGE=@Idrange"
						.Replace("@Idrange", idRange.ToString(CultureInfo.InvariantCulture))
						.Replace("@Id", idChange.ToString(CultureInfo.InvariantCulture))
						.Replace("@Status", status.ToString(CultureInfo.InvariantCulture)));
			}

			// The server also stamps the user whose Idrange matches as just synced.
			if (DevInfo.IsServer)
			{
				var a = DevInfo.DbLoader.Anwender.FirstOrDefault(p => p.Idrange == idRange);
				if (a != null)
					a.Lastsync = DateTime.Now;
			}

			return trans.ExecuteCommand(sc);
		}
		
		/// <summary>
		/// Returns the transaction already passed in, or opens a connection and a new transaction.
		/// The connection is handed back through conn so the caller can dispose it.
		/// </summary>
		private IDataTransaction GetTransaction(IDataTransaction? trans, ref IDataConnection? conn)
		{
			if (trans != null)
				return trans;
			conn = DbConn.OpenDataConnection();
			return conn.GetDataTransaction(false)!;
		}
	}
}
