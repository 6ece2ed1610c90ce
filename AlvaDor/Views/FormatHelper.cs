/*
 * Binds Android input widgets (edit fields, check boxes, radio buttons, spinners, date fields) to
 * record values through caller-supplied setter delegates, and colors fields that are marked
 * mandatory. Each binder first writes the current value into the widget and then registers a
 * Click, TextChanged or ItemSelected handler that parses the widget's state and writes it back
 * through the setter. Numeric parsing is routed through the *Catch helpers, which recover from bad
 * input by restoring the value captured at bind time or clearing to null. Several fixed lookup
 * lists (tab titles, sort options, months) are held as shared static properties.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.Text;
using Android.Views;
using Android.Widget;
using AlvaDor.Views.Activities;
using AlvaDor.Views.Adapter;
using BriteDor;
using BraneRa;
using ValreVio;
using QuaneNo.Records;
using QuaneNo.Base;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using MeldaVex.PlattformExtensions;
using Java.Lang;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace AlvaDor.Views
{
    /// <summary>
    /// Stateless helper class: all state lives in the widgets, the handlers they hold and the
    /// records behind the setter delegates.
    /// </summary>
    public static class FormatHelper
    {
        /// <summary>
        /// Maps a one-character fuel code to a drawable resource id; the comparison is exact and
        /// case-sensitive.
        /// </summary>
        public static int GetResourceIdForBrennstoff(string brennstoff)
        {
            // Null or empty codes fall back to the same Unbekannt drawable as any unrecognised
            // code.
            if (string.IsNullOrEmpty(brennstoff))
            {
                return Resource.Drawable.Unbekannt;
            }
            if (brennstoff.Equals("F"))
            {
                return Resource.Drawable.Fest;
            }
            else if (brennstoff.Equals("Ö"))
            {
                return Resource.Drawable.Oel;
            }
            else if (brennstoff.Equals("G"))
            {
                return Resource.Drawable.Gas;
            }
            else if (brennstoff.Equals("-"))
            {
                return Resource.Drawable.Frei;
            }
            else
            {
                return Resource.Drawable.Unbekannt;
            }

        }
        /// <summary>
        /// Methode zum auslesen und zuweisen eines Integers von Edittext.
        /// Fängt Exception für überlange Werte und zu große ints auffängt
        /// </summary>
        public static void IntegerCatch(object view, string text, Action<int?> setter, int? value)
        {
            // The direct cast throws if the view is not an EditText, unlike FloatCatch and
            // DoubleCatch, which silently do nothing in that case.
            var et = (EditText)view;
            try
            {
                // Java's Integer.ParseInt rejects empty text, non-digits and anything outside the
                // 32-bit range, so "99999999999" lands in the catch like "12a" does.
                setter(Integer.ParseInt(text));
            }
            catch (NumberFormatException e)
            {
                //Je nach länge der Eingabe, Eingabe löschen oder alten Wert einstellen
                if (et.Text.Length > 1)
                {
                    // The view has more than one character, e.g. "12a" (length 3): the stored
                    // value is reset to the value given at bind time, not to the last valid entry,
                    // and the text is rewritten to match. Rewriting Text fires TextChanged again,
                    // which parses the restored text; a null value becomes "" and that pass ends
                    // in setter(null).
                    setter(value);
                    ((EditText)view).Text = value.ToString();
                }
                else
                {
                    // Zero or one character, e.g. an empty field or a lone "-", clears the bound
                    // value instead of restoring it.
                    setter(null);
                }
                // Every parse failure is also reported to the shared ErrorCollector.
                SingletonProvider<ErrorCollector>.Instance.Add(e);
            }
        }
        /// <summary>
        /// Same recovery scheme as IntegerCatch for dates; DateTime.Parse uses the current culture,
        /// so the accepted formats follow the device locale.
        /// </summary>
        public static void DateCatch(object view, string text, Action<DateTime?> setter, DateTime? value)
        {
            try
            {
                setter(DateTime.Parse(text));
            }
            catch (System.FormatException e)
            {
                //Je nach länge der Eingabe, Eingabe löschen oder alten Wert einstellen
                if (((EditText)view).Text.Length > 1)
                {
                    // Only a non-null old value is written back into the field, as its short date
                    // string with '/' turned into '.'; a null old value leaves the bad text in
                    // place.
                    setter(value);
                    if (value.HasValue)
                    {
                        ((EditText)view).Text = value?.ToString("d").Replace('/', '.');
                    }
                }
                else
                {
                    // Short or empty input clears the date.
                    setter(null);
                }
                SingletonProvider<ErrorCollector>.Instance.Add(e);
            }
        }

        /// <summary>
        /// Methode zum auslesen und zuweisen eines Shorts von Edittext.
        /// Fängt Exception für überlange Werte und zu große ints auffängt
        /// </summary>
        public static void ShortCatch(object view, string text, Action<short?> setter, short? value)
        {
            // Direct cast: a non-EditText view throws here.
            var et = (EditText)view;
            try
            {
                // Java's Short.ParseShort accepts only -32768 to 32767, so "40000" (length 5)
                // fails and the bind-time value is restored.
                setter(Short.ParseShort(text));
            }
            catch (NumberFormatException e)
            {
                //Je nach länge der Eingabe, Eingabe löschen oder alten Wert einstellen
                if (et.Text.Length > 1)
                {
                    // Restoring text re-triggers TextChanged, which then parses the restored
                    // number successfully.
                    setter(value);
                    ((EditText)view).Text = value.ToString();
                }
                else
                {
                    setter(null);
                }
                // Failures are logged like those of the other numeric helpers.
                SingletonProvider<ErrorCollector>.Instance.Add(e);
            }
        }

        /// <summary>
        /// Methode zum auslesen und zuweisen eines Floats von Edittext.
        /// Fängt Exception für überlange Werte und zu große ints auffängt
        /// </summary>
        private static void FloatCatch(object view, string text, Action<float?> setter, float? value)
        {
            // Uses a soft cast: if the view is not an EditText nothing is parsed or written.
            var et = view as EditText;
            if (et != null)
            {
                // The catch takes every exception, so a null text (from the Replace call) is
                // handled like malformed input; no errors are logged here.
                try
                {
                    // Commas are accepted as decimal separators: "3,5" becomes "3.5" and parses to
                    // 3.5.
                    setter(Float.ParseFloat(text.Replace(',', '.')));
                }
                catch
                {
                    //Je nach länge der Eingabe, Eingabe löschen oder alten Wert einstellen
                    if (!string.IsNullOrEmpty(et.Text) && et.Text.Length > 1)
                    {
                        // Restores the bind-time value; float ToString follows the current culture
                        // and may produce a comma, which the next TextChanged pass turns back into
                        // a dot.
                        setter(value);
                        ((EditText)view).Text = value.ToString();
                    }
                    else
                    {
                        setter(null);
                    }
                }
            }
        }
        /// <summary>
        /// Double counterpart of FloatCatch with the same comma handling, catch-all recovery and no
        /// error logging.
        /// </summary>
        private static void DoubleCatch(object view, string text, Action<double?> setter, double? value)
        {
            var et = view as EditText;
            if (et != null)
            {
                try
                {
                    // Java's Double.ParseDouble is used after replacing ',' with '.', e.g. "0,25"
                    // parses to 0.25.
                    setter(Java.Lang.Double.ParseDouble(text.Replace(',', '.')));
                }
                catch
                {
                    //Je nach länge der Eingabe, Eingabe löschen oder alten Wert einstellen
                    if (!string.IsNullOrEmpty(et.Text) && et.Text.Length > 1)
                    {
                        // Multi-character invalid input reverts to the bind-time value.
                        setter(value);
                        ((EditText)view).Text = value.ToString();
                    }
                    else
                    {
                        // Empty or one-character invalid input clears the value.
                        setter(null);
                    }
                }
            }
        }


        /// <summary>
        /// Methode zum auslesen und zuweisen von Werten einer Checkbox um in einem Record den Value zu setzen
        /// Genutzt für das Setzen von Abgasmängel, usw.
        /// </summary>
        public static void CbSetter<T>(object view, Action<T> setter, T value)
        {
            // The view must be a CheckBox; the cast throws otherwise.
            var cb = (CheckBox)view;
            // A default value (null for string, false for bool) always shows the box unchecked.
            if (EqualityComparer<T>.Default.Equals(value, default(T)))
            {
                cb.Checked = false;
            }
            else
            {
                if (typeof(T) == typeof(string))
                {
                    // String-backed flags count as checked only for exactly "J"; "N", "j" or any
                    // other text shows unchecked.
                    cb.Checked = value.Equals("J");
                }
                else if (typeof(T) == typeof(bool))
                {
                    cb.Checked = value.Equals(true);
                }
                else
                {
                    // Types other than string and bool never show checked and are never written
                    // back by the click handler.
                    cb.Checked = false;
                }
            }

            // On each click the new state is written through the setter: "J"/"N" for string
            // fields, true/false for bool fields. The cast to the concrete Action type succeeds
            // because T has just been checked to be that type.
            cb.Click += (o, e) =>
            {
                if (typeof(T) == typeof(string))
                {
                    (setter as Action<string>)?.Invoke(cb.Checked ? "J" : "N");
                }
                else if (typeof(T) == typeof(bool))
                {
                    (setter as Action<bool>)?.Invoke(cb.Checked);
                }
            };
        }
        /// <summary>
        /// Overload that also enables or disables dependent views according to the check state.
        /// </summary>
        public static void CbSetter<T>(object view, Action<T> setter, T value, Android.Views.View[] enables)
        {
            var cb = (CheckBox)view;
            // The basic binder runs first so cb.Checked already reflects the record before the
            // dependent views are switched.
            CbSetter(view, setter, value);

            // Sets the dependent views' initial state from the box's initial state.
            EnableView(enables, cb.Checked);

            // Registered after the basic binder's handler, so on a click the record is updated
            // first and the dependents afterwards.
            cb.Click += (o, e) =>
            {
                EnableView(enables, cb.Checked);
            };
        }
        /// <summary>
        /// Enables every view when checked; when unchecked, disables every view and clears the text
        /// of any EditText among them.
        /// </summary>
        private static void EnableView(Android.Views.View[] enables, bool cbChecked)
        {
            for (var i = 0; i < enables.Length; i++)
            {
                if (cbChecked)
                {
                    enables[i].Enabled = true;
                }
                else
                {
                    enables[i].Enabled = false;
                    if (enables[i] is EditText et)
                    {
                        // Clearing fires that field's TextChanged handler; for a field bound with
                        // EditTextSetter as int?, the empty text fails to parse with length 0, so
                        // IntegerCatch writes null and the record loses the dependent value too.
                        et.Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// Paints a view's background as a rounded gradient or, for TypGradient.None, a flat color;
        /// a null view is ignored.
        /// </summary>
        public static void SetBackground(Android.Views.View view, Color startcolor, Color endcolor, TypGradient typGradient)
        {
            if (view == null)
            {
                return;
            }
            if (typGradient != TypGradient.None)
            {
                if (typGradient == TypGradient.Vertikal)
                {
                    // Eight radii of 15 give all four corners the same x and y rounding.
                    ShapeDrawable shape = new ShapeDrawable(new RoundRectShape(new float[] {15, 15, 15, 15, 15, 15, 15, 15 }, null, null));
                    // The vertical gradient spans only y = 0 to 50; Clamp paints everything below
                    // with endcolor, so tall views are mostly endcolor.
                    shape.Paint.SetShader(new LinearGradient(0, 0, 0, 50, startcolor, endcolor, Shader.TileMode.Clamp));
                    view.Background = shape;
                }
                else
                {
                    //Würde eigentlich unendlich groß sein
                    int width = (view.Width / 2);
                    // Horizontal gradient runs over half the view's width, e.g. a 300 px wide view
                    // blends over its first 150 px; before layout Width is 0, so 200 px is used
                    // instead.
                    ShapeDrawable shape = new ShapeDrawable(new RoundRectShape(new float[] { 15, 15, 15, 15, 15, 15, 15, 15 }, null, null));
                    shape.Paint.SetShader(new LinearGradient(0, 0,width == 0?200:width,0, startcolor, endcolor, Shader.TileMode.Clamp));
                    view.Background = shape;
                }
            }
            else
            {
                // The flat branch uses endcolor only and has no rounded corners.
                view.SetBackgroundColor(endcolor);
            }

        }

        /// <summary>
        /// Extension on object that binds an EditText to a nullable numeric or string value: fills
        /// the text, sets the keyboard type, optionally attaches autocomplete suggestions and
        /// mandatory coloring, and writes every text change back through the setter. The view must
        /// be an EditText, and an AutoCompleteTextView when eingabe is non-zero; a null view is
        /// ignored.
        /// </summary>
        public static void EditTextSetter<T>(this object view, Action<T> setter, T value, ActivityBase act, string name, List<string> mandatoryList = null, short eingabe = 0)
        {
            if (view != null)
            {
                var et = (EditText)view;
                // A field counts as mandatory only when its name appears in mandatoryList; a null
                // list means nothing is mandatory.
                var mandatory = false;
                if (mandatoryList != null)
                {
                    if (mandatoryList.Contains(name))
                    {
                        mandatory = true;
                    }
                }
                // Initial text is set before the TextChanged handler is attached, so filling the
                // field does not call the setter.
                if (typeof(T) == typeof(float?))
                {
                    float? val = value as float?;
                    if (val != null)
                        et.Text = ((float)val).ToString("0.00", CultureInfo.InvariantCulture);
                    // Decimal and signed flags let the keyboard offer '.' and '-' for float
                    // fields.
                    et.InputType = global::Android.Text.InputTypes.ClassNumber | global::Android.Text.InputTypes.NumberFlagDecimal | global::Android.Text.InputTypes.NumberFlagSigned;
                }
                else if (typeof(T) == typeof(short?))
                {
                    short? val = value as short?;
                    if (val != null)
                        et.Text = val.Value.ToString();
                    // Short and int fields get the plain number keyboard without sign or decimal
                    // flags.
                    et.InputType = global::Android.Text.InputTypes.ClassNumber;
                }
                else if (typeof(T) == typeof(int?))
                {
                    int? val = value as int?;
                    if (val != null)
                        et.Text = val.Value.ToString();
                    et.InputType = global::Android.Text.InputTypes.ClassNumber;
                }
                else
                {
                    // Any other type, including double?, is shown via ToString; a null value
                    // leaves the existing text.
                    if (value != null)
                        et.Text = value.ToString();
                }
                //Werte Wiederherstellen

                //Setzen von Autocomplete
                //Parameter Eingabe --> TypId hereinfinden
                if (eingabe != default)
                {
                    // A non-zero eingabe selects the suggestion list for that input type from the
                    // current installation data; the list's Wert strings become the autocomplete
                    // entries.
                    List<RecordEingabe> list = act.Ctrl.Dm.DmObjekt.DtAnlage.EingabeNachTyp(eingabe) as List<RecordEingabe>;
                    var adapter = new AdpActv(act, CastEingabeToString(list).ToArray());

                    ((AutoCompleteTextView)view).Adapter = adapter;
                }

                if (mandatory)
                {
                    // Colors the field once at bind time so an empty mandatory field is marked
                    // before any edit.
                    TvMandatoryField(et);
                }
                //Editieren des Feuerstaettenrecord über Textchanged oder Valuechanged
                //edit Equipment Model
                et.TextChanged += (sender, e) =>
                {
                    if (typeof(T) == typeof(float?))
                    {
                        // Each handler passes the value captured at bind time, so failed input
                        // always reverts to that value, not to the last valid entry.
                        FloatCatch(view, e.Text.ToString(), setter as Action<float?>, value as float?);
                    }
                    if (typeof(T) == typeof(double?))
                    {
                        DoubleCatch(view, e.Text.ToString(), setter as Action<double?>, value as double?);
                    }
                    else if (typeof(T) == typeof(short?))
                    {
                        ShortCatch(view, e.Text.ToString(), setter as Action<short?>, value as short?);
                    }
                    else if (typeof(T) == typeof(int?))
                    {
                        IntegerCatch(view, e.Text.ToString(), setter as Action<int?>, value as int?);
                    }
                    else if (typeof(T) == typeof(string))
                    {
                        (setter as Action<string>)?.Invoke(e.Text.ToString());
                    }

                    if (mandatory)
                    {
                        // Recoloring after each change switches the mandatory marking as soon as
                        // the field becomes empty or non-empty.
                        TvMandatoryField(et);
                    }
                };
            }
        }
        /// <summary>
        /// Colors a text view as a mandatory field: a white-to-color vertical gradient whose end
        /// color depends only on whether the text is empty.
        /// </summary>
        public static void TvMandatoryField(TextView tv)
        {
            if(tv == null)
            {
                return;
            }
            SetBackground(tv, Color.White, tv.Text.Length > 0 ? Color.ParseColor("#CEE8FF") : Color.ParseColor("#FF5050"), TypGradient.Vertikal);
        }
        public static void SpinnerMandatoryField(Spinner sp)
        {
            if (sp == null)
            {
                return;
            }
            // Spinner variant: the choice of end color depends on whether an item is selected.
            SetBackground(sp, Color.White, sp.SelectedItem != null ? Color.ParseColor("#CEE8FF") : Color.ParseColor("#FF5050"), TypGradient.Vertikal);
        }
        /// <summary>
        /// Methode zum auslesen und zuweisen von Werten einer Radiogroup, um in einem Record den Value zu setzen
        /// Genutzt für das Setzen von Art des Schenstein etc
        /// </summary>
        public static void RadioGroupSetter<T>(RadioGroup rg, RadioButton[] rbs, T[][] refs, Action<T> setter, T value, string name, List<string> mandatoryList)
        {
            var mandatory = false;
            if (mandatoryList != null)
            {
                if (mandatoryList.Contains(name))
                {
                    mandatory = true;
                }
            }
            //Suchen des Wertes in der Referenztabelle
            //Check der Radiobutton mit dem zugehörigen Wert
            if (value != null)
            {
                // Checks the button whose reference list contains the value, e.g. refs[1] =
                // {"A","B"} and value "B" checks rbs[1].
                for (int i = 0; i < rbs.Length; i++)
                {
                    for (int j = 0; j < refs[i].Length; j++)
                    {
                        if (value.Equals(refs[i][j]))
                        {
                            rg.Check(rbs[i].Id);
                            // Stops scanning the current button's list once a match is found.
                            break;
                        }
                    }
                }
            }
            #region mandatory
            if (mandatory)
            {
                // CheckedRadioButtonId is -1 when no button in the group is checked, which marks
                // the mandatory group as unset.
                if(rg.CheckedRadioButtonId != -1)
                {
                    MandatoryBackground(rg, true);
                }
                else
                {
                    MandatoryBackground(rg, false);
                }
            }
            #endregion
            //Check Listen
            //Wenn check wird zugehöriger Record ausgelesen
            foreach (var rb in rbs)
            {
                rb.Click += (o, e) =>
                {
                    // On a click every other button is unchecked explicitly, so only the clicked
                    // one stays checked.
                    for (int i = 0; i < rbs.Length; i++)
                    {
                        if (!o.Equals(rbs[i]))
                        {
                            rbs[i].Checked = false;
                            continue;
                        }
                        else
                        {
                            // The first entry of the clicked button's list is what gets written,
                            // e.g. clicking rbs[1] with refs[1] = {"A","B"} writes "A" even if "B"
                            // was loaded.
                            setter(refs[i][0]);
                        }

                    }
                    if (mandatory)
                    {
                        // After any click a choice exists, so the group is marked as set.
                        MandatoryBackground(rg, true);
                    }
                };
            }
        }
        /// <summary>
        /// Simpler binding with one reference value per button, refs[i] belonging to rbs[i].
        /// </summary>
        public static void RadioGroupSetter<T>(RadioGroup rg, RadioButton[] rbs, T[] refs, Action<T> setter, T value)
        {
            // Writes the incoming value through the setter immediately, before any click.
            setter(value);
            for (int i = 0; i < rbs.Length; i++)
            {
                if (value != null)
                {
                    if (value.Equals(refs[i]))
                    {
                        rg.Check(rbs[i].Id);
                    }
                }
                // The reference value is also stored in the button's Tag.
                rbs[i].Tag = refs[i].ToJavaObject();
                rbs[i].Click += (o, e) =>
                {
                    var hit = o as RadioButton;
                    for (int j = 0; j < rbs.Length; j++)
                    {
                        // Compares the sender with each button and writes the matching reference
                        // value.
                        if (hit != null && hit.Equals(rbs[j]))
                        {
                            setter(refs[j]);
                        }
                    }
                };
            }
        }

        /// <summary>
        /// Methode zum setzen der Navigationsreihenfolge
        /// Es wird einem View einen Nachfolger zugewiesen
        /// Recursiv wird auch die reihenfolge festgelegt
        /// </summary>
        /// <param name="ets"></param>
        public static void SetNavigationChain(params EditText[] ets)
        {
            // Links the fields in the given order: each field's focus in all directions and its
            // keyboard action lead to the next field, and the last field gets Done. A single field
            // only gets Done and an empty call changes nothing.
            for (int i = 0; i < ets.Length; i++)
            {
                if (i < ets.Length - 1)
                {
                    EditText hit = ets[i];
                    EditText next = ets[i + 1];
                    // Uses the next view's Id, so each field needs a valid id for the link to
                    // work.
                    hit.NextFocusForwardId = next.Id;
                    hit.NextFocusDownId = next.Id;
                    hit.NextFocusRightId = next.Id;
                    hit.NextFocusLeftId = next.Id;
                    hit.NextFocusUpId = next.Id;
                    hit.ImeOptions = global::Android.Views.InputMethods.ImeAction.Next;
                }
                if (i == ets.Length - 1)
                {
                    ets[i].ImeOptions = global::Android.Views.InputMethods.ImeAction.Done;
                }
            }
        }

        /// <summary>
        /// Paints a mandatory group's background with a rounded, partly transparent fill whose
        /// color depends on isSet; any exception is logged instead of thrown.
        /// </summary>
        public static void MandatoryBackground(Android.Views.View view, bool isSet)
        {
            try
            {
                if (isSet)
                {
                    // The three identical stops give a flat fill, so the gradient only supplies
                    // the rounded shape.
                    GradientDrawable gradientDrawable = new GradientDrawable(GradientDrawable.Orientation.TopBottom,
                new int[] {
                    Android.Graphics.Color.ParseColor("#9ff0f0f0"),
                    Android.Graphics.Color.ParseColor("#9ff0f0f0"),
                    Android.Graphics.Color.ParseColor("#9ff0f0f0")
                });
                    // Corner radius 20 applies to all corners.
                    gradientDrawable.SetCornerRadius(20F);
                    view.Background = (gradientDrawable);
                }
                else
                {
                    GradientDrawable gradientDrawable = new GradientDrawable(GradientDrawable.Orientation.TopBottom,
                    new int[] {
                    Android.Graphics.Color.ParseColor("#9fff5050"),
                    Android.Graphics.Color.ParseColor("#9fff5050"),
                    Android.Graphics.Color.ParseColor("#9fff5050")
                });
                    gradientDrawable.SetCornerRadius(20F);
                    view.Background = (gradientDrawable);
                }
            }
            catch(System.Exception e)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(e);
            }
        }

        /// <summary>
        /// Methode zum auslesen des Datums einer Textview
        /// </summary>
        public static void TvMandDateSetter(TextView tvDate, Action<DateTime?> setter, DateTime? value, StandardActivity act)
        {
            // Shows a non-null date as the culture's short date with '/' replaced by '.'.
            if (value != null)
            {
                tvDate.Text = value?.ToString("d").Replace('/', '.');
            }
            // Marks the field only when it is empty at bind time.
            if(tvDate.Text.Length < 1)
            {
                TvMandatoryField(tvDate);
            }
            //Editieren des Feuerstaettenrecord über Textchanged oder Valuechanged
            //edit Equipment Model
            tvDate.TextChanged += (sender, e) =>
            {
                // Recolors before parsing, so the marking follows the text even when parsing
                // fails.
                TvMandatoryField(tvDate);
                try
                {
                    // Text that does not parse leaves the stored date unchanged; nothing is
                    // cleared or logged.
                    setter(DateTime.Parse(tvDate.Text));
                }
                catch (System.FormatException)
                {
                    return;
                }

            };
        }
        /// <summary>
        /// Same as TvMandDateSetter without mandatory coloring; parse failures are logged.
        /// </summary>
        public static void TvDateSetter(TextView tvDate, Action<DateTime?> setter, DateTime? value, StandardActivity act)
        {
            if (value != null)
            {
                tvDate.Text = value?.ToString("d").Replace('/', '.');
            }
            //Editieren des Feuerstaettenrecord über Textchanged oder Valuechanged
            //edit Equipment Model
            tvDate.TextChanged += (sender, e) =>
            {
                try
                {
                    // Any text that fails to parse, including an empty field, keeps the previous
                    // value.
                    setter(DateTime.Parse(tvDate.Text));
                }
                catch (System.FormatException fex)
                {
                    SingletonProvider<ErrorCollector>.Instance.Add(fex);
                    return;
                }
            };
        }
        /// <summary>
        /// Methode zum auslesen und zuweisen der Eigenschaften einer Spinner und setzen des Wertes
        /// Spinner spielen in der gesamten App eine große Rolle, da es sehr viele Speziale Tabellen gibt z.B. Momentanleistung Feuerstätte,
        /// </summary>
        public static void AdapterSetter<T>(Spinner spinner, IAdapterBase<T> adapter, Action<int?> setter, int? value) where T : RecordId
        {

            //Vor dem ItemSelected wird der Wert in der DB gesetzt
            //Wert wird aus der DB gezogen über IAdapterBase Interface (Methodenzugriff in allen Adapter extends)
            setter(value);
            // The adapter decides which position an unknown or null key maps to.
            var pos = adapter.GetKeyPos(value);
            spinner.SetSelection(pos);
            spinner.ItemSelected += (o, args) =>
            {
                setter(adapter.GetItemAtPosition(args.Position)?.Id);
            };
        }
        /// <summary>
        /// Setzen des Adressbuches
        /// </summary>
        public static void AdapterSetter(Spinner spinner, AdpAdressbuch adapter, Action<int?> setter, int? value, Action<EVwAdrbuch> setter2, EVwAdrbuch value2)
        {

            //Vor dem ItemSelected wird der Wert in der DB gesetzt
            //Wert wird aus der DB gezogen über IAdapterBase Interface (Methodenzugriff in allen Adapter extends)
            setter(value);
            setter2(value2);
            var pos = adapter.GetKeyPos(value);
            spinner.SetSelection(pos);
            spinner.ItemSelected += (o, args) =>
            {
                setter(adapter.GetItemAtPosition(args.Position)?.Id);
                // The same position is looked up twice, once for the id and once for the entry.
                setter2(adapter.GetItemAtPosition(args.Position));
            };
        }
        //Bei Spinner spinner2 nur Namen, Wert hat kenung
        public static void AdapterSetter<T>(this Spinner spinner, IAdapterBase<T> adapter, Action<string> setter, string value,bool selectKennung = false) where T : IRecKennung
        {

            //Vor dem ItemSelected wird der Wert in der DB gesetzt
            //Wert wird aus der DB gezogen über IAdapterBase Interface (Methodenzugriff in allen Adapter extends)
            setter(value);
            // Position lookup is by name, so value must match the form the adapter compares
            // against.
            var pos = adapter.GetNamePos(value);
            spinner.SetSelection(pos);
            spinner.ItemSelected += (o, args) =>
            {
                if (!selectKennung)
                {
                    setter(adapter.GetItemAtPosition(args.Position)?.Lang());
                }
                else
                {
                    setter(adapter.GetItemAtPosition(args.Position)?.Kurz());
                }
            };
        }

        /// <summary>
        /// Cast von Liste Kennung in Sortierung auf die entsprechende Sortierliste
        /// </summary>
        /// <param name="castlist">RecordSortierung</param>
        /// <returns></returns>
        public static List<RecordKennung> CastToKennung(this IList<string> castlist)
        {
            var list = new List<RecordKennung>();
            foreach (string item in castlist)
            {
                // list.Count is read before Add, so it equals the index the new item gets.
                list.Add(new RecordKennung() { Id = list.Count, Kennung = null, Name = item });
            }
            return list;
        }
 
        /// <summary>
        /// Builds address book entries from parties, skipping those without an Id.
        /// </summary>
        public static List<EVwAdrbuch> CastToAdressbuch(IList<RecordPartei> castlist)
        {
            var list = new List<EVwAdrbuch>();
            foreach (var item in castlist)
            {
                if(item.Id != null)
                {
                    list.Add(new EVwAdrbuch()
                    {
                        Id = item.Id,
                        Bezeichnung = item.StiegeGeschossTuer + "  " + item.Name1,
                        Name1 = item.Name1
                    });
                }

            }
            return list;
        }
        /// <summary>
        /// Projects suggestion records to their Wert strings, keeping order and duplicates.
        /// </summary>
        public static List<string> CastEingabeToString(List<RecordEingabe> castlist)
        {
            return castlist.Select(eg => eg.Wert).ToList();
        }

        /// <summary>
        /// Reads a free-text field of the record being edited: 0 selects Frei1 and any other number
        /// selects Frei2.
        /// </summary>
        public static string GetProperty(int a, StandardActivity act)
        {
            switch (a)
            {
                case 0:
                    // The edit record is fetched on every call, so each read sees the current
                    // value.
                    return act.Dm.GetEditRecord().Frei1;
                default:
                    return act.Dm.GetEditRecord().Frei2;
            }
        }
        /// <summary>
        /// Adds or removes a fuel symbol in the free-text field chosen by where whenever the box is
        /// clicked.
        /// </summary>
        public static void BrennstoffCbSetter(CheckBox cb, Action<string> setter, string symbol, int where, StandardActivity act)
        {
            cb.Click += (o, e) =>
            {
                if (cb.Checked)
                {
                    if(GetProperty(where, act) != null)
                    {
                        // Checking puts the symbol in front of the existing text, e.g. "G;" plus
                        // symbol "F;" writes "F;G;".
                        setter(symbol + GetProperty(where, act));
                    }
                    else
                    {
                        // With no existing text, the symbol alone is written.
                        setter(symbol);
                    }
                }
                else
                {
                    if (GetProperty(where, act) != null)
                    {
                        // Unchecking removes only the first ordinal occurrence of the symbol, e.g.
                        // "F;G;" becomes "G;"; if it is absent the text is written back unchanged.
                        int index = GetProperty(where, act).IndexOf(symbol, StringComparison.Ordinal);
                        string str = index < 0 ? GetProperty(where, act) : GetProperty(where, act).Remove(index, symbol.Length);
                        setter(str);
                    }
                }
            };
        }
        /// <summary>
        /// Keeps one "SO;…;" segment in the chosen free-text field in step with the edit field's
        /// text.
        /// </summary>
        public static void BrennstoffEditTextSetter(EditText et, Action<string> setter, int where, StandardActivity act)
        {

            et.TextChanged += (sender, e) =>
            {
                // Locates an existing "SO;" segment; a null field gives -1, so nothing is removed.
                int index = GetProperty(where, act)?.IndexOf("SO;", StringComparison.Ordinal) ?? -1;
                string str = GetProperty(where, act);
                if (index >= 0 && index < GetProperty(where, act).Length)
                {
                    // Finds the ';' that closes the segment, searching after "SO;". For
                    // "F;SO;abc;" the segment starts at 2 and closes at 8, so 7 characters are
                    // removed, leaving "F;".
                    int endIndex = GetProperty(where, act).IndexOf(';', index + "SO;".Length);
                    if (endIndex > index && endIndex < GetProperty(where, act).Length)
                    {
                        str = GetProperty(where, act).Remove(index, endIndex - index + 1);
                    }
                }

                if (et.Text.Length > 0)
                {
                    // Appends the new segment, e.g. "F;" and text "xyz" give "F;SO;xyz;"; with a
                    // null field only "SO;xyz;" remains.
                    setter(str + "SO;" + et.Text + ";");
                }
                else
                {
                    // Empty text writes the field without its segment, which removes the entry.
                    setter(str);
                }
            };
        }



        /// <summary>
        /// Titles and icons for the measurement screen's sections, in display order.
        /// </summary>
        public static List<Title> MessungTitles { get; set; } = new List<Title>()
        {
            new Title("Prüfung", Resource.Drawable.pruefung),
            new Title("Emisionsmessung", Resource.Drawable.emission),
            new Title("Berechnete Werte", Resource.Drawable.calculated),
            new Title("Visuell / Mängel", Resource.Drawable.eye),
            new Title("Messung speichern", Resource.Drawable.save),
        };
        /// <summary>
        /// Titles and icons for the firing-installation screen's sections, in display order.
        /// </summary>
        public static List<Title> FeuerstaetteTitles { get; set; } = new List<Title>()
        {
            new Title("Allgemein", Resource.Drawable.Information),
            new Title("Heizkessel", Resource.Drawable.Feuer),
            new Title("Brenner", Resource.Drawable.brenner_small),
            new Title("Sonstige Anlagen", Resource.Drawable.checks),
            new Title("Kontaktinformationen", Resource.Drawable.kontakt),
            new Title("Messungen", Resource.Drawable.show_messungen),
            new Title("Speichern", Resource.Drawable.save),
        };
        /// <summary>
        /// Sort options for service lists; each Id equals the item's position in the list, the same
        /// convention CastToKennung uses.
        /// </summary>
        public static List<RecordKennung> LeistSort { get; set; } = new List<RecordKennung>()
        {
            new RecordKennung()
            {
                Id = 0,
                Name = "Laufender Nummer",
                Kennung = null
            },
                new RecordKennung()
            {
                Id = 1,
                Name = "Rauchfangnummer",
                Kennung = null
            },
                new RecordKennung()
                {
                Id = 2,
                Name = "Tarifnummer",
                Kennung = null
            },
                new RecordKennung()
                {
                    Id = 3,
                    Name = "Sortierung Tarif",
                    Kennung = null
                },
                new RecordKennung()
                {
                    Id = 4,
                    Name = "Rauchfang, Sortierung Tarif",
                    Kennung = null
                },
                new RecordKennung()
                {
                    Id = 5,
                    Name = "Laufende Nr, Sortierung Tarif",
                    Kennung = null
                }
        };
        /// <summary>
        /// Options of the first additional sort list, Ids 0 to 9 in list order.
        /// </summary>
        public static List<RecordKennung> LeistSortZusatz1 { get; set; } = new List<RecordKennung>()
        {
            new RecordKennung()
            {
                Id = 0,
                Name = "Rauchfang / Feuerstätte",
                Kennung = null
            },
                new RecordKennung()
            {
                Id = 1,
                Name = "Tarifnummer",
                Kennung = null
            },
                new RecordKennung()
                {
                Id = 2,
                Name = "Tarifnummer + GM",
                Kennung = null
            },
                new RecordKennung()
                {
                    Id = 3,
                    Name = "Brennstoff und Erschwernis",
                    Kennung = null
                },
                new RecordKennung()
                {
                    Id = 4,
                    Name = "Letzte Kehrung",
                    Kennung = null
                },
                new RecordKennung()
                {
                    Id = 5,
                    Name = "Kehrstelle",
                    Kennung = null
                },
                new RecordKennung()
                {
                    Id = 6,
                    Name = "Partei",
                    Kennung = null
                },
                new RecordKennung()
                {
                    Id = 7,
                    Name = "Fangquerschnitt",
                    Kennung = null
                },
                new RecordKennung()
                {
                    Id = 8,
                    Name = "Kehrbuchtext",
                    Kennung = null
                },
                new RecordKennung()
                {
                    Id = 9,
                    Name = "Kehrtür / Putztür",
                    Kennung = null
                }
        };
        /// <summary>
        /// Second additional sort list; same entries and Ids as LeistSortZusatz1 except that Id 0
        /// is "Rauchfangnummer".
        /// </summary>
        public static List<RecordKennung> LeistSortZusatz2 { get; set; } = new List<RecordKennung>()
        {
            new RecordKennung()
            {
                Id = 0,
                Name = "Rauchfangnummer",
                Kennung = null
            },
                new RecordKennung()
            {
                Id = 1,
                Name = "Tarifnummer",
                Kennung = null
            },
                new RecordKennung()
                {
                Id = 2,
                Name = "Tarifnummer + GM",
                Kennung = null
            },
                new RecordKennung()
                {
                    Id = 3,
                    Name = "Brennstoff und Erschwernis",
                    Kennung = null
                },
                new RecordKennung()
                {
                    Id = 4,
                    Name = "Letzte Kehrung",
                    Kennung = null
                },
                new RecordKennung()
                {
                    Id = 5,
                    Name = "Kehrstelle",
                    Kennung = null
                },
                new RecordKennung()
                {
                    Id = 6,
                    Name = "Partei",
                    Kennung = null
                },
                new RecordKennung()
                {
                    Id = 7,
                    Name = "Fangquerschnitt",
                    Kennung = null
                },
                new RecordKennung()
                {
                    Id = 8,
                    Name = "Kehrbuchtext",
                    Kennung = null
                },
                new RecordKennung()
                {
                    Id = 9,
                    Name = "Kehrtür / Putztür",
                    Kennung = null
                }
        };
        /// <summary>
        /// Month names with zero-based Ids, so Id 0 is the first month and Id + 1 gives the
        /// calendar month number.
        /// </summary>
        public static List<RecordKennung> Months { get; set; } = new List<RecordKennung>()
        {
                new RecordKennung()
                {
                    Id = 0,
                    Kennung = null,
                    Name = "Jänner"
                },
                new RecordKennung()
                {
                    Id = 1,
                    Kennung = null,
                    Name = "Februar"
                },
                new RecordKennung()
                {
                    Id = 2,
                    Kennung = null,
                    Name = "März"
                },
                new RecordKennung()
                {
                    Id = 3,
                    Kennung = null,
                    Name = "April"
                },
                new RecordKennung()
                {
                    Id = 4,
                    Kennung = null,
                    Name = "Mai"
                },
                new RecordKennung()
                {
                    Id = 5,
                    Kennung = null,
                    Name = "Juni"
                },
                new RecordKennung()
                {
                    Id = 6,
                    Kennung = null,
                    Name = "Juli"
                },
                new RecordKennung()
                {
                    Id = 7,
                    Kennung = null,
                    Name = "August"
                },
                new RecordKennung()
                {
                    Id = 8,
                    Kennung = null,
                    Name = "September"
                },
                new RecordKennung()
                {
                    Id = 9,
                    Kennung = null,
                    Name = "Oktober"
                },
                new RecordKennung()
                {
                    Id = 10,
                    Kennung = null,
                    Name = "November"
                },
                new RecordKennung()
                {
                    Id = 11,
                    Kennung = null,
                    Name = "Dezember"
                }
        };
        /// <summary>
        /// Two selectable entries, Ids 0 and 1, with no Kennung.
        /// </summary>
        public static List<RecordKennung> Fangart { get; set; } = new List<RecordKennung>()
        {
                new RecordKennung()
                {
                    Id = 0,
                    Kennung = null,
                    Name = "FE"
                },
                new RecordKennung()
                {
                    Id = 1,
                    Kennung = null,
                    Name = "FU"
                }
        };
        /// <summary>
        /// Single-entry title list for adding a new firing installation.
        /// </summary>
        public static List<Title> Anlagen { get; set; } = new List<Title>()
        {
            new Title("Neue Feuerstätte", Resource.Drawable.add_feuerstaette),
        };
    }
}
