/*
 * Shows the net and gross price totals of the current data module object as currency text. The
 * totals are refreshed whenever the view is built and whenever the fragment resumes. Both totals
 * are blanked when the device settings have NurLieferscheine set and ShowPreise cleared. The next
 * action bypasses the base DoNext and goes straight to Ctrl.HandleAction with the price view id.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AlvaDor.Engine;
using LorleVel;
using MeldaVex.DBLoader;

namespace AlvaDor.Views;

public class FragmentAuftrag : FragmentBase
{
	private DataModulObjekt dm;

	private TextView tvBrutto;

	private TextView tvNetto;

	protected override int GetViewId()
	{
		return UnitTypeDefs.VIEW_PREISE;
	}

	public static FragmentAuftrag NewInstance()
	{
		// Arguments gets an empty bundle, and IsDetailFragment set to true is passed on to
		// adapters through GetHostInfo.
		return new FragmentAuftrag
		{
			Arguments = new Bundle(),
			IsDetailFragment = true
		};
	}

	public override void OnCreate(Bundle savedInstanceState)
	{
		base.OnCreate(savedInstanceState);
		HasOptionsMenu = true;
		dm = Ctrl.Dm.DmObjekt;
	}

	public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
	{
		base.OnCreateView(inflater, container, savedInstanceState);
		View view = inflater.Inflate(Resource.Layout.ActFrameAuftrag, container, attachToRoot: false);
		tvNetto = view.FindViewById<TextView>(Resource.Id.txNetto);
		tvBrutto = view.FindViewById<TextView>(Resource.Id.txBrutto);
		RefreshSummen();
		return view;
	}

	public override void OnResume()
	{
		base.OnResume();
		RefreshSummen();
	}

	private void RefreshSummen()
	{
		// Both text views exist only after OnCreateView has looked them up, so earlier calls do
		// nothing.
		if (tvNetto == null || tvBrutto == null)
		{
			return;
		}

		if (Ctrl.DevInfo.Config.AndroidSettings.NurLieferscheine && !Ctrl.DevInfo.Config.AndroidSettings.ShowPreise)
		{
			tvNetto.Text = "";
			tvBrutto.Text = "";
		}
		else
		{
			// The :c format renders the value as currency in the current culture, and a null price
			// table interpolates to an empty string.
			tvNetto.Text = $"{Ctrl?.Dm.DmObjekt.DtPreise?.Netto:c}";
			tvBrutto.Text = $"{Ctrl?.Dm.DmObjekt.DtPreise?.Brutto:c}";
		}
	}

	protected override bool DoOnNext(int subTyp)
	{
		// Returning true marks the menu item as handled whatever HandleAction does.
		Ctrl.HandleAction(UnitTypeDefs.VIEW_PREISE, 1);
		return true;
	}
}
