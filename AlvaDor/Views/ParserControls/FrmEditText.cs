/*
 * Builds an EditText for a text form field and lays it out by the field's validation type. Date
 * fields get a date-picker button, time fields a time-picker button, number fields a unit label,
 * and all other fields a plain box. Validation runs when focus leaves the box and whenever Value
 * is set. On failure, ValidationError restores the text saved when the box last gained focus and
 * shows a toast. DoOnChange attaches the change script to text edits, with isInChange guarding
 * against re-entry. Unit only takes effect on number fields, because only those create the label
 * it writes to.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using BraneRa;
using BriteDor;
using PDF.Parser.Frm;
using PDF.Parser.Frm.Formfields;
using Orientation = Android.Widget.Orientation;
using PDF.Parser.Interfaces;
using ScriptEngine;
using MeldaVex.PlattformExtensions;
using Type = PDF.Parser.Frm.Validationtype;
using Toast = Android.Widget.Toast;

namespace AlvaDor.Views.ParserControls
{
    public class FrmEditText : FrmBaseControl, IParserTextControl
    {
        #region private fields

        /// <summary>
        /// Created by the base class's CreateStandardEditText and used as SpecialControl; the Make
        /// methods wrap it in extra layouts.
        /// </summary>
        private readonly EditText et;
        /// <summary>
        /// The text before the last Value assignment; the change handler runs the script only when
        /// the current text differs from it, and a null here counts as different from any text.
        /// </summary>
        private string oldValue;
        private string unit;
        private TextView unitTextView;
        /// <summary>
        /// Re-entry guard, because SetSelection or a script that edits the text raises TextChanged
        /// again.
        /// </summary>
        private bool isInChange;
        /// <summary>
        /// The text at the moment focus was gained; it starts empty, so a failure before any focus
        /// clears the box.
        /// </summary>
        private string saveText = "";

        #endregion private fields

        #region constructors

        public FrmEditText(TextFormField field, IParserContainerControl container, Activity oldActivity)
            : base(field, container, oldActivity.ApplicationContext, true)
        {
            Validation = field.Validation;
            et = CreateStandardEditText();
            SpecialControl = et;

            if (Validation.Type == Type.Date)
            {
                MakeEditDate(oldActivity);
            }
            else if (Validation.Type == Type.Time)
            {
                MakeEditTime(oldActivity);
            }
            else if (Validation.Type == Type.Number)
            {
                MakeEditNumberOrYear(oldActivity);
            }
            else
            {
                FieldWidth = field.FieldWidth;
                ParentLayout.AddView(et);
            }

            // Multi-line settings apply after the type-specific setup and replace its input type
            // and width, so a number field with RowCount 3 becomes multi-line text and loses the
            // 260 fallback width.
            if (field.RowCount > 1)
            {
                et.ImeOptions = ImeAction.Done;
                et.SetLines(field.RowCount);
                
                et.InputType = InputTypes.ClassText | InputTypes.TextFlagMultiLine | InputTypes.TextFlagImeMultiLine;
                FieldWidth = field.FieldWidth;
            }

            // Gaining focus snapshots the text for ValidationError; losing focus validates by
            // type, with dates and times sharing one check.
            et.FocusChange += delegate(object sender, View.FocusChangeEventArgs args)
            {
                if (et.HasFocus)
                {
                    saveText = et.Text;
                    return;
                }

                try
                {
                    if (Validation.Type == Type.Date || Validation.Type == Type.Time)
                        FrmValidator.DateTimeValidation(this, Validation);
                    else if (Validation.Type == Type.Number)
                        FrmValidator.NumberValidation(this, Validation);
                    else
                        FrmValidator.MaxLengthValidation(this, Validation);
                }
                catch (Exception ex)
                {
                    ValidationError(ex);
                }
            };

            // Unit is assigned last, after MakeEditNumberOrYear may have created unitTextView; for
            // other types the setter returns early and Unit stays null.
            ReadOnly = field.ReadOnly;
            Unit = field.Unit;
        }

        #endregion constructors

        #region properties

        public TextValidation Validation { get; set; }

        public override FieldType FieldType => FieldType.Text;
        public override object Value
        {
            get
            {
                try
                {
                    return et.Text;
                }
                catch (Exception ex)
                {
                    SingletonProvider<ErrorCollector>.Instance.Add(ex);
                }

                return null;
            }
            set
            {
                try
                {
                    // Snapshots the text before assigning it, because the assignment raises
                    // TextChanged and the change handler compares against oldValue.
                    oldValue = et.Text;
                    et.Text = value?.ToString();
                    try
                    {
                        if (Validation.Type == Type.Date || Validation.Type == Type.Time)
                            FrmValidator.DateTimeValidation(this, Validation);
                        else if (Validation.Type == Type.Number)
                            FrmValidator.NumberValidation(this, Validation);
                        else
                            FrmValidator.MaxLengthValidation(this, Validation);
                    }
                    catch (Exception ex)
                    {
                        ValidationError(ex);
                    }
                }
                catch (Exception ex)
                {
                    SingletonProvider<ErrorCollector>.Instance.Add(ex);
                }
            }
        }

        #endregion properties
        #region public methods

        /// <summary>
        /// Restores the focus-time text and shows "Feld &lt;Name&gt;: &lt;message&gt;" as a short
        /// toast.
        /// </summary>
        public void ValidationError(Exception e)
        {
            et.Text = saveText;
            Toast.MakeText(Application.Context, "Feld " + Name + ": " + e.Message, ToastLength.Short).Show();
        }

        public string Unit
        {
            get => unit;
            set
            {
                // Without a label, as on all non-number fields, the value is dropped.
                if (unitTextView == null)
                    return;

                unit = value;
                unitTextView.Text = unit;
                // A null, empty or whitespace-only unit hides the label instead of leaving a blank
                // gap.
                unitTextView.Visibility = string.IsNullOrWhiteSpace(unit) ? ViewStates.Gone : ViewStates.Visible;
            }
        }

        #endregion public methods

        #region private methods
        #region virtual

        /// <summary>
        /// Each call adds one more TextChanged handler.
        /// </summary>
        protected override void DoOnChange(ScriptExecuter se, string function)
        {
            et.TextChanged += delegate
            {
                try
                {
                    if (!isInChange)
                    {
                        isInChange = true;
                        if (string.CompareOrdinal(oldValue, et.Text) != 0)
                        {
                            ControlFunctionHandler.ExecuteScriptFunction(se, function, INJECTIONTYPE.TEXTCHANGED);
                        }

                        // Moves the caret to the end after each change, while the guard is still
                        // set.
                        et.SetSelection(et.Length());
                    }
                }
                catch (Exception e)
                {
                    SingletonProvider<ErrorCollector>.Instance.Add(e);
                }
                finally
                {
                    // Resets the guard even when the script throws, so later edits still reach the
                    // script.
                    isInChange = false;
                }
            };
        }

        #endregion virtual
        #region event methods

        private void OnDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            try
            {
                // Writes the picked date as a culture-dependent short date and validates it; a
                // failure here is only logged and does not go through ValidationError.
                et.Text = e.Date.ToShortDateString();
                FrmValidator.DateTimeValidation(this, Validation);
            }
            catch (Exception ex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(ex);
            }
        }

        #endregion event methods
        #region make methods

        private void MakeEditNumberOrYear(Activity oldActivity)
        {
            string hint;
            // Digits above 0 allows signed decimals and shows one x per digit, so Digits 2 gives
            // hint "x.xx"; otherwise only unsigned whole numbers with hint "Zahl".
            if (Validation.Digits > 0)
            {
                hint = "x.";
                for (int i = 0; i < Validation.Digits; i++)
                    hint += "x";

                et.InputType = InputTypes.ClassNumber | InputTypes.NumberFlagDecimal | InputTypes.NumberFlagSigned;
            }
            else
            {
                hint = "Zahl";
                et.InputType = InputTypes.ClassNumber;
            }

            // The label stays hidden until Unit is set to non-blank text; -2 is WRAP_CONTENT for
            // width and height.
            unitTextView = new TextView(Act) { Visibility = ViewStates.Gone, LayoutParameters = new LinearLayout.LayoutParams(-2, -2) { LeftMargin = 5} };

            LinearLayout ll = new LinearLayout(oldActivity)
            {
                Orientation = Orientation.Horizontal,
                LayoutParameters = new LinearLayout.LayoutParams(-2, -2)
            };
            ll.AddView(et);

            ll.AddView(unitTextView);
            ParentLayout.AddView(ll);

            et.Hint = hint;

            // A field width of 0 means unset and falls back to 260.
            FieldWidth = ((TextFormField)VorlageField).FieldWidth == 0 ? 260 : ((TextFormField)VorlageField).FieldWidth;
        }

        private void MakeEditTime(Activity oldActivity)
        {
            LinearLayout editButtonLl = new LinearLayout(oldActivity)
            {
                Orientation = Orientation.Horizontal,
                LayoutParameters = new LinearLayout.LayoutParams(-2, -2)
            };
            et.Gravity = GravityFlags.Center;
            ImageButton calendarButton = new ImageButton(oldActivity);
            calendarButton.SetImageResource(Resource.Drawable.clock);
            calendarButton.LayoutParameters = new LinearLayout.LayoutParams(-2, -2)
            {
                Gravity = GravityFlags.Right | GravityFlags.CenterVertical
            };
            editButtonLl.AddView(et);
            editButtonLl.AddView(calendarButton);
            calendarButton.Click += delegate
            {
                // DateTime.Today has no time part, so the picker starts at 00:00.
                TimePickerFragment picker = TimePickerFragment.NewInstance(
                        DateTime.Today.TimeOfDay,
                        delegate(TimeSpan time)
                        {
                            // The "hh\:mm" format pads hours and minutes, so 9 h 5 min becomes
                            // "09:05"; validation waits until focus leaves the box.
                            et.Text = time.ToString("hh\\:mm");
                        });
                AndroidX.Fragment.App.FragmentManager manager = (Act as AppCompatActivity)?.SupportFragmentManager;
                // Only an AppCompatActivity host provides the fragment manager; with any other
                // host the click does nothing.
                if (manager != null)
                    picker.Show(manager, TimePickerFragment.TagStr);
            };

            et.InputType = InputTypes.ClassDatetime;

            et.Hint = "hh:mm";
            ParentLayout.AddView(editButtonLl);

            // A width of 0 falls back to 300, leaving room for the clock button.
            FieldWidth = ((TextFormField)VorlageField).FieldWidth == 0 ? 300 : ((TextFormField)VorlageField).FieldWidth;
        }

        private void MakeEditDate(Activity oldActivity)
        {
            LinearLayout editButtonLl = new LinearLayout(oldActivity)
            {
                Orientation = Orientation.Horizontal,
                LayoutParameters = new LinearLayout.LayoutParams(-2, -2)
            };
            et.Gravity = GravityFlags.Center;
            ImageButton calendarButton = new ImageButton(oldActivity);
            calendarButton.SetImageResource(Resource.Drawable.calendar);
            calendarButton.LayoutParameters = new LinearLayout.LayoutParams(-2, -2)
            {
                Gravity = GravityFlags.Right | GravityFlags.CenterVertical
            };
            editButtonLl.AddView(et);
            editButtonLl.AddView(calendarButton);
            calendarButton.Click += delegate
            {
                DateTime currently = DateTime.Today;
                // DatePickerDialog counts months from 0, hence Month - 1: March is passed as 2.
                new DatePickerDialog(Act, OnDateSet, currently.Year, currently.Month - 1, currently.Day).Show();
            };

            et.Hint = "dd.MM.yyyy";
            ParentLayout.AddView(editButtonLl);

            FieldWidth = ((TextFormField)VorlageField).FieldWidth == 0 ? 300 : ((TextFormField)VorlageField).FieldWidth;
        }
        #endregion make methods
        #endregion private methods
    }
}
