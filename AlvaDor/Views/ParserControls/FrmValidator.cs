/*
 * Three static checks for text fields that read the control's text, throw a FormatException when
 * it is invalid and otherwise write back the canonical form. Empty or blank input passes without
 * checks in the date, time and number validators. Parsing and formatting use German culture rules.
 */
using System;
using System.Globalization;
using PDF.Parser.Frm;
using PDF.Parser.Interfaces;

namespace AlvaDor.Views.ParserControls
{
    /// <summary>
    /// prüft die Eingabe eines Textfeldes nach seiner TextValidation und schreibt sie in die gültige Form
    /// (Datum dd.MM.yyyy, Zeit HH:mm, Zahl mit ihren Nachkommastellen); eine ungültige Eingabe wirft eine Ausnahme,
    /// die das Feld meldet (ValidationError)
    /// </summary>
    public static class FrmValidator
    {
        /// <summary>
        /// Sets comma as the decimal separator and dot as the date separator for both parsing and
        /// output.
        /// </summary>
        private static readonly CultureInfo German = new CultureInfo("de-DE");

        public static void DateTimeValidation(IParserTextControl control, TextValidation validation)
        {
            var text = control.Value?.ToString()?.Trim();
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            string formatted;
            if (validation.Type == Validationtype.Time)
            {
                // Rejects negative spans and anything of 24 hours or more; for example "7:5"
                // parses as 7 h 5 min and is written back as "07:05".
                if (!TimeSpan.TryParse(text, German, out var time) || time < TimeSpan.Zero || time.TotalHours >= 24)
                {
                    throw new FormatException("keine gültige Uhrzeit: " + text);
                }
                formatted = time.ToString("hh\\:mm");
            }
            else
            {
                // Every validation type other than Time is treated as a date; day and month get
                // two digits and the year four.
                if (!DateTime.TryParse(text, German, DateTimeStyles.None, out var date))
                {
                    throw new FormatException("kein gültiges Datum: " + text);
                }
                formatted = date.ToString("dd.MM.yyyy", German);
            }
            SetIfChanged(control, text, formatted);
        }

        public static void NumberValidation(IParserTextControl control, TextValidation validation)
        {
            var text = control.Value?.ToString()?.Trim();
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            // Dots are turned into commas, so "3.5" and "3,5" both read as 3.5, and "1.234"
            // becomes 1.234 rather than one thousand two hundred thirty-four.
            if (!decimal.TryParse(text.Replace('.', ','), NumberStyles.Number, German, out var number))
            {
                throw new FormatException("keine gültige Zahl: " + text);
            }
            // When Digits is 0 or less, fractions are rejected: "2,5" throws, while "2,0" passes
            // and becomes "2".
            if (validation.Digits <= 0 && decimal.Truncate(number) != number)
            {
                throw new FormatException("keine ganze Zahl: " + text);
            }
            // With Digits 2, "3,456" rounds to 3.46 and gives "3,46", and "7" gives "7,00".
            var formatted = validation.Digits > 0
                ? Math.Round(number, validation.Digits).ToString("F" + validation.Digits, German)
                : number.ToString("0", German);
            SetIfChanged(control, text, formatted);
        }

        /// <summary>
        /// Only the length of the untrimmed text is checked; a MaxLength of 0 or less means no
        /// limit.
        /// </summary>
        public static void MaxLengthValidation(IParserTextControl control, TextValidation validation)
        {
            var text = control.Value?.ToString();
            if (validation.MaxLength > 0 && text != null && text.Length > validation.MaxLength)
            {
                throw new FormatException("höchstens " + validation.MaxLength + " Zeichen");
            }
        }

        /// <summary>
        /// Value is written only when the text differs, so an entry that is already canonical is
        /// not set again.
        /// </summary>
        private static void SetIfChanged(IParserTextControl control, string text, string formatted)
        {
            if (!string.Equals(text, formatted, StringComparison.Ordinal))
            {
                control.Value = formatted;
            }
        }
    }
}
