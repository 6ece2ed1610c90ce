using System;
using LorleVel;

namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Was die Datenmodule an der Liste verwenden: neue Datensätze vorbelegen, Datensätze schreiben,
    /// Fragen der Datensätze nach Werten des Datenmoduls beantworten
    /// </summary>
    public partial class RecordList<T>
    {
        #region events
        // ein neuer Datensatz, den die Anwendung hinzufügt (nicht beim Laden)
        public event EventHandler<GenericItemEventArgs<T>> ItemAdded;

        // Name, unter dem die Datenmodule das Schreiben der Datensätze übernehmen
        public event PostChangesEventHandler PostChanges
        {
            add { OnPostChanges += value; }
            remove { OnPostChanges -= value; }
        }

        // Fragen der Datensätze nach Werten, die nur das Datenmodul kennt (Monat, Einstellungen, ...)
        public event GetObjectEventHandler GetExternalObject;
        #endregion

        #region Add
        public new void Add(T item)
        {
            base.Add(item);
            AttachNew(item);
        }

        // Datensatz, den das Datenmodul über seine Schnittstelle führt (z.B. IRecTermin)
        public void Add(object item)
        {
            Add((T)item);
        }

        // neuer Datensatz an den Anfang der Liste
        public void Insert(T item)
        {
            base.Insert(0, item);
            AttachNew(item);
        }

        public int IndexOf(object item)
        {
            return item is T t ? base.IndexOf(t) : -1;
        }

        private void AttachNew(T item)
        {
            if (item is IRecBase rec)
            {
                if (rec.RecordList == null)
                    rec.RecordList = this;
                AttachRecord(rec);
            }
            ItemAdded?.Invoke(this, new GenericItemEventArgs<T>(item));
        }

        public void AttachRecord(IRecBase rec)
        {
            rec.OnGetExternalObject -= DoOnGetExternalObject;
            rec.OnGetExternalObject += DoOnGetExternalObject;
        }

        private void DoOnGetExternalObject(object sender, GetObjectEventArgs e)
        {
            GetExternalObject?.Invoke(sender, e);
        }
        #endregion
    }
}
