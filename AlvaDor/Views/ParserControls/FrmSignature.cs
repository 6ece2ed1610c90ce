/*
 * A form field for a signature that shows exactly one of two views: a drawing pad for a new
 * signature, or an image view holding a stored signature. Setting Value decodes the stored bitmap
 * through DrawImage, which hides the pad. The clear button empties both views and brings the pad
 * back. Reading Value takes the pad strokes if there are any, otherwise the shown bitmap, and
 * compresses it to a byte array. After each change of what is shown, SetMandatory runs again, and
 * any failure while reading or writing is passed to ErrorCollector.
 */
using System;
using System.IO;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using BraneRa;
using MeldaVex.PlattformExtensions;
using PDF.Parser.Frm.Formfields;
using PDF.Parser.Interfaces;
using SignaturePad;

namespace AlvaDor.Views.ParserControls
{
    /// <summary>
    /// Unterschriftsfeld eines Formulars (PictureFormField mit Signature): auf dem Feld wird unterschrieben; eine schon
    /// gespeicherte Unterschrift wird als Bild gezeigt, bis sie gelöscht wird. Der Wert ist das Bild als PNG.
    /// </summary>
    public class FrmSignature : FrmBaseControl, IParserImageControl
    {
        #region private fields

        /// <summary>
        /// Takes a new signature; it is visible whenever no stored image is shown.
        /// </summary>
        private readonly SignaturePadView signaturePad;
        /// <summary>
        /// Holds a stored signature. It starts as Gone, so a field without a value shows the pad.
        /// </summary>
        private readonly ImageView imageView;

        #endregion private fields

        #region constructors

        public FrmSignature(PictureFormField field, IParserContainerControl container, Activity act)
            : base(field, container, act, true)
        {
            // The pad has a fixed height of 300 pixels and fills the width, with black strokes on
            // white.
            signaturePad = new SignaturePadView(act)
            {
                StrokeColor = Color.Black,
                BackgroundColor = Color.White,
                LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, 300)
            };
            signaturePad.Caption.Text = "Unterschrift";
            imageView = new ImageView(act)
            {
                Visibility = ViewStates.Gone,
                LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent)
            };
            // Lets the image view resize itself to keep the bitmap's aspect ratio.
            imageView.SetAdjustViewBounds(true);

            var clearButton = new ImageButton(act)
            {
                LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent)
                {
                    Gravity = GravityFlags.Right | GravityFlags.CenterVertical
                }
            };
            clearButton.SetBackgroundResource(Resource.Drawable.Delete);
            clearButton.Click += delegate
            {
                // On a read-only field the button does nothing, so a stored signature stays in
                // place.
                if (ReadOnly)
                {
                    return;
                }
                // Emptying both the pad and the image makes HasValue false; the pad is then shown
                // again so a new signature can be drawn.
                signaturePad.Clear();
                imageView.SetImageBitmap(null);
                imageView.Visibility = ViewStates.Gone;
                signaturePad.Visibility = ViewStates.Visible;
                SetMandatory(this, EventArgs.Empty);
            };

            SpecialControl = signaturePad;
            ParentLayout.AddView(signaturePad);
            ParentLayout.AddView(imageView);
            ParentLayout.AddView(clearButton);
            ReadOnly = field.ReadOnly;
        }

        #endregion constructors

        #region properties

        public override FieldType FieldType => FieldType.Picture;

        /// <summary>
        /// True when the pad has strokes or the image view holds a BitmapDrawable with a bitmap; a
        /// null Drawable fails the pattern and counts as empty.
        /// </summary>
        public override bool HasValue => !signaturePad.IsBlank || imageView.Drawable is BitmapDrawable { Bitmap: not null };

        public override object Value
        {
            get
            {
                try
                {
                    // Strokes on the pad take precedence over the stored image. DrawImage clears
                    // the pad and the clear button removes the image, so normally only one of the
                    // two holds data.
                    Bitmap bitmap = !signaturePad.IsBlank
                        ? signaturePad.GetImage(1f, true)
                        : (imageView.Drawable as BitmapDrawable)?.Bitmap;
                    if (bitmap == null)
                    {
                        return null;
                    }
                    // The stream is disposed once ToArray has copied its bytes into the returned
                    // array.
                    using (MemoryStream memory = bitmap.CompressBitmap())
                    {
                        return memory.ToArray();
                    }
                }
                catch (Exception ex)
                {
                    SingletonProvider<ErrorCollector>.Instance.Add(ex);
                    return null;
                }
            }
            set
            {
                try
                {
                    // A stream is used as given. A byte array is used only when it is non-empty;
                    // null, an empty array or any other type leaves the display unchanged.
                    if (value is Stream inputStream)
                    {
                        DrawImage(inputStream);
                    }
                    else if (value is byte[] inputBuffer && inputBuffer.Length > 0)
                    {
                        // The array is wrapped in a stream so that DrawImage can rewind and decode
                        // it.
                        DrawImage(new MemoryStream(inputBuffer));
                    }
                }
                catch (Exception ex)
                {
                    SingletonProvider<ErrorCollector>.Instance.Add(ex);
                }
            }
        }

        #endregion properties

        #region public methods

        /// <summary>zeigt die gespeicherte Unterschrift statt des leeren Feldes</summary>
        public void DrawImage(Stream imageStream)
        {
            // Rewinds so that a stream already read to its end decodes from the start; the stream
            // has to be seekable.
            imageStream.Seek(0, SeekOrigin.Begin);
            Bitmap bitmap = BitmapFactory.DecodeStream(imageStream);
            // Data that cannot be decoded leaves the current display as it was.
            if (bitmap == null)
            {
                return;
            }
            // Clears the pad so that Value and HasValue cannot pick up old strokes in place of the
            // stored image.
            signaturePad.Clear();
            imageView.SetImageBitmap(bitmap);
            imageView.Visibility = ViewStates.Visible;
            signaturePad.Visibility = ViewStates.Gone;
            SetMandatory(this, EventArgs.Empty);
        }

        #endregion public methods
    }
}
