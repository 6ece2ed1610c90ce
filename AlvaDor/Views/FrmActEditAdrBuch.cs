/*
 * Extends the person editor with address book fields: a category spinner, a designation text and
 * three role flags kept as bits of Verwendung. LoadFormFields runs the base setup and then fills
 * these controls from the model's EAdressbuch. StoreFields lets the base store its own fields
 * first and then writes these values back to the same record.
 */
using System.Linq;
using Android.App;
using Android.OS;
using Android.Widget;
using PDF.ViewModel;
using static LorleVel.UnitTypeDefs;
using ValreVio;
using MeldaVex.PlattformExtensions;

namespace AlvaDor.Views;

[Activity(Label = "Adressdaten bearbeiten", Icon = "@drawable/icon")]
public class FrmActEditAdrBuch : FrmActEditPerson
{
	private Spinner tvKategorie;

	protected VmAdressbuch FrmModelAdrBuch => FrmModel as VmAdressbuch;

	public override int GetViewId()
	{
		return 10017;
	}

	protected override void LoadContentView()
	{
		SetContentView(Resource.Layout.ActEditAdrBuch);
	}

	protected override void LoadFormFields()
	{
		base.LoadFormFields();
		tvKategorie = FindViewById<Spinner>(Resource.Id.tvKategorie);
		// The spinner entries are the Wert strings of the categories in list order, and
		// SetByString later selects the entry that matches Eintragstyp.
		ArrayAdapter<string> adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerDropDownItem, FrmModelAdrBuch.Adressbuchkategorien.Select(p => p.Wert).ToArray());
		tvKategorie.Adapter = adapter;
		if (FrmModelAdrBuch.Person is not EAdressbuch eAdressbuch)
		{
			return;
		}

		tvKategorie.SetByString(eAdressbuch.Eintragstyp);
		FindViewById<EditText>(Resource.Id.tvKennung).Text = eAdressbuch.Bezeichnung;
		// Verwendung is a bit set in which 4 maps to cbInstallateur, 8 to cbFanghersteller and 2
		// to cbPruefer.
		FindViewById<CheckBox>(Resource.Id.cbInstallateur).Checked = (eAdressbuch.Verwendung & 4) == 4;
		FindViewById<CheckBox>(Resource.Id.cbFanghersteller).Checked = (eAdressbuch.Verwendung & 8) == 8;
		FindViewById<CheckBox>(Resource.Id.cbPruefer).Checked = (eAdressbuch.Verwendung & 2) == 2;
	}

	protected override void StoreFields()
	{
		base.StoreFields();
		if (FrmModelAdrBuch.Person is EAdressbuch eAdressbuch)
		{
			// When nothing is selected, null is stored.
			eAdressbuch.Eintragstyp = tvKategorie.SelectedItem?.ToString();
			eAdressbuch.Bezeichnung = FindViewById<EditText>(Resource.Id.tvKennung).Text;
			// Each step clears one bit and sets it again from its checkbox, leaving all other bits
			// as they were. For example, Verwendung 13 (8+4+1) with cbInstallateur unchecked gives
			// 13 & ~4 = 9.
			eAdressbuch.Verwendung = ((eAdressbuch.Verwendung & ~4) | (FindViewById<CheckBox>(Resource.Id.cbInstallateur).Checked ? 4 : 0));
			eAdressbuch.Verwendung = ((eAdressbuch.Verwendung & ~8) | (FindViewById<CheckBox>(Resource.Id.cbFanghersteller).Checked ? 8 : 0));
			eAdressbuch.Verwendung = ((eAdressbuch.Verwendung & ~2) | (FindViewById<CheckBox>(Resource.Id.cbPruefer).Checked ? 2 : 0));
		}
	}

}
