/*
 * Parses one condition text into a field name, an operator and a comparison value, then checks
 * field values against it. The constructor finds the operator once. IsTrue compares as numbers
 * when both sides parse as numbers, and otherwise compares them ordinally as text.
 */
namespace ScriptEngine
{
    using System;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// Eine Bedingung "FELD Operator Wert" mit den Operatoren =, ==, !=, &lt;, &gt;, &lt;=, &gt;=
    /// </summary>
    public class FilterCondition
    {
        #region Private Fields

        /// <summary>
        /// Two-character operators come before their one-character prefixes, so at the same
        /// position "&lt;=" wins over "&lt;" and "==" wins over "=".
        /// </summary>
        private static readonly string[] Operatoren = { "!=", "<=", ">=", "==", "=", "<", ">" };
        private readonly string vergleichsOperator;
        private readonly string wert;

        #endregion Private Fields

        #region Public Constructors

        public FilterCondition(string condition)
        {
            // Takes the earliest operator position after the first character; an operator at index
            // 0 would leave no field name, so it is ignored. For example, "A<=5" gives 1, from
            // both "<=" and "<".
            var pos = Operatoren.Select(o => condition.IndexOf(o, StringComparison.Ordinal)).Where(p => p > 0).DefaultIfEmpty(-1).Min();
            if (pos < 0)
                throw new ArgumentException("Bedingung ohne Vergleich: " + condition);

            vergleichsOperator = Operatoren.First(o => string.CompareOrdinal(condition, pos, o, 0, o.Length) == 0);
            Name = condition.Substring(0, pos).Trim();
            wert = condition.Substring(pos + vergleichsOperator.Length).Trim();
        }

        #endregion Public Constructors

        #region Public Properties

        public string Name { get; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Vergleicht den Feldwert mit dem Wert der Bedingung, als Zahlen, wenn beide Zahlen sind, sonst als Text
        /// </summary>
        public bool IsTrue(object value)
        {
            // Null and DBNull count as the empty text, which is no number, so such a value is
            // compared as text.
            var text = value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
            var zahl = AlsZahl(text);
            var soll = AlsZahl(wert);
            // For example, "10" against "9" is greater as numbers, although ordinally "10" sorts
            // before "9".
            var vergleich = zahl.HasValue && soll.HasValue ? zahl.Value.CompareTo(soll.Value) : string.CompareOrdinal(text, wert);

            switch (vergleichsOperator)
            {
                case "!=": return vergleich != 0;
                case "<": return vergleich < 0;
                case ">": return vergleich > 0;
                case "<=": return vergleich <= 0;
                case ">=": return vergleich >= 0;
                // Covers both "=" and "==".
                default: return vergleich == 0;
            }
        }

        #endregion Public Methods

        #region Private Methods

        // Komma oder Punkt als Dezimaltrennzeichen; null, wenn der Text keine Zahl ist
        private static double? AlsZahl(string text)
        {
            return double.TryParse(text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var zahl) ? zahl : null;
        }

        #endregion Private Methods
    }
}
