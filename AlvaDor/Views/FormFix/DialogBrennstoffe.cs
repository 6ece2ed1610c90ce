/*
 * Lets the user pick fuels for the record being edited and writes the choice back into it as a
 * string of semicolon-terminated codes. OnCreateView reads the current value from Frei1 or Frei2
 * of the edit record, chosen by the host activity's selected tab, and ticks the matching
 * checkboxes. OnDismiss then calls SaveInput, which rebuilds the string from the checkboxes and
 * stores it in the same field. OnStart sizes the dialog window once it is shown. The activity and
 * record fetched in OnCreateView are kept in fields so that SaveInput can write back to them.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AlvaDor.Views.Activities;
using BraneRa;
using ValreVio;
using QuaneNo.Records;

namespace AlvaDor.Views.FormFix
{
    public class DialogBrennstoffe : DialogFragment
    {
        /// <summary>
        /// Host activity and its edit record, captured in OnCreateView; SaveInput writes nothing
        /// while either of them is null.
        /// </summary>
        private StandardActivity detailsActivity;
        private RecordFeuer feuer;
        private View view;

        public static DialogBrennstoffe NewInstance(Bundle bundle)
        {
            DialogBrennstoffe fragment = new DialogBrennstoffe { Arguments = bundle };
            return fragment;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            try
            {
                // Inflate the layout and show it in the dialog box
                view = inflater.Inflate(Resource.Layout.DialogBrennstoff, container, false);
                if (view == null)
                {
                    return null;
                }

                detailsActivity = (StandardActivity)Activity;
                if (detailsActivity == null)
                {
                    return view;
                }

                feuer = detailsActivity.Dm.GetEditRecord();

                // Only tabs 1 and 2 map to a field; on any other tab the string stays empty, no
                // box is ticked from stored data, and SaveInput later stores nothing.
                string brennstoff = "";
                if (detailsActivity.SelectedTabIndex == 1)
                    brennstoff = feuer?.Frei1;
                else if (detailsActivity.SelectedTabIndex == 2)
                    brennstoff = feuer?.Frei2;
                Dialog?.SetTitle("Brennstoffauswahl:");

                var txtSonst = view.FindViewById<EditText>(Resource.Id.edSonst);
                CheckBox cbSonst = view.FindViewById<CheckBox>(Resource.Id.sonstiger_brennstoff_checkbox);
                // The free-text field is editable only while the box for other fuels is ticked.
                cbSonst.Click += (o, e) =>
                {
                    txtSonst.Enabled = ((CheckBox)o).Checked;
                };

                if (!string.IsNullOrEmpty(brennstoff))
                {
                    view.FindViewById<CheckBox>(Resource.Id.pellets_checkbox).Checked = brennstoff.Contains("PL;");
                    view.FindViewById<CheckBox>(Resource.Id.heizoel_leicht_checkbox).Checked = brennstoff.Contains("HL;");
                    view.FindViewById<CheckBox>(Resource.Id.hackgut_checkbox).Checked = brennstoff.Contains("HS;");
                    view.FindViewById<CheckBox>(Resource.Id.heizoel_extra_leicht_checkbox).Checked = brennstoff.Contains("OH;");
                    view.FindViewById<CheckBox>(Resource.Id.stueckholz_checkbox).Checked = brennstoff.Contains("SH;");
                    view.FindViewById<CheckBox>(Resource.Id.heizoel_extra_leicht_schwefelfrei_checkbox).Checked = brennstoff.Contains("OS;");
                    view.FindViewById<CheckBox>(Resource.Id.kohle_koks_briketts_checkbox).Checked = brennstoff.Contains("KK;");
                    view.FindViewById<CheckBox>(Resource.Id.erdgas_checkbox).Checked = brennstoff.Contains("EG;");
                    view.FindViewById<CheckBox>(Resource.Id.fluessiggas_checkbox).Checked = brennstoff.Contains("FL;");

                    // SaveInput always appends "SO;" last, followed by the free text, so
                    // everything after the marker is the text: for "PL;EG;SO;Holz" the index is 6
                    // and Substring(9) yields "Holz".
                    int index = brennstoff.IndexOf("SO;", StringComparison.Ordinal);
                    txtSonst.Enabled = index >= 0;
                    cbSonst.Checked = txtSonst.Enabled;
                    if (txtSonst.Enabled)
                    {
                        txtSonst.Text = brennstoff.Substring(index + 3).Trim();
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the error is collected and the view is returned as it is; the close
                // button below is wired only when setup completed.
                SingletonProvider<ErrorCollector>.Instance.Add(ex);
                return view;
            }

            view.FindViewById<Button>(Resource.Id.CloseButton).Click += delegate
            {
                // Close the dialog box
                Dismiss();
            };

            return view;
        }

        /// <summary>
        /// Rebuilds the code string in fixed checkbox order, so ticking pellets, natural gas and
        /// other with text " Holz " yields "PL;EG;SO;Holz"; with no boxes ticked the result is an
        /// empty string, which still overwrites the field.
        /// </summary>
        private void SaveInput()
        {
            string brennstoff = "";

            if (view.FindViewById<CheckBox>(Resource.Id.pellets_checkbox).Checked)
                brennstoff += "PL;";

            if (view.FindViewById<CheckBox>(Resource.Id.heizoel_leicht_checkbox).Checked)
                brennstoff += "HL;";

            if (view.FindViewById<CheckBox>(Resource.Id.hackgut_checkbox).Checked)
                brennstoff += "HS;";

            if (view.FindViewById<CheckBox>(Resource.Id.heizoel_extra_leicht_checkbox).Checked)
                brennstoff += "OH;";

            if (view.FindViewById<CheckBox>(Resource.Id.stueckholz_checkbox).Checked)
                brennstoff += "SH;";

            if (view.FindViewById<CheckBox>(Resource.Id.heizoel_extra_leicht_schwefelfrei_checkbox).Checked)
                brennstoff += "OS;";

            if (view.FindViewById<CheckBox>(Resource.Id.kohle_koks_briketts_checkbox).Checked)
                brennstoff += "KK;";

            if (view.FindViewById<CheckBox>(Resource.Id.erdgas_checkbox).Checked)
                brennstoff += "EG;";

            if (view.FindViewById<CheckBox>(Resource.Id.fluessiggas_checkbox).Checked)
                brennstoff += "FL;";

            // The free text is trimmed and appended directly after the marker with no closing
            // semicolon, which keeps it last in the string.
            if (view.FindViewById<CheckBox>(Resource.Id.sonstiger_brennstoff_checkbox).Checked)
                brennstoff += "SO;" + view.FindViewById<EditText>(Resource.Id.edSonst).Text?.Trim();

            if (detailsActivity == null || feuer == null)
                return;

            if (detailsActivity.SelectedTabIndex == 1)
                feuer.Frei1 = brennstoff;
            else if (detailsActivity.SelectedTabIndex == 2)
                feuer.Frei2 = brennstoff;
        }

        public override void OnStart()
        {
            base.OnStart();
            try
            {
                var metrics = Resources.DisplayMetrics;
                if (metrics == null) return;

                // Tablets get a fixed 1800 by 1100 pixel window; other devices get 4/5 of the
                // screen width and 98% of its height in whole pixels, so 1080x2340 gives 864x2293.
                if (detailsActivity.IsTablet)
                    Dialog?.Window?.SetLayout(1800, 1100);
                else
                    Dialog?.Window?.SetLayout(metrics.WidthPixels * 4 / 5, metrics.HeightPixels * 98 / 100);
            }
            catch (Exception ex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(ex);
            }
        }

        public override void OnDismiss(IDialogInterface dialog)
        {
            // Saving runs on every dismissal, including the close button, before the base class
            // tears the dialog down.
            SaveInput();
            base.OnDismiss(dialog);
        }
    }
}
