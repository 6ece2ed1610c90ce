/*
 * Loads lookup lists (routes, staff, processing statuses, input values, streets, tariff
 * categories, object pools) from the database and manages the user's list selections
 * (ListenParameter) that drive the work list. The constructor creates the kept lists, fills them
 * through ReloadTables, restores the selection from an XML file in the data path, and writes a
 * status message with Id 1; Finish writes the matching message with Id 2. Every change to the
 * selection marks DmArbeitsliste as changed and raises a ListenÄnderung data notification. This
 * covers adding, removing, toggling Checked and moving. Helper data modules are created on first
 * access and share the controller.
 */
using MDGZip;
using LorleVel;
using MeldaVex.DBLoader;
using AlvaDor.Engine.Tables;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using MeldaVex.DBConnection;
using QuaneNo.Records;

namespace AlvaDor.Engine
{
    /// <summary>
    /// Holds the shared lookup data and the selection state for one controller, on top of
    /// DataModulBase.
    /// </summary>
    public class DataModul : DataModulBase
    {
        /// <summary>
        /// Input values of all types, replaced on each ReloadTables and filtered by Typ in
        /// GetEingabeAuswahl.
        /// </summary>
        private readonly RecordList<RecordEingabe> eingabe;
        /// <summary>
        /// These three helper modules stay null until their property is first read.
        /// </summary>
        private DataModulArbeitsliste dmArbeitsliste;
        private DataModulObjekt dmObjekt;
        private DataModulSearch dmSearch;
        /// <summary>
        /// Only holds the result of the last Objektpool read, because that property rebuilds it
        /// every time.
        /// </summary>
        private RecordList<RecordKennung> objektpool;
        /// <summary>
        /// Filled once on first read of Strassen; ReloadTables does not touch it, so it stays as
        /// first loaded.
        /// </summary>
        private RecordList<RecordKennung> strassen;
        private RecordList<RecordKennung> tarifkategorie;

        /// <summary>
        /// Table descriptions are looked up here by upper-case table name for every fill.
        /// </summary>
        private readonly TableCollection tableDefinition = new TablesLogin();



        /// <summary>
        /// The lists must exist before ReloadTables runs, because it clears and fills them.
        /// LoadAuswahlListe runs after the reload because resolving staff names to Kennung needs
        /// Mitarbeiter filled.
        /// </summary>
        public DataModul(DbController contr) : base(contr)
        {
            this.Mitarbeiter = new RecordList<RecordKennung>();
            this.Routen = new RecordList<RecordKennung>();
            this.Bearbeitungsstatus = new RecordList<RecordKennung>();
            this.ListenAuswahl = new List<ListenParameter>();
            this.eingabe = new RecordList<RecordEingabe>();
            this.ReloadTables();
            this.LoadAuswahlListe();
            DataExchange.WriteStatusMessage(new StatusMessage()
            {
                ClientName = DevInfo.Config.DeviceName, ApplicationName = DevInfo.Config.ApplicationName, DataPath = DevInfo.Config.DataPath,
                Id = 1, IsServer = this.DevInfo.DbLoader.IsServer, Message = "Eingeschaltet"
            });
        }

        public DataModulArbeitsliste DmArbeitsliste
        {
            // Unlike the other two modules, this one also receives this DataModul.
            get { return dmArbeitsliste ?? (dmArbeitsliste = new DataModulArbeitsliste(Controller, this)); }
        }

        public DataModulSearch DmSearch
        {
            get { return dmSearch ?? (dmSearch = new DataModulSearch(Controller)); }
        }

        public DataModulObjekt DmObjekt
        {
            get { return dmObjekt ?? (dmObjekt = new DataModulObjekt(Controller)); }
        }

        public List<ListenParameter> ListenAuswahl { get; }

        public RecordList<RecordKennung> Mitarbeiter { get; }

        public RecordList<RecordKennung> Bearbeitungsstatus { get; }

        public RecordList<RecordKennung> Routen { get; }


        /// <summary>
        /// Queries the database on every read and returns a new list each time, so callers should
        /// keep the result rather than read it repeatedly.
        /// </summary>
        public RecordList<RecordKennung> Objektpool
        {
            get
            {
                this.objektpool = new RecordList<RecordKennung>();
                DbConn.QuickFill(this.tableDefinition.GetTableDescription("OBJEKTPOOL"), this.objektpool);
                return this.objektpool;
            }
        }



        /// <summary>
        /// First read fills the cache; later reads return the same instance without a query.
        /// </summary>
        public RecordList<RecordKennung> Strassen
        {
            get
            {
                if (this.strassen != null)
                    return this.strassen;
                this.strassen = new RecordList<RecordKennung>();

                DbConn.QuickFill(this.tableDefinition.GetTableDescription("STRASSEN"), this.strassen);
                return this.strassen;
            }
        }

        /// <summary>
        /// Same caching as Strassen: one query on first read, then the cached list.
        /// </summary>
        public RecordList<RecordKennung> Tarifkategorie
        {
            get
            {
                if (this.tarifkategorie != null)
                    return this.tarifkategorie;
                this.tarifkategorie = new RecordList<RecordKennung>();

                this.DbConn.QuickFill(this.tableDefinition.GetTableDescription("TARIFKATEGORIE"), this.tarifkategorie);
                return this.tarifkategorie;
            }
        }

        /// <summary>
        /// Returns the Wert of every input entry with the given Typ, in loaded order; an unknown
        /// typ gives an empty list.
        /// </summary>
        public IList<string> GetEingabeAuswahl(int typ)
        {
            return eingabe.Where(p => p.Typ == typ).Select(p => p.Wert).ToList();
        }

        /// <summary>
        /// Reading Strassen here triggers the one-time load on the first call.
        /// </summary>
        public IList<string> GetStrassen()
        {
            return this.Strassen.Select(p => p.Name).ToList();
        }

        /// <summary>
        /// Builds the title from the main selection and an optional secondary one. For example,
        /// main title "A" and secondary "B" give "A+B", main alone gives "A", and null means
        /// nothing qualifies as main.
        /// </summary>
        public string GetListenTitel()
        {
            var hauptAuswahl = GetHauptAuswahl();

            if (hauptAuswahl == null)
                return null;

            var nebenAuswahl = GetNebenAuswahl(hauptAuswahl);

            if (nebenAuswahl == null)
                return hauptAuswahl.Listentitel;
            else
                return hauptAuswahl.Listentitel + "+" + nebenAuswahl.Listentitel;
        }

        /// <summary>
        /// Picks the main selection by fixed priority among checked entries: first Ausserhalb, then
        /// Rueckstaende, then Erledigte, then the first checked entry with Typ above 0. Entries
        /// with Typ 0 or below are never chosen in the last step.
        /// </summary>
        internal ListenParameter GetHauptAuswahl()
        {
            var s = this.ListenAuswahl.FirstOrDefault(p => p.Typ == UnitTypeDefs.ListenTyp.Ausserhalb && p.Checked);

            if (s != null) return s;
            s = this.ListenAuswahl.FirstOrDefault(p => p.Typ == UnitTypeDefs.ListenTyp.Rueckstaende && p.Checked);

            if (s != null) return s;
            s = this.ListenAuswahl.FirstOrDefault(p => p.Typ == UnitTypeDefs.ListenTyp.Erledigte && p.Checked);

            if (s != null) return s;
            s = ListenAuswahl.FirstOrDefault(p => p.Typ > 0 && p.Checked);
            return s;
        }

        /// <summary>
        /// The range test relies on the enum order: only checked types strictly above Ausserhalb
        /// and up to Nullverbrauch qualify, and the main selection itself is excluded. The first
        /// match in list order wins.
        /// </summary>
        internal ListenParameter GetNebenAuswahl(ListenParameter hauptAuswahl)
        {
            var nebenAuswahl =
                ListenAuswahl.FirstOrDefault(p =>
                    p.Typ > UnitTypeDefs.ListenTyp.Ausserhalb && p.Typ <= UnitTypeDefs.ListenTyp.Nullverbrauch && p != hauptAuswahl && p.Checked);
            return nebenAuswahl;
        }

        protected override void SystemTableChanged(short? tableId)
        {
            // Only changes to these system table ids trigger a reload; a null id matches none of
            // them.
            var ids = new short?[] { 12, 53, 69 };
            if (ids.Contains(tableId))
                ReloadTables();
        }

        /// <summary>
        /// Configuration is reloaded first with CheckDbFile set. Any error there is swallowed so
        /// the lists are still refreshed.
        /// </summary>
        protected sealed override void ReloadTables()
        {
            MiraVex.DBProviderDBAvailable.InformDBProvider();
            try
            {
                DevInfo.Config.DbParams.CheckDbFile = true;
                DevInfo.LoadConfiguration(DbConn);
            }
            catch
            {
            }

            // Lets a call before the constructor has created the lists return after the
            // configuration step.
            if (Routen == null) return;

            // All four lists are read through one connection and one transaction. Each is cleared
            // before filling, so a reload replaces rather than appends.
            using (var con = DbConn.OpenDataConnection())
            using (var trans = con.GetDataTransaction(false))
            {
                var tableDesc = tableDefinition.GetTableDescription("ROUTEN");
                Routen.Clear();
                trans.Fill(tableDesc, Routen);

                tableDesc = tableDefinition.GetTableDescription("MITARBEITER");
                Mitarbeiter.Clear();
                trans.Fill(tableDesc, Mitarbeiter);

                tableDesc = tableDefinition.GetTableDescription("BEARBEITUNGSSTATUS");
                Bearbeitungsstatus.Clear();
                trans.Fill(tableDesc, Bearbeitungsstatus);

                tableDesc = tableDefinition.GetTableDescription("EINGABE");
                eingabe.Clear();
                trans.Fill(tableDesc, eingabe);
            }

            // Observers are told of the refresh only when staff data arrived; an empty staff table
            // sends no notification.
            if (Mitarbeiter.Any())
                Controller.InvokeNotifyChange((int)NotifyChangeDefs.NotifyRefreshed, null);
        }

        /// <summary>
        /// Counterpart to the constructor's message: Id 2 marks the client as switched off.
        /// </summary>
        public virtual void Finish()
        {
            DataExchange.WriteStatusMessage(new StatusMessage()
            {
                ClientName = DevInfo.Config.DeviceName, ApplicationName = "MobileChim", DataPath = DevInfo.Config.DataPath,
                Id = 2, IsServer = DevInfo.DbLoader.IsServer, Message = "Ausgeschaltet"
            });
        }

        public string GetAusfuehrenderKennung()
        {
            // Returns null when the user property is not set.
            return this.DevInfo.Config.GetUserProperty("Ausfuehrender")?.ToString();
        }

        public string GetAusfuehrenderName()
        {
            // Returns an empty string both when the property is unset and when its Kennung matches
            // no staff record.
            var o = this.DevInfo.Config.GetUserProperty("Ausfuehrender");
            return o != null ? GetMitarbeiterName(o.ToString()) : "";
        }

        public string GetMitarbeiterName(string kennung)
        {
            // Exact, case-sensitive match on Kennung; the first match wins, and no match gives an
            // empty string.
            var ksr = this.Mitarbeiter.FirstOrDefault(p => p.Kennung.Equals(kennung));
            return ksr == null ? "" : ksr.Name;
        }

        public string GetMitarbeiterKennung(string name)
        {
            // Reverse lookup by exact Name; an unknown name gives an empty string, not null.
            var ksr = this.Mitarbeiter.FirstOrDefault(p => p.Name.Equals(name));
            return ksr == null ? "" : ksr.Kennung;
        }


        //Anfang Listauswahl

        private void DoOnCheckedChanged(object sender, ListenParameter.CheckedChangedEventArgs e)
        {
            // Toggling Checked on any registered entry invalidates the work list and passes the
            // toggled entry as sender.
            DmArbeitsliste.SetListeChanged();
            InvokeDataChange((int)NotifyDataChangedDefs.ListenÄnderung, sender);
        }


        /// <summary>
        /// An empty mitarb gives a selection for all staff. Otherwise a string of two or more
        /// characters is treated as a staff name and resolved to its Kennung, while a single
        /// character is taken as the Kennung itself.
        /// </summary>
        public void AddListenAuswahl(UnitTypeDefs.ListenTyp typ, string mitarb, object von, object bis, short monat,
            short jahr, bool leerObjekte = false)
        {
            ListenParameter listenAuswahl;
            if (string.IsNullOrEmpty(mitarb))
            {
                listenAuswahl = new ListenParameter
                {
                    Typ = typ, Checked = true, Mitarbeiter = null, MitarbeiterName = null, Monat = monat, Jahr = jahr, Von = von, Bis = bis,
                    LeerObjekte = leerObjekte
                };
            }
            else
            {
                // An unresolvable name yields Kennung "" and MitarbeiterName "", not null, so the
                // entry is still added.
                var kennung = mitarb.Length > 1 ? this.GetMitarbeiterKennung(mitarb) : mitarb;
                listenAuswahl = new ListenParameter()
                {
                    Typ = typ, Checked = true, Mitarbeiter = kennung, MitarbeiterName = this.GetMitarbeiterName(kennung), Von = von,
                    Bis = bis, Monat = monat, Jahr = jahr, LeerObjekte = leerObjekte
                };
            }

            // The handler is attached before adding so later Checked toggles reach
            // DoOnCheckedChanged.
            listenAuswahl.OnCheckedChanged += DoOnCheckedChanged;

            this.ListenAuswahl.Add(listenAuswahl);
            DmArbeitsliste.SetListeChanged();
            InvokeDataChange((int)NotifyDataChangedDefs.ListenÄnderung, listenAuswahl);
        }


        /// <summary>
        /// Date-range variant: erledigte selects Erledigte, otherwise Rueckstaende. Von and Bis
        /// keep only the date part, so 14:30 on a day becomes midnight of that day.
        /// </summary>
        public void AddListenAuswahl(string mitarb, DateTime vonDatum, DateTime bisDatum, bool leerObjekte, bool erledigte)
        {
            ListenParameter listenAuswahl;
            if (string.IsNullOrEmpty(mitarb))
            {
                // Without staff, Monat is set to 0 explicitly; the staff branch leaves Monat
                // unset.
                listenAuswahl = new ListenParameter
                {
                    Typ = erledigte ? UnitTypeDefs.ListenTyp.Erledigte : UnitTypeDefs.ListenTyp.Rueckstaende,
                    Checked = true,
                    Mitarbeiter = null, Monat = 0, Von = vonDatum.Date, Bis = bisDatum.Date,
                    LeerObjekte = leerObjekte
                };
            }
            else
            {
                var kennung = mitarb.Length > 1 ? this.GetMitarbeiterKennung(mitarb) : mitarb;
                listenAuswahl = new ListenParameter()
                {
                    Typ = erledigte ? UnitTypeDefs.ListenTyp.Erledigte : UnitTypeDefs.ListenTyp.Rueckstaende,
                    Checked = true,
                    Mitarbeiter = kennung, MitarbeiterName = this.GetMitarbeiterName(kennung), Von = vonDatum.Date,
                    Bis = bisDatum.Date, LeerObjekte = leerObjekte
                };
            }

            listenAuswahl.OnCheckedChanged += DoOnCheckedChanged;

            this.ListenAuswahl.Add(listenAuswahl);
            DmArbeitsliste.SetListeChanged();
            InvokeDataChange((int)NotifyDataChangedDefs.ListenÄnderung, listenAuswahl);
        }

        /// <summary>
        /// Adds an Ausserhalb selection; only the no-staff branch sets Monat to the current month.
        /// </summary>
        public void AddListenAuswahl(string mitarb, bool leerObjekte)
        {
            ListenParameter listenAuswahl;
            if (string.IsNullOrEmpty(mitarb))
            {
                listenAuswahl = new ListenParameter
                {
                    Typ = UnitTypeDefs.ListenTyp.Ausserhalb, Checked = true, Mitarbeiter = null, Monat = (short)DateTime.Today.Month, LeerObjekte = leerObjekte
                };
            }
            else
            {
                var kennung = mitarb.Length > 1 ? this.GetMitarbeiterKennung(mitarb) : mitarb;
                listenAuswahl = new ListenParameter()
                {
                    Typ = UnitTypeDefs.ListenTyp.Ausserhalb, Checked = true, Mitarbeiter = kennung,
                    MitarbeiterName = this.GetMitarbeiterName(kennung), LeerObjekte = leerObjekte
                };
            }

            listenAuswahl.OnCheckedChanged += DoOnCheckedChanged;

            this.ListenAuswahl.Add(listenAuswahl);
            DmArbeitsliste.SetListeChanged();
            InvokeDataChange((int)NotifyDataChangedDefs.ListenÄnderung, listenAuswahl);
        }

        /// <summary>
        /// Copies each search result into the new entry's Suchliste. Suchen entries are saved but
        /// LoadAuswahlListe does not restore them.
        /// </summary>
        public void AddListenAuswahl(IList<RecordArbeitsliste> searchList, string suchtext)
        {
            var listenAuswahl = new ListenParameter
            {
                Typ = UnitTypeDefs.ListenTyp.Suchen, Checked = true, Mitarbeiter = null, Monat = (short)DateTime.Today.Month, LeerObjekte = false,
                Suchtext = suchtext
            };

            foreach (var entry in searchList)
            {
                listenAuswahl.Suchliste.Add(entry);
            }

            listenAuswahl.OnCheckedChanged += DoOnCheckedChanged;

            this.ListenAuswahl.Add(listenAuswahl);

            DmArbeitsliste.SetListeChanged();
            InvokeDataChange((int)NotifyDataChangedDefs.ListenÄnderung, listenAuswahl);
        }

        /// <summary>
        /// Adds a Kante selection holding just this object, titled with its Titelname. The entry is
        /// returned so the caller can later pass it to RemoveListenAuswahl.
        /// </summary>
        public ListenParameter AddListenAuswahl(RecordArbeitsliste objekt)
        {
            var listenAuswahl = new ListenParameter
            {
                Typ = UnitTypeDefs.ListenTyp.Kante, Checked = true, Mitarbeiter = null, Monat = (short)DateTime.Today.Month, LeerObjekte = false,
                Suchtext = objekt.Titelname
            };

            listenAuswahl.Suchliste.Add(objekt);
            listenAuswahl.OnCheckedChanged += DoOnCheckedChanged;

            this.ListenAuswahl.Add(listenAuswahl);

            DmArbeitsliste.SetListeChanged();
            InvokeDataChange((int)NotifyDataChangedDefs.ListenÄnderung, listenAuswahl);
            return listenAuswahl;
        }


        /// <summary>
        /// Adds a PoolObjekte selection for the current user. Von holds Idrange + 10 (e.g. Idrange
        /// 5 gives 15) and Bis holds a title text; ClearObjektPool later reads Von as the pool id.
        /// </summary>
        public void AddFavouriteList()
        {
            var val = DevInfo.DbLoader.DieserAnwender.Idrange;
            AddListenAuswahl(UnitTypeDefs.ListenTyp.PoolObjekte, null, val + 10, "Rückstände " + DevInfo.DbLoader.DieserAnwender.Name, 
                (short)DateTime.Today.Month, (short)DateTime.Today.Year, false);
        }

        /// <summary>
        /// Removing a Rueckstandsliste entry first writes a null backlog list through
        /// DmArbeitsliste, then drops the entry and notifies.
        /// </summary>
        public void RemoveListenAuswahl(ListenParameter item)
        {
            if (item.Typ == UnitTypeDefs.ListenTyp.Rueckstandsliste)
                DmArbeitsliste.SchreibeRueckstandsListe(null);
            this.ListenAuswahl.Remove(item);
            DmArbeitsliste.SetListeChanged();
            InvokeDataChange((int)NotifyDataChangedDefs.ListenÄnderung, item);
        }

        /// <summary>
        /// Acts only on PoolObjekte entries whose Von is a boxed int above 0; anything else deletes
        /// nothing and sends no notification. The entry stays in ListenAuswahl.
        /// </summary>
        public void ClearObjektPool(ListenParameter item)
        {
            if (item.Typ == UnitTypeDefs.ListenTyp.PoolObjekte)
            {
                if (item.Von is int poolid && poolid > 0)
                {
                    var sql = new SqlCommand("DELETE FROM PoolObjekt WHERE PoolID=@Poolid".Replace("@Poolid", poolid.ToString()));
                    DbConn.QuickExecuteCommand(sql);
                    InvokeDataChange((int)NotifyDataChangedDefs.ListenÄnderung, item);
                }
            }
        }

        /// <summary>
        /// Restores the saved selection. A missing file, an empty saved list or any read error
        /// falls back to two defaults for the configured Ausfuehrender: an Ausserhalb entry and a
        /// Rueckstandsliste entry with Von 2.
        /// </summary>
        public void LoadAuswahlListe()
        {
            try
            {
                var path = Path.Combine(DevInfo.Config.DataPath, "Listenauswahl.xml");
                if (File.Exists(path))
                {
                    using (var reader = new StreamReader(path))
                    {
                        var serializer = new XmlSerializer(typeof(List<ListenParameter>));
                        var liste = (List<ListenParameter>)serializer.Deserialize(reader);
                        // A non-empty file replaces the current selection; if it holds only Suchen
                        // and Kante entries, ListenAuswahl ends up empty with no defaults added.
                        if (liste.Count > 0)
                        {
                            this.ListenAuswahl.Clear();
                            foreach (var item in liste)
                            {
                                if (item.Typ != UnitTypeDefs.ListenTyp.Suchen && item.Typ != UnitTypeDefs.ListenTyp.Kante)
                                {
                                    // XmlSerializer does not restore event subscriptions, so the
                                    // handler must be attached again to each restored entry.
                                    item.OnCheckedChanged += DoOnCheckedChanged;
                                    this.ListenAuswahl.Add(item);
                                }
                            }
                        }
                        else
                        {
                            // The defaults go through AddListenAuswahl, so they also create
                            // DmArbeitsliste and send notifications during construction.
                            this.AddListenAuswahl(DevInfo.Config.AndroidSettings.Ausfuehrender, false);
                            this.AddListenAuswahl(UnitTypeDefs.ListenTyp.Rueckstandsliste, DevInfo.Config.AndroidSettings.Ausfuehrender, 2, null, (short)DateTime.Now.Month, (short)DateTime.Today.Year, false);
                        }
                    }
                }
                else
                {
                    this.AddListenAuswahl(DevInfo.Config.AndroidSettings.Ausfuehrender, false);
                    this.AddListenAuswahl(UnitTypeDefs.ListenTyp.Rueckstandsliste, DevInfo.Config.AndroidSettings.Ausfuehrender, 2, null, (short)DateTime.Now.Month, (short)DateTime.Today.Year, false);
                }
            }
            catch (Exception)
            {
                // Clearing first drops any entries restored before the error, so only the two
                // defaults remain.
                this.ListenAuswahl.Clear();
                this.AddListenAuswahl(DevInfo.Config.AndroidSettings.Ausfuehrender, false);
                this.AddListenAuswahl(UnitTypeDefs.ListenTyp.Rueckstandsliste, DevInfo.Config.AndroidSettings.Ausfuehrender, 2, null, (short)DateTime.Now.Month, (short)DateTime.Today.Year, false);
            }
        }

        /// <summary>
        /// Writes the whole selection, including Suchen and Kante entries, over the previous file.
        /// Write errors are ignored, leaving the old file or a partial one.
        /// </summary>
        public void SaveAuswahlListe()
        {
            try
            {
                var serializer = new XmlSerializer(typeof(List<ListenParameter>));
                using (var writer = new StreamWriter(Path.Combine(DevInfo.Config.DataPath, "Listenauswahl.xml")))
                {
                    serializer.Serialize(writer, this.ListenAuswahl);
                }
            }
            catch (Exception)
            {
            }

        }

        //Ende Listauswahl

        public bool CheckOptions()
        {
            // Options count as complete only when a non-empty Ausfuehrender is configured.
            return !String.IsNullOrEmpty(this.DevInfo.Config.AndroidSettings.Ausfuehrender);
        }

        public void MoveListLeft()
        {
            MoveList(false);
        }

        public void MoveListRight()
        {
            MoveList(true);
        }

        /// <summary>
        /// For a main selection of a period type, moves its period; otherwise moves the check mark
        /// to the neighbouring entry.
        /// </summary>
        private void MoveList(bool right)
        {
            var hauptAuswahl = GetHauptAuswahl();

            // && binds tighter than ||, so this reads as: main exists and its Typ is at most
            // Ausserhalb, or main exists and is Erledigte.
            if (hauptAuswahl != null && hauptAuswahl.Typ <= UnitTypeDefs.ListenTyp.Ausserhalb ||
                hauptAuswahl != null && hauptAuswahl.Typ == UnitTypeDefs.ListenTyp.Erledigte)
            {
                if (right)
                    hauptAuswahl.MoveRight();
                else
                    hauptAuswahl.MoveLeft();
                // The period moved, so the work list is rebuilt and the cursor repositioned; the
                // selection itself is unchanged.
                DmArbeitsliste.SetListeChanged();
                Controller.InvokeNotifyChange((int)NotifyChangeDefs.NotifyCursorRepos, null);
                return;
            }
            // Cycling starts from the first checked entry in list order; with nothing checked the
            // method does nothing.
            var d = this.ListenAuswahl.FirstOrDefault(p => p.Checked);
            if (d == null)
                return;

            var curr = this.ListenAuswahl.IndexOf(d);
            // The index wraps at both ends. With 3 entries, moving right from index 2 gives 3,
            // which equals Count and becomes 0; moving left from 0 gives -1, which becomes 2.
            curr = right ? curr + 1 : curr - 1;
            if (curr < 0)
                curr = this.ListenAuswahl.Count - 1;
            if (curr == this.ListenAuswahl.Count)
                curr = 0;
            d = this.ListenAuswahl[curr];
            // All entries are unchecked so that only the neighbour is checked afterwards, even if
            // several were checked before.
            foreach (var item in this.ListenAuswahl)
            {
                item.Checked = false;
            }
            d.Checked = true;
            DmArbeitsliste.SetListeChanged();
            Controller.InvokeNotifyChange((int)NotifyChangeDefs.NotifyCursorRepos, null);
        }
    }
}
