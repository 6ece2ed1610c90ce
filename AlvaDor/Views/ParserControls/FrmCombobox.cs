/*
 * Wraps a combo box form field in an Android spinner and keeps the chosen DataItem in `selected`,
 * which the spinner's selection event updates. Searchable fields get a spinner with a button, and
 * other fields get a plain one. The items come from the field's key/value pairs at construction
 * and can be replaced later through Items or AddItem. Value and SelectedIndex read and move the
 * selection, and any exception goes to the shared ErrorCollector instead of being thrown. A change
 * script stored by DoOnChange runs on later selections, and a button-click script is attached to
 * the spinner's button.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using AlvaDor.Views.Adapter;
using BriteDor;
using BraneRa;
using PDF.Parser.Frm.Formfields;
using PDF.Parser.Interfaces;
using ScriptEngine;
using LorleVel;
using MeldaVex.PlattformExtensions;
using Type = PDF.Parser.Frm.Validationtype;
using View = Android.Views.View;

namespace AlvaDor.Views.ParserControls
{
    public class FrmCombobox : FrmBaseControl, IParserComboBoxControl
    {
        /// <summary>
        /// Spinner wrapper: its Spinner shows the items through spAdapter, and its View is the
        /// widget placed in ParentLayout.
        /// </summary>
        private readonly IFrmSpinner combobox;
        /// <summary>
        /// The same list instance is handed to spAdapter and returned by Items, so the Items setter
        /// refills it in place rather than replacing it.
        /// </summary>
        private readonly List<DataItem> items;
        private readonly AdpSpinner spAdapter;
        /// <summary>
        /// Set only by DoOnChange, together with scriptFunction; ComboboxItemSelected runs the
        /// script only when both are present.
        /// </summary>
        private ScriptExecuter scriptExecuter;
        private string scriptFunction;
        /// <summary>
        /// The current selection; null means nothing is chosen, which makes HasValue false, Value
        /// null and SelectedIndex -1.
        /// </summary>
        private DataItem selected;

        #region constructors

        public FrmCombobox(ComboBoxFormField field, IParserContainerControl container, Activity act)
            : base(field, container, act, true)
        {
            Act = act;
            Editable = field.Editable;
            items = new List<DataItem>();
            spAdapter = new AdpSpinner(new AdapterHostInfo(act, 0, false), items, true);
            // Searchable fields get the variant with a button, which DoOnAction hooks through
            // ButtonClick.
            combobox = !field.Searchable ? new FrmSpinner(Act) : new SpinnerWithButton(Act);
            combobox.Spinner.Adapter = spAdapter;
            // Subscribed before SetMandatory, so on each selection `selected` is already updated
            // when SetMandatory runs.
            combobox.Spinner.ItemSelected += ComboboxItemSelected;
            combobox.Spinner.ItemSelected += SetMandatory;
            SpecialControl = combobox.View;
            ParentLayout.AddView(SpecialControl);
            SpecialControl.SetBackgroundResource(Resource.Drawable.shape_frmspinner);
            FieldWidth = field.FieldWidth;

            // Each entry becomes a DataItem built from its key and its value; a null or empty
            // value falls back to the key as text, so key "A" with no value is shown as "A".
            if (field.Values.Items.Any())
            {
                foreach (PropertyItem lookupItem in field.Values.Items)
                {
                    AddItem(new DataItem(lookupItem.Key, !string.IsNullOrEmpty(lookupItem.Value) ? lookupItem.Value : lookupItem.Key, null));
                }
            }
        }

        #endregion constructors

        #region properties

        /// <summary>
        /// Reads the txKennung TextView inside the spinner's currently shown row; null when no row
        /// is shown or the row has no such TextView.
        /// </summary>
        public override string VisibleText 
            => ((combobox?.Spinner.SelectedView?.FindViewById(Resource.Id.txKennung)) as Android.Widget.TextView)?.Text;

        /// <summary>
        /// True only when a selection exists and its key has a non-empty string form.
        /// </summary>
        public override bool HasValue => !string.IsNullOrEmpty(selected?.GetKey()?.ToString());
        public override FieldType FieldType => FieldType.ComboBox;
        public override object Value
        {
            get
            {
                try
                {
                    // Null when there is no selection or its Data is null.
                    return selected?.Data?.ToString();
                }
                catch (Exception ex)
                {
                    SingletonProvider<ErrorCollector>.Instance.Add(ex);
                }

                return null;
            }

            set
            {
                try
                {
                    // A null value leaves the current selection untouched.
                    if (value == null)
                        return;

                    // The value's string is compared with each item's Text and with its Data
                    // string; every matching item is visited, so with duplicates the last match
                    // stays in `selected`.
                    foreach (DataItem lookup in items)
                    {
                        if (value.ToString().Equals(lookup.Text) || value.ToString().Equals(lookup.Data.ToString()))
                        {
                            selected = lookup;
                            combobox.Spinner.SelectValue(selected.ToString());

                            // If selecting by the item's string left the adapter without a
                            // selected item, the raw value is tried as a key.
                            if (spAdapter.GetSelectedItem() == null)
                                combobox.Spinner.SelectKey(value);
                        }
                    }
                }
                catch (Exception ex)
                {
                    SingletonProvider<ErrorCollector>.Instance.Add(ex);
                }
            }
        }

        public bool Editable { get; set; }

        public virtual int SelectedIndex
        {
            get
            {
                try
                {
                    // IndexOf gives -1 both for a null selection and for an item that is not in
                    // the list.
                    return Items.IndexOf(selected);
                }
                catch (Exception ex)
                {
                    SingletonProvider<ErrorCollector>.Instance.Add(ex);
                }

                return -1;
            }

            set
            {
                try
                {
                    // -1 clears the choice: the spinner moves to its first position and `selected`
                    // is nulled.
                    if (value == -1)
                    {
                        combobox.Spinner.SetSelection(0);
                        selected = null;
                    }
                    else
                    {
                        // Selects by the key of the item at that index and then reads back what
                        // the spinner holds, so `selected` matches the shown item; an out-of-range
                        // index throws and is logged.
                        combobox.Spinner.SelectKey(items[value].GetKey());
                        selected = combobox.Spinner.SelectedItem?.Cast<DataItem>();
                    }
                }
                catch (Exception ex)
                {
                    SingletonProvider<ErrorCollector>.Instance.Add(ex);
                }
            }
        }

        #endregion properties

        #region public methods

        /// <summary>
        /// Button clicks are wired here; all other injection types go to the base handling.
        /// </summary>
        public override void DoOn(INJECTIONTYPE itype, ScriptExecuter se, IScriptData data, string function)
        {
            if (itype == INJECTIONTYPE.BUTTONCLICK)
            {
                DoOnAction(se, data, function);
                return;
            }

            base.DoOn(itype, se, data, function);
        }

        public object SelectedItem => selected;

        /// <summary>
        /// The record of the selected DataItem, or null when nothing is selected.
        /// </summary>
        public IRec SelectedRecord => (SelectedItem as DataItem)?.Rec;

        public virtual IList Items
        {
            get => items;
            // Clears and refills the shared list so spAdapter keeps its reference; entries that
            // are not DataItem are skipped.
            set
            {
                items.Clear();
                foreach (var item in value)
                {
                    if (item is DataItem lookup)
                        AddItem(lookup);
                }
            }
        }

        public void AddItem(DataItem looupItem) => items.Add(looupItem);

        public void ClearItems() => Items.Clear();

        #endregion public methods

        #region private methods

        /// <summary>
        /// Only subscribes a handler: the script runs at click time, after this control and the
        /// activity are stored as result listener and calling view in the shared holder.
        /// </summary>
        private void DoOnAction(ScriptExecuter se, IScriptData data, string function)
        {
            combobox.ButtonClick += delegate {
                try
                {
                    SingletonProvider<MeldaVex.DBConnection.GlobalContentHolder>.Instance.ResultListener = this;
                    SingletonProvider<MeldaVex.DBConnection.GlobalContentHolder>.Instance.CallingView = Act;
                    ControlFunctionHandler.ExecuteScriptFunction(se, function, INJECTIONTYPE.BUTTONCLICK);
                }
                catch (Exception ex)
                {
                    SingletonProvider<ErrorCollector>.Instance.Add(ex);
                }
            };
        }

        /// <summary>
        /// Only stores the script; ComboboxItemSelected runs it with COMBOBOXCHANGED.
        /// </summary>
        protected override void DoOnChange(ScriptExecuter se, string function)
        {
            scriptExecuter = se;
            scriptFunction = function;
        }

        protected override void SetBackground(bool stillMandatory) => SpecialControl.SetBackgroundResource(stillMandatory ? Resource.Drawable.shape_frmspinner_mandatory : Resource.Drawable.shape_frmspinner);

        #region event

        private void ComboboxItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // The selection is updated before the script runs, so the script sees the new item.
            selected = spAdapter.GetItemAtPosition(e.Position);
            if (scriptExecuter != null && !string.IsNullOrEmpty(scriptFunction))
            {
                ControlFunctionHandler.ExecuteScriptFunction(scriptExecuter, scriptFunction, INJECTIONTYPE.COMBOBOXCHANGED);
            }
        }
        #endregion
        #endregion
    }
}
