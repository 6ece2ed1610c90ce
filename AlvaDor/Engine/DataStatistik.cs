/*
 * Computes a worker's daily statistics: task counts from the work list and, on demand, today's
 * work and travel time with a progress percentage and a traffic-light color. The constructor reads
 * two time thresholds from user properties and counts the list entries through ErledigtCounter,
 * which buckets entries by their template index. CalculateStatistik runs two queries for today and
 * the current user, adds a configured travel allowance per object, and stores time, object count,
 * percentage and color. Zeit, AnzahlObjekte, Farbe and ProzentErreicht stay at their defaults
 * until CalculateStatistik has run.
 */
using System;
using System.Linq;
using LorleVel;
using MeldaVex.DBConnection;
using QuaneNo.Records;
using MeldaVex.DBLoader;
using Environment = System.Environment;

namespace AlvaDor.Engine
{
    public class DataStatistik : DataModulBase
    {
        #region - Felder -
        readonly TableCollection tableDefinition;

        private readonly int zeitGrenz1;
        private readonly int zeitGrenz2;

        private TimeSpan zeit;
        private int anzahlObjekte;
        private Erledigungsfarbe farbe;
        private int prozentErreicht;

        #endregion

        #region - Konstruktion -

        public DataStatistik(DbController cont, IStatistikProvider modulArbeitsliste)
            : base(cont)
        {
            tableDefinition = new Tables.TablesArbeitsliste(DevInfo.DbLoader.DbVersion);
            // If either threshold fails to parse, both are reset to 0, which disables the color
            // scale and the percentage.
            try
            {
                zeitGrenz1 = int.Parse(DevInfo.Config.GetUserProperty("MOBILE_GRENZ1").ToString());
                zeitGrenz2 = int.Parse(DevInfo.Config.GetUserProperty("MOBILE_GRENZ2").ToString());
            }
            catch
            {
                zeitGrenz1 = 0;
                zeitGrenz2 = 0;
            }

            ErledigtCounter cnt = new ErledigtCounter(modulArbeitsliste.GetAlleTermine(), modulArbeitsliste.Listentyp);
            Count = cnt.Count;
            CountOffen = cnt.CountFaellig;
            CountErledigt = cnt.CountErledigt;
            CountVerweigerung = cnt.CountVerweigerung;
            CountLeer = cnt.CountLeer;
            CountNichtFaellig = cnt.CountNichtFaellig;
        }

        #endregion

        #region - Eigenschaften -

        public int Count { get; }

        public int CountLeer { get; }

        public int CountNichtFaellig { get; }

        public int CountOffen { get; }

        /// <summary>
        /// Derived by subtraction, so unlike CountOffen it also includes done, refused and any
        /// unbucketed entries; e.g. Count 10, Leer 2, NichtFaellig 3 gives 5.
        /// </summary>
        public int CountFaellig => Count - CountLeer - CountNichtFaellig;

        public int CountErledigt { get; }

        public int CountVerweigerung { get; }

        public TimeSpan Zeit => zeit;

        public int AnzahlObjekte => anzahlObjekte;

        public Erledigungsfarbe Farbe => farbe;

        public int ProzentErreicht => prozentErreicht;

        #endregion

        #region - Methoden -

        public void CalculateStatistik()
        {
            int z = GetArbeitsZeit();
            // The total is taken as minutes.
            zeit = new TimeSpan(0, z, 0);
            farbe = GetZeitColor(z);
        }

        private int GetArbeitsZeit()
        {
            try
            {
                //Arbeitszeit:
                TableDescription td = tableDefinition.GetTableDescription("ARBEITSZEIT");
                // Queries cover today from midnight up to, but not including, tomorrow for the
                // configured executing user.
                td.GetParameterByName("@VonDatum").Value = DateTime.Today;
                td.GetParameterByName("@BisDatum").Value = DateTime.Today.AddDays(1);
                td.GetParameterByName("@Mitarbeiter").Value = DevInfo.Config.GetUserProperty("Ausfuehrender").ToString();
                object az;
                using (IDataTransaction transact = DbConn.OpenDataConnection().GetDataTransaction(false))
                {
                    az = transact.ExecuteScalar(td);
                }
                if (az == null)
                {
                    // No result counts as zero work time; the later cast requires the scalar to be
                    // a boxed double, otherwise the catch returns 0.
                    az = 0d;
                }
                //Weg-Zeit
                td = tableDefinition.GetTableDescription("WEGZEIT");
                td.GetParameterByName("@VonDatum").Value = DateTime.Today;
                td.GetParameterByName("@BisDatum").Value = DateTime.Today.AddDays(1);
                td.GetParameterByName("@Jahr").Value = DateTime.Today.Year;
                td.GetParameterByName("@Mitarbeiter").Value = DevInfo.Config.GetUserProperty("Ausfuehrender").ToString();
                RecordList<RecordFields> rl = new RecordList<RecordFields>();
                DbConn.QuickFill(td, rl);
                double wz = 0;
                // Each returned row is one visited object; the row count is also the multiplier
                // for the per-route allowance.
                anzahlObjekte = rl.Count;
                foreach (RecordFields recs in rl)
                {
                    var tmp = recs.GetValue("WEGZEIT");
                    if (tmp != null)
                    {
                        wz += (double)tmp;
                    }
                }
                double wz1;
                try
                {
                    wz1 = double.Parse(DevInfo.Config.GetUserProperty("ROUTE_WEGZEIT").ToString());
                }
                catch
                {
                    wz1 = 0;
                }
                // Example: work 300, summed travel 60, ROUTE_WEGZEIT 10 and 4 rows give 300 + 60 +
                // 40 = 400; with GRENZ2 480 the percentage is truncate(40000 / 480) = 83.
                wz += (wz1 * rl.Count);
                double tempZeit = ((double)az) + wz;
                prozentErreicht = zeitGrenz2 > 0 ? Convert.ToInt32(Math.Truncate((100 * tempZeit) / zeitGrenz2)) : 0;
                if (ProzentErreicht > 100)//maximal 100
                {
                    prozentErreicht = 100;
                }
                return Convert.ToInt32(tempZeit);
            }
            catch
            {
                // Any failure reports 0 minutes; AnzahlObjekte and ProzentErreicht keep whatever
                // was set before the failure.
                return 0;
            }
        }

        private Erledigungsfarbe GetZeitColor(double zeit)
        {
            // A threshold of 0, including the fallback after a parse failure, always gives blue.
            if (zeitGrenz1 == 0)
            {
                return Erledigungsfarbe.Blau;
            }
            // With GRENZ1 240 and GRENZ2 480, 200 is red, 400 yellow and 480 or more green.
            if (zeit < zeitGrenz1)
            {
                return Erledigungsfarbe.Rot;
            }
            if (zeit < zeitGrenz2)
            {
                return Erledigungsfarbe.Gelb;
            }
            return Erledigungsfarbe.Gruen;
        }

        public enum Erledigungsfarbe
        {
            Rot = 0, Gelb = 1, Gruen = 2, Blau = 3,
            // blau: das Fällige (ActStatistik)
            Faellig = Blau
        }
        #endregion
    }

    public class ErledigtCounter
    {
        /// <summary>
        /// Pairs a group key with the number of entries in that group.
        /// </summary>
        private class IndexAnzahl<TIndex, TAnzahl>
        {
            #region - Konstruktion -

            internal IndexAnzahl(TIndex index, TAnzahl anzahl)
            {
                Index = index;
                Anzahl = anzahl;
            }

            #endregion

            internal TIndex Index { get; }
            internal TAnzahl Anzahl { get; }
        }

        internal int Count;
        internal int CountErledigt;
        internal int CountFaellig;
        internal int CountLeer;
        internal int CountNichtFaellig;
        internal int CountVerweigerung;

        public ErledigtCounter(System.Collections.Generic.IList<QuaneNo.Records.RecordArbeitsliste> liste, int listentyp)
        {
            Count = liste.Count;
            // Entries are grouped by their template index for the given list type, then the group
            // sizes are summed into fixed buckets.
            var gr = from p in liste group p by p.GetTemplateIndex(listentyp) into g select new IndexAnzahl<int, int>(g.Key, g.Count());
            var tl = gr.ToList();
            // Index 2 counts as empty, 3 as not due, 1/4/5 as due, 6/7/9 as done and 8 as refused;
            // any other index appears only in Count, and an empty bucket sums to 0.
            CountLeer = tl.Where(qx => qx.Index == 2).Aggregate(0, (current, qx) => (current + qx.Anzahl));
            CountNichtFaellig = tl.Where(qx => qx.Index == 3).Aggregate(0, (current, qx) => (current + qx.Anzahl));
            CountFaellig = tl.Where(qx => qx.Index == 1 || qx.Index == 4 || qx.Index == 5).Aggregate(0, (current, qx) => (current + qx.Anzahl));
            CountErledigt = tl.Where(qx => qx.Index == 6 || qx.Index == 7 || qx.Index == 9).Aggregate(0, (current, qx) => (current + qx.Anzahl));
            CountVerweigerung = tl.Where(qx => qx.Index == 8).Aggregate(0, (current, qx) => (current + qx.Anzahl));
        }
    }
}
