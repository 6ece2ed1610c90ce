/*
 * Defines a tab-level container control that holds the form controls parsed into it. It reports
 * whether all of them have values and forwards its mandatory colour to a tab title colour changer.
 * The child controls live in SubControls. Flattening walks nested containers depth-first, with
 * each container placed before its descendants, and a variant of that walk leaves the containers
 * out. Mandatory state combines the flag passed in by a child with the tab's own check of the
 * children. SetBackground hands that state to TitleColorChanger together with TabPosition.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AlvaDor.Views.Formular;
using PDF.Parser.Frm.Formfields;
using PDF.Parser.Interfaces;

namespace AlvaDor.Views.ParserControls
{
    public class FrmAndroidTab : FrmBaseControl, IParserContainerControl
    {
        public FrmAndroidTab(FormField ff, IParserMandatoryCollection container, Context context, bool label = true) : base(ff, container, context, label)
        {
            SubControls = new List<IParserControl>();
            // This defaults to the child layout itself. Subclasses such as the group replace it
            // with a wrapper view.
            SpecialControl = ParentLayout;
        }

        public int TabPosition { get; set; }
        public IChangeTabColor TitleColorChanger { get; set; }

        public override bool HasValue
        {
            get
            {
                // This is true when no child still requires a value, including when there are no
                // children at all.
                return !SubControls.Any(p => p.RequiresValue);
            }
        }

        public override FieldType FieldType
        {
            get
            {
                return FieldType.Tab;
            }
        }

        public List<IParserControl> SubControls { get; set; }
        public override string VisibleText
        {
            get
            {
                return (VorlageField as PDF.Parser.Frm.Formfields.FormField)?.Label;
            }
        }
        public override object Control
        {
            get
            {
                return ParentLayout;
            }
        }

        public override object Value { get; set; }

        public override bool Visible
        {
            get
            {
                // A missing SpecialControl counts as visible.
                return SpecialControl == null || SpecialControl.Visibility == ViewStates.Visible;
            }
            set
            {
                if (SpecialControl != null)
                {
                    SpecialControl.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
                }
                // Recolours the mandatory state after every visibility change, even when
                // SpecialControl is null.
                ChangeMandatoryColor();
            }
        }

        /// <summary>
        /// Builds the list in pre-order, with each container followed by its descendants. For
        /// example, the children [A, G[B, C], D] give A, G, B, C, D.
        /// </summary>
        public List<IParserControl> GetAllControls()
        {
            List<IParserControl> result = new List<IParserControl>();

            foreach (IParserControl child in SubControls)
            {
                result.Add(child);

                IParserContainerControl childAsContainer = child as IParserContainerControl;
                if (childAsContainer != null)
                {
                    result.AddRange(childAsContainer.GetAllControls());
                }
            }

            return result;
        }

        public List<IParserField> GetAllFields()
        {
            return new List<IParserField>(GetAllControls());
        }

        /// <summary>
        /// Uses the same flattened list with containers removed, so the example [A, G[B, C], D]
        /// gives A, B, C, D.
        /// </summary>
        public List<IParserControl> GetAllTemplateFieldCompatibles()
        {
            var result = GetAllControls();
            result.RemoveAll(x => x is IParserContainerControl);
            return result;
        }

        /// <summary>
        /// Returns only the direct children, with no recursion.
        /// </summary>
        public List<IParserField> GetNextLevelFields()
        {
            return new List<IParserField>(SubControls);
        }

        /// <summary>
        /// Removes the field.
        /// </summary>
        /// <param name="fieldname">The fieldname.</param>
        public void RemoveField(string fieldname)
        {
            // The match ignores case and surrounding whitespace, and only the first matching child
            // is removed. Fields inside nested containers are not searched.
            var field = SubControls.FirstOrDefault(x => x.FieldName.ToUpper().Trim().Equals(fieldname.ToUpper().Trim()));
            if (field == null)
            {
                return;
            }

            SubControls.Remove(field);
        }

        /// <summary>
        /// Refreshes the mandatory.
        /// </summary>
        /// <param name="childIsMandatory">if set to <c>true</c> [child is mandatory].</param>
        public void RefreshMandatory(bool childIsMandatory)
        {
            // The tab is mandatory when the caller reports a mandatory child or when any child
            // still requires a value.
            Mandatory = childIsMandatory || !HasValue;
        }

        public bool Invisible
        {
            get
            {
                return !Visible;
            }
        }

        #region Stuff

        public virtual void AddSubControl(IParserControl view)
        {
            SubControls.Add(view);
        }

        protected override void SetMandatory(object sender, System.EventArgs e)
        {
            var mandatory = Mandatory;
            // Reads the current Mandatory value and repaints with it. Overrides decide where the
            // colour goes.
            SetBackground(mandatory);
        }

        protected override void SetBackground(bool stillMandatory)
        {
            // Tells the colour changer which tab position to recolour. Nothing happens when no
            // changer is set.
            TitleColorChanger?.CheckAndChange(TabPosition, stillMandatory);
        }

        #endregion
    }
}
