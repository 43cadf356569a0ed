/*
 * A TextBox that filters keystrokes to number-like input and raises TextEntered with the committed
 * text on Return, or on leaving the box after editing. PreviewKeyDown accepts or swallows each key
 * according to the isHex, isFloat, isSigned and isMKAllowed flags. Any accepted key marks the box
 * as being edited and switches it to the "TextBoxRaisedChanged" style. ProcNum expands an M or K
 * suffix into a plain number before the text reaches listeners.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows;

namespace SLTS
{
    public class NumTextBox : TextBox
    {

        public delegate void TextEnteredHandler(object sender, TextEnteredArg e);
        public event TextEnteredHandler TextEntered;
        public bool isHex { get; set; }
        /// <summary>
        /// Signed input is the default; set false to refuse the plus and minus keys.
        /// </summary>
        public bool isSigned { get; set; } = true;
        public bool isFloat { get; set; }

        public bool isMKAllowed { get; set; }
        /// <summary>
        /// Set by any accepted key and cleared on Return or focus loss; LostFocus raises
        /// TextEntered only while it is set.
        /// </summary>
        private bool curEditing {get;set;}
        /// <summary>
        /// Carries the text after ProcNum, not the raw box text.
        /// </summary>
        public class TextEnteredArg : EventArgs
        {
            string val;
            public TextEnteredArg(String text)
            {
                this.val = text;
            }
            public String Text
            {
                get { return (val); }

            }
        }

        public NumTextBox()
        {
            LostFocus += NumTextBox_LostFocus;
            PreviewKeyDown += NumTextBox_KeyDown;
        }

        private void NumTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Leaving the box without having typed an accepted key raises no event, but the style
            // is reset either way.
            if (curEditing)
            {
                TextEnteredArg tea = new TextEnteredArg(ProcNum()); // process M and K for usage

                if (TextEntered != null)
                    TextEntered(this, tea);
                curEditing = false;
            }

            this.Style = Application.Current.Resources["TextBoxRaised"] as Style;
        }

        private String ProcNum()
        {
            String tmpStr = Text.Trim();

            if(isMKAllowed)
            {
                tmpStr = tmpStr.ToUpper();

                int c;

                // The letter must follow at least one character, so a leading M or K is left
                // unchanged; everything from the letter onward is dropped.
                if((c = tmpStr.IndexOf("M"))>0)
                {
                    tmpStr = tmpStr.Substring(0, c);
                    // "2.5M" becomes 2.5 × 1E6 and is returned as "2500000".
                    double d;
                    if (double.TryParse(tmpStr, out d))
                        tmpStr = (d * 1E6).ToString();
                }

                if ((c = tmpStr.IndexOf("K")) > 0)
                {
                    tmpStr = tmpStr.Substring(0, c);
                    // "4K" becomes "4000".
                    double k;
                    if (double.TryParse(tmpStr, out k))
                        tmpStr = (k * 1000.0).ToString();
                }
            }

            return tmpStr;
        }
        private void NumTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            bool bInvalidKey = true;

            string numText = Text.ToUpper();

            // Digits from either key row, Backspace and Delete are always allowed.
            if ((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || (e.Key == Key.Back || e.Key == Key.Back || e.Key == Key.Delete))
                bInvalidKey = false;

            if(isHex)
                if(e.Key >= Key.A && e.Key <= Key.F)
                    bInvalidKey = false;

            if(isFloat)
                if(e.Key == Key.Decimal || e.Key == Key.OemPeriod)
                    if(!Text.Contains("."))
                    bInvalidKey = false;

            if(isSigned && !isHex)
            {
                // Only the numeric keypad plus and minus keys are checked here.
                if (e.Key == Key.Add || e.Key == Key.Subtract)
                    bInvalidKey = false;
            }

            if (isMKAllowed)
                if (e.Key == Key.M || e.Key == Key.K)
                    if (!numText.Contains("M") && !numText.Contains("K"))
                        bInvalidKey = false;



            // Arrow, Tab, Home and End keys pass through without marking the box as edited.
            if (e.Key == Key.Left || e.Key == Key.Right || e.Key == Key.Up || e.Key == Key.Down || e.Key == Key.Tab || e.Key == Key.Home || e.Key == Key.End)
            { e.Handled = false; return; }

            if (e.Key == Key.Return)
            {
                // Return commits at once and ends the edit, so a LostFocus right after it does not
                // raise TextEntered a second time.
                TextEntered?.Invoke(this, new TextEnteredArg(ProcNum()));
                this.Style = Application.Current.Resources["TextBoxRaised"] as Style;
                curEditing = false;
                return;
            }

            if(bInvalidKey == false)
            {
                this.Style = Application.Current.Resources["TextBoxRaisedChanged"] as Style;
                curEditing = true;
            }

            // Marking the event handled swallows every key not accepted above, so it never reaches
            // the TextBox.
            e.Handled = bInvalidKey;


        }

    }
}
