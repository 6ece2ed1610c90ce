/*
 * Shows RecordSms rows with a send checkbox and a phone button, colouring each row by the template
 * index the record reports for the list type given at construction. Ticking the checkbox writes
 * SendSms back to the record and calls ReloadDataSet; tapping the phone button raises a row-item
 * event with code 0 and the record.
 */
using System;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Widget;
using BriteDor;
using QuaneNo.Records;
using MeldaVex.DBLoader;
using MeldaVex.PlattformExtensions;

namespace AlvaDor.Views {
    public class AdpSms : AdapterBase<RecordSms> {
        private readonly int ltyp;
        public AdpSms(AdapterHostInfo hostInfo, IDetail<RecordSms> datamodul,int listentyp) : base(hostInfo, datamodul, false) {
            ltyp = listentyp;
        }

        public override View GetView(int position, View convertView,
            ViewGroup parent) {
            // Items is indexed directly and a single layout is used, so any recycled view fits.
            var item = Items[position];
            var convView = convertView;
            if (convView == null) convView = Context.LayoutInflater.Inflate(Resource.Layout.AdpSms, null);

            var loBackground = (View)convView.FindViewById<RelativeLayout>(Resource.Id.loBackground);
            loBackground.Tag = position.ToJavaObject();
            var tv = item.GetTemplateIndex(ltyp);
            // FindViewById on a view returns the view itself when its id matches, so this targets
            // the same loBackground.
            SetBackground(loBackground.FindViewById<RelativeLayout>(Resource.Id.loBackground), AdapterArbeitsliste.GetStartColor(Context, tv),
                AdapterArbeitsliste.GetEndColor(Context, tv), TypGradient.GradientLineHorizontal);
            

            var chk = convView.FindViewById<CheckBox>(Resource.Id.chkBox);
            chk.Tag = item.ToJavaObject();
            // The handler is detached while Checked is set from the record, so binding a row does
            // not run CbCheckedChange and its ReloadDataSet call.
            chk.CheckedChange -= CbCheckedChange;
            chk.Checked = item.SendSms;
            chk.CheckedChange += CbCheckedChange;
            var btnTel = convView.FindViewById<Button>(Resource.Id.btnTel);
            // Not focusable, so the button does not take focus from the list row.
            btnTel.Focusable = false;
            // Invisible rather than Gone keeps the button's space in the layout.
            btnTel.Visibility = string.IsNullOrEmpty(item.Telefon) ? ViewStates.Invisible : ViewStates.Visible;
            btnTel.Tag = item.ToJavaObject();
            btnTel.Text = item.Telefon;
            // Subscribing Click registers a click listener, so this check stops a recycled button
            // from collecting a second BtnClick handler.
            if(!btnTel.HasOnClickListeners) btnTel.Click += BtnClick;

            convView.FindViewById<TextView>(Resource.Id.tbName).Text = item.Titelname;
            convView.FindViewById<TextView>(Resource.Id.tbAdresse).Text = item.StrAdresse;
            return convView;
        }

        private void BtnClick(object sender, EventArgs e) {
            var record = (sender as Button).Tag.ToNetObject<RecordSms>();
            InvokeClickRowItem(sender, new GetRowItemEventArgs(0, record));
        }

        private void CbCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e) {
            // The record comes from the Tag set in GetView; a null result skips the write but
            // still reloads.
            var item = ((CheckBox)sender).Tag.ToNetObject<RecordSms>();
            if (item != null) item.SendSms = ((CheckBox)sender).Checked;
            ReloadDataSet();
        }
    }
}
