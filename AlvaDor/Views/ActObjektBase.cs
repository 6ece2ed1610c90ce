/*
 * Base for screens that list objects with a detail pane. It remembers the last selected item. On
 * dual-pane layouts it shows the details of the selected work-list record's object, unless a
 * subclass turns the detail pane off.
 */
using LorleVel;
using QuaneNo.Records;

namespace AlvaDor.Views
{
    /// <summary>
    ///     Basisklasse für Suche und Sms
    /// </summary>
    public class ActObjektBase : ActivityDetailBase
    {
        private object selectedItem;

        protected object SelectedItem
        {
            get { return selectedItem; }
        }

        /// <summary>
        /// The item is stored whether or not details are shown, so subclasses can read it later.
        /// </summary>
        protected override void ShowDetails(bool isSelected, object selectedItm)
        {
            selectedItem = selectedItm;

            var objektSel = Ctrl.SelectedDetailRecord as RecordArbeitsliste;
            
            if (IsDualPane && ShowDetail() && objektSel != null)
            {
                var frag = SupportFragmentManager.FindFragmentById(Resource.Id.details);
                var uc = frag as FragmentObjektDetails;
                // Replaces the fragment only when none is shown or it shows a different object,
                // which avoids rebuilding the same details.
                if (uc == null || uc.ShownObjektNr != objektSel.Objekt)
                {
                    uc = FragmentObjektDetails.NewInstance(objektSel.Objekt, true);
                    SwitchDetailsFragment(Resource.Id.details, uc);
                }
            }
        }

        protected virtual bool ShowDetail()
        {
            return true;
        }
    }
}
