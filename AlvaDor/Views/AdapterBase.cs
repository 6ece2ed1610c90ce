/*
 * Adds controller access and row-background selection to the shared list adapter base and holds a
 * photo-thumbnail adapter built on it. Every selection change is pushed into the controller's
 * SelectedDetailRecord before the base notifies listeners. Background taps toggle selection
 * through the position stored in the tapped view's Tag. AdapterFotos shows each record's image as
 * a small square, tags each view with its position, and on a tap selects that position and raises
 * a download event.
 */
namespace AlvaDor.Views {
	using Android.Graphics;
	using Android.Views;
	using Android.Widget;
	using System;
	using System.Collections.Generic;
	using LorleVel;
	using ValreVio;
	using QuaneNo.Records;
	using MeldaVex.DBLoader;
	using MeldaVex.PlattformExtensions;
	using BriteDor;
	using JALVORO.Controller;
	using Resource = AlvaDor.Resource;

	public class AdapterBase<T> : AdpBase<T> where T : ISelectable {
		public AdapterBase(AdapterHostInfo hostInfo, IDetail<T> datamodul, bool enableEmpty = false) : base(hostInfo, datamodul, enableEmpty) {
		}

		public AdapterBase(AdapterHostInfo hostInfo, IDetail<T> datamodul, IList<T> items, bool enableEmpty = false) : base(hostInfo, datamodul, items, enableEmpty) {
		}

		public AdapterBase(AdapterHostInfo hostInfo, IList<T> items, bool enableEmptyItem = false) : base(hostInfo, items, enableEmptyItem) {
		}

		/// <summary>
		/// Fetched on first use and cached; Context.Application must implement IChimApplication or
		/// the cast throws.
		/// </summary>
		protected ControllerMobile Ctrl => ctrl ?? (ctrl = ((IChimApplication)Context.Application).GetController());

		private ControllerMobile ctrl;

		protected override void InvokeSelectionChanged() {
			this.Ctrl.SelectedDetailRecord = this.GetSelectedItem();
			base.InvokeSelectionChanged();
		}

		public override void OnClick(View v) {
			if(v.Id == Resource.Id.loBackground) {
				// When a row is already selected and AlwaysSelected is off, any background tap
				// clears the selection. For example, with row 3 selected, tapping row 5 gives -1,
				// and a second tap selects 5.
				if(this.SelectedPosition >= 0 && !this.AlwaysSelected) {
					this.SetSelectedPosition(-1);
				} else {
					this.SetSelectedPosition(v.Tag.ToNetObject<int>());
				}
			}
		}
	}

	public class AdapterFotos : AdapterBase<RecordBefund> {
		public AdapterFotos(AdapterHostInfo hostInfo, IDetail<RecordBefund> datamodul, IList<RecordBefund> fotos, bool enableEmptyItem = false) : base(hostInfo, datamodul, fotos, enableEmptyItem) {
		}

		public override View GetView(int position, View convertView, ViewGroup parent) {
			var Item = this.Items[position];

			ImageView iv;
			if(convertView == null) {
				// create new image view
				iv = new ImageView(this.Context) {
					LayoutParameters = new AbsListView.LayoutParams(140, 140)
				};

				iv.SetScaleType(ImageView.ScaleType.CenterCrop);
				iv.SetPadding(8, 8, 8, 8);
			} else {
				// allows for recycling
				iv = (ImageView)convertView;
			}

			bool hatBild = false;
			try {
				// A recycled view whose Tag already holds this position keeps its bitmap, so the
				// file is loaded only when the view changes position.
				if(iv.Tag == null || !iv.Tag.Equals(position.ToJavaObject())) {
					if(Item.DateiVorhanden) {
						Bitmap bmp = Item.File.FullName.LoadAndResizeBitmap(16);
						if(bmp != null) {
							iv.SetImageBitmap(bmp);
							hatBild = true;
						}
					}
				} else {
					hatBild = true;
				}
			} catch { }

			if(!hatBild) {
				iv.SetImageResource(Resource.Drawable.nofile);
			}

			iv.Tag = position.ToJavaObject();
			iv.SetOnClickListener(this);
			return iv;
		}

		public override void OnClick(View v) {
			// The position stored in Tag during GetView picks the record that is selected and
			// reported with the download click mode.
			var Item = this.Items[v.Tag.ToNetObject<int>()];
			this.SetSelectedPosition(v.Tag.ToNetObject<int>());
			this.InvokeClickRowItem(this, new GetRowItemEventArgs((int)AndroidClickMode.ONDOWNLOADCLICK, Item));
		}
	}
}
