// Stands in for the unfolding program (WinCanUnfolding.Start shows a plain window); dlgListSelection is a real list picker.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.WinCan.APPS;

namespace TORLATIX.WinCan.Unfolding
{
    /// <summary>Stands in for the pipe unfolding program (a program of its own): Start shows a plain window and unfolds nothing.</summary>
    public class WinCanUnfolding
    {
        public enum enmUnfolding { UnfoldingUnordered = 0, UnfoldingTANSO = 1, UnfoldingOrderGYR = 2, UnfoldingCheckKA = 3 }

        private readonly object m_userDatabase, m_project;

        public WinCanUnfolding(object userDatabase, object project, bool distanceInMeter)
        {
            m_userDatabase = userDatabase; m_project = project; DistanceInMeter = distanceInMeter;
        }

        public bool DistanceInMeter { get; }

        /// <summary>False: nothing was unfolded.</summary>
        public bool Start(enmUnfolding mode)
        {
            using (var f = new Form())
            {
                ModuleForm.Build(f, "Unfolding", "Unfolding (" + mode + ") of the current project, distances in " + (DistanceInMeter ? "metres" : "feet")
                    + ".\r\nThe unfolding program is a program of its own and is not installed.", null, false);
                f.ShowDialog();
            }
            return false;
        }
    }

    /// <summary>Lets the user pick one entry of a list (text and value).</summary>
    public class dlgListSelection : Form
    {
        private readonly ListBox m_list = new ListBox { DisplayMember = "Key" };
        private readonly Button m_ok, m_cancel;

        public dlgListSelection(string title, string question, List<KeyValuePair<string, int>> items, int selectedValue)
        {
            var label = ModuleForm.Build(this, title, question, m_list);
            foreach (var kv in items)
            {
                m_list.Items.Add(kv);
                if (kv.Value == selectedValue) m_list.SelectedIndex = m_list.Items.Count - 1;
            }
            if (m_list.SelectedIndex < 0 && m_list.Items.Count > 0) m_list.SelectedIndex = 0;
            m_ok = (Button)AcceptButton;
            m_cancel = (Button)CancelButton;
            m_list.DoubleClick += (s, e) => { DialogResult = DialogResult.OK; Close(); };
        }

        public Image imgOK { get { return m_ok.Image; } set { m_ok.Image = value; } }
        public Image imgCancel { get { return m_cancel.Image; } set { m_cancel.Image = value; } }

        public KeyValuePair<string, int> SelectedItem => m_list.SelectedItem is KeyValuePair<string, int> ? (KeyValuePair<string, int>)m_list.SelectedItem : default(KeyValuePair<string, int>);
    }
}
