/*
 * Builds a collapsible group container for a parsed form that wraps the inherited child layout.
 * Unless the field is in mini mode, the group puts a clickable title bar above that layout.
 * Clicking the title bar hides or shows the child layout and passes the collapsed state down to
 * every sub-control. Read-only and mandatory state recolour the title bar or label and are
 * likewise pushed to the children. The constructor assigns SpecialControl before setting Visible
 * and ReadOnly, because both setters do nothing while SpecialControl is null.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using PDF.Parser.Frm.Formfields;
using Orientation = Android.Widget.Orientation;
using PDF.Parser.Interfaces;

namespace AlvaDor.Views.ParserControls
{
    public class FrmAndroidGroup : FrmAndroidTab, IParserGroupControl
    {
        /// <summary>
        /// The base receives cff.Mini as its label flag. A mini group therefore gets the base label
        /// and no title bar, while a full group uses the title bar from AddTitleLine instead.
        /// </summary>
        public FrmAndroidGroup(ContainerFormField cff, IParserContainerControl container, Context ct)
            : base(cff, container, ct, cff.Mini)
        {
            // This vertical wrapper holds the title bar first and ParentLayout second. Collapsing
            // hides only ParentLayout, so the title stays visible and clickable.
            var collapsableLayout = new LinearLayout(ct)
            {
                Orientation = Orientation.Vertical,
            };

            if (!cff.Mini)
            {
                AddTitleLine(cff, ct, collapsableLayout);
            }

            collapsableLayout.AddView(ParentLayout);
            // This replaces the ParentLayout that the base constructor stored. Visible and
            // ReadOnly therefore act on the whole group, title bar included, while Collapsed acts
            // only on the children.
            SpecialControl = collapsableLayout;
            Visible = cff.Visible;
            ReadOnly = cff.ReadOnly;
            FieldWidth = cff.FieldWidth;
        }

        /// <summary>
        /// Backing field for Collapsed. It stays unchanged when the setter returns early because
        /// Control is null.
        /// </summary>
        private bool collapsed;

        public override string VisibleText
        {
            get
            {
                return grptitle?.Text;
            }
        }

        public override FieldType FieldType
        {
            get
            {
                return FieldType.Group;
            }
        }

        public override object Control
        {
            get
            {
                return ParentLayout;
            }
        }

        public override bool Collapsed
        {
            get { return collapsed; }
            set
            {
                // Control is ParentLayout, so a group with no layout ignores the change and keeps
                // its old collapsed flag.
                if (Control == null)
                {
                    return;
                }

                collapsed = value;
                var parentLayout = Control as LinearLayout;
                if (parentLayout != null)
                {
                    parentLayout.Visibility = value ? ViewStates.Gone : ViewStates.Visible;
                }
                // The icon shows Plus while collapsed, meaning it can be expanded, and Minus while
                // expanded. In mini mode iv is null and this call is skipped.
                iv?.SetImageResource(value ? Resource.Drawable.Plus : Resource.Drawable.Minus);

                if (SubControls == null)
                {
                    return;
                }
                // Every direct child gets the same state, and a nested group passes it further
                // down through its own setter.
                foreach (var c in SubControls)
                {
                    c.Collapsed = value;
                }
            }
        }

        public override bool ReadOnly
        {
            get
            {
                // Read-only is derived from focusability rather than stored. It is therefore false
                // when SpecialControl is missing.
                return SpecialControl != null && !SpecialControl.Focusable;
            }
            set
            {
                if (SpecialControl == null)
                {
                    return;
                }

                if (value)
                {
                    SpecialControl.Enabled = false;
                    // Mini groups have no title bar and only a Label, so each branch recolours
                    // whichever of the two exists.
                    if (((ContainerFormField)VorlageField).Mini)
                    {
                        Label?.SetBackgroundResource(Resource.Drawable.shape_formulardisabledtitle);
                    }
                    else
                    {
                        titleLine.SetBackgroundColor(Color.ParseColor("#999999"));
                    }
                    SpecialControl.Focusable = false;
                }
                else
                {
                    SpecialControl.Enabled = true;
                    if (((ContainerFormField)VorlageField).Mini)
                    {
                        Label?.SetBackgroundResource(Resource.Drawable.shape_formulartitle);
                    }
                    else
                    {
                        titleLine.SetBackgroundColor(Color.ParseColor("#0198E1"));
                    }

                    SpecialControl.Focusable = true;
                }

                SubControls.ForEach((x) =>
                {
                    x.ReadOnly = value;
                });
            }
        }

        /// <summary>
        /// Applies the template's stored collapsed state and then recomputes the mandatory flag.
        /// Only sub-controls already added at this point receive the collapsed state.
        /// </summary>
        public override void DoAfterInit()
        {
            Collapsed = ((ContainerFormField)VorlageField).Collapsed;
            RefreshMandatory(RequiresValue);
        }

        #region Title Line

        private TextView grptitle;
        private ImageView iv;
        private LinearLayout titleLine;

        /// <summary>
        /// Creates the title bar from the label text and the expand icon, wires the click toggle,
        /// and adds the bar to the wrapper ahead of ParentLayout.
        /// </summary>
        private void AddTitleLine(ContainerFormField cff, Context ct, LinearLayout collapsableLayout)
        {
            titleLine = new LinearLayout(ct)
            {
                Orientation = Orientation.Horizontal,
                LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent)
            };
            Label = GetGroupTitle(ct, cff.Label);
            titleLine.SetBackgroundColor(Color.ParseColor("#0198E1"));
            titleLine.AddView(Label);

            iv = new ImageView(ct);

            // The right gravity and right margin of 20 keep the icon at the far end of the bar.
            // The title beside it takes the remaining width through its weight.
            iv.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent)
            {
                Gravity = GravityFlags.CenterVertical | GravityFlags.Right,
                RightMargin = 20
            };
            titleLine.AddView(iv);

            titleLine.Click += (sender, args) =>
            {
                try
                {
                    // This toggles the group. A visible child layout gets collapsed, and a hidden
                    // one gets expanded.
                    Collapsed = ParentLayout.Visibility == ViewStates.Visible;
                }
                catch (Exception ex)
                {
                    // An exception thrown during the toggle is handed to the shared error
                    // collector rather than escaping the click handler.
                    BraneRa.SingletonProvider<BraneRa.ErrorCollector>.Instance.Add(ex, BraneRa.DalnoNor.MessageStatus.Exception, null);
                }

            };

            collapsableLayout.AddView(titleLine);
            collapsableLayout.SetBackgroundResource(Resource.Drawable.shape_linearlayoutsmall);
        }


        #endregion

        #region Grp Stuff

        public override void AddSubControl(IParserControl view)
        {
            SubControls.Add(view);

        }

        /// <summary>
        /// Instead of notifying a tab colour changer as the base does, a group paints its own title
        /// text and title bar with the mandatory colour or the normal title colour. In mini mode
        /// both are null and nothing is painted.
        /// </summary>
        protected override void SetBackground(bool stillMandatory)
        {
            grptitle?.SetBackgroundColor(stillMandatory ? Color.ParseColor("#FF5050") : Color.ParseColor("#0198E1"));
            titleLine?.SetBackgroundColor(stillMandatory ? Color.ParseColor("#FF5050") : Color.ParseColor("#0198E1"));
        }

        /// <summary>
        /// Besides returning the view, this stores it in grptitle, which VisibleText and
        /// SetBackground read later.
        /// </summary>
        private TextView GetGroupTitle(Context ct, string title)
        {
            grptitle = new TextView(ct)
            {
                Text = title
            };

            grptitle.SetBackgroundResource(Resource.Drawable.shape_formulartitle);
            grptitle.SetTextColor(AndroidX.Core.Content.ContextCompat.GetColorStateList(Act,
                Resource.Drawable.WhiteTextSelectorColor));
            grptitle.TextSize = 20;
            grptitle.SetBackgroundColor(Color.ParseColor("#0198E1"));
            // A weight of 1 lets the title fill the width the icon leaves free.
            grptitle.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent)
            {
                Weight = 1
            };
            return grptitle;
        }

    #endregion

    }
}
