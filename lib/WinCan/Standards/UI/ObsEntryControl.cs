using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.WinCan.Business;

namespace TORLATIX.WinCan.Standards.UI
{
    /// <summary>Arrangement of the observation entry control.</summary>
    public enum ObsEntryLayout
    {
        Standard
    }

    /// <summary>How clock positions are entered.</summary>
    public enum ObsClockType
    {
        NONE,
        Clock
    }

    /// <summary>
    /// Entry of an observation from a catalog: the code classes on the left, the codes of the
    /// selected class on the right, and a row of buttons (shown by ButtonMask bits). Choosing a
    /// code calls ItemChanged, a button ButtonClicked.
    /// </summary>
    public class ObsEntryControl : UserControl
    {
        private readonly SplitContainer m_split = new SplitContainer { Dock = DockStyle.Fill };
        private readonly ListBox m_classes = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly ListBox m_codes = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly FlowLayoutPanel m_buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
        private Catalog m_catalog;
        private long m_buttonMask;

        /// <summary>Folder (below the program root) of the control's pictures.</summary>
        public static string ResourcePath { get; set; } = "";

        public ObsEntryControl()
        {
            m_split.Panel1.Controls.Add(m_classes);
            m_split.Panel2.Controls.Add(m_codes);
            Controls.Add(m_split);
            Controls.Add(m_buttons);
            m_classes.SelectedIndexChanged += (s, e) => ShowCodes();
            m_codes.SelectedIndexChanged += (s, e) => ItemChanged?.Invoke(this, EventArgs.Empty);
        }

        public CatalogBase CurrentBase { get; set; }
        public CatalogVersion CurrentSchema { get; set; }
        public ObsEntryLayout CurrentLayout { get; set; }
        public ObsClockType CurrentClockType { get; set; }
        public CatalogSortOrder ItemSortOrder { get; set; } = CatalogSortOrder.BY_CODE;

        /// <summary>Offer the follow-up entry after a new observation.</summary>
        public bool ShowFollower { get; set; }

        /// <summary>Show the extended observation code (code with its characterisations).</summary>
        public bool ExtendObsCode { get; set; }

        public bool ShowCodeList
        {
            get { return !m_split.Panel1Collapsed; }
            set { m_split.Panel1Collapsed = !value; }
        }

        public int ButtonHeight { get; set; } = 40;
        public int ButtonWidth { get; set; } = 200;

        public Color SplitterColor
        {
            get { return m_split.BackColor; }
            set { m_split.BackColor = value; }
        }

        /// <summary>Which buttons show: bit 0 OK, bit 1 Reset.</summary>
        public long ButtonMask
        {
            get { return m_buttonMask; }
            set
            {
                m_buttonMask = value;
                m_buttons.Controls.Clear();
                if ((value & 1) != 0) AddButton("OK");
                if ((value & 2) != 0) AddButton("Reset", (s, e) => ShowReset());
            }
        }

        /// <summary>Called when a button was pressed (sender is the button).</summary>
        public EventHandler ButtonClicked { get; set; }

        /// <summary>Called when another code was chosen.</summary>
        public EventHandler ItemChanged { get; set; }

        /// <summary>The code chosen, null when none.</summary>
        public BaseCode SelectedCode => m_codes.SelectedItem as BaseCode;

        private void AddButton(string text, EventHandler extra = null)
        {
            Button b = new Button { Text = text, Size = new Size(ButtonWidth, ButtonHeight) };
            b.Click += (s, e) => { extra?.Invoke(s, e); ButtonClicked?.Invoke(s, e); };
            m_buttons.Controls.Add(b);
        }

        /// <summary>Lets the form's keys reach the control (arrows move in the lists, Enter confirms).</summary>
        public void KeyboardHandler(Form form)
        {
            if (form == null) return;
            form.KeyPreview = true;
            form.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter && SelectedCode != null) ButtonClicked?.Invoke(this, EventArgs.Empty);
            };
        }

        /// <summary>Shows the code classes of the catalog (the profile chooses the catalog's presentation).</summary>
        public void Bind(Catalog catalog, CatalogProfile profile)
        {
            m_catalog = catalog;
            m_classes.DisplayMember = "Item";
            m_classes.DataSource = catalog == null ? null : catalog.CodeClasses(false, ItemSortOrder);
            ShowCodes();
        }

        /// <summary>Clears the choice: first class, no code.</summary>
        public void ShowReset()
        {
            if (m_classes.Items.Count > 0) m_classes.SelectedIndex = 0;
            m_codes.ClearSelected();
        }

        private void ShowCodes()
        {
            Class cls = m_classes.SelectedItem as Class;
            m_codes.DisplayMember = "Code";
            m_codes.DataSource = cls == null ? null : cls.BaseCodes(false, ItemSortOrder);
        }
    }
}
