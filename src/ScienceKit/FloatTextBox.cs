using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
// Name: FloatTextBox
namespace ScienceKit
{
    /// <summary>
    /// TextBox which accepts only values between minimum and maximum.
    /// Increments are provided for cursor keys up and down.
    /// It is especially adapted to evtalio, so that it can be used for Setup Readers
    /// with variables (e.g. -xbarrier_end[nm]) and displays correctly.
    /// Special changes:
    /// - Change Numbers.Format.Format -> Numbers.Format.FormatFloat 
    /// (in order to get 1E-05 instead of 1E-005)
    /// </summary>
    public class FloatTextBox : TextBox
    {
        /// <summary>
        /// Upper bound for the characters used when the value is formatted back into Text.
        /// </summary>
        private int chars = 6; //  set to 6 for evtalio
        /// <summary>
        /// Only maximum is initialised: minimum starts at 0 and the range is 0..100 until the
        /// properties are set.
        /// </summary>
        float minimum, maximum = 100;
        bool checkMinMax = true;
        /// <summary>
        /// Zero or negative means auto stepping by one unit of the leading digit in OnKeyDown.
        /// </summary>
        float increment;
        /// <summary>
        /// oldValue is the value before the most recent Value assignment; both key handling and
        /// Evaluate compare it with valu to decide whether the user changed something.
        /// </summary>
        float valu, oldValue;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor for FloatTextBox
        /// </summary>
        public FloatTextBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Maximum number of characters for number formatting
        /// </summary>
        [Category("Data"),
        Browsable(true),
        DefaultValue(6),
        Description("Maximum number of character for number formatting")]
        public int Chars
        {
            get { return chars; }
            set { chars = value; }
        }

        /// <summary>
        /// Minimum value
        /// </summary>
        [Category("Data"),
        Browsable(true),
        DefaultValue(0),
        Description("Minimum value")]
        public float Minimum
        {
            get { return minimum; }
            set { minimum = value; }
        }

        /// <summary>
        /// Maximum value
        /// </summary>
        [Category("Data"),
        Browsable(true),
        DefaultValue(100),
        Description("Maximum value")]
        public float Maximum
        {
            get { return maximum; }
            set { maximum = value; }
        }

        /// <summary>
        /// Make sure value is between minimum and maximum
        /// </summary>
        [Category("Data"),
            Browsable(true),
            DefaultValue(true),
            Description("Make sure value is between minimum and maximum")]
        public bool CheckMinMax
        {
            get { return checkMinMax; }
            set { checkMinMax = value; }
        }

        /// <summary>
        /// Increment for arrow up/down (0 = auto)
        /// </summary>
        [Category("Data"),
            Browsable(true),
            DefaultValue(0),
            Description("Increment for arrow up/down (0 = auto)")]
        public float Increment
        {
            get { return increment; }
            set { increment = value; }
        }

        /// <summary>
        /// Contents of textbox as a float number
        /// </summary>
        [Category("Data"),
            Browsable(true),
            DefaultValue(0),
            Description("Contents of text box as a float number")]
        public float Value
        {
            get { return valu; }
            set
            {
                // oldValue is overwritten even when the new value equals the current one, so after
                // an unchanged assignment oldValue equals valu and no user-change event follows.
                oldValue = valu;
                if (value != valu)
                {
                    valu = value;
                    // Clamping happens after the equality test, so an out-of-range value that
                    // clamps back to the current one still raises ValueChanged.
                    if (checkMinMax)
                    {
                        if (valu > maximum)
                            valu = maximum;
                        else
                            if (valu < minimum)
                            valu = minimum;
                    }
                    if (ValueChanged != null)
                        ValueChanged(this, EventArgs.Empty); // provide notice of change in value
                }
                // Text is always rewritten, even without a change, so invalid or unformatted
                // typing is replaced by the canonical form.
                Text = NumberConversion.FormatFloat(valu, chars);
            }
        }

        /// <summary>
        /// Previous value
        /// </summary>
        [Category("Data"),
            Browsable(false),
            DefaultValue(0),
            Description("Previous value of text box")]
        public float OldValue { get { return oldValue; } }

        /// <summary>
        /// Delegate used for ValueChanged event
        /// </summary>
        [Category("Action"),
        Browsable(true),
        Description("Occurs when the value changes")]
        public event System.EventHandler ValueChanged;

        /// <summary>
        /// Delegate used for ValueChangedByUser event
        /// </summary>
        [Category("Action"),
        Browsable(true),
        Description("Occurs when the value has been changed by the user")]
        public event System.EventHandler ValueChangedByUser;

        /// <summary>
        /// OnKeyDown
        /// (Is invoked whenever the user presses a key)
        /// </summary>
        /// <param name="e">Keyboard Event Arguments</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            float x;
            switch (e.KeyData)
            {
                case Keys.Return:
                    Value = ParseNumber();
                    break;
                case Keys.Up:
                    x = ParseNumber();
                    // Auto step changes the leading digit by one at the value's own decade, e.g.
                    // 340 gives y = 100, Round(3.4) = 3, so 400; -340 gives -200.
                    if (increment <= 0) // on auto
                    {
                        // Zero has no logarithm, so it jumps straight to 1.
                        if (x == 0)
                            x = 1.0f;
                        else
                            if (x > 0)
                        {
                            // The 0.001 offset keeps an exact power of ten whose float logarithm
                            // lands just below an integer in its own decade rather than the one
                            // below.
                            float y = (float)Math.Pow(10.0, Math.Floor((float)Math.Log10(x) + 0.001f));
                            x = ((float)Math.Round(x / y) + 1.0f) * y;
                        }
                        else
                        {
                            float y = (float)Math.Pow(10.0, Math.Floor((float)Math.Log10(-x) + 0.001f));
                            x = ((float)Math.Round(x / y) + 1.0f) * y;
                            // Stepping up from the smallest negative leading digit would reach
                            // zero or cross it; e.g. -1 gives 0, so -0.9 is used instead and the
                            // sign is kept.
                            if (x >= 0.0f) x = -0.9f * y;
                        }
                        Value = x;
                    }
                    else
                        Value = x + increment;
                    break;
                case Keys.Down:
                    x = ParseNumber();
                    if (increment <= 0)// on auto
                    {
                        // Zero has no logarithm, so it jumps straight to -1.
                        if (x == 0)
                            x = -1.0f;
                        else
                            if (x > 0)
                        {
                            // Same leading-digit step downwards, e.g. 340 gives 200.
                            float y = (float)Math.Pow(10.0, Math.Floor((float)Math.Log10(x) + 0.001f));
                            x = ((float)Math.Round(x / y) - 1.0f) * y;
                            // Stepping down from leading digit 1 would reach zero; e.g. 1 gives 0,
                            // so 0.9 is used to stay positive.
                            if (x <= 0.0f) x = 0.9f * y;
                        }
                        else
                        {
                            float y = (float)Math.Pow(10.0, Math.Floor((float)Math.Log10(-x) + 0.001f));
                            x = ((float)Math.Round(x / y) - 1.0f) * y;
                        }
                        Value = x;
                    }
                    else
                        Value = x - increment;
                    break;
                // Escape discards the typed text and shows the stored value again without changing
                // it.
                case Keys.Escape:
                    Value = valu;
                    break;
                // Other keys keep normal TextBox behaviour and must not reach the handled and
                // suppressed code below.
                default:
                    base.OnKeyDown(e);
                    return;
            }
            // Marking the key handled and suppressed stops the caret from moving on Up and Down
            // and stops the beep on Return and Escape.
            e.Handled = true;
            e.SuppressKeyPress = true;
            Refresh();

            // The user event fires only when the assignment in this key press actually changed the
            // stored value.
            if (ValueChangedByUser != null && oldValue != valu)
                ValueChangedByUser(this, EventArgs.Empty); // provide notice of change in value
        }

        /// <summary>
        /// OnLeave
        /// </summary>
        /// <param name="e">EventArgs e</param>
        protected override void OnLeave(EventArgs e)
        {
            // Leaving the control commits the typed text, so a value typed without Return is not
            // lost.
            Evaluate();
            base.OnLeave(e);
        }
        // ------------------------------------------------------------------

        /// <summary>
        /// Checks format of value, reformats the text box.
        /// Redraws the control.
        /// </summary>
        public void Evaluate()
        {
            Value = ParseNumber();
            if (ValueChangedByUser != null && oldValue != valu)
                ValueChangedByUser(this, EventArgs.Empty); // provide notice of change in value
        }

        /// <summary>
        /// Parse the text box content as a float.
        /// </summary>
        /// <returns>Content as floating point number</returns>
        private float ParseNumber()
        {
            // Commas are turned into points and parsing is culture-invariant, so "1,5" and "1.5"
            // both give 1.5 whatever the system locale.
            string s = Text.Replace(',', '.'); // comma as decimal separator is not accepted
            float x;
            // NumberStyles.Any also accepts exponents, thousands separators and currency symbols.
            if (float.TryParse(s, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out x))
                return x;
            else
            {
                // Unparseable text is reset to the stored value, which is then returned so the
                // caller's assignment leaves the value unchanged.
                Text = NumberConversion.FormatFloat(valu, chars);
                return valu;
            }
        }

        /// <summary>
        /// Clean up
        /// </summary>
        /// <param name="disposing">true if disposing</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing) if (components != null) components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
