using LorleVel;

namespace AlvaDor.Views
{
    /// <summary>
    /// Prüft die Form einer E-Mail-Adresse
    /// </summary>
    public static class EmailChecker
    {
        /// <summary>
        /// Checks only the form of the address, not whether it exists. The rule itself is in the
        /// IsValidEmail extension.
        /// </summary>
        public static bool CheckEmail(string email)
        {
            return email.IsValidEmail();
        }
    }
}
