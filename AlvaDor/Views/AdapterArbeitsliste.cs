/*
 * Binds work-list records into Android list rows, choosing one of seven row layouts per item and
 * colouring each row from its template index. GetItemViewType picks a layout code from the
 * sub-appointment flag, the selected position, the template index for listentyp and which texts
 * are filled. GetView reuses a recycled row only when its Tag holds the same code, then fills
 * whichever text views and buttons that layout contains. Buttons carry their record in Tag, and
 * OnClick turns taps into row-item events with a click mode. Background taps go on to the base
 * selection handling, and GetStartColor and GetEndColor map the template index to the two gradient
 * colours.
 */
namespace AlvaDor.Views {
	using Android.App;
	using Android.Content;
	using Android.Graphics;
	using Android.Views;
	using Android.Widget;
	using Java.Lang;
	using BriteDor;
	using System;
	using System.Collections.Generic;
	using LorleVel;
	using QuaneNo.Records;
	using MeldaVex.DBLoader;
	using MeldaVex.PlattformExtensions;

	using JALVORO.Controller;
	using Resource = AlvaDor.Resource;

	public class AdapterArbeitsliste : AdapterBase<RecordArbeitsliste> {
		/// <summary>
		/// Layout codes returned by GetItemViewType; each must stay below ViewTypeCount, because
		/// the list recycles rows by this code and GetView also stores it in the row's Tag to
		/// decide whether a recycled row fits.
		/// </summary>
		private const int VIEW_TYPE_ERLEDIGT = 0;
		private const int VIEW_TYPE_OFFEN = 1;
		private const int VIEW_TYPE_MITTEXT = 2;
		private const int VIEW_TYPE_KURZ = 3;
		private const int VIEW_TYPE_KURZTEXT = 4;
		private const int VIEW_TYPE_BUTTONS = 5;
		private const int VIEW_TYPE_PARTEI = 6;

		/// <summary>
		/// Passed to GetTemplateIndex on every bind, so the same record can get a different layout
		/// and colour in each list type.
		/// </summary>
		private readonly int listentyp;

		public AdapterArbeitsliste(AdapterHostInfo hostInfo, IDetail<RecordArbeitsliste> datamodul, int listentyp) : base(hostInfo, datamodul)
			=> this.listentyp = listentyp;

		public AdapterArbeitsliste(AdapterHostInfo hostInfo, IList<RecordArbeitsliste> items, int listentyp) : base(hostInfo, items) => this.listentyp = listentyp;

		/// <summary>
		/// Must equal the number of distinct codes (0 to 6); Android rejects a view type outside
		/// 0..ViewTypeCount-1.
		/// </summary>
		public override int ViewTypeCount => 7;

		/// <summary>
		/// Checks run in a fixed order and the first match wins: missing item, sub-appointment,
		/// selected row, template index, then which texts are set.
		/// </summary>
		public override int GetItemViewType(int position) {
			RecordArbeitsliste item = GetItemForNr(position);
			if(item == null) {
				return VIEW_TYPE_ERLEDIGT;
			}

			// Tested before the selection check, so a selected sub-appointment keeps the Partei
			// layout instead of the button layout.
			if(item.IstSubTermin) {
				return VIEW_TYPE_PARTEI;
			}

			// A selected row gets the button layout whatever its template index or texts are.
			if(position == SelectedPosition) {
				return VIEW_TYPE_BUTTONS;
			}

			int idx = item.GetTemplateIndex(listentyp);

			if(idx == 10) //Ampelansicht
			{
				if(!string.IsNullOrEmpty(item.TerminBezeichnung)) {
					return VIEW_TYPE_OFFEN;
				}

				return VIEW_TYPE_KURZ;
			}

			// For example, idx 7 or 9 gives the Erledigt layout, while idx 8 and 0 to 5 go on to
			// the text checks below.
			if(idx > 5 && idx != 8) {
				return VIEW_TYPE_ERLEDIGT;
			}

			// AnzeigeText takes precedence over TerminBezeichnung: with both set, the layout is
			// MitText or KurzText, depending on Bezeichnung, never Offen.
			if(!string.IsNullOrEmpty(item.AnzeigeText)) {
				if(!string.IsNullOrEmpty(item.Bezeichnung)) {
					return VIEW_TYPE_MITTEXT;
				}

				return VIEW_TYPE_KURZTEXT;
			}

			if(!string.IsNullOrEmpty(item.TerminBezeichnung)) {
				return VIEW_TYPE_OFFEN;
			}

			return VIEW_TYPE_KURZ;
		}

		public override View GetView(int position, View convertView, ViewGroup parent) {
			// A null date compares unequal to both days, so a record without a date never counts
			// as today or tomorrow.
			bool IsTodayOrTomorrow(DateTime? valueDate) {
				return valueDate == DateTime.Today || valueDate == DateTime.Today.AddDays(1);
			}

			RecordArbeitsliste item = GetItemForNr(position);

			View view = convertView;
			// With no record the recycled view goes back unchanged, which may be null.
			if(item is null) {
				return view;
			}

			int idx = item.GetTemplateIndex(listentyp);
			int type = this.GetItemViewType(position);
			// A recycled row is reused only if it was inflated for the same layout code; otherwise
			// a fresh layout is inflated and tagged with the code.
			if(view is null || (int)view.Tag != type) {
				if(type == VIEW_TYPE_ERLEDIGT) {
					view = this.Context.LayoutInflater.Inflate(Resource.Layout.AdpArbeitslisteErledigt, null);
				} else if(type == VIEW_TYPE_MITTEXT) {
					view = this.Context.LayoutInflater.Inflate(Resource.Layout.AdpArbeitslisteText, null);
					view.FindViewById<ImageView>(Resource.Id.ivSelected).Visibility = position == SelectedPosition ? ViewStates.Visible : ViewStates.Invisible;
				} else if(type == VIEW_TYPE_KURZ) {
					view = this.Context.LayoutInflater.Inflate(Resource.Layout.AdpArbeitslisteKurz, null);
					view.FindViewById<ImageView>(Resource.Id.ivSelected).Visibility = position == SelectedPosition ? ViewStates.Visible : ViewStates.Invisible;
				} else if(type == VIEW_TYPE_KURZTEXT) {
					view = this.Context.LayoutInflater.Inflate(Resource.Layout.AdpArbeitslisteKurzText, null);
					view.FindViewById<ImageView>(Resource.Id.ivSelected).Visibility = position == SelectedPosition ? ViewStates.Visible : ViewStates.Invisible;
				} else if(type == VIEW_TYPE_BUTTONS) {
					view = this.Context.LayoutInflater.Inflate(Resource.Layout.AdpArbeitslisteSelected, null);
					view.FindViewById<ImageView>(Resource.Id.ivSelected).Visibility = position == SelectedPosition ? ViewStates.Visible : ViewStates.Invisible;
				}
				else if(type == VIEW_TYPE_PARTEI) {
					view = Context.LayoutInflater.Inflate(Resource.Layout.AdpArbeitslistePartei, null);
					view.FindViewById<ImageView>(Resource.Id.ivSelected).Visibility = position == SelectedPosition ? ViewStates.Visible : ViewStates.Invisible;
				} else {
					view = this.Context.LayoutInflater.Inflate(Resource.Layout.AdpArbeitsliste, null);
					view.FindViewById<ImageView>(Resource.Id.ivSelected).Visibility = position == SelectedPosition ? ViewStates.Visible : ViewStates.Invisible;
				}

				view.Tag = type;
			}

			ImageView farbig = view.FindViewById<ImageView>(Resource.Id.ivFarbe);
			// Only layouts that have a colour marker with a background drawable are tinted; a null
			// FarbAnzeige hides the marker but keeps its space.
			if(farbig is not null && farbig.Background is not null) {
				if(item.FarbAnzeige != null) {
					try {
						// From API level 21 the background drawable is tinted; older versions
						// replace the background with a plain colour.
						if((int)Android.OS.Build.VERSION.SdkInt >= 21) {
							farbig.Background.SetTint((int)MdAndroidHelper.IntToColor(item.FarbAnzeige.Value));
						} else {
							farbig.SetBackgroundColor(MdAndroidHelper.IntToColor(item.FarbAnzeige.Value));
						}

						farbig.Visibility = ViewStates.Visible;
					} catch(System.Exception ex) {
						BraneRa.SingletonProvider<BraneRa.ErrorCollector>.Instance.Add(ex);
					}
				} else {
					farbig.Visibility = ViewStates.Invisible;
				}
			}

			// Set again on every bind, because a recycled row may still show the selection mark of
			// the position it last displayed.
			view.FindViewById<ImageView>(Resource.Id.ivSelected).Visibility = position == SelectedPosition ? ViewStates.Visible : ViewStates.Invisible;
			Color endColor = GetEndColor(Context, idx);
			// Sub-appointments reuse the template's end colour with its brightness changed by the
			// factor 0.4.
			if(item.IstSubTermin) {
				endColor = endColor.ChangeColorBrightness(0.4f);
			}

			RelativeLayout loBackground = view.FindViewById<RelativeLayout>(Resource.Id.loBackground);
			this.SetBackground(loBackground, GetStartColor(Context, idx), endColor, TypGradient.Diagonal);
			// The position stored here is read back by the base OnClick to select or clear this
			// row.
			loBackground.Tag = position.ToJavaObject();
			loBackground.SetOnClickListener(this);

			TextView gadget = null; // Anschließend dynamische Ermittlung der dargestellten TextViews!

			// Layouts differ in which text views they contain, so each one is filled only when the
			// current layout has it.
			gadget = view.FindViewById<TextView>(Resource.Id.txAlAnzahlVon);
			if(gadget != null) {
				gadget.Text = item.AnzahlVon;
			}

			gadget = view.FindViewById<TextView>(Resource.Id.txAlAdresse);
			if(gadget != null) {
				gadget.Text = item.StrAdresse;
			}

			gadget = view.FindViewById<TextView>(Resource.Id.txAlDatum);
			// The first matching case sets the colour: downloaded appointments are blue (bold only
			// with an hour above zero). For example, a date tomorrow at 09:00 has Hour 9 and
			// matches Today+1, so it is dark red and bold. HatUhrzeit with today or tomorrow gives
			// dark green, and everything else black.
			if(gadget != null) {
				if(item.TerminDazugeladen) {
					gadget.SetTextColor(Color.Blue);
					if(item.Datum != null && item.Datum.Value.Hour > 0) {
						gadget.SetTypeface(null, TypefaceStyle.Bold);
					}
				} else if(item.Datum != null && item.Datum.Value.Hour > 0 && IsTodayOrTomorrow(item.Datum.Value.Date)) {
					gadget.SetTextColor(Color.DarkRed);
					gadget.SetTypeface(null, TypefaceStyle.Bold);
				} else if(item.HatUhrzeit && IsTodayOrTomorrow(item.Datum?.Date)) {
					gadget.SetTextColor(Color.DarkGreen);
					gadget.SetTypeface(null, TypefaceStyle.Bold);
				} else {
					gadget.SetTextColor(Color.Black);
					gadget.SetTypeface(null, TypefaceStyle.Normal);
				}

				gadget.Text = item.ZeitString;
			}

			gadget = view.FindViewById<TextView>(Resource.Id.txAlTariftyp);
			if(gadget != null) {
				gadget.Text = item.TerminBezeichnung;
			}

			gadget = view.FindViewById<TextView>(Resource.Id.txAlText);
			if(gadget != null) {
				// The colour follows whether Text is set, while the shown string is the trimmed
				// AnzeigeText.
				if(!string.IsNullOrEmpty(item.Text)) {
					gadget.SetTextColor(Color.DarkRed);
					gadget.SetTypeface(null, TypefaceStyle.Bold);
				} else {
					gadget.SetTextColor(Color.SaddleBrown);
				}
				gadget.SetTextOrVanish(item.AnzeigeText?.Trim());
			}

			// Name and object-number views are used without a null check, so every layout inflated
			// above must contain txAlName and txAlObjektNr.
			view.FindViewById<TextView>(Resource.Id.txAlName).Text = item.Titelname;

			TextView namenszusatz = view.FindViewById<TextView>(Resource.Id.txAlName2);
			if(namenszusatz != null) {
				namenszusatz.SetTextOrVanish(item.Name2);
			}

			TextView zusatzinfo = view.FindViewById<TextView>(Resource.Id.txAlZusatzinfo);
			if(zusatzinfo != null) {
				zusatzinfo.SetTextOrVanish(item.ZusatzInfo);
			}

			gadget = view.FindViewById<TextView>(Resource.Id.txAlObjektNr);
			gadget.Text = item.AnzeigeObjNr;
			if(item.IstHk) {
				gadget.SetTextColor(Color.DarkRed);
				// The underline flag is added with OR and removed with AND-NOT below, so a
				// recycled row never keeps the underline of a previous record.
				gadget.PaintFlags |= PaintFlags.UnderlineText;
			} else {
				gadget.SetTextColor(Color.Black);
				gadget.PaintFlags &= ~PaintFlags.UnderlineText;
			}

			var btnBuero = view.FindViewById<ImageButton>(Resource.Id.btnPartei);
			if(btnBuero != null) {
				// Each button carries its record in Tag so that OnClick can rebuild it with
				// ToNetObject without knowing the position.
				btnBuero.Tag = item.ToJavaObject();
				btnBuero.SetOnClickListener(this);
			}

			var btnNext = view.FindViewById<ImageButton>(Resource.Id.btnNext);
			if(btnNext != null) {
				btnNext.Tag = item.ToJavaObject();
				btnNext.SetOnClickListener(this);
			}

			var btnRueckstand = view.FindViewById<ImageButton>(Resource.Id.btnRueckstand);
			if(btnRueckstand != null) {
				btnRueckstand.Tag = item.ToJavaObject();
				btnRueckstand.SetOnClickListener(this);
			}

			var btnRemoveRueckstand = view.FindViewById<ImageButton>(Resource.Id.btnRemoveRueckstand);
			if(btnRemoveRueckstand != null) {
				// Without a Poolid the remove button is Gone and keeps no listener or record from
				// this bind.
				if(item.Poolid == null) {
					btnRemoveRueckstand.Visibility = ViewStates.Gone;
				} else {
					btnRemoveRueckstand.Visibility = ViewStates.Visible;
					btnRemoveRueckstand.Tag = item.ToJavaObject();
					btnRemoveRueckstand.SetOnClickListener(this);
				}
			}

			var btnRemove = view.FindViewById<ImageButton>(Resource.Id.btnRemove);
			if(btnRemove != null) {
				btnRemove.Tag = item.ToJavaObject();
				btnRemove.SetOnClickListener(this);
			}

			return view;
		}

		/// <summary>
		/// Each button id raises its own click mode with the record from the button's Tag. Every
		/// branch but btnRemove then falls through to base.OnClick, which only reacts to the row
		/// background.
		/// </summary>
		public override void OnClick(View v) {
			if(v.Id == Resource.Id.btnPartei) {
				RecordArbeitsliste rec = v.Tag.ToNetObject<RecordArbeitsliste>();
				InvokeClickRowItem(this, new GetRowItemEventArgs((int)AndroidClickMode.ONPARTNERCLICK, rec));
			}

			if(v.Id == Resource.Id.btnNext) {
				RecordArbeitsliste rec = v.Tag.ToNetObject<RecordArbeitsliste>();
				InvokeClickRowItem(this, new GetRowItemEventArgs((int)AndroidClickMode.NEXT, rec));
			}

			if(v.Id == Resource.Id.btnRueckstand) {
				RecordArbeitsliste rec = v.Tag.ToNetObject<RecordArbeitsliste>();
				InvokeClickRowItem(this, new GetRowItemEventArgs((int)AndroidClickMode.ONRUECKSTANDCLICK, rec));
				// The remove button sits next to the tapped button in the same parent, so it is
				// shown at once, before the list rebinds.
				var recRueckstand = ((v.Parent as View)?.FindViewById<ImageButton>(Resource.Id.btnRemoveRueckstand));
				if(recRueckstand != null) {
					recRueckstand.Visibility = ViewStates.Visible;
				}

				// Rebinding makes GetView recompute every row, including the Poolid check for the
				// remove button.
				NotifyDataSetChanged();
			}

			if(v.Id == Resource.Id.btnRemoveRueckstand) {
				RecordArbeitsliste rec = v.Tag.ToNetObject<RecordArbeitsliste>();
				InvokeClickRowItem(this, new GetRowItemEventArgs((int)AndroidClickMode.ONRUECKSTANDREMOVE, rec));
				v.Visibility = ViewStates.Gone;
				NotifyDataSetChanged();
			}

			if(v.Id == Resource.Id.btnRemove) {
				RecordArbeitsliste rec = v.Tag.ToNetObject<RecordArbeitsliste>();
				// Returns early so that the base handler does not also run for this tap.
				InvokeClickRowItem(this, new GetRowItemEventArgs((int)AndroidClickMode.ONARCHIVCLICK, rec));
				return;
			}

			base.OnClick(v);
		}

		/// <summary>
		/// Template indexes 2 and 3 start white, 10 starts blue-violet and all others use the
		/// shared gradient start colour. Colours come from the application context, not from the
		/// activity argument.
		/// </summary>
		public static Color GetStartColor(Activity activity, int idx) {
			switch(idx) {
			case 2:
				return new Color(AndroidX.Core.Content.ContextCompat.GetColor(Application.Context, Resource.Color.White));
			case 3:
				return new Color(AndroidX.Core.Content.ContextCompat.GetColor(Application.Context, Resource.Color.White));
			case 10:
				return new Color(AndroidX.Core.Content.ContextCompat.GetColor(Application.Context, Resource.Color.BlueViolet));
			default:
				return new Color(AndroidX.Core.Content.ContextCompat.GetColor(Application.Context, Resource.Color.arbeitsliste_gradientstart));
			}
		}

		/// <summary>
		/// Each template index 0 to 10 gets its own end colour, except that 4 and 10 share the
		/// faellig colour; any other index falls back to the colour for 0.
		/// </summary>
		public static Color GetEndColor(Activity activity, int index) {
			switch(index) {
			case 0:
				return new Color(AndroidX.Core.Content.ContextCompat.GetColor(Application.Context, Resource.Color.arbeitsliste_default));
			case 1:
				return new Color(AndroidX.Core.Content.ContextCompat.GetColor(Application.Context, Resource.Color.arbeitsliste_sonderarbeit));
			case 2:
				return new Color(AndroidX.Core.Content.ContextCompat.GetColor(Application.Context, Resource.Color.arbeitsliste_leer));
			case 3:
				return new Color(AndroidX.Core.Content.ContextCompat.GetColor(Application.Context, Resource.Color.arbeitsliste_nicht_faellig));
			case 4:
				return new Color(AndroidX.Core.Content.ContextCompat.GetColor(Application.Context, Resource.Color.arbeitsliste_faellig));
			case 5:
				return new Color(AndroidX.Core.Content.ContextCompat.GetColor(Application.Context, Resource.Color.arbeitsliste_kehrversuch));
			case 6:
				return new Color(AndroidX.Core.Content.ContextCompat.GetColor(Application.Context, Resource.Color.arbeitsliste_teilw_erledigt));
			case 7:
				return new Color(AndroidX.Core.Content.ContextCompat.GetColor(Application.Context, Resource.Color.arbeitsliste_gunstkehrung));
			case 8:
				return new Color(AndroidX.Core.Content.ContextCompat.GetColor(Application.Context, Resource.Color.arbeitsliste_kehrverweigerung));
			case 9:
				return new Color(AndroidX.Core.Content.ContextCompat.GetColor(Application.Context, Resource.Color.arbeitsliste_erledigt));
			case 10:
				return new Color(AndroidX.Core.Content.ContextCompat.GetColor(Application.Context, Resource.Color.arbeitsliste_faellig));
			default:
				return new Color(AndroidX.Core.Content.ContextCompat.GetColor(Application.Context, Resource.Color.arbeitsliste_default));
			}
		}
	}
}
