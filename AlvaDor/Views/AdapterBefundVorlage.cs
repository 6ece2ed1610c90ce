/*
 * Lists reports and templates together, using a different layout and styling for records marked as
 * templates. Each call inflates a fresh view without reusing convertView, tags it with its view
 * type, and sets the file icon through AdapterBefund.SetFileIcon. Selected rows show the version
 * and a request or open button. Selected non-template rows can also show a print button. Other
 * rows get a gradient chosen by the template's file extension. OnClick either marks the record for
 * editing and asks the controller to open or request the document, or prints it through
 * PrintHelper.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AlvaDor.Engine;
using BriteDor;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using LorleVel;
using ValreVio;
using QuaneNo.Records;
using MeldaVex;
using MeldaVex.DBLoader;
using MeldaVex.PlattformExtensions;


namespace AlvaDor.Views
{
    public class AdapterBefundVorlage : AdapterBase<RecordBefund>
    {
        private DataParserVorlagen dataVorlagen;

        #region ctor
        public AdapterBefundVorlage(AdapterHostInfo hostInfo, IDetail<RecordBefund> datamodul, bool enableEmptyItem = false)
            : base(hostInfo, datamodul, enableEmptyItem)
        {
        }
        #endregion

        protected DataParserVorlagen DataVorlagen
        {
            get
            {
                // Looked up by name on first use. The field stays null, and is looked up again
                // later, if the module is missing or is not a DataParserVorlagen.
                return dataVorlagen ??= Ctrl.DataProvider.GetDataModul("DataParserVorlagen") as DataParserVorlagen;
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            RecordBefund befund = Items[position];

            int viewType = GetItemViewType(position);
            View view;
            if (befund.IsVorlage == true)
                view = viewType == (int)RecordTyp.Selected ? Context.LayoutInflater.Inflate(Resource.Layout.AdpBefundVorlageSelected, null) : Context.LayoutInflater.Inflate(Resource.Layout.AdpBefundVorlage, null);
            else
                view = Context.LayoutInflater.Inflate(viewType == (int)RecordTyp.Selected ? Resource.Layout.AdpBefundSelected : Resource.Layout.AdpBefund, null);
            // The view type is kept in Tag, matching the convention used by AdapterBefund.
            view.Tag = viewType;
            RelativeLayout loBackground = view.FindViewById<RelativeLayout>(Resource.Id.loBackground);

            ImageView iv = view.FindViewById<ImageView>(Resource.Id.ivFileIcon);
            string fileext = befund?.File?.Extension.ToUpper().Trim();
            AdapterBefund.SetFileIcon(iv, befund.IsVorlage, befund);

            if (viewType == (int)RecordTyp.Selected)
            {
                TextView txVersion = view.FindViewById<TextView>(Resource.Id.txbfVersion);
                if (txVersion != null)
                {
                    txVersion.Visibility = ViewStates.Visible;
                    // The version is printed with four decimals and an invariant culture, so 1.5
                    // shows as "V1.5000" on every locale.
                    txVersion.Text = "V" + befund.Version.ToString("0.0000", CultureInfo.InvariantCulture);
                }
                loBackground.Background = ContextCompat.GetDrawable(Android.App.Application.Context, Resource.Drawable.shape_selected);

                loBackground.Tag = position.ToJavaObject();
                loBackground.SetOnClickListener(this);

                ImageButton btnRequest = view.FindViewById<ImageButton>(Resource.Id.btnRequest);
                if (btnRequest != null)
                {
                    // Unlike AdapterBefund, any existing file uses the gotopdf icon, whatever its
                    // extension.
                    btnRequest.SetImageResource(befund.DateiVorhanden ?
                        Resource.Drawable.gotopdf : Resource.Drawable.RequestBefund);
                    btnRequest.Tag = befund.ToJavaObject();
                    btnRequest.SetOnClickListener(this);
                }

                if (befund.IsVorlage == false)
                {
                    ImageButton btnPrint = view.FindViewById<ImageButton>(Resource.Id.btnPrint);
                    if (btnPrint != null)
                    {
                        // Printing needs three things: an existing file, a detected Star printer,
                        // and the file's "/PRINTER" property equal to "STAR" after upper-casing
                        // and trimming.
                        btnPrint.Visibility = befund.DateiVorhanden && Ctrl.DevInfo.Config.StarPrinterDetected && DataVorlagen.GetPropertyString(befund.File, "/PRINTER").ToUpper().Trim().Equals("STAR") ? ViewStates.Visible : ViewStates.Gone;
                        btnPrint.Tag = befund.ToJavaObject();
                        btnPrint.SetOnClickListener(this);
                    }
                }
            }
            else
            {
                loBackground.Background = ContextCompat.GetDrawable(Android.App.Application.Context, Resource.Drawable.shape_detail);

                // Unselected templates get a top-down gradient by type: one colour pair for PDF,
                // one for FRM, and a default pair for everything else, including non-templates.
                if (befund.File != null && befund.IsVorlage == true && befund.File.Extension.ToUpper().Trim().Equals(".PDF"))
                    SetBackground(loBackground, new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.befundvorlage_pdf1)), new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.befundvorlage_pdf2)), TypGradient.TopDown);
                else if (befund.File != null && befund.IsVorlage == true && befund.File.Extension.ToUpper().Trim().Equals(".FRM"))
                    SetBackground(loBackground, new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.befundvorlage_frm1)), new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.befundvorlage_frm2)), TypGradient.TopDown);
                else
                    SetBackground(loBackground, new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.befundvorlage_default1)), new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.befundvorlage_default2)), TypGradient.TopDown);
            }

            if (befund.IsVorlage == false)
            {
                TextView txDatum = view.FindViewById<TextView>(Resource.Id.txbfDatum);
                if (txDatum != null)
                {
                    txDatum.Text = befund.Datum?.ToString("dd.MM.yyyy") ?? "";
                }
            }
            else
            {
                // For templates with another extension, the label keeps whatever text the layout
                // defines.
                TextView txVorlage = view.FindViewById<TextView>(Resource.Id.txbfVorlage);
                if (befund.File != null && befund.File.Extension.ToUpper().Trim().Equals(".PDF"))
                    txVorlage.Text = "PDF-Vorlage:";
                if (befund.File != null && befund.File.Extension.ToUpper().Trim().Equals(".FRM"))
                    txVorlage.Text = "FRM-Vorlage:";
            }
            ImageButton btnPreview = view.FindViewById<ImageButton>(Resource.Id.btnPreview);
            if (btnPreview != null)
            {
                // Previews are not offered in this list, so the button is hidden on every row.
                btnPreview.Visibility = ViewStates.Gone;
            }

            TextView txName = view.FindViewById<TextView>(Resource.Id.txbfName);
            txName.Text = befund.Name;

            return view;
        }

        public override void OnClick(View v)
        {
            if (v.Id == Resource.Id.btnRequest)
            {
                RecordBefund befund = v.Tag.ToNetObject<RecordBefund>();
                if (befund != null)
                {
                    // The record is made the current edit record before the action runs.
                    // AdapterPdfVorschau reads it back through GetEditRecord to fill its header.
                    Ctrl.Dm.DmObjekt.DtBefund.SetEditRecord(befund);
                    if (!befund.DateiVorhanden)
                        MHWinExtensions.ShowMessage("Dokument wurde angefordert!", "Info", LorleVel.UnitTypeDefs.MessageTyp.Information);
                    // An existing document is opened. A missing one is requested, after the user
                    // is told the request was sent.
                    Ctrl.HandleAction((int)(befund.DateiVorhanden ? DataTableTaskDefs.DataFormSA_1_LauncherDocuemnt_Open : DataTableTaskDefs.DataFormSA_1_LauncherDocuemnt_Request), befund);
                    // When the Tag holds no record, nothing happens, and the click is not passed
                    // to the base class.
                    return;
                }
            }
            else if (v.Id == Resource.Id.btnPrint)
            {
                RecordBefund befund = v.Tag.ToNetObject<RecordBefund>();
                FileInfo fi = new FileInfo(Path.Combine(befund.DataDir, befund.Dateiname));
                List<string> extproperties = DataVorlagen.GetProperties(fi, "/THERMALPRINTER");
                // Same print path as in AdapterBefund, but with no completion callback, so no
                // selection refresh follows.
                PrintHelper.PrintFile(Context, fi, extproperties, DataVorlagen.DocumentToBmp, null);
            }
            else
            {
                base.OnClick(v);
            }
        }
    }
}
