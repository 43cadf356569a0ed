/*
 * The item the calibration form puts in its channel selectors: it holds one receiver channel,
 * shows it by channel number, and gives the channel back from a selected item.
 */
using System.Windows.Forms;
using System_Level_Telemetry_Library;

namespace SLTS
{
    public partial class Calibration : Form
    {
        public class ComboItemRx
        {
            public ReceiverChannel value;

            public ComboItemRx(ReceiverChannel rx)
            {
                value = rx;
            }

            /// <summary>
            /// The channel held by a selector item, or null when the item is null, is not a
            /// ComboItemRx, or holds no channel of type T.
            /// </summary>
            public static T itemAs<T>(object item) where T : class
            {
                var x = item as ComboItemRx;
                if (x == null)
                    return null;
                return x.value as T;
            }

            public override string ToString()
            {
                if (value == null)
                    return "";
                return "CH." + value.Chan;
            }
        }
    }
}
