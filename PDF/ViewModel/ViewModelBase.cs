using System.Threading.Tasks;
using LorleVel;

namespace PDF.ViewModel
{
    /// <summary>
    /// Grundlage der ViewModels, die der Controller über ihre Id bereitstellt (ControllerBase.GetViewModel)
    /// </summary>
    public abstract class ViewModelBase : IViewModel
    {
        protected ViewModelBase(ControllerBase ctrl)
        {
            Ctrl = ctrl;
        }

        /// <summary>
        /// Subclasses cast this to the controller type they need. VmKesa's cast yields null for any
        /// other controller.
        /// </summary>
        protected ControllerBase Ctrl { get; }

        /// <summary>die Verbindung ist wieder da; ein ViewModel mit eigenen Daten lädt sie hier neu</summary>
        public virtual Task OnReconnect()
        {
            // This default does nothing, so a view model without its own data needs no override.
            return Task.CompletedTask;
        }

        /// <summary>die Verbindung ist weg</summary>
        public virtual Task OnDisconnect()
        {
            return Task.CompletedTask;
        }
    }
}
