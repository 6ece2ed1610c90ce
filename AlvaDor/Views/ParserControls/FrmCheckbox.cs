/*
 * Maps a three-state checkbox to configured values for checked, unchecked and null.
 * CheckBoxTriStates keeps its own integer state beside the Android checked flag and moves it one
 * step on each toggle, skipping the unknown state unless null is allowed. FrmCheckbox reads and
 * writes that state through Value, tints the whole row rather than the widget when mandatory, and
 * ties both ON_LEAVE and ON_CHANGE scripts to the checked-change event.
 */
using System;

using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using AndroidX.Core.Content;

using BraneRa;

using BriteDor;


using PDF.Parser.Frm.Formfields;
using PDF.Parser.Interfaces;

using ScriptEngine;

namespace AlvaDor.Views.ParserControls
{
    public class FrmCheckbox : FrmBaseControl, IParserCheckBoxControl
    {
        private readonly CheckBoxTriStates cb;
        public FrmCheckbox(CheckBoxFormField field, IParserContainerControl container, Context ct) : base(field, container, ct, false)
        {
            ParentLayout.Orientation = Android.Widget.Orientation.Horizontal;
            if (Label != null)
            {
                Label.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            }
            // The caption sits in the checkbox text with a leading space, so no separate label is
            // used.
            cb = new CheckBoxTriStates(ct, field.ValueNullAllowed) { Text = " " + field.Label, LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent) { LeftMargin = 15 } };
            cb.SetTextColor(ContextCompat.GetColorStateList(ct, Resource.Drawable.TextSelectorColor));
            SpecialControl = cb;
            ParentLayout.AddView(cb);
            // Mapping strings are overwritten only when the definition provides them; otherwise
            // they stay null.
            if (field.ValueChecked != null)
            {
                ValueChecked = field.ValueChecked;
            }
            if (field.ValueUnchecked != null)
            {
                ValueUnChecked = field.ValueUnchecked;
            }
            ValueNull = field.ValueNull;
            // Assigned after SpecialControl is set, because the base ReadOnly setter ignores
            // values while there is no widget.
            ReadOnly = field.ReadOnly;
            ValueNullAllowed = field.ValueNullAllowed;
            // Recolors the mandatory state on each toggle.
            cb.CheckedChange += SetMandatory;
        }

        /// <summary>
        /// Only null counts as empty here; an unknown state with null allowed, or an unchecked
        /// state with no configured unchecked value, gives null.
        /// </summary>
        public override bool HasValue => Value != null;

        public override PDF.Parser.Interfaces.FieldType FieldType => FieldType.Check;
        /// <summary>
        /// Setting false gives unchecked, never unknown.
        /// </summary>
        public bool Checked { get => cb.GetState() == CheckBoxTriStates.CHECKED; set => cb.SetState(value ? CheckBoxTriStates.CHECKED : CheckBoxTriStates.UNCHECKED); }

        public override string VisibleText => cb?.Text;
        public string ValueUnChecked { get; set; }
        public string ValueChecked { get; set; }
        public object ValueNull { get; set; }

        public bool ValueNullAllowed { get; set; }

        /// <summary>
        /// metodo get per ottenere il valore attuale della casella di spunta
        /// metodo set per impostare il valore attuale della casella di spunta
        /// </summary>

        public override object Value {
            // Example: with ValueChecked "1", ValueUnChecked "0" and null allowed, the states map
            // to "1", "0" and null; without null allowed the unknown state reads as "0". Any other
            // state value, or an error, gives null.
            get {
                try
                {
                    switch (cb.GetState())
                    {
                        case CheckBoxTriStates.UNKNOWN:
                            return ValueNullAllowed ? null : ValueUnChecked;
                        case CheckBoxTriStates.UNCHECKED:
                            return ValueUnChecked;
                        case CheckBoxTriStates.CHECKED:
                            return ValueChecked;
                    }
                }
                catch (Exception e)
                {
                    SingletonProvider<ErrorCollector>.Instance.Add(e, DalnoNor.MessageStatus.Exception);
                }
                return null;
            }
            set {
                try
                {
                    // Null or the configured null value becomes unknown when null is allowed, else
                    // unchecked.
                    if (value == null || value.Equals(ValueNull))
                    {
                        cb.SetState(ValueNullAllowed ? CheckBoxTriStates.UNKNOWN : CheckBoxTriStates.UNCHECKED);
                    }
                    else if ((value is bool && (bool)value) || value.Equals(ValueChecked))
                    {
                        cb.SetState(CheckBoxTriStates.CHECKED);
                    }
                    else if ((value is bool && !((bool)value)) || value.Equals(ValueUnChecked))
                    {
                        cb.SetState(CheckBoxTriStates.UNCHECKED);
                    }
                    else
                    {
                        // Values that match nothing are treated like null.
                        cb.SetState(ValueNullAllowed ? CheckBoxTriStates.UNKNOWN : CheckBoxTriStates.UNCHECKED);
                    }
                }
                catch (Exception ex)
                {
                    SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Exception);
                }
            }
        }

        /// <summary>
        /// For a checkbox, leaving is tied to each checked change rather than to focus loss.
        /// </summary>
        protected override void DoOnLeave(ScriptExecuter se, string function)
        {
            cb.CheckedChange += (sender, args) =>
            {
                ControlFunctionHandler.ExecuteScriptFunction(se, function, INJECTIONTYPE.ON_LEAVE);
            };
        }

        protected override void DoOnChange(ScriptExecuter se, string function)
        {
            cb.CheckedChange += (object sender, CompoundButton.CheckedChangeEventArgs args) =>
            {
                ControlFunctionHandler.ExecuteScriptFunction(se, function, INJECTIONTYPE.ON_CHANGE);
            };
        }

        /// <summary>
        /// Tints the whole row layout instead of the checkbox itself.
        /// </summary>
        protected override void SetBackground(bool stillMandatory)
        {
            FormatHelper.SetBackground(ParentLayout, Color.White, stillMandatory ? Color.ParseColor("#FF5050") : Color.ParseColor("#CEE8FF"), TypGradient.LightTop);
        }
    }

    public class CheckBoxTriStates : CheckBox
    {
        public const int UNKNOWN = -1;

        public const int UNCHECKED = 0;

        public const int CHECKED = 1;

        /// <summary>
        /// Holds UNKNOWN, UNCHECKED or CHECKED; it changes independently of the Android Checked
        /// flag.
        /// </summary>
        private int state = 0;

        public CheckBoxTriStates(Context context, bool nullAllowed) : base(context)
        {
            Init(nullAllowed);
        }

        public int GetState()
        {
            return state;
        }

        /// <summary>
        /// Sets only the field and the drawable, without touching the Android checked flag; a value
        /// outside the three constants shows the unknown drawable.
        /// </summary>
        public void SetState(int newstate)
        {
            state = newstate;
            UpdateBtn();
        }

        void Init(bool nullAllowed)
        {
            state = nullAllowed ? UNKNOWN : UNCHECKED;
            UpdateBtn();
            // Each checked change advances the cycle unknown, unchecked, checked, then back to
            // unknown, or to unchecked when null is not allowed.
            CheckedChange += (object sender, CompoundButton.CheckedChangeEventArgs e) =>
            {
                switch (state)
                {
                    case UNKNOWN: state = UNCHECKED; break;
                    case UNCHECKED: state = CHECKED; break;
                    case CHECKED: state = nullAllowed ? UNKNOWN : UNCHECKED; break;
                }
                UpdateBtn();
            };
        }

        /// <summary>
        /// The drawable is picked from state alone; the unknown image is the fallback.
        /// </summary>
        private void UpdateBtn()
        {
            int btnDrawable = Resource.Drawable.checkbox_unknown;
            switch (state)
            {
                case UNKNOWN: btnDrawable = Resource.Drawable.checkbox_unknown; break;
                case UNCHECKED: btnDrawable = Resource.Drawable.checkbox_unchecked; break;
                case CHECKED: btnDrawable = Resource.Drawable.checkbox_checked; break;
            }
            SetButtonDrawable(btnDrawable);
        }
    }
}
