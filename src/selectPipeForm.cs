/*
 * When Select is clicked, sends the item chosen in listBox1 with a fixed comma-separated parameter
 * string to Super.SendMessageToMap.
 */
using System;
using System.Windows.Forms;

namespace TORLATIX.App.WinCan.VX
{
    public partial class selectPipeForm : Form
    {
        public selectPipeForm()
        {
            InitializeComponent();
        }

        #region UI Control

        private void button1_Click(object sender, EventArgs e)
        {
            if (listBox1.SelectedItem == null)
                return;

            // The string starts with an empty field and ends with ",,", leaving the last fields
            // empty.
            string parms = ",";
            parms += "-1" + ",";
            parms += "593fed45-717a-4bb6-b172-d288c434ef38" + ",";
            parms += "c09bab91-6475-44e8-a106-d021b274a9f2" + ",";
            parms += "RuleMachine_PipeSelect"+",";
            parms += ",";

            Super.SendMessageToMap(parms, listBox1.SelectedItem.ToString());
        }
        #endregion
    }
}
