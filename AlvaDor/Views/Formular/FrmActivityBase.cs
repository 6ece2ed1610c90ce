/*
 * Base for form activities that gives them lazy access to the single-form data module through the
 * FormularSelector data module, plus shared tablet, selection and layout state.
 */
using System.Collections.Generic;
using Android.App;
using AndroidX.Core.Widget;
using PDF.Parser.Interfaces;
using LorleVel;
using static LorleVel.UnitTypeDefs;

namespace AlvaDor.Views.Formular
{
    [Activity(Label = "Activity", Icon = "@drawable/icon")]
    public abstract class FrmActivityBase : ActivityBase
    {
        private PDF.Engine.DataModulFormular dm;

        /// <summary>
        /// Gets the datamodul relevant for this activity
        /// </summary>
        internal PDF.Engine.DataModulFormular Dm
        {
            get
            {
                // Looked up on first access and cached once found; while the selector is missing
                // or returns another type, the result is null and the lookup is repeated on the
                // next access.
                if (dm == null)
                {
                    dm = FrmSelector?.GetParserModul(Doctype.singleForm) as PDF.Engine.DataModulFormular;
                }

                return dm;
            }
        }

        /// <summary>
        /// The formular module that provides all the forms
        /// </summary>
        protected IParserModulSelector FrmSelector => Ctrl.DataProvider.GetDataModul("FormularSelector") as IParserModulSelector;

        internal int Selection;

        internal bool IsTablet { get; private set; }

        internal Dictionary<int, NestedScrollView> MainLayouts = new Dictionary<int, NestedScrollView>();

    }
}
