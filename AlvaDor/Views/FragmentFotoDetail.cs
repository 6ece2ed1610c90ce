/*
 * Shows the edited finding record of the object data module as a read-only detail view with its
 * picture. Texts come straight from the record, and dates are formatted as day.month.year with
 * hours and minutes. The picture is loaded scaled down from its file, or replaced by a placeholder
 * when the file is absent. Any failure is recorded in the ErrorCollector and yields no view.
 */
using System;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using QuaneNo.Records;
using MeldaVex.PlattformExtensions;
using BraneRa;

namespace AlvaDor.Views
{
    public class FragmentFotoDetail : FragmentBase
    {
        public static FragmentFotoDetail NewInstance()
        {
            var frag = new FragmentFotoDetail { Arguments = new Bundle() };
            return frag;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // With no container to attach to, no view is inflated.
            if (container == null)
                return null;
            try
            {
                View fragView = inflater.Inflate(Resource.Layout.ActFotoDetail, container, false);
                var src = Ctrl.Dm.DmObjekt.DtBefund.GetEditRecord();

                fragView.FindViewById<TextView>(Resource.Id.txBfName).Text = src.Name;
                fragView.FindViewById<TextView>(Resource.Id.txBfArt).Text = src.Art;
                // Null dates show as empty text rather than a formatted default DateTime.
                fragView.FindViewById<TextView>(Resource.Id.txBfDatum).Text = src.Datum == null ? "" : src.Datum.GetValueOrDefault().ToString("dd.MM.yyyy HH:mm");
                fragView.FindViewById<TextView>(Resource.Id.txBfLetzteAenderung).Text = src.Letzteaenderung == null ? "" : src.Letzteaenderung.GetValueOrDefault().ToString("dd.MM.yyyy HH:mm");
                fragView.FindViewById<TextView>(Resource.Id.txBfNr).Text = src.Nr.ToString();
                var imgView = fragView.FindViewById<ImageView>(Resource.Id.imgView);
                // The image view is optional in the layout; when present it gets either the
                // decoded file fitted to the view or the nofile drawable centered unscaled.
                if (imgView != null)
                {
	                if (src.DateiVorhanden)
	                {
		                using (Bitmap imgBmp = BitmapHelpers.LoadAndResizeBitmap(src.File.FullName, 4))
		                {
			                imgView.SetScaleType(ImageView.ScaleType.FitCenter);
			                imgView.SetImageBitmap(imgBmp);
		                }
	                }
	                else
	                {
		                imgView.SetScaleType(ImageView.ScaleType.Center);
		                imgView.SetImageResource(Resource.Drawable.nofile);
	                }
                }
                return fragView;
            }
            catch (Exception ex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(ex);
                return null;
            }
        }
    }
}
