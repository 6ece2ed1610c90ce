using System;
using Android.Views;
using Android.Widget;

namespace AlvaDor.Views.ParserControls
{
    /// <summary>
    /// Auswahlfeld eines Formulars: die Auswahlliste und die Ansicht, die im Formular steht (mit oder ohne
    /// Schaltfläche daneben)
    /// </summary>
    public interface IFrmSpinner
    {
        /// <summary>
        /// The list that holds the values. With a button beside it, View is the surrounding layout,
        /// so View and Spinner are different objects.
        /// </summary>
        Spinner Spinner { get; }

        View View { get; }

        /// <summary>die Schaltfläche neben der Auswahlliste wurde angetippt</summary>
        event EventHandler ButtonClick;
    }
}
