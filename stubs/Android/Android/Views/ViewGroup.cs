// Stand-in for the Android platform (Android.Views.ViewGroup): no Android runs here; a view that holds views.
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.Content;
using Android.Util;

namespace Android.Views
{
    public abstract partial class ViewGroup : View
    {
        readonly List<View> children = new List<View>();

        protected ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        internal IReadOnlyList<View> Children => children;

        public void AddView(View child) => AddView(child, child.LayoutParameters ?? GenerateDefaultLayoutParams());

        public void AddView(View child, LayoutParams @params)
        {
            // This throws InvalidOperationException, where Android throws
            // Java.Lang.IllegalStateException for a child that already has a parent.
            if (child.ParentGroup != null) throw new InvalidOperationException("The specified child already has a parent.");
            // The parameters are kept as given; Android first converts parameters that fail
            // CheckLayoutParams through GenerateLayoutParams.
            child.LayoutParameters = @params;
            child.ParentGroup = this;
            children.Add(child);
            OnViewAdded(child);
        }

        public void RemoveView(View view)
        {
            if (children.Remove(view)) view.ParentGroup = null;
        }

        public void RemoveAllViews()
        {
            foreach (var child in children) child.ParentGroup = null;
            children.Clear();
        }

        // the layout parameters of a child inflated with these attributes
        public virtual LayoutParams GenerateLayoutParams(IAttributeSet attrs) =>
            new LayoutParams(LayoutParams.Dimension(attrs, "layout_width"), LayoutParams.Dimension(attrs, "layout_height"));

        protected virtual LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

        internal override View FindViewTraversal(int id)
        {
            if (Id == id) return this;
            foreach (var child in children)
            {
                var found = child.FindViewTraversal(id);
                if (found != null) return found;
            }
            return null;
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }

            public int Height { get; set; }

            // a size as a layout gives it: match_parent, fill_parent, wrap_content, or a number of dp, dip, sp or px
            // (one pixel to the dp: this screen is mdpi)
            internal static int Dimension(IAttributeSet attrs, string attribute)
            {
                string value = XmlAttributeSet.Android(attrs, attribute)
                    ?? throw new InvalidOperationException($"You must supply a {attribute} attribute.");
                switch (value)
                {
                    case "match_parent":
                    case "fill_parent":
                        return MatchParent;
                    case "wrap_content":
                        return WrapContent;
                }
                string number = value.TrimEnd('d', 'i', 'p', 's', 'x');
                // The size is truncated, so "1.5dp" gives 1, where Android rounds it to 2. Units
                // pt, in and mm fail here but are accepted by Android.
                return float.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out float size) ? (int)size : throw new InvalidOperationException($"{attribute}=\"{value}\" is no size");
            }
        }
    }
}
