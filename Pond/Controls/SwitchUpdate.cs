/*
 * A small tile exposing its title label and tip text box as string properties, plus a Num value it
 * stores but never reads itself.
 */
using System.Windows.Forms;

namespace Pond.Controls {

    public partial class SwitchUpdate : UserControl {

        public SwitchUpdate() {
            InitializeComponent();
        }

        public int Num { set; get; }

        public string Title {
            get {
                return vNo.Text;
            }
            set {
                vNo.Text = value;
            }
        }

        /// <summary>
        /// Reads and writes the editable text box, so any text the user typed is returned.
        /// </summary>
        public string Tip {
            get {
                return vTip.Text;
            }
            set {
                vTip.Text = value;
            }
        }

    }
}
