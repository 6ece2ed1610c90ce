/*
 * Stages one insert, edit or delete against a cloned record list and applies it on Post, raising
 * OnDataChange with the change kind and the record. A caller first calls Edit, Insert or Delete,
 * which set the working Record and UpdateState, then calls Post. Edits work on a copy from
 * GetNewItem, so the original record changes only when posted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LorleVel;

namespace MeldaVex.DBConnection
{
    public class EditList
    {
        IRecBase editRec;
        RecordBase.UpdateStates updateState;
        IRecBase record;

        public EditList(IRecordList recList)
        {
            // Works on a clone of the given list; a null list leaves Source null.
            Source = recList != null ? recList.Clone() : null;
        }

        public event DataChangeEventHandler OnDataChange;

        public RecordBase.UpdateStates UpdateState
        {
            get { return updateState; }
        }

        public IRecordList Source { get; }

        public IList<ISelectable> Src
        {
            // Builds a new list on each read; Cast throws if any item is not ISelectable.
            get { return Source.Cast<ISelectable>().ToList(); }
        }

        public IRecBase Record
        {
            get { return record; }
        }

        public void Edit(IRecBase rec)
        {
            if (rec == null) return;

            editRec = rec;

            // The edit happens on a fresh item so the original stays untouched until Post copies
            // the values back.
            record = Source.GetNewItem();
            Record.CopyFrom(editRec);
            updateState = Record != null ? RecordBase.UpdateStates.Updated : RecordBase.UpdateStates.Unchanged;
        }

        public void Insert()
        {
            record = Source.GetNewItem();
            updateState = Record != null ? RecordBase.UpdateStates.Inserted : RecordBase.UpdateStates.Unchanged;
        }

        public void Insert(IList<string> param)
        {
            record = Source.GetNewItem();
            if (Record != null)
            {
                updateState = Record != null ? RecordBase.UpdateStates.Inserted : RecordBase.UpdateStates.Unchanged;
                if (param != null)
                {
                    // Each entry is name=value: the part after the first '=' is set into the field
                    // named before it. Entries without '=' are skipped, and in a=b=c the c is
                    // dropped.
                    foreach (var s in param)
                    {
                        var vs = s.Split('=');
                        if (vs.Length > 1)
                        {
                            Record.SetValueIC<string>(vs[1], vs[0]);
                        }
                    }
                }
            }
        }

        public void Delete(IRecBase rec)
        {
            // Only a record that IndexOf finds in Source can be deleted; otherwise the state
            // becomes Unchanged and Post does nothing.
            record = FindRecord(rec);
            updateState = Record != null ? RecordBase.UpdateStates.Deleted : RecordBase.UpdateStates.Unchanged;
        }

        public void Post()
        {
            if (UpdateState == RecordBase.UpdateStates.Inserted)
            {
                Source.Add(Record);
                InvokeDataChange((int)RecordBase.UpdateStates.Inserted, Record);
            }

            if (UpdateState == RecordBase.UpdateStates.Updated)
            {
                // Copies the staged values back into the record passed to Edit, then reports that
                // original.
                editRec.CopyFrom(Record);
                InvokeDataChange((int)RecordBase.UpdateStates.Updated, editRec);
            }
            else if (UpdateState == RecordBase.UpdateStates.Deleted)
            {
                Source.DeleteItem(Record);
                InvokeDataChange((int)RecordBase.UpdateStates.Deleted, Record);
            }
        }

        void InvokeDataChange(int changeId, object parameter)
        {
            // Copying the delegate to a local means a handler unsubscribing between the null check
            // and the call cannot cause a null reference.
            var ch = OnDataChange;
            ch?.Invoke(this, new DataChangeEventArgs(changeId, parameter));
        }

        IRecBase FindRecord(IRecBase rec)
        {
            int idx = Source.IndexOf(rec);
            return (IRecBase)(idx >= 0 ? Source[idx] : null);
        }
    }
}
