/*
 * Displays a completed appointment taken from the edit record of DtEvidenz: its date, employee
 * name, status name, texts and captured signature image. The fields are filled only when that
 * record is a RecordTerminErledigt with a date; otherwise the inflated layout is returned
 * unfilled. Subclasses can swap the layout through InflateView, provided the new layout contains
 * the same view ids.
 */
using System.IO;
using System.Linq;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using QuaneNo.Records;
using MeldaVex.DBLoader;
using MeldaVex.GZip;

namespace AlvaDor.Views;

public class FragmentDurchgefuehrterTermin : FragmentBase
{
	public static FragmentDurchgefuehrterTermin NewInstance()
	{
		return new FragmentDurchgefuehrterTermin
		{
			Arguments = new Bundle()
		};
	}

	protected override int GetViewId()
	{
		return LorleVel.UnitTypeDefs.VIEW_ABSCHLUSS;
	}

	public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
	{
		base.OnCreateView(inflater, container, savedInstanceState);
		View view = InflateView(inflater, container);
		if (Ctrl.Dm.DmObjekt.DtEvidenz.GetEditRecord() is RecordTerminErledigt recordTerminErledigt && recordTerminErledigt.Datum.HasValue)
		{
			// The status id is looked up in Bearbeitungsstatus, and an unknown id leaves the
			// status text empty.
			RecordKennung recordKennung = Ctrl.Dm.Bearbeitungsstatus.FirstOrDefault(p => p.Id == recordTerminErledigt.Statusid);
			string text = recordKennung?.Name ?? "";
			// The date is formatted day first with a 24-hour time, for example 05.03.2024 14:30.
			view.FindViewById<TextView>(Resource.Id.tvDatum).Text = recordTerminErledigt.Datum.Value.ToString("dd.MM.yyyy HH:mm");
			view.FindViewById<TextView>(Resource.Id.tvMitarbeiter).Text = Ctrl.Dm.GetMitarbeiterName(recordTerminErledigt.Mitarbeiter);
			view.FindViewById<TextView>(Resource.Id.tvStatus).Text = text;
			view.FindViewById<TextView>(Resource.Id.tvZText).Text = recordTerminErledigt.Ztext;
			view.FindViewById<TextView>(Resource.Id.tvUText).Text = recordTerminErledigt.Utext;
			view.FindViewById<TextView>(Resource.Id.tvNotiz).Text = recordTerminErledigt.Text;
			// The signature data and the record date go to ClassSignature.GetBitmapFromData. The
			// whole content of the returned stream is then decoded into the bitmap shown in the
			// image view.
			MemoryStream signature = ClassSignature.GetBitmapFromData(recordTerminErledigt.Unterschrift, recordTerminErledigt.Datum.Value);
			view.FindViewById<ImageView>(Resource.Id.imgUnterschrift).SetImageBitmap(BitmapFactory.DecodeByteArray(signature.ToArray(), 0, (int)signature.Length));
		}

		return view;
	}

	protected virtual View InflateView(LayoutInflater inflater, ViewGroup container)
	{
		return inflater.Inflate(Resource.Layout.FragDurchgefuehrterTermin, container, attachToRoot: false);
	}

}
