/*
 * Provides a combobox form field backed by an AutoCompleteTextView that also accepts free text.
 * The field keeps two parallel lists: display keys in items and DataItem entries in dataItems.
 * AddItem, the Items setter and ClearItems always change both together, so one index addresses
 * both. Selection is derived from the typed text: SelectedIndex searches the keys, and a
 * TextChanged handler keeps selected on the DataItem whose key equals the text. Scripts registered
 * through DoOnChange run on each text change and on item selection.
 */
using Android.App;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using PDF.Parser.Frm;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AlvaDor.Views.Adapter;
using LorleVel;
using BraneRa;
using PDF.Parser;
using PDF.Parser.Frm.Formfields;
using PDF.Parser.Interfaces;

namespace AlvaDor.Views.ParserControls
{
    public class FrmActv : FrmBaseControl, IParserComboBoxControl
    {
        private readonly AutoCompleteTextView acTextView;
        private readonly List<DataItem> dataItems;
        private readonly List<string> items;
        private ScriptEngine.ScriptExecuter scriptExecuter;
        private string scriptFunction;
        private DataItem selected;

        public FrmActv(ComboBoxFormField field, PDF.Parser.Interfaces.IParserContainerControl container,
                  Activity act)
            : base(field, container, act, true)  // special is true!
        {
            Act = act;
            Editable = true; // per default for parser
            items = new List<string>();
            dataItems = new List<DataItem>();

            AdpActv adapter = new AdpActv(act, items);
            acTextView = new AutoCompleteTextView(act)
            {
                Adapter = adapter
            };
            acTextView.ItemSelected += ComboboxItemSelected;
            acTextView.SetSingleLine(true);
            acTextView.ImeOptions = Android.Views.InputMethods.ImeAction.Next;
            SpecialControl = acTextView;
            acTextView.EditorAction += StandardNextAction;
            SpecialControl.SetBackgroundResource(Resource.Drawable.shape_edit);
            ParentLayout.AddView(SpecialControl);

            acTextView.TextChanged += SetMandatory;

            // Runs after SetMandatory on every edit; a text equal to a key selects that DataItem,
            // and any other text sets selected to null.
            acTextView.TextChanged += (a, e) =>
            {
                if (VisibleText != null)
                    selected = dataItems?.FirstOrDefault(x => VisibleText.Equals(x.GetKey()?.ToString()));
            };

            this.FieldWidth = field.FieldWidth;
        }

        #region IParserField
        public override FieldType FieldType => FieldType.COMBOBOX;
        public override object Value
        {
            // A matched DataItem with Data yields that data as a string; otherwise the typed text
            // is the value, so free entries pass through.
            get => selected?.Data != null ? selected.Data.ToString() : acTextView.Text;
            set
            {
                // Writing the text raises TextChanged, so the selection and mandatory state follow
                // the new value.
                acTextView.Text = value != null ? value.ToString() : null;
            }
        }
        #endregion

        #region IParserComboBoxControl
        public bool Editable { get; set; }
        public virtual IList Items
        {
            get => items;
            set
            {
                items.Clear();
                dataItems.Clear();
                // Entries that are not DataItem are skipped, so the lists can end up shorter than
                // the assigned list.
                foreach (var x in value)
                {
                    if (x is DataItem lookupItem)
                        AddItem(lookupItem);
                }
            }
        }

        public void AddItem(DataItem looupItem)
        {
            items.Add(looupItem.GetKey()?.ToString());
            dataItems.Add(looupItem);
        }
        #endregion

        public override string VisibleText => acTextView?.Text;

        #region ICombo
        public void ClearItems()
        {
            Items.Clear();
            dataItems.Clear();
        }

        public object SelectedItem
        {
            get
            {
                int si = SelectedIndex;
                return si >= 0 && si < Items.Count ? Items[si] : null;
            }
        }

        /// <summary>
        /// Relies on items and dataItems sharing indexes; the record comes from the DataItem whose
        /// key matches the text.
        /// </summary>
        public IRec SelectedRecord => SelectedIndex >= 0 && SelectedIndex < dataItems.Count ? dataItems[SelectedIndex].Rec : null;

        public virtual int SelectedIndex
        {
            get
            {
                // Exact, case-sensitive match of the text against the keys; free text gives -1.
                return Items.IndexOf(acTextView.Text);
            }
            set
            {
                try
                {
                    // -1 or an index past the end clears the text and the selection; any exception
                    // is logged to ErrorCollector instead of thrown.
                    if (value == -1 || value >= Items.Count)
                    {
                        acTextView.Text = "";
                        selected = null;
                    }
                    else
                    {
                        acTextView.Text = items[value];
                        selected = dataItems[value];
                    }
                }
                catch (Exception e)
                {
                    SingletonProvider<ErrorCollector>.Instance.Add(e);
                }
            }
        }
        #endregion

        /// <summary>
        /// Each call adds another handler that runs the script with FIELD injection on every text
        /// change; the stored executer and function also serve ComboboxItemSelected.
        /// </summary>
        protected override void DoOnChange(ScriptEngine.ScriptExecuter se, string function)
        {
            scriptExecuter = se;
            scriptFunction = function;
            acTextView.TextChanged += (a, x) =>
            {
                ControlFunctionHandler.ExecuteScriptFunction(se, function, INJECTIONTYPE.FIELD);
            };
        }

        private void ComboboxItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            try
            {
                // Runs the stored script only after DoOnChange has supplied both an executer and a
                // non-empty function name.
                if (scriptExecuter != null && !string.IsNullOrEmpty(scriptFunction))
                    scriptExecuter.Execute(scriptFunction, this);
            }
            catch (Exception l)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(l);
            }
        }
    }
}
