/*
 * A weekly on/off schedule dialog: each day has an on box and an off box, and "Set All" boxes push
 * one choice to every day. Load copies the "Set All" items into the day boxes and selects the
 * first on item. Choosing one of the first two on items ([YES], [NO]) clears the paired off box,
 * and any other item gives it a default. An off box enables itself only while it holds a
 * selection.
 */
using System.Windows.Forms ;

namespace SolviTra {
	public partial class OnOffTimes : Form {

		public OnOffTimes() {
			InitializeComponent();
		}

		private void OnOffTimes_Load(object sender, System.EventArgs e) {
			SetOnList  = new ComboBox[] { cboSunOn, cboMonOn, cboTueOn, cboWedOn, cboThuOn, cboFriOn, cboSatOn } ;
			SetOffList = new ComboBox[] { cboSunOff, cboMonOff, cboTueOff, cboWedOff, cboThuOff, cboFriOff, cboSatOff } ;
            foreach (ComboBox cb in SetOnList ) { 
                foreach (object item in cboAllOn.Items ) {
					cb.Items.Add(item) ;
				}
			}
			foreach (ComboBox cb in SetOffList) {
				foreach (object item in cboAllOff.Items) {
					cb.Items.Add(item);
				}
			}
			// This raises the all-on handler, which copies index 0 to every day's on box.
			cboAllOn.SelectedIndex = 0 ;
		}

		private void cboAllOn_SelectedIndexChanged(object sender, System.EventArgs e) { 
			if (cboAllOn.SelectedIndex < 2) { 
				cboAllOff.SelectedIndex = -1 ;
			} else if ( cboAllOff.SelectedIndex < 0 ) { 
				cboAllOff.SelectedIndex = 0 ;
			}
			foreach ( ComboBox cb in SetOnList ) { 
				cb.SelectedIndex = cboAllOn.SelectedIndex ;
			}
		}

		private void cboAllOff_SelectedIndexChanged(object sender, System.EventArgs e) { 
			cboAllOff.Enabled = cboAllOff.SelectedIndex  >= 0 ;
			foreach (ComboBox cb in SetOffList) {
				cb.SelectedIndex = cboAllOff.SelectedIndex;
			}
		}

		private void cboSetOn_SelectedIndexChanged(object sender, System.EventArgs e) { 
			ComboBox cboSetOn = (ComboBox) sender ;
			// The two arrays must list the days in the same order, so the same index finds the
			// paired off box.
			int i = System.Array.IndexOf(SetOnList, cboSetOn) ;
			ComboBox cboSetOff = SetOffList[i] ;
			if (cboSetOn.SelectedIndex < 2) { 
				cboSetOff.SelectedIndex = -1 ;
			} else if (cboSetOff.SelectedIndex < 0) {
				// Defaults to the last off item, while the all-off box defaults to its first.
				cboSetOff.SelectedIndex = cboSetOff.Items.Count - 1 ;
			}
		}

		private void cboSetOff_SelectedIndexChanged(object sender, System.EventArgs e) { 
			ComboBox cboSetOff = (ComboBox) sender ;
			cboSetOff.Enabled = cboSetOff.SelectedIndex >= 0 ;
		}
		
	}
}
