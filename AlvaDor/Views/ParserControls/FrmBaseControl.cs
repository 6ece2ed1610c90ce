/*
 * Builds the shared Android view and script wiring for parser form controls from a parsed form
 * field definition. The constructor wraps each control in a linear layout with an optional title
 * label and copies name, visibility and tag from the definition. Subclasses supply the input
 * widget through SpecialControl and implement Value. DoOn stores the latest non-null script
 * executer and data, then subscribes view or event handlers that later run script functions
 * through ControlFunctionHandler. Mandatory state depends on visibility and value; it marks the
 * label with a trailing " *", tints the widget and reports to the owning mandatory collection.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

using AndroidX.Core.Content;

using BraneRa;

using BriteDor;


using PDF.Parser.Frm.Formfields;
using PDF.Parser.Interfaces;

using ScriptEngine;

using LorleVel;

namespace AlvaDor.Views.ParserControls
{
    abstract public class FrmBaseControl : IParserControl, IParserField, IResultListener
    {
        private int fieldWidth;

        /// <summary>
        /// Re-entry guard for ExecuteLoad: a nested call made while the load function is still
        /// running returns at once instead of running it again.
        /// </summary>
        private bool isInLoad;
        /// <summary>
        /// Set by DoOnLoad so that ExecuteLoad can run the same load function again later without
        /// being given it.
        /// </summary>
        private String loadFunction;

        /// <summary>
        /// Replaced only by non-null arguments passed to DoOn, so a later DoOn call with null keeps
        /// the earlier executer; DetachEvents clears both fields.
        /// </summary>
        ScriptExecuter currentScriptExecuter;
        IScriptData currentScriptData;
        protected ScriptExecuter CurrentScriptExecuter => currentScriptExecuter;
        protected IScriptData CurrentScriptData => currentScriptData;
        protected ControlFunctionHandler ControlFunctionHandler { get; }

        /// <summary>
        /// With extraLabel false no Label is created, so Caption and VisibleText return null and
        /// the mandatory " *" marker is never added to this control.
        /// </summary>
        protected FrmBaseControl(FormField ff, IParserMandatoryCollection container, Context ct, bool extraLabel = true)
        {
            ControlFunctionHandler = new ControlFunctionHandler(this);
            Act = ct;
            RowConfig = ff.RowConfig;

            MandatoryListener = container;

            Android.Widget.Orientation orientation = Android.Widget.Orientation.Vertical;
            // Only container definitions carry their own orientation; every other field type is
            // laid out vertically.
            if (ff is ContainerFormField formField)
            {
                orientation = formField.Orientation == PDF.Parser.Frm.Formfields.Orientation.Vertical ? Android.Widget.Orientation.Vertical : Android.Widget.Orientation.Horizontal;
            }
            ParentLayout = new FrmLinearLayout(ct)
            {
                Orientation = orientation,
                LayoutParameters = StandardLParams(ff.RowConfig)
            };
            ParentLayout.SetBackgroundResource(Resource.Drawable.shape_formular);
            VorlageField = ff; 
            if (extraLabel)
            {
                Label = new TextView(ct) { Text = ff.Label };
                Label.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                Label.SetMinWidth(300);
                Label.SetBackgroundResource(Resource.Drawable.shape_formulartitle);
                Label.SetTextColor(ContextCompat.GetColorStateList(Act, Resource.Drawable.WhiteTextSelectorColor));
                // An empty label stays in the layout but is hidden with zero minimum width, so it
                // takes no space.
                if (string.IsNullOrEmpty(ff.Label))
                {
                    Label.Visibility = ViewStates.Gone;
                    Label.SetMinWidth(0);
                }
                ParentLayout.AddView(Label);
            }

            FieldName = ff.FieldName;
            Name = ff.Name;
            // This goes through the virtual Visible setter, so if the definition hides the field
            // the change runs SetMandatory now, while the mandatory flag is still false and a
            // subclass has not yet assigned SpecialControl.
            Visible = ff.Visible;
            FieldTag = ff.FieldTag;

            // Starts empty; nothing in this class adds entries.
            DocFunctions = new Dictionary<PDF.Parser.Interfaces.INJECTIONTYPE, string>();
        }


        public FrmLinearLayout ParentLayout { get; }
        public Context Act { get; set; }

        public string Caption {
            get => Label?.Text;
            set {
                if (Label != null)
                {
                    Label.Text = value;
                }
            }
        }

        /// <summary>
        /// A field counts as visible only when its layout is shown and it is not collapsed.
        /// </summary>
        public bool IsVisible => !Collapsed && Visible;

        protected TextView Label { get; set; }
        protected View SpecialControl { get; set; }
        protected IParserField VorlageField { get; }

        public IParserMandatoryCollection MandatoryListener { get; }

        public abstract object Value { get; set; }
        public TemplateField SavedTemplateField { get; set; }
        public virtual string Name { get; set; }
        public virtual string FieldName { get; }
        public virtual string VisibleText => Label?.Text;
        public virtual string Description { get; set; }

        public virtual object Control => SpecialControl;

        public int RowConfig { get; set; }

        /// <summary>
        /// Types without a case are ignored here; FrmButton handles ON_ACTION in its own override
        /// before calling this one. Most cases do not run the script at once but subscribe a
        /// handler that runs it when the matching view event fires.
        /// </summary>
        public virtual void DoOn(PDF.Parser.Interfaces.INJECTIONTYPE itype, ScriptExecuter se, IScriptData data, string function)
        {
            if (data != null)
            {
                currentScriptData = data;
            }
            if (se != null)
            {
                currentScriptExecuter = se;
            }
            switch (itype)
            {
                // ---- Control action handling
                // onload
                case INJECTIONTYPE.ON_LOAD:
                    DoOnLoad(se, function);
                    break;
                // onleave
                case INJECTIONTYPE.ON_LEAVE:
                    DoOnLeave(se, function);
                    break;
                // onenter
                case INJECTIONTYPE.ON_ENTER:
                    DoOnEnter(se, function);
                    break;
                // onchange
                case INJECTIONTYPE.ON_CHANGE:
                    DoOnChange(se, function);
                    break;
                // onextern
                case INJECTIONTYPE.ON_EXTERNCALL:
                    DoOnExtern(se, data, function);
                    break;
                // onresult
                case INJECTIONTYPE.ON_RESULT:
                    OnResult(se, data, function);
                    break;
                case INJECTIONTYPE.ON_VISIBLECHANGED:
                    DoOnVisibleChanged(se, function);
                    break;
            }
        }

        public virtual bool Visible {
            get => ParentLayout.Visibility == ViewStates.Visible;
            set {
                // The old state is captured first so SetMandatory runs only on a real change;
                // since Mandatory depends on Visible, hiding a required field removes its
                // requirement and reports that to the listener.
                bool before = ParentLayout.Visibility == ViewStates.Visible;
                ParentLayout.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
                if (before != value)
                {
                    SetMandatory(this, null);
                }
            }
        }
        public object FieldTag { get; set; }

        public virtual bool Collapsed { get; set; }
        /// <summary>
        /// Becomes true once a subclass assigns SpecialControl; the Mandatory setter skips
        /// recoloring until then.
        /// </summary>
        public bool Initialized { get => SpecialControl != null; }


        public Dictionary<INJECTIONTYPE, string> DocFunctions { get; set; }

        /// <summary>
        /// The read-only state is read back from Focusable, not Enabled. With no widget the getter
        /// returns false and the setter does nothing. The setter also switches the label background
        /// between the normal and disabled title shapes.
        /// </summary>
        public virtual bool ReadOnly {
            get {
                if (SpecialControl == null)
                {
                    return false;
                }
                return !SpecialControl.Focusable;
            }
            set {
                if (SpecialControl == null)
                {
                    return;
                }
                if (!value)
                {
                    SpecialControl.Enabled = true;
                    Label?.SetBackgroundResource(Resource.Drawable.shape_formulartitle);
                    SpecialControl.Focusable = true;
                }
                else
                {
                    SpecialControl.Enabled = false;
                    Label?.SetBackgroundResource(Resource.Drawable.shape_formulardisabledtitle);
                    SpecialControl.Focusable = false;
                }
            }
        }
        /// <summary>
        /// Nothing is stored while the widget, layout or template field is missing. Example: on a
        /// phone a value of 500 gives the widget a fixed width of 500 with standard layout params,
        /// while 700 or more stretches it to match the parent; on a tablet any positive value is
        /// used as given, and 0 or less stretches on any device.
        /// </summary>
        public virtual int FieldWidth {
            get => fieldWidth;
            set {
                if (SpecialControl == null || ParentLayout == null || VorlageField == null)
                {
                    return;
                }
                fieldWidth = value;
                if (value > 0 && (Act.Resources.GetBoolean(Resource.Boolean.isTablet) || (!Act.Resources.GetBoolean(Resource.Boolean.isTablet) && value < 700)))
                {
                    SpecialControl.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent) { Width = value };
                    ParentLayout.LayoutParameters = StandardLParams(VorlageField.RowConfig);
                }
                else
                {
                    SpecialControl.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                    ParentLayout.LayoutParameters = StretchLParams(VorlageField.RowConfig);
                }
            }
        }

        /// <summary>
        /// Copies the mandatory flag from the template; it recolors only if SpecialControl already
        /// exists, so it is called after the subclass has built its widget.
        /// </summary>
        public void Init()
        {
            Mandatory = VorlageField.Mandatory;
        }

        virtual public void DoAfterInit()
        {

        }

        /// <summary>
        /// Forwards the parameters to the OnExternCall subscribers that DoOnExtern adds; with no
        /// subscriber nothing happens.
        /// </summary>
        virtual public void HandleAction(IList<object> parameter)
        {
            this.OnExternCall?.Invoke(parameter);
        }

        /// <summary>
        /// Clears the stored script context and the two event subscriber lists; handlers attached
        /// directly to views, such as FocusChange or OnVisibleChanged, are not removed here.
        /// </summary>
        virtual public void DetachEvents()
        {
            currentScriptData = null;
            currentScriptExecuter = null;
            this.OnExternCall = null;
            ResultHandler = null;
        }

        /// <summary>
        /// Row config 0 gives a bottom margin of 25, any other value gives 15, with wrap-content
        /// width.
        /// </summary>
        public static LinearLayout.LayoutParams StandardLParams(int rowConfig)
        {
            return new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent)
            {
                BottomMargin = rowConfig == 0 ? 25 : 15
            };
        }

        /// <summary>
        /// Same margins as StandardLParams, but the width matches the parent.
        /// </summary>
        public static LinearLayout.LayoutParams StretchLParams(int rowConfig)
        {
            return new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent)
            {
                BottomMargin = rowConfig == 0 ? 25 : 15
            };
        }

        public override string ToString() => Name;

        /// <summary>
        /// The edit text is single line, ellipsized at the end, and its IME Next action runs
        /// StandardNextAction. Each text change recolors the mandatory state. If a setup step
        /// throws, the error is logged and the partly configured widget is still returned.
        /// </summary>
        protected EditText CreateStandardEditText()
        {
            var et = new EditText(Act);
            
            try
            {
                et.Ellipsize = TextUtils.TruncateAt.End;
                et.SetHintTextColor(Color.LightGray);
                et.SetSingleLine(value: true);
                et.ImeOptions = ImeAction.Next;
                et.EditorAction += StandardNextAction;
                et.SetBackgroundResource(Resource.Drawable.shape_edit);
                et.SetTextColor(ContextCompat.GetColorStateList(Act, Resource.Drawable.TextSelectorColor));
                et.TextChanged += SetMandatory;
            }
            catch (Exception e)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(e, DalnoNor.MessageStatus.Exception);
            }
            return et;
        }

        /// <summary>
        /// Runs the function when a focus change leaves the widget without focus. SpecialControl
        /// has to exist when DoOn is called, and each call adds one more handler.
        /// </summary>
        protected virtual void DoOnLeave(ScriptExecuter se, String function)
        {
            this.SpecialControl.FocusChange += (sender, args) =>
            {
                if (!SpecialControl.HasFocus)
                {
                    ControlFunctionHandler.ExecuteScriptFunction(se, function, INJECTIONTYPE.ON_LEAVE);
                }
            };
        }

        protected virtual void DoOnChange(ScriptExecuter se, String function)
        {
        }

        /// <summary>
        /// Fires only when the layout becomes visible, not when it is hidden.
        /// </summary>
        protected virtual void DoOnVisibleChanged(ScriptExecuter se, String function)
        {
            ParentLayout.OnVisibleChanged += (sender, args) =>
            {
                if (args.Visibility == ViewStates.Visible)
                {
                    ControlFunctionHandler.ExecuteScriptFunction(se, function, INJECTIONTYPE.ON_VISIBLECHANGED);
                }
            };
        }

        /// <summary>
        /// Stores the function and runs it immediately.
        /// </summary>
        private void DoOnLoad(ScriptExecuter se, String function)
        {
            this.loadFunction = function;
            ExecuteLoad();
        }

        /// <summary>
        /// Runs with the stored CurrentScriptExecuter rather than a passed one; the finally block
        /// resets the guard even when the script throws.
        /// </summary>
        protected void ExecuteLoad()
        {
            if (isInLoad)
            {
                return;
            }
            isInLoad = true;
            try
            {
                if (!string.IsNullOrEmpty(loadFunction))
                {
                    ControlFunctionHandler.ExecuteScriptFunction(this.CurrentScriptExecuter, loadFunction, INJECTIONTYPE.ON_LOAD);
                }
            }
            finally
            {
                isInLoad = false;
            }
        }

        public event EventHandler ResultHandler;
        /// <summary>
        /// Nothing runs here; the handler is queued on ResultHandler and fires on DoOnResult. After
        /// running the function it registers this control again as the result listener on the
        /// global holder.
        /// </summary>
        void OnResult(ScriptExecuter se, IScriptData data, String function)
        {
            ResultHandler += (object sender, EventArgs e) =>
            {
                ControlFunctionHandler.ExecuteScriptFunction(se, function, INJECTIONTYPE.ON_RESULT);
                SingletonProvider<MeldaVex.DBConnection.GlobalContentHolder>.Instance.ResultListener = this;
            };
        }

        /// <summary>
        /// The data argument is not used; every queued result handler runs in subscription order.
        /// </summary>
        public void DoOnResult(object data)
        {
            ResultHandler?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void DoOnEnter(ScriptExecuter se, String function)
        {
            this.SpecialControl.FocusChange += (object sender, View.FocusChangeEventArgs args) =>
            {
                if (this.SpecialControl.HasFocus)
                {
                    ControlFunctionHandler.ExecuteScriptFunction(se, function, INJECTIONTYPE.ON_ENTER);
                }
            };
        }

        /// <summary>
        /// The data argument is not used. Example: ["execute", "calc"] runs "calc" (the keyword is
        /// compared ignoring case); ["LOAD"] reruns and re-stores the configured function as the
        /// load function; any other list, including an empty one, runs the configured function as
        /// an extern call.
        /// </summary>
        protected virtual void DoOnExtern(ScriptExecuter se, IScriptData data, String function)
        {
            this.OnExternCall += (IList<object> parameter) =>
            {
                if (parameter.Count >= 2)
                {
                    if ("EXECUTE".Equals(parameter[0]?.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        ControlFunctionHandler.ExecuteScriptFunction(se, parameter[1].ToString(), INJECTIONTYPE.ON_EXTERNCALL);
                        return;
                    }
                }
                if (parameter.Count >= 1)
                {
                    if ("LOAD".Equals(parameter[0]?.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        DoOnLoad(se, function);
                        return;
                    }
                }
                ControlFunctionHandler.ExecuteScriptFunction(se, function, INJECTIONTYPE.ON_EXTERNCALL);
            };
        }


        public event ExternCallEventHandler OnExternCall;

        /// <summary>
        /// MandatoryListener has to be a container control; otherwise the cast throws and the error
        /// is logged. On Next it expands the following group control if there is one, first among
        /// the siblings and then among the parent's next-level fields after this container. Handled
        /// stays false so the default focus move still happens.
        /// </summary>
        protected void StandardNextAction(object sender, TextView.EditorActionEventArgs args)
        {
            try
            {
                IParserContainerControl mc = (IParserContainerControl)this.MandatoryListener;
                if (args.ActionId == ImeAction.Next)
                {
                    // Example: at index 2 of four sub controls, the control at index 3 is expanded
                    // if it is a group. If this control is not found, IndexOf gives -1, so the
                    // first sibling is checked.
                    var index = mc.SubControls.IndexOf(this);
                    if (mc.SubControls.Count > index + 1 && mc.SubControls[index + 1] is IParserGroupControl)
                    {
                        ((IParserGroupControl)mc.SubControls[index + 1]).Collapsed = false;
                    }
                    else if (mc.MandatoryListener != null)
                    {
                        List<IParserField> l = mc.MandatoryListener.GetNextLevelFields();
                        index = l.IndexOf(mc);
                        if (l.Count > index + 1 && l[index + 1] is IParserGroupControl)
                        {
                            ((IParserGroupControl)l[index + 1]).Collapsed = false;
                        }
                    }
                }
                args.Handled = false;
            }
            catch (Exception e)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(e, DalnoNor.MessageStatus.Exception);
            }
        }

        #region IParserField

        public abstract PDF.Parser.Interfaces.FieldType FieldType { get; }
        /// <summary>
        /// A hidden field is never mandatory, whatever flag it was given; the setter recolors only
        /// once the widget exists.
        /// </summary>
        public bool Mandatory {
            get => mandatory && Visible;
            set {
                mandatory = value;
                if (Initialized)
                {
                    ChangeMandatoryColor();
                }
            }
        }
        public bool RequiresValue => Mandatory && !HasValue;
        /// <summary>
        /// A value whose text is null, empty or only whitespace counts as missing.
        /// </summary>
        public virtual bool HasValue => !string.IsNullOrWhiteSpace(Value?.ToString());

        private bool mandatory;

        /// <summary>
        /// Has the EventHandler shape so it can be attached directly to widget events such as
        /// TextChanged.
        /// </summary>
        protected virtual void SetMandatory(object sender, EventArgs e) => ChangeMandatoryColor();

        /// <summary>
        /// The EndsWith check keeps repeated calls from stacking markers, and removing the last two
        /// characters takes off exactly the " *" marker. After updating the label and background,
        /// the current RequiresValue is pushed to the listener; errors are logged, not thrown.
        /// </summary>
        protected virtual void ChangeMandatoryColor()
        {
            try
            {
                if (Mandatory)
                {
                    if (Label != null && !string.IsNullOrEmpty(Label.Text) && !Label.Text.EndsWith(" *"))
                    {
                        Label.Text += " *";
                    }
                    SetBackground(!HasValue);
                }
                else
                {
                    if (Label != null && !string.IsNullOrEmpty(Label.Text) && Label.Text.EndsWith(" *"))
                    {
                        Label.Text = Label.Text.Substring(0, Label.Text.Length - 2);
                    }
                    SetBackground(false);
                }
                MandatoryListener?.RefreshMandatory(RequiresValue);
            }
            catch (Exception e)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(e, DalnoNor.MessageStatus.Exception);
            }
        }

        /// <summary>
        /// Paints the widget with a gradient from white to one tint while a required value is
        /// missing and to another tint otherwise.
        /// </summary>
        protected virtual void SetBackground(bool stillMandatory)
        {
            FormatHelper.SetBackground(SpecialControl, Color.White, stillMandatory ? Color.ParseColor("#FF5050") : Color.ParseColor("#CEE8FF"), TypGradient.LightTop);
        }
        #endregion
    }
}
