/*
 * Renders CheckedFileInfo items as rows of a file list. Each row shows the name, plus size and
 * date for files, a checkbox and an icon indented by nesting level, over a vertical gradient
 * background. Taps on the checkbox or the icon go to OnClick, which reads the item back from the
 * tapped view's Tag and raises the base class's row-click event with a type code. RefreshSelection
 * and After only raise the base selection-changed event.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using BriteDor;
using LorleVel;
using MeldaVex.PlattformExtensions;
using Resource = AlvaDor.Resource;
using View = Android.Views.View;

namespace AlvaDor.Views
{
    public class AdpFileManager : AdpBase<CheckedFileInfo>
    {
        #region Konstruktor mit Initialisierung

        public AdpFileManager(AdapterHostInfo hostInfo, IList<CheckedFileInfo> list, bool enableEmptyItem = false) : base(hostInfo, list, enableEmptyItem)
        {
        }

        #endregion


        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            CheckedFileInfo file = Items[position];

            View view = convertView;
            int type = GetItemViewType(position);
            // The view's Tag holds its view type, so a recycled view is reused only when that type
            // matches; otherwise a new row layout is inflated.
            if (view == null || (int)view.Tag != type)
            {
                view = Context.LayoutInflater?.Inflate(Resource.Layout.AdpFileManager, null);
                view.Tag = type;
            }

            TextView txfmName = view.FindViewById<TextView>(Resource.Id.txfmName);
            txfmName.Text = file.FileInfo.Name;

            CheckBox ckFileManager = view.FindViewById<CheckBox>(Resource.Id.ckFileManager);
            ckFileManager.Checked = file.Checked;
            // The checkbox and the icon both carry the item as a Java object, so OnClick can
            // recover it without knowing the row position.
            ckFileManager.Tag = file.ToJavaObject();
            ckFileManager.SetOnClickListener(this);

            TextView txfmGroesse = view.FindViewById<TextView>(Resource.Id.txfmGroesse);
            // Folders get empty size and date text, which also clears values left over in a
            // recycled row.
            txfmGroesse.Text = file.IsFile ? FileSizeFormatter.FormatSize(file.FileSize) : "";

            TextView txfmDatum = view.FindViewById<TextView>(Resource.Id.txfmDatum);
            // The last access time is shown as two-digit day and month and a four-digit year,
            // separated by dots.
            txfmDatum.Text = file.IsFile ? file.FileInfo.LastAccessTime.ToString("dd.MM.yyyy") : "";

            ImageView ivFileIcon = view.FindViewById<ImageView>(Resource.Id.ivFileIcon);
            ivFileIcon.Tag = file.ToJavaObject();
            ivFileIcon.SetOnClickListener(this);
            RelativeLayout.LayoutParams LayoutP = new RelativeLayout.LayoutParams(WindowManagerLayoutParams.WrapContent, WindowManagerLayoutParams.WrapContent);
            // Each nesting level shifts the icon 30 pixels right; for example, Level 2 gives a
            // left margin of 60.
            LayoutP.LeftMargin = file.Level * 30;
            ivFileIcon.LayoutParameters = LayoutP;
            SetFileIcon(ivFileIcon, file);

            RelativeLayout loBackground = view.FindViewById<RelativeLayout>(Resource.Id.loBackground);
            if (loBackground != null)
            {
                SetBackground(loBackground,
                   new Android.Graphics.Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.adapterStartColor)),
                   new Android.Graphics.Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.adapterEndColor)),
                   TypGradient.Vertical);
            }

            return view;
        }

        public override void OnClick(View v)
        {
            // Type 1 marks a checkbox tap; any other view using this listener, here the icon,
            // gives type 2.
            int typ = v.Id == Resource.Id.ckFileManager ? 1 : 2;
            CheckedFileInfo cf = v.Tag.ToNetObject<CheckedFileInfo>();

            InvokeClickRowItem(this, new GetRowItemEventArgs(typ, cf));
        }

        /// <summary>
        /// Returns true only when a recognised extension picks a specific icon; unknown extensions
        /// and the folder branch return false.
        /// </summary>
        private static bool SetFileIcon(ImageView iv, CheckedFileInfo file)
        {
            string strExtension = file.FileInfo.Extension;
            if (string.IsNullOrEmpty(strExtension))
            {
                // When FileInfo.Extension is empty, the code looks for a dot in the name itself.
                // For example, "data." has its last dot at index 4 and a length of 5, so the
                // extension becomes "." and the file gets the unknown-file icon.
                if ((file.FileInfo?.Name.Length > file.FileInfo?.Name?.LastIndexOf(".")) && (file.FileInfo?.Name?.LastIndexOf(".") >= 0))
                {
                    strExtension = file?.FileInfo?.Name?.Substring(file.FileInfo.Name.LastIndexOf(".", StringComparison.Ordinal));
                }
            }

            if (!string.IsNullOrEmpty(strExtension))
            {
                // Upper-casing makes the checks below ignore case, so ".Jpg" matches ".JPG".
                strExtension = strExtension.ToUpper().Trim();
                if (strExtension.Equals(".FRM"))
                {
                    iv.SetImageResource(Resource.Drawable.frmvorlage);
                    return true;
                }

                if (strExtension.Equals(".TXT") || strExtension.Equals(".INI") || strExtension.Equals(".XML"))
                {
                    iv.SetImageResource(Resource.Drawable.Notes);
                    return true;
                }

                if (strExtension.Equals(".PDF"))
                {
                    iv.SetImageResource(Resource.Drawable.pdf);
                    return true;
                }

                if (strExtension.Equals(".JPG") || strExtension.Equals(".JPEG") || strExtension.Equals(".PNG") || strExtension.Equals(".BMP"))
                {
                    iv.SetImageResource(Resource.Drawable.Foto);
                    return true;
                }

                // StartsWith catches every extension beginning with ".DOC", such as ".DOCX".
                if (strExtension.StartsWith(".DOC"))
                {
                    iv.SetImageResource(Resource.Drawable.wordfile);
                    return true;
                }

                iv.SetImageResource(Resource.Drawable.unknownfile);
                return false;
            }

            // Any item whose name yields no extension ends up here. An empty folder icon takes
            // precedence, then open or closed depending on DirectoryOpen.
            iv.SetImageResource(
                file.IsEmpty 
               ? Resource.Drawable.FolderEmpty 
               : file.DirectoryOpen 
               ? Resource.Drawable.FolderOpen 
               : Resource.Drawable.Folder);

            return false;
        }

        public void RefreshSelection()
        {
            InvokeSelectionChanged();
        }

        /// <summary>
        /// The parameter is ignored; this only triggers a selection refresh.
        /// </summary>
        public void After(object param)
        {
            RefreshSelection();
        }
    }
}
