using JALVORO.Controller;

namespace AlvaDor.Views
{
    /// <summary>
    /// Die Application der App: jede Ansicht holt sich über sie den einen Controller
    /// </summary>
    public interface IChimApplication
    {
        /// <summary>
        /// Views call this rather than building their own controller, so all of them share one
        /// instance.
        /// </summary>
        ControllerMobile GetController();
    }
}
