/*
 * Shows a form button whose text is the field label and whose optional icon is decoded from a file
 * under the template directory given to the constructor. The base constructor is told not to build
 * a label, so the button text carries it. Value works only as an icon setter; reading it gives
 * null. An ON_ACTION hook makes a click register this control and the activity on the global
 * content holder and then run the script function; an empty function hides the button instead.
 * Empty overrides turn off mandatory recoloring.
 */
using System;
using System.IO;

using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using BraneRa;


using PDF.Parser.Frm.Formfields;
using PDF.Parser.Interfaces;

using ScriptEngine;

using LorleVel;
using MeldaVex.DBConnection;

using FieldType = PDF.Parser.Interfaces.FieldType;

namespace AlvaDor.Views.ParserControls
{
    public class FrmButton : FrmBaseControl, IParserButtonControl
    {
        private readonly Button btn;
        private readonly string path;

        public FrmButton(ButtonFormField field, IParserContainerControl container, Activity act, string vorlagenDir) : base(field, container, act, false)
        {
            // The directory has to be stored before Value is assigned below, since the icon path
            // is combined with it.
            path = vorlagenDir;
            Act = act;
            btn = new Button(act) { Text = field.Label };
            Value = field.IconFile;
            SpecialControl = btn;
            SpecialControl.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            ParentLayout.AddView(SpecialControl);
        }

        #region IParserButtonFormField implementation

        public override PDF.Parser.Interfaces.FieldType FieldType => FieldType.Button;

        /// <summary>
        /// Reading always gives null, so HasValue is false; assigning a file name decodes that icon
        /// and places it left of the text. Null is ignored and errors are logged.
        /// </summary>
        public override object Value {
            get => null;
            set {
                try
                {
                    if (value == null)
                    {
                        return;
                    }
                    // Example: directory "/forms" and value "ok.png" combine to "/forms/ok.png"; a
                    // rooted value replaces the directory.
                    string ic = System.IO.Path.Combine(path, (string)value);

                    if (string.IsNullOrEmpty(ic))
                    {
                        return;
                    }
                    BitmapFactory.Options options = new BitmapFactory.Options();
                    Bitmap bm = BitmapFactory.DecodeFile(ic, options);
                    BitmapDrawable drawable = new BitmapDrawable(Act.Resources, bm);
                    btn.SetCompoundDrawablesWithIntrinsicBounds(drawable, null, null, null);
                }
                catch (Exception e)
                {
                    SingletonProvider<ErrorCollector>.Instance.Add(e, DalnoNor.MessageStatus.Exception);
                }
            }
        }
        public override string VisibleText => btn?.Text;

        public override void DoOn(INJECTIONTYPE itype, ScriptExecuter se, IScriptData data, string function)
        {
            if (itype == INJECTIONTYPE.ON_ACTION)
            {
                DoOnAction(se, data, function);
            }
            else
            {
                base.DoOn(itype, se, data, function);
            }
        }
        #endregion

        /// <summary>
        /// Left empty so visibility changes and other triggers never recolor the button.
        /// </summary>
        protected override void SetMandatory(object sender, EventArgs e)
        {
        }

        #region PDF.Frm.Formfields.ButtonFormField implementation

        public string IconFile { get; set; }

        #endregion PDF.Frm.Formfields.ButtonFormField implementation
        /// <summary>
        /// Without a function the button is hidden and no click handler is added.
        /// </summary>
        private void DoOnAction(ScriptExecuter se, IScriptData data, String function)
        {
            if (string.IsNullOrEmpty(function))
            {
                btn.Visibility = Android.Views.ViewStates.Gone;
                return;
            }
            btn.Click += (sender, args) =>
            {
                try
                {
                    GlobalContentHolder h = SingletonProvider<GlobalContentHolder>.Instance;
                    // The control and calling activity are placed on the shared holder before the
                    // script runs.
                    h.ResultListener = this;
                    h.CallingView = Act;
                    ControlFunctionHandler.ExecuteScriptFunction(se, function, INJECTIONTYPE.ON_ACTION);
                   
                }
                catch (Exception e)
                {
                    SingletonProvider<ErrorCollector>.Instance.Add(e, DalnoNor.MessageStatus.Exception);
                }
            };
        }

        /// <summary>
        /// Left empty so the button keeps its own background.
        /// </summary>
        protected override void SetBackground(bool stillMandatory)
        {

        }
    }
}
