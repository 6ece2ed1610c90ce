using LorleVel;

namespace PDF.ViewModel
{
    /// <summary>
    /// ViewModel der Suche, das der Controller unter seiner Id bereitstellt
    /// </summary>
    public class VmSuche : ViewModelBase
    {
        /// <summary>
        /// Adds nothing to ViewModelBase and accepts any ControllerBase, not only a DbController.
        /// </summary>
        public VmSuche(ControllerBase ctrl) : base(ctrl)
        {
        }
    }
}
