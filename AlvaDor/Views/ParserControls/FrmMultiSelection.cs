/*
 * Builds a multi-choice form control from a radio form field. Each item gets one CheckBox, and an
 * optional extra CheckBox has its free text typed into an EditText that is shown only while that
 * box is checked. The control's value is a string of checked tags, each followed by ';', which the
 * Value property reads from the boxes and writes back to them; the box handlers also call Value.
 * Entries in the observable DisabledRbs collection disable boxes by their display text.
 * ScrollableListView is a ListView that keeps touch gestures for itself while a finger is down, so
 * it can scroll inside a scrolling parent.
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
    /// <summary>
    /// ListView that claims the touch stream from its parent for the whole gesture.
    /// </summary>
    public class ScrollableListView : ListView
    {
        public ScrollableListView(Context ctx) : base(ctx) { }
        
        public override bool OnTouchEvent(MotionEvent e)
        {
            try { 
                // On Down the parent is told not to intercept, so a scrolling parent cannot take
                // over the following Move events. Up and Cancel hand interception back; without
                // that release the parent could not scroll after the gesture.
                switch (e.Action)
                {
                    case MotionEventActions.Down:
                        Parent.RequestDisallowInterceptTouchEvent(true);
                        base.OnTouchEvent(e);
                        break;
                    case MotionEventActions.Move:
                        base.OnTouchEvent(e);
                        break;
                    case MotionEventActions.Up:
                    case MotionEventActions.Cancel:
                        base.OnTouchEvent(e);
                        Parent.RequestDisallowInterceptTouchEvent(false);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a missing Parent, is logged, and the event still counts
                // as handled.
                SingletonProvider<ErrorCollector>.Instance.Add(ex);
            }
            // Returning true consumes every event, including actions the switch does not list.
            return true;
        }
    }
    
    public class FrmMultiSelection : FrmBaseControl, IParserRadioButtonControl
    {
        #region constructors

        /// <summary>
        /// All boxes in display order, with the extra box last when present; Value, GetItems,
        /// VisibleText and the disabling logic all walk this list.
        /// </summary>
        private readonly List<CheckBox> cbGroup;
        private readonly CheckBox cbSonstige;
        private readonly EditText etSonstige;
        /// <summary>
        /// Tag of the extra box; the Value setter looks for it among the split parts to find where
        /// the free text starts.
        /// </summary>
        private readonly string txtVal;

        public FrmMultiSelection(RadioFormField field, IParserContainerControl container, Context ct)
            : base(field, container, ct, true)
        {
            ParentLayout.LayoutParameters = new LinearLayout.LayoutParams(
                                                                LinearLayout.LayoutParams.MatchParent,
                                                                LinearLayout.LayoutParams.WrapContent);

            cbGroup = new List<CheckBox>();
            
            // On phones, long or many labels stack vertically. For items "Yes", "No" and "Maybe"
            // the lengths sum to 10, which is not above 10, and 3 items is not above 3, so only an
            // extra field would force vertical here. The else branch covers tablets and short
            // lists.
            if (ct.Resources != null && !ct.Resources.GetBoolean(Resource.Boolean.isTablet) &&
                (field.Values.Items.Sum(x => x.Value.Length) > 10 || field.Values.Items.Count > 3 ||
                 field.Sonstige != null))
                ParentLayout.Orientation = Orientation.Vertical;
            else
            {
                ParentLayout.Orientation = field.Orientation.ToString().Equals(Orientation.Horizontal.ToString())
                                               ? Orientation.Horizontal
                                               : Orientation.Vertical;

                ParentLayout.Orientation = Orientation.Vertical;
            }

            SpecialControl       = ParentLayout;
            DisabledRbs          = new ObservableCollection<string>();
            // Subscribing before any boxes exist is fine because the collection starts empty; each
            // later change re-runs ListChanged.
            DisabledRbs.CollectionChanged += ListChanged;

            foreach (var i in field.Values.Items)
            {
                // Id is the position in cbGroup, and Tag carries the stored key. The label falls
                // back to the key when the item's text is empty.
                var cb = new CheckBox(ct) {Id = cbGroup.Count, Tag = i.Key, Text = string.IsNullOrEmpty(i.Value) ? i.Key : i.Value };
                cb.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
                cb.SetPadding(0, 0, 10, 0);
                cb.SetTextColor(ContextCompat.GetColorStateList(ct, Resource.Drawable.TextSelectorColor));
                cb.CheckedChange += (sender, args) =>
                {
                    try
                    {
                        if (cb.Checked)
                        {
                            // Assigning Value runs the setter with only this tag. The setter
                            // consumes that part, finds no parts left and clears the extra text,
                            // so the text is saved here and put back afterwards.
                            var txt = etSonstige?.Text;
                            Value = cb.Tag?.ToString();
                            if (etSonstige != null)
                                etSonstige.Text = txt;
                        }
                    }
                    catch (Exception ex)
                    {
                        SingletonProvider<ErrorCollector>.Instance.Add(ex);
                    }
                };
                // The mandatory check is re-evaluated on every check and uncheck.
                cb.CheckedChange += SetMandatory;

                ParentLayout.AddView(cb);
                cbGroup.Add(cb);
            }
            

            // sonstige grouping is separated cause of own text handling
            if (field.Sonstige != null)
            {
                // Added after the regular boxes, so its Id continues the numbering and its tag
                // comes last in the joined value.
                cbSonstige = new CheckBox(ct)
                {
                    Id = cbGroup.Count,
                    Text = field.Sonstige.Title,
                    Tag =  field.Sonstige.TagValue,
                };

                cbSonstige.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);

                txtVal = field.Sonstige.TagValue;
                
                cbSonstige.SetTextColor(ContextCompat.GetColorStateList(ct, Resource.Drawable.TextSelectorColor));
                ParentLayout.AddView(cbSonstige);
                cbGroup.Add(cbSonstige);

                cbSonstige.CheckedChange += (sender, args) =>
                {
                    try
                    {
                        if (etSonstige == null)
                            return;

                        // The text box is shown only while the extra box is checked, and
                        // unchecking clears it so stale text never reaches Value.
                        etSonstige.Visibility = cbSonstige.Checked ? ViewStates.Visible : ViewStates.Gone;
                        if (!cbSonstige.Checked)
                            etSonstige.Text = "";
                    }
                    catch (Exception ex)
                    {
                        SingletonProvider<ErrorCollector>.Instance.Add(ex);
                    }
                };
                cbSonstige.CheckedChange += SetMandatory;

                // Wrapper row that lets the EditText fill the full width below the boxes.
                var rl = new LinearLayout(ct)
                {
                    Orientation = Orientation.Horizontal,
                    LayoutParameters =
                        new LinearLayout.LayoutParams(
                            LinearLayout.LayoutParams.MatchParent,
                            LinearLayout.LayoutParams.WrapContent)
                };

                // The handler above reads etSonstige, so it returns early until this field is
                // assigned.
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
        /// The getter joins the tags of checked boxes, each followed by ';', then appends the extra
        /// text. Example: box A and the extra box with tag X checked, with text "foo", gives
        /// "A;X;foo". With nothing checked it gives "".
        /// </summary>
        public override Object Value
        {
            get
            {
                try
                {
                    var tempVal = "";

                    try
                    {
                        foreach (var cb in cbGroup)
                        {
                            if (cb.Checked)
                                tempVal += cb.Tag + ";";
                        }
                    }
                    catch (Exception ex)
                    {
                        SingletonProvider<ErrorCollector>.Instance.Add(ex);
                        return null;
                    }

                    // Free text is appended only while the extra box is checked, right after that
                    // box's own tag.
                    if (cbSonstige != null && cbSonstige.Checked && etSonstige != null)
                    {
                        tempVal += etSonstige.Text;
                    }
                    return tempVal;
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
                    // Both null and DBNull leave the boxes unchanged.
                    if (value == null || value is DBNull)
                        return;
                    
                    string s;

                    if (!(value is string))
                        s = value.ToString();
                    else
                        s = (string) value;

                    // Empty segments, such as the one after a trailing ';', are dropped, so
                    // "A;X;foo" becomes A, X, foo.
                    var parts = s.Split(';', StringSplitOptions.RemoveEmptyEntries).ToList();

                    var cbSonst = false;

                    // Each box takes the first part that equals its tag, ignoring case, and
                    // removes it, so the parts left over are free text. Boxes are only ever
                    // checked here, never unchecked.
                    foreach (var cb in cbGroup)
                    {
                        if (cb == null)
                            continue;

                        var p = parts.FirstOrDefault(x => x.ToUpper().Equals(cb.Tag?.ToString()?.ToUpper()));
                        if (p == null) 
                            continue;
                        cb.Checked = true;
                        parts.Remove(p);
                        if (cb == cbSonstige)
                            cbSonst = true;
                    }

                    if (cbSonstige == null || etSonstige == null)
                        return;

                    // With no leftover parts the text is cleared. Tracing "A;X;foo": A and X are
                    // consumed, leaving foo. X matched the extra box, so that box is checked and
                    // foo becomes its text.
                    if (parts.Count <= 0)
                        etSonstige.Text = "";
                    else
                    {
                        if (parts.Contains(txtVal) || cbSonst || string.IsNullOrEmpty(txtVal))
                        {
                            cbSonstige.Checked = true;

                            var st = "";
                            // When txtVal is no longer in parts, IndexOf returns -1 and the loop
                            // starts at 0, taking every remaining part. The parts are concatenated
                            // with no separator between them.
                            for (var i = parts.IndexOf(txtVal) + 1; i < parts.Count; i++)
                            {
                                var s2 = parts[i];
                                if (!string.IsNullOrWhiteSpace(s2))
                                    st += s2;
                            }

                            etSonstige.Text = st;
                        }
                        else
                            etSonstige.Text = "";
                    }
                }
                catch (Exception ex)
                {
                    SingletonProvider<ErrorCollector>.Instance.Add(ex);
                }
            }
        }

        /// <summary>
        /// Reports the same field type as the single-choice group.
        /// </summary>
        public override FieldType FieldType
        {
            get { return FieldType.RadioGroup; }
        }


        /// <summary>
        /// Display texts of boxes to disable, compared with CheckBox.Text and not with tags.
        /// </summary>
        public ObservableCollection<string> DisabledRbs { get; set; }
        #endregion properties

        #region overrides

        /// <summary>
        /// Returns tags in display order, the extra box's tag included; boxes without a tag are
        /// skipped.
        /// </summary>
        public IList<string> GetItems()
        {
            var l = new List<string>();
            foreach (var r in cbGroup)
            {
                try
                {
                    if(r?.Tag == null)
                        continue;
                    l.Add(r.Tag.ToString());
                }
                catch (Exception ex)
                {
                    SingletonProvider<ErrorCollector>.Instance.Add(ex);
                }
            }

            return l;
        }

        /// <summary>
        /// Returns the text of the first checked box only, or null when none is checked; free text
        /// is not included.
        /// </summary>
        public override string VisibleText
        {
            get
            {
                try
                {
                    for (int i = 0; i < cbGroup.Count; i++)
                    {
                        var rb = cbGroup[i];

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
        /// This only subscribes. The script runs on each focus change after which the layout no
        /// longer holds focus, and every call adds another handler.
        /// </summary>
        protected override void DoOnLeave(ScriptExecuter se, string function)
        {
            //http://stackoverflow.com/questions/5809903/checking-if-radiogroup-radiobutton-loses-focus
            ParentLayout.FocusChange += (sender, args) =>
            {
                if (!ParentLayout.HasFocus)
                    ControlFunctionHandler.ExecuteScriptFunction(se, function, INJECTIONTYPE.CONTROL);
            };
        }

        protected override void DoOnChange(ScriptExecuter se, string function)
        {
            // The script runs when any box becomes checked; unchecking a box does not trigger it.
            foreach (var cb in cbGroup)
            {
                cb.CheckedChange += (sender, args) =>
                {
                    if (((CheckBox)sender).Checked)
                        ControlFunctionHandler.ExecuteScriptFunction(se, function, INJECTIONTYPE.SCROLLABLE);
                };
            }
        }

        protected override void SetBackground(bool stillMandatory)
        {
            // The helper receives the inverse flag, which is true once the field is satisfied.
            FormatHelper.MandatoryBackground(ParentLayout, !stillMandatory);
        }

        /// <summary>
        /// Any add, remove or reset re-evaluates every box, so removing an entry re-enables its box
        /// as well.
        /// </summary>
        private void ListChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            try
            {
                foreach (var cb in cbGroup)
                {
                    cb.Enabled = !DisabledRbs.Contains(cb.Text);

                    // A checked box that has just been disabled stays checked, and the first
                    // enabled box is checked in addition.
                    if (!cb.Enabled && cb.Checked)
                        SelectOtherThanDisabled();
                }
            }
            catch (Exception ex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(ex);
            }
        }

        /// <summary>
        /// Checks the first enabled box in list order and stops; it does nothing when all boxes are
        /// disabled.
        /// </summary>
        private void SelectOtherThanDisabled()
        {
            foreach (var cb in cbGroup)
            {
                if (cb == null || !cb.Enabled)
                    continue;

                cb.Checked = true;
                return;
            }
        }
        #endregion overrides
    }
}
