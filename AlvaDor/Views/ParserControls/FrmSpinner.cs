using System;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace AlvaDor.Views.ParserControls
{
    /// <summary>
    /// Auswahlliste eines Formulars ohne Schaltfläche
    /// </summary>
    public class FrmSpinner : Spinner, IFrmSpinner
    {
        public FrmSpinner(Context context) : base(context)
        {
        }

        /// <summary>
        /// Spinner and View both return this instance, so IFrmSpinner callers get the control
        /// itself.
        /// </summary>
        public Spinner Spinner => this;

        public View View => this;

        // ohne Schaltfläche kommt kein Klick darauf
#pragma warning disable CS0067
        public event EventHandler ButtonClick;
#pragma warning restore CS0067
    }
}
