/*
 * Shows a picture form field in an ImageView with an edit button under it. The button starts an
 * activity through the hosting FrmPreserveActivity's controller, and the returned intent is shown
 * by DoOnResult. An image can also arrive through Value as a Stream or byte array, which DrawImage
 * decodes and shows at double size. Either path hides the edit button row once an image is
 * displayed. Reading Value compresses the kept source bitmap, or the displayed bitmap if none is
 * kept, into bytes.
 */
using System;
using System.IO;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AlvaDor.Views.Formular;
using BraneRa;
using PDF.Parser.Frm.Formfields;
using Orientation = Android.Widget.Orientation;
using PDF.Parser.Interfaces;
using MeldaVex.PlattformExtensions;
using Toast = Android.Widget.Toast;

namespace AlvaDor.Views.ParserControls
{
    public class FrmImage : FrmBaseControl, IParserImageControl
    {
        #region private fields

        private readonly LinearLayout editButtonLl;
        private readonly ImageView imageView;
        /// <summary>
        /// The decoded, unscaled bitmap from DrawImage; DoOnResult nulls it, so Value then falls
        /// back to the drawable.
        /// </summary>
        private Bitmap sourceBitmap;

        #endregion private fields

        #region constructors

        public FrmImage(PictureFormField field, IParserContainerControl container, Android.App.Activity act)
            : base(field, container, act, true)
        {
            imageView = new ImageView(act);
            SpecialControl = imageView;
            imageView.SetAdjustViewBounds(true);
            SpecialControl.LayoutParameters = new LinearLayout.LayoutParams(-2, -2);
            ParentLayout.AddView(SpecialControl);

            editButtonLl = new LinearLayout(Act)
            {
                Orientation = Orientation.Horizontal,
                LayoutParameters = new LinearLayout.LayoutParams(-2, -2)
            };

            ImageButton editButton = new ImageButton(Act);

            editButton.SetBackgroundResource(Resource.Drawable.Edit);

            editButton.LayoutParameters = new LinearLayout.LayoutParams(-2, -2)
            {
                Gravity = GravityFlags.Right | GravityFlags.CenterVertical,
                LeftMargin = 30
            };
            // The casts require Act to be a FrmPreserveActivity; the shared holder gets this
            // control and Act before StartForResult so the result can find its listener.
            editButton.Click += delegate
            {
                ((FrmPreserveActivity)Act).RunOnUiThread(
                    delegate
                    {
                        try
                        {
                            SingletonProvider<MeldaVex.DBConnection.GlobalContentHolder>.Instance.ResultListener =
                                this;
                            SingletonProvider<MeldaVex.DBConnection.GlobalContentHolder>.Instance.CallingView = Act;
                            ((FrmPreserveActivity)Act).Ctrl.StartForResult(
                                (FrmPreserveActivity)Act,
                                (FrmPreserveActivity)Act,
                                406,
                                906,
                                null,
                                null);
                        }
                        catch (Exception ex)
                        {
                            SingletonProvider<ErrorCollector>.Instance.Add(ex);
                        }
                    });
            };
            editButtonLl.AddView(editButton);
            ParentLayout.AddView(editButtonLl);
            editButtonLl.Visibility = ViewStates.Visible;
        }

        #endregion constructors

        #region properties

        public override FieldType FieldType => FieldType.Picture;
        public override object Value
        {
            get
            {
                try
                {
                    // Prefers the undoubled source bitmap over the displayed one; the result is
                    // null when neither exists.
                    using (MemoryStream memory = (sourceBitmap ?? (imageView.Drawable as BitmapDrawable)?.Bitmap)?.CompressBitmap())
                    {
                        return memory?.ToArray();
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
                    // Values that are neither a Stream nor a byte array are ignored.
                    if (value is Stream inputStream)
                        DrawImage(inputStream);
                    else if (value is byte[] inputBuffer)
                    {
                        MemoryStream memory = new MemoryStream(inputBuffer);
                        DrawImage(memory);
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

        public void DrawImage(Stream imageStream)
        {
            // Rewinds first so a stream that was just written decodes from its start; the stream
            // must support seeking.
            imageStream.Seek(0, SeekOrigin.Begin);
            Bitmap scaleixbitmap = BitmapFactory.DecodeStream(imageStream);
            // Doubles both sides without filtering: 100x50 becomes 200x100.
            Bitmap newbitmap = Bitmap.CreateScaledBitmap(scaleixbitmap, scaleixbitmap.Width * 2, scaleixbitmap.Height * 2, false);

            // Centers without scaling when the doubled bitmap fits the parent's current size, for
            // example 200x100 in a 400x300 parent; otherwise bounds are adjusted.
            if (newbitmap.Width <= ParentLayout.Width && newbitmap.Height <= ParentLayout.Height)
                imageView.SetScaleType(ImageView.ScaleType.Center);
            else
                imageView.SetAdjustViewBounds(true);

            imageView.SetImageBitmap(newbitmap);
            // Keeps the undoubled bitmap, so Value returns the decoded size and not the displayed
            // one.
            sourceBitmap = scaleixbitmap;
            editButtonLl.Visibility = ViewStates.Gone;

            SpecialControl.LayoutParameters = new LinearLayout.LayoutParams(-2, -2);

            imageView.RequestLayout();
        }

        /// <summary>
        /// Shows the image at the result intent's URI and clears sourceBitmap, so Value compresses
        /// this drawable.
        /// </summary>
        public void DoOnResult(Intent data)
        {
            try
            {
                imageView.SetImageURI(data.Data);
                sourceBitmap = null;

                // Uses the drawable's intrinsic size for the same fit check that DrawImage makes.
                if (imageView.Drawable.IntrinsicWidth <= ParentLayout.Width && imageView.Drawable.IntrinsicHeight <= ParentLayout.Height)
                    imageView.SetScaleType(ImageView.ScaleType.Center);
                else
                    imageView.SetAdjustViewBounds(true);

                editButtonLl.Visibility = ViewStates.Gone;

                SpecialControl.LayoutParameters = new LinearLayout.LayoutParams(-2, -2);

                imageView.RequestLayout();
            }
            catch (Exception ex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(ex);
            }
        }

        #endregion public methods
    }
}
