/*
 * Builds a single-choice form control from a radio form field. It uses a RadioGroup of buttons
 * plus an optional extra button whose free text is typed into an EditText that is shown only while
 * that button is checked. Value returns the checked button's tag, or the typed text when the extra
 * button is checked. Setting a value that matches no tag selects the extra button and stores the
 * value as its text. Button handlers write back through Value, and entries in DisabledRbs disable
 * buttons by their display text.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Collections.Specialized;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using BraneRa;
using PDF.Parser.Frm.Formfields;
using Orientation = Android.Widget.Orientation;
using PDF.Parser.Interfaces;
using ScriptEngine;
using LorleVel;

namespace AlvaDor.Views.ParserControls
{

    public class FrmRadioGroup : FrmBaseControl, IParserRadioButtonControl
    {
        #region constructors

        private readonly EditText etSonstige;
        private readonly RadioButton rbSonstige;
        /// <summary>
        /// Holds every button, the extra one last; its children are the source for Value, GetItems,
        /// VisibleText and disabling.
        /// </summary>
        private readonly RadioGroup rgroup;


        public FrmRadioGroup(RadioFormField field, IParserContainerControl container, Context ct) : base(field, container, ct, true)
        {
            ParentLayout.LayoutParameters = new LinearLayout.LayoutParams(
                                                                LinearLayout.LayoutParams.MatchParent,
                                                                LinearLayout.LayoutParams.WrapContent);

            rgroup = new RadioGroup(ct);

            // On phones, the group stacks vertically when the labels sum to more than 10
            // characters, when there are more than 3 items, or when there is an extra button.
            // Otherwise the field's own orientation is used.
            if (!ct.Resources.GetBoolean(Resource.Boolean.isTablet) &&
                (field.Values.Items.Sum(x => x.Value.Length) > 10 || field.Values.Items.Count > 3 || field.Sonstige != null))
                rgroup.Orientation = Orientation.Vertical;
            else
            {
                rgroup.Orientation = field.Orientation.ToString().Equals(Orientation.Horizontal.ToString()) 
                    ? Orientation.Horizontal
                    : Orientation.Vertical;

                ParentLayout.Orientation = Orientation.Vertical;
            }

            // Here the group itself, and not ParentLayout, is exposed as the special control.
            SpecialControl       = rgroup;
            DisabledRbs          = new ObservableCollection<string>();
            DisabledRbs.CollectionChanged += ListChanged;

            foreach (var i in field.Values.Items)
            {
                // Id is the child's position in the group, starting at 0. Tag holds the stored
                // key, and the label falls back to the key when the item's text is empty.
                var cb = new RadioButton(ct) {Id = rgroup.ChildCount, Tag= i.Key, Text = string.IsNullOrEmpty(i.Value) ? i.Key : i.Value};
                cb.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);

                var rb = cb;
                rb.SetPadding(0, 0, 10, 0);
                rb.SetTextColor(ContextCompat.GetColorStateList(ct, Resource.Drawable.TextSelectorColor));
                rb.CheckedChange += (sender, args) =>
                {
                    try
                    {
                        // Writing Value re-runs the setter, which walks the buttons until the one
                        // with this tag matches and then checks it again.
                        if (rb.Checked)
                            Value = rb.Tag?.ToString();
                    }
                    catch (Exception ex)
                    {
                        SingletonProvider<ErrorCollector>.Instance.Add(ex);
                    }
                };
                rb.CheckedChange += SetMandatory;
                rgroup.AddView(rb);
            }

            ParentLayout.AddView(rgroup);

            // sonstige grouping is separated cause of own text handling
            if (field.Sonstige != null)
            {
                // The extra button has no Tag, so the setter's tag comparison never matches it and
                // GetItems skips it.
                rbSonstige = new RadioButton(ct)
                {
                    Id = rgroup.ChildCount,
                    Text = field.Sonstige.Title,
                    LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent),
                };

                rbSonstige.SetTextColor(ContextCompat.GetColorStateList(ct,Resource.Drawable.TextSelectorColor));
                rgroup.AddView(rbSonstige);

                rbSonstige.CheckedChange += delegate(object sender, CompoundButton.CheckedChangeEventArgs args)
                {
                    try
                    {
                        if (etSonstige == null)
                            return;

                        // Unchecking the extra button, for example by picking a regular one, hides
                        // and clears the text so Value cannot return stale input.
                        etSonstige.Visibility = rbSonstige.Checked ? ViewStates.Visible : ViewStates.Gone;
                        if(!rbSonstige.Checked)
                        etSonstige.Text = "";
                    }
                    catch (Exception ex)
                    {
                        SingletonProvider<ErrorCollector>.Instance.Add(ex);
                    }
                };
                rbSonstige.CheckedChange += SetMandatory;

                var rl = new LinearLayout(ct)
                {
                    Orientation = Orientation.Horizontal,
                    LayoutParameters =
                        new LinearLayout.LayoutParams(
                            LinearLayout.LayoutParams.MatchParent,
                            LinearLayout.LayoutParams.WrapContent)
                };

                // The handler above checks etSonstige for null because the field is assigned only
                // here.
                etSonstige = CreateStandardEditText();
                etSonstige.Visibility = ViewStates.Gone;
                etSonstige.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
                rl.AddView(etSonstige);

                ParentLayout.AddView(rl);
            }
        }
        #endregion constructors

        #region properties

        /// <summary>
        /// When the extra button is checked, its typed text is returned instead of a tag, so a
        /// stored value can be any string.
        /// </summary>
        public override Object Value
        {
            get
            {
                try
                {
                    if (rbSonstige != null && rbSonstige.Checked && etSonstige != null)
                    {
                        return etSonstige.Text;
                    }
                    // Otherwise returns the first checked button's tag, or null when nothing is
                    // checked.
                    for (int i = 0; i < rgroup.ChildCount; i++)
                    {
                        var rb = rgroup.GetChildAt(i) as RadioButton;

                        if (rb == null)
                            continue;

                        if (rb.Checked == false)
                            continue;
                        return rb.Tag?.ToString();
                    }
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
                    if (value == null || value is DBNull)
                        return;

                    // Each button is set checked only when its tag equals the value, ignoring
                    // case, and the loop stops at the first match. The RadioGroup unchecks
                    // whichever button was checked before.
                    for (int i = 0; i < rgroup.ChildCount; i++)
                    {
                        var rb = rgroup.GetChildAt(i) as RadioButton;

                        if (rb == null)
                            continue;

                        rb.Checked = string.Equals(value.ToString(), rb.Tag?.ToString(), StringComparison.CurrentCultureIgnoreCase);

                        if (rb.Checked)
                            return;
                    }

                    // Reached when no tag matched. Example: the value "Blue" with tags "red" and
                    // "green" checks the extra button and puts "Blue" in its text. Without an
                    // extra button the value is ignored.
                    if (rbSonstige == null || etSonstige == null)
                        return;

                    // Checking the button fires its handler, which shows the text box.
                    rbSonstige.Checked = true;
                    etSonstige.Text = value.ToString();
                }
                catch (Exception ex)
                {
                    SingletonProvider<ErrorCollector>.Instance.Add(ex);
                }
            }
        }

        public override FieldType FieldType
        {
            get { return FieldType.RadioGroup; }
        }


        public ObservableCollection<string> DisabledRbs { get; set; }
        #endregion properties

        #region overrides

        /// <summary>
        /// Returns tags in child order; the extra button is skipped because it has no tag.
        /// </summary>
        public IList<string> GetItems()
        {
            var l = new List<string>();
            for (int i = 0; i < rgroup.ChildCount; i++)
            {
                try
                {
                    var rb = rgroup.GetChildAt(i) as RadioButton;
                    if(rb?.Tag == null)
                        continue;
                    l.Add(rb.Tag.ToString());
                }
                catch (Exception ex)
                {
                    SingletonProvider<ErrorCollector>.Instance.Add(ex);
                }
            }

            return l;
        }

        /// <summary>
        /// Returns the label of the checked button. For the extra button this is its title, not the
        /// typed text.
        /// </summary>
        public override string VisibleText
        {
            get {
                try
                {
                    for (int i = 0; i < rgroup.ChildCount; i++)
                    {
                        if (!(rgroup.GetChildAt(i) is RadioButton)) continue;
                        var rb = (RadioButton) rgroup.GetChildAt(i);

                        if (rb == null)
                            continue;

                        if (rb.Checked == false)
                            continue;

                        return rb.Text;
                    }
                }
                catch (Exception ex)
                {
                    SingletonProvider<ErrorCollector>.Instance.Add(ex);
                }

                return null;
            }
        }

        /// <summary>
        /// This only subscribes. The script runs on each focus change that leaves the group without
        /// focus, and every call adds another handler.
        /// </summary>
        protected override void DoOnLeave(ScriptExecuter se, string function)
        {
            //http://stackoverflow.com/questions/5809903/checking-if-radiogroup-radiobutton-loses-focus
            rgroup.FocusChange += (sender, args) =>
            {
                if (!rgroup.HasFocus)
                    ControlFunctionHandler.ExecuteScriptFunction(se, function, INJECTIONTYPE.CONTROL);
            };
        }

        protected override void DoOnChange(ScriptExecuter se, string function)
        {
            // The script runs on every selection change in the group and also once, immediately,
            // when the handler is registered.
            rgroup.CheckedChange += (sender, args) => ControlFunctionHandler.ExecuteScriptFunction(se, function, INJECTIONTYPE.SCROLLABLE);
            ControlFunctionHandler.ExecuteScriptFunction(se, function, INJECTIONTYPE.SCROLLABLE);
        }

        protected override void SetBackground(bool stillMandatory)
        {
            // The helper receives the inverse flag, which is true once the field is satisfied.
            FormatHelper.MandatoryBackground(ParentLayout, !stillMandatory);
        }

        /// <summary>
        /// Any change to DisabledRbs re-evaluates every button, matching by display text.
        /// </summary>
        private void ListChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            try
            {
                for (int i = 0; i < rgroup.ChildCount; i++)
                {
                    if (!(rgroup.GetChildAt(i) is RadioButton)) continue;
                    var rb = (RadioButton)rgroup.GetChildAt(i);
                    rb.Enabled = !DisabledRbs.Contains(rb.Text);

                    // If the checked button has just been disabled, the first enabled button is
                    // checked, and the RadioGroup makes it the single selection.
                    if (!rb.Enabled && rb.Checked)
                        SelectOtherThanDisabled();
                }
            }
            catch (Exception ex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(ex);
            }
        }

        /// <summary>
        /// Checks the first enabled button in child order; nothing changes when all buttons are
        /// disabled.
        /// </summary>
        private void SelectOtherThanDisabled()
        {
            for (int i = 0; i < rgroup.ChildCount; i++)
            {
                if (!(rgroup.GetChildAt(i) is RadioButton)) continue;
                var rb = (RadioButton)rgroup.GetChildAt(i);
                if (rb == null || !rb.Enabled)
                    continue;

                rb.Checked = true;
                return;
            }
        }
        #endregion overrides
    }
}
