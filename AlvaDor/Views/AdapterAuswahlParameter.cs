/*
 * Shows list parameters as rows with a checkbox, delete and SMS buttons and, for pool parameters,
 * a pool-removal button. Each control carries its ListenParameter in Tag. Click handlers read that
 * parameter back and report it through InvokeClickRowItem with a click mode, while the checkbox
 * writes its state straight into the parameter. Recycled rows keep their button handlers and
 * receive only a new Tag per bind.
 */
namespace AlvaDor.Views
{
	using System;
	using System.Collections.Generic;

	using Android.Content;
	using Android.Graphics;
	using Android.Views;
	using Android.Widget;

	using AlvaDor.Engine;
	using BriteDor;
	using static LorleVel.UnitTypeDefs;
	using MeldaVex.PlattformExtensions;
	using Resource = AlvaDor.Resource;

	public class AdapterAuswahlParameter : AdapterBase<ListenParameter>
    {
        public AdapterAuswahlParameter(AdapterHostInfo hostInfo, List<ListenParameter> items) : base(hostInfo, items)
        {
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = this.Items[position];
            View view = convertView;
            
            if (view is null)
            {
                view = this.Context.LayoutInflater.Inflate(Resource.Layout.AdpAuswahlParameter, null);
            }

            var cb = view.FindViewById<CheckBox>(Resource.Id.chkBox);
            // Tag is updated before Checked is set, so a handler left on a recycled checkbox
            // writes the new value into the current row's parameter, not the previous one.
            cb.Tag = item.ToJavaObject();
            cb.Checked = item.Checked;
            cb.CheckedChange += cb_CheckedChange;

            var btnDel = view.FindViewById<ImageButton>(Resource.Id.btnDel);
            // Buttons inside a ListView row are made non-focusable so that the row itself can
            // still take item clicks.
            btnDel.Focusable = false;
            btnDel.Tag = item.ToJavaObject();
            
            // The handler is added only once per button; later binds change only the Tag, which
            // the handler reads at click time.
            if (!btnDel.HasOnClickListeners)
            {
                btnDel.Click += this.BtnDelClick;
            }

            var btnSms = view.FindViewById<ImageButton>(Resource.Id.btnSms);
            btnSms.Focusable = false;
            btnSms.Tag = item.ToJavaObject();
            
            if (!btnSms.HasOnClickListeners)
            {
                btnSms.Click += this.BtnSmsClick;
            }

            btnDel = view.FindViewById<ImageButton>(Resource.Id.btnRemovePool);
            
            // Not every row layout has a pool button; where it exists, it is visible only for
            // parameters of type Pool.
            if (btnDel != null)
            {
                if (item.Typ != ListenTyp.Pool)
                {
                    btnDel.Visibility = ViewStates.Gone;
                }
                else
                {
                    btnDel.Visibility = ViewStates.Visible;
                    btnDel.Focusable = false;
                    btnDel.Tag = item.ToJavaObject();
                    if (!btnDel.HasOnClickListeners)
                    {
                        btnDel.Click += this.BtnClearPoolClick;
                    }
                }
            }

         
            // The type column shows the parameter's ToString result.
            view.FindViewById<TextView>(Resource.Id.tvTyp).Text = item.ToString();
            view.FindViewById<TextView>(Resource.Id.tvText).Text = item.Text;
            var tvMitarbeiter = view.FindViewById<TextView>(Resource.Id.txMitarbeiter);
            tvMitarbeiter.Text = item.MitarbeiterName;
            return view;
        }

        private void BtnClearPoolClick(object sender, EventArgs e)
        {
            // The parameter comes from the Tag set in the last bind, so it always matches the row
            // the button currently shows.
            var par = ((ImageButton)sender).Tag.ToNetObject<ListenParameter>();
            this.InvokeClickRowItem(sender, new GetRowItemEventArgs((int)AndroidClickMode.DELETEPOOLITEM, par));
        }

        private void BtnSmsClick(object sender, EventArgs e)
        {
            var par = ((ImageButton)sender).Tag.ToNetObject<ListenParameter>();
            this.InvokeClickRowItem(sender, new GetRowItemEventArgs((int)AndroidClickMode.SENDSMS, par));
        }
        
        private void BtnDelClick(object sender, EventArgs e)
        {
            var par = ((ImageButton)sender).Tag.ToNetObject<ListenParameter>();
            this.InvokeClickRowItem(sender, new GetRowItemEventArgs((int)AndroidClickMode.DELETEPARAMETER, par));
        }

        private void cb_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            var cb = (CheckBox)sender;
            // A null parameter in Tag leaves nothing to update.
            var param = ((View)sender).Tag.ToNetObject<ListenParameter>();
            if (param != null)
            {
                param.Checked = cb.Checked;
            }
        }
    }
}
