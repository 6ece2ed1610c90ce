namespace AlvaDor.Views.Formular
{
    /// <summary>
    /// Zeigt an den Titeln der Reiter eines Formulars, ob ein Reiter noch Pflichtfelder ohne Wert hat
    /// </summary>
    public interface IChangeTabColor
    {
        /// <summary>
        /// Der Reiter an der Position hat (noch) offene Pflichtfelder oder nicht mehr
        /// </summary>
        void CheckAndChange(int position, bool isMandatory);
    }
}
