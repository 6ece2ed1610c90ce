using ValreVio;

namespace PDF.ViewModel
{
    public abstract partial class VmPersonBase
    {
        /// <summary>
        /// lädt die zu bearbeitende Person neu: die aus dem ExchangeObject des Controllers, sonst eine neue
        /// </summary>
        public IRecPersonHolder LoadPerson()
        {
            // Clearing the cache makes the Person getter take the ExchangeObject again, or create
            // a new person.
            person = null;
            return Person;
        }
    }
}
