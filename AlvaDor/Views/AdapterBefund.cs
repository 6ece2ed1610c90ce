/*
 * Shows report records as list rows and starts the actions behind each row's buttons. GetView
 * inflates the normal or selected layout by view type; only selected rows get their buttons wired,
 * with the record stored in each button's Tag. OnClick reads the record back from the Tag and
 * forwards a request, opens a preview or sends the file to the printer helper. Selection changes
 * and both the preview and print paths open or finish through FrmLauncher or PrintHelper, which
 * call After when done. After calls RefreshSelection, which raises the base selection event
 * instead of this class's override, so the list updates without opening another preview.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Widget;
using AlvaDor.Engine;
using System;
using System.Collections.Generic;
using System.IO;


using BriteDor;

using LorleVel;

using QuaneNo;
using ValreVio;
using QuaneNo.Records;

using MeldaVex;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using MeldaVex.PlattformExtensions;


using AlvaDor.Views.Helper;
namespace AlvaDor.Views
{
    public class AdapterBefund : AdapterBase<RecordBefund>
    {
        /// <summary>
        /// Cached parser module, filled on first use through the DataVorlagen property.
        /// </summary>
        private DataParserVorlagen dataVorlagen;

        #region ctor
        public AdapterBefund(AdapterHostInfo hostInfo, IDetail<RecordBefund> datamodul, IList<RecordBefund> list, bool enableEmptyItem = false)
            : base(hostInfo, datamodul, list, enableEmptyItem)
        {
        }
        #endregion

        protected DataParserVorlagen DataVorlagen
        {
            get
            {
                // The module is looked up by name and cast with as. If the lookup or cast yields
                // null, the field stays null and the next access looks it up again.
                return dataVorlagen ??= Ctrl.DataProvider.GetDataModul("DataParserVorlagen") as DataParserVorlagen;
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            RecordBefund befund = Items[position];
            View view = convertView;

            int viewType = GetItemViewType(position);
            // Every view made here carries its view type as a boxed int in Tag. A recycled view is
            // reused only when that type matches, so a normal row's layout is never filled as a
            // selected row.
            if (view == null || (int)view.Tag != viewType)
            {
                view = Context.LayoutInflater.Inflate(viewType == (int)RecordTyp.Selected ? Resource.Layout.AdpBefundSelected : Resource.Layout.AdpBefund, null);
                view.Tag = viewType;
            }

            RelativeLayout loBackground = view.FindViewById<RelativeLayout>(Resource.Id.loBackground);

            if (viewType == (int)RecordTyp.Selected)
            {
                loBackground.Background = ContextCompat.GetDrawable(Android.App.Application.Context, Resource.Drawable.shape_selected);
                // Storing the position and registering this adapter sends taps on the row
                // background to OnClick, which passes them to base.OnClick.
                loBackground.Tag = position.ToJavaObject();
                loBackground.SetOnClickListener(this);

                ImageButton btnRequest = view.FindViewById<ImageButton>(Resource.Id.btnRequest);
                if (btnRequest != null)
                {
                    // The icon is chosen in three steps. With a file present and an Extension
                    // containing lowercase "pdf", it is gotopdf. With a file present and any other
                    // extension, it is Befund. Without a file, it is RequestBefund.
                    btnRequest.SetImageResource(befund.DateiVorhanden ?
                        string.IsNullOrEmpty(befund.Extension) == false && befund.Extension.Contains("pdf") ?
                        Resource.Drawable.gotopdf : Resource.Drawable.Befund : Resource.Drawable.RequestBefund);
                    // The record is wrapped into the Tag so that OnClick can recover it with
                    // ToNetObject.
                    btnRequest.Tag = befund.ToJavaObject();
                    btnRequest.SetOnClickListener(this);
                }

                ImageButton btnPreview = view.FindViewById<ImageButton>(Resource.Id.btnPreview);
                if (btnPreview != null)
                {
                    btnPreview.Visibility = befund.DateiVorhanden ? ViewStates.Visible : ViewStates.Gone;
                    btnPreview.Tag = befund.ToJavaObject();
                    btnPreview.SetOnClickListener(this);
                }

                ImageButton btnPrint = view.FindViewById<ImageButton>(Resource.Id.btnPrint);
                if (btnPrint != null)
                {
                    // Printing is offered only when the file exists and the device config reports
                    // a detected Star printer.
                    btnPrint.Visibility = befund.DateiVorhanden && Ctrl.DevInfo.Config.StarPrinterDetected ? ViewStates.Visible : ViewStates.Gone;
                    btnPrint.Tag = befund.ToJavaObject();
                    btnPrint.SetOnClickListener(this);
                }

                TextView txVersion = view.FindViewById<TextView>(Resource.Id.txbfVersion);
                // The version field exists in the selected layout but is hidden in this list.
                txVersion.Visibility = ViewStates.Gone;
            }
            else
            {
                loBackground.Background = ContextCompat.GetDrawable(Android.App.Application.Context, Resource.Drawable.shape_detail);
            }

            TextView txInfoLine = view.FindViewById<TextView>(Resource.Id.txbfDatum);
            // A missing date shows as empty text rather than a placeholder.
            txInfoLine.Text = befund.Datum?.ToString("dd.MM.yyyy") ?? "";

            TextView txName = view.FindViewById<TextView>(Resource.Id.txbfName);
            txName.Text = befund.Name;

            SetFileIcon(view.FindViewById<ImageView>(Resource.Id.ivFileIcon), befund.IsVorlage, befund);
            return view;
        }

        /// <summary>
        /// Sets the file-type icon and returns true only when one of the four specific icons (PDF
        /// or FRM template, PDF or Word document) was applied. It returns false for unknown or
        /// missing extensions. When the file extension is empty, the extension is taken from the
        /// last dot in Name. For "report.pdf", LastIndexOf gives 6 and Length is 10, so ext becomes
        /// ".pdf" and then ".PDF". A name without a dot yields -1 and is skipped by the inner
        /// check.
        /// </summary>
        public static bool SetFileIcon(ImageView iv, bool isVorlage, RecordBefund befund)
        {
            string ext = befund?.File?.Extension;
            if (string.IsNullOrEmpty(ext))
            {
                if (befund?.Name?.Length > befund?.Name?.LastIndexOf("."))
                {
                    if (befund.Name?.LastIndexOf(".") >= 0)
                    {
                        ext = befund.Name?.Substring(befund.Name.LastIndexOf(".", StringComparison.Ordinal));
                    }
                }
            }
            if (string.IsNullOrEmpty(ext) == false)
            {
                // Upper-casing makes the comparisons case-insensitive. For example, ".docx"
                // becomes ".DOCX", which matches the ".DOC" prefix.
                ext = ext.ToUpper().Trim();
                if (isVorlage && ext.Equals(".PDF") == true)
                {
                    iv.SetImageResource(Resource.Drawable.pdfvorlage);
                    return true;
                }
                else if (isVorlage && ext.Equals(".FRM") == true)
                {
                    iv.SetImageResource(Resource.Drawable.frmvorlage);
                    return true;
                }
                else if (isVorlage == false && ext.Equals(".PDF") == true)
                {
                    iv.SetImageResource(Resource.Drawable.pdf);
                    return true;
                }
                else if (isVorlage == false && ext.StartsWith(".DOC") == true)
                {
                    iv.SetImageResource(Resource.Drawable.wordfile);
                    return true;
                }
                iv.SetImageResource(Resource.Drawable.unknownfile);
                return false;
            }
            iv.SetImageResource(Resource.Drawable.nofile);
            return false;
        }

        public void RefreshSelection()
        {
            // Calls the base class's handler directly, not this class's override, so refreshing
            // does not launch another preview.
            base.InvokeSelectionChanged();
        }

        /// <summary>
        /// Completion callback passed to FrmLauncher and PrintHelper. The parameter is ignored.
        /// </summary>
        public void After(object param)
        {
            RefreshSelection();
        }

        public override void OnClick(View v)
        {
            if (v.Id == Resource.Id.btnRequest)
            {
                RecordBefund befund = v.Tag.ToNetObject<RecordBefund>();
                // Forwards the tapped record as a row click with index 0.
                InvokeClickRowItem(this, new GetRowItemEventArgs(0, befund));
            }
            else if (v.Id == Resource.Id.btnPreview)
            {
                FrmLauncher frmLauncher = new FrmLauncher(Ctrl, (ActivityBase)Context, false, new List<IRecBase>() { Ctrl.Dm.DmObjekt.MasterRecord });
                frmLauncher.DoAfterFinish = After;
                // Previews the adapter's selected item, not the record in the button's Tag. Here
                // true is passed, while the selection-change path passes false.
                frmLauncher.OpenPreview((RecordBefund)GetSelectedItem(), true);
            }
            else if (v.Id == Resource.Id.btnPrint)
            {
                RecordBefund befund = v.Tag.ToNetObject<RecordBefund>();
                // The printable file is located by combining the record's data directory with its
                // file name.
                FileInfo fi = new FileInfo(Path.Combine(befund.DataDir, befund.Dateiname));
                // The "/THERMALPRINTER" properties of the file are handed to the print helper
                // together with the parser's DocumentToBmp converter.
                List<string> extproperties = DataVorlagen.GetProperties(fi, "/THERMALPRINTER");
                PrintHelper.PrintFile(Context, fi, extproperties, DataVorlagen.DocumentToBmp, After);
            }
            else
            {
                base.OnClick(v);
            }
        }

        /// <summary>
        /// Every selection change opens a preview of the newly selected record through FrmLauncher,
        /// with the object master record as context.
        /// </summary>
        protected override void InvokeSelectionChanged()
        {
            FrmLauncher frmLauncher = new FrmLauncher(Ctrl, (ActivityBase)Context, false, new List<IRecBase>() { Ctrl.Dm.DmObjekt.MasterRecord });
            frmLauncher.DoAfterFinish = After;
            frmLauncher.OpenPreview((RecordBefund)GetSelectedItem(), false);
        }
    }
}
