/*
 * Shows ISelectable items as rows whose texts and up to two checkboxes are configured by
 * listProperties. Each entry names a record property and a slot: left text, right text, checkbox 1
 * or checkbox 2. Rows of view type 0 use the selected layout and background and also show the
 * right text. Toggling a checkbox writes the bool back into the record with SetValue. A click on a
 * checkbox raises OnCheckedChanged with the record and which box was used. isLoading mutes these
 * handlers while binding sets Checked itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Widget;
using MeldaVex.DBConnection;
using MeldaVex.PlattformExtensions;
using Android.Views;
using AndroidX.Core.Content;
using BriteDor;
using PDF.Parser.Frm.Formfields;
using LorleVel;
using Http = Android.App;

namespace AlvaDor.Views.Adapter
{
	public class AdpListView : AdapterBase<ISelectable>
	{
		/// <summary>
		/// Every Left or Right entry is joined into that slot's text; for checkboxes only the first
		/// matching entry counts.
		/// </summary>
		private List<ListItemProperty> listProperties;

		/// <summary>
		/// Property names the checkbox handlers write to. They are set when a checkbox is first
		/// wired and shared by all rows, so checkbox 1 in every row writes the same property.
		/// </summary>
		private string? cbProp1;
		private string? cbProp2;

		/// <summary>
		/// True only while PrepareCheckBox assigns Checked, so the CheckedChange and Click handlers
		/// ignore that programmatic change.
		/// </summary>
		private bool isLoading = false;

		public AdpListView(AdapterHostInfo hostInfo, IList<ISelectable> items, List<ListItemProperty> listItemProperties) :
		  base(hostInfo, items, false)
		{
			listProperties = listItemProperties;
		}

		public override View? GetView(int position, View? convertView, ViewGroup? parent)
		{
			// Items that are not IRecBase get no binding; the recycled view is returned unchanged
			// and may be null.
			IRecBase? item = Items[position] as IRecBase;

			if (item is null)
				return convertView;

			var view = convertView;
			int viewType = GetItemViewType(position);

			if (view is null || (int)view.Tag! != viewType)
			{
				view = Context.LayoutInflater.Inflate(GetLayout(viewType), null);
				view.Tag = viewType;
			}

			RelativeLayout loBackground = view.FindViewById<RelativeLayout>(Resource.Id.loBackground);
			// Only selected rows fill tx2; normal rows leave it untouched.
			if (viewType == 0)
			{
				loBackground.Background = ContextCompat.GetDrawable(Http.Application.Context, Resource.Drawable.shape_selected);
				SetPropString(item, view.FindViewById<TextView>(Resource.Id.tx2), ListItemPropertyType.Right);
			}
			else
			{
				loBackground.Background = ContextCompat.GetDrawable(Http.Application.Context, Resource.Drawable.shape_detail); 
			}

			SetPropString(item, view.FindViewById<TextView>(Resource.Id.tx1), ListItemPropertyType.Left);
			CheckBox cb1 = view.FindViewById<CheckBox>(Resource.Id.cb1);
			if (cb1 != null)
			{
				PrepareCheckBox(cb1, item, ListItemPropertyType.CHBox1);
			}
			// The same variable is reused for the second checkbox.
			cb1 = view.FindViewById<CheckBox>(Resource.Id.cb2);
			if (cb1 != null)
			{
				PrepareCheckBox(cb1, item, ListItemPropertyType.CHBox2);
			}
			return view;
		}

        /// <summary>
        /// The checkbox is hidden when no property is configured for its slot. A non-bool value
        /// leaves it unchanged and unwired. Handlers are attached only while Tag is null, so a
        /// recycled checkbox is never subscribed twice. Tag is then replaced with the current
        /// record, so the handlers always act on the record now shown in that row.
        /// </summary>
        private void PrepareCheckBox(CheckBox cb, IRecBase item, ListItemPropertyType type)
        {
            ListItemProperty? selectedProperty = listProperties.FirstOrDefault(p => p.PropType == type);
            if (selectedProperty is null || item is null)
            {
                cb.Visibility = ViewStates.Gone;
            }
            else
            {
                var val = item.GetValue(selectedProperty.PropName!);
                if (val is bool value)
                {
                    // Setting Checked raises CheckedChange synchronously; the flag stops that from
                    // writing the value back. finally clears the flag even if binding throws.
                    this.isLoading = true;
                    try {
                        if (cb.Tag == null)
                        {
                            if (type == ListItemPropertyType.CHBox1)
                            {
                                this.cbProp1 = selectedProperty.PropName!;
                            cb.CheckedChange += CbCheckedChange1;
                                cb.Click += Cb1Click;
                            }
                            else{
                                this.cbProp2 = selectedProperty.PropName!;
                                cb.CheckedChange += CbCheckedChange2;
                                cb.Click += Cb2Click;
                            }
                        }

                        cb.Tag = ObjectExtension.ToJavaObject(item);
                        cb.Checked = value;
                    } finally {
                        this.isLoading = false;
                    }
                }
            }
        }

        /// <summary>
        /// For a CompoundButton, a click toggles the state before the click listener runs. The
        /// CheckedChange handler has therefore already written the new value into the record when
        /// this raises the event.
        /// </summary>
        private void Cb1Click(object? sender, EventArgs e)
        {
            if (this.isLoading)
                return;

            if (sender is not CheckBox cb)
            {
                return;
            }

            var rec = ObjectExtension.ToNetObject<IRecBase>(cb.Tag);
            this.InvokeCheckedChanged(rec, cb!.Checked, false);
        }

        private void Cb2Click(object? sender, EventArgs e)
        {
            if (this.isLoading)
                return;

            if (sender is not CheckBox cb)
            {
                return;
            }

            var rec = ObjectExtension.ToNetObject<IRecBase>(cb.Tag);
            this.InvokeCheckedChanged(rec, cb!.Checked, true);
        }

        /// <summary>
        /// Also fires for programmatic changes, which is why the isLoading guard is needed; a Tag
        /// that does not convert to a record is skipped.
        /// </summary>
        private void CbCheckedChange1(object? sender, CompoundButton.CheckedChangeEventArgs e)
        {
            if (this.isLoading)
                return;

            var rec = ObjectExtension.ToNetObject<IRecBase>(((CheckBox)sender!).Tag);
            rec?.SetValue(this.cbProp1!, e.IsChecked);
        }

        private void CbCheckedChange2(object? sender, CompoundButton.CheckedChangeEventArgs e)
        {
            if (this.isLoading)
                return;

            var rec = ObjectExtension.ToNetObject<IRecBase>(((CheckBox)sender!).Tag);
            rec?.SetValue(this.cbProp2!, e.IsChecked);
        }

        /// <summary>
        /// Joins the values of all properties for this slot, each followed by a space. Example: two
        /// Left properties with values "A" and "B" give "A B ". A null value adds just the space.
        /// With no property for the slot, the view is hidden.
        /// </summary>
        private void SetPropString(IRecBase item, View? view, ListItemPropertyType type)
		{
			if (view == null)
				return;

			var selectedProperties = listProperties.Where(p => p.PropType == type);
			string propTxt = "";
			bool colFound = false;
			foreach (var prop in selectedProperties)
			{
				colFound = true;
				var propName = prop.PropName!;
				var tmp = item.GetValue(propName);
				propTxt += tmp + " ";
			}
			if (!colFound)
			{
				view.Visibility = ViewStates.Gone;
				return;
			}

			if (view is TextView tx)
				tx.Text = propTxt;
		}

		/// <summary>
		/// View type 0 uses the selected layout; every other type uses the normal one.
		/// </summary>
		protected int GetLayout(int viewType)
		{
			if (viewType == 0)
			{
				return Resource.Layout.AdpListViewSelected;
			}
			else
			{
				return Resource.Layout.AdpListView;
			}
		}

		public class CheckedChangedEventArgs : EventArgs
		{
			public CheckedChangedEventArgs(IRecBase rec, bool isChecked, bool isCb2)
			{
				Rec = rec;
				IsChecked = isChecked;
				IsCb2 = isCb2;
			}

			public IRecBase Rec { get; }
			public bool IsChecked { get; }
			public bool IsCb2 { get; }

		}

		public delegate void CheckedChangedDelegate(object? sender, CheckedChangedEventArgs e);

		public event CheckedChangedDelegate? OnCheckedChanged;

		/// <summary>
		/// The third argument tells which checkbox raised the event (true for the second) and
		/// becomes IsCb2; it is not a second checked state.
		/// </summary>
		public void InvokeCheckedChanged(IRecBase rec, bool isChecked, bool isChecked2)
		{
			this.OnCheckedChanged?.Invoke(this, new CheckedChangedEventArgs(rec, isChecked, isChecked2));
		}

	}
}
