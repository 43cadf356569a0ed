/*
 * One entry of the calibration form's CVAL_List: a calibration address together with the slider
 * that sets it, the text box that shows it in hex, and the selector whose chosen channel receives
 * it.
 */
using System.Windows.Forms;

namespace SLTS
{
    public class CVAL_Ctrls
    {
        public int address;
        public TrackBar slider;
        public TextBox textbox;
        public ComboBox combobox;

        public CVAL_Ctrls(int address, TrackBar slider, TextBox textbox, ComboBox combobox)
        {
            this.address = address;
            this.slider = slider;
            this.textbox = textbox;
            this.combobox = combobox;
        }
    }
}
