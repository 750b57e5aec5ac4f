/*
 * A combo box that binds its data source at construction, sets the display and value members only
 * when they are given, and detaches the source when disposed.
 */
using System.Windows.Forms;


namespace TORLATIX.App.WinCan.VX
{
    public class SourceComboBox : ComboBox
    {
        #region Dispose-Abbildung

        bool IsDisposed_SourceComboBox;

        public SourceComboBox(object dataSource, string displayMember = null, string valueMember = null)
        {            
            DataSource = dataSource;            
            // A null argument leaves the member unset, so items show their own ToString text.
            if (displayMember != null)
            {
                DisplayMember = displayMember;
            }
            if (valueMember != null)
            {
                ValueMember = valueMember;
            }
        }
		
        protected override void Dispose(bool disposing)
        {            
            if (IsDisposed_SourceComboBox) return;
            IsDisposed_SourceComboBox = true;
            if (disposing)
            {
                // Only on explicit disposal does it release the binding to the source list.
                DataSource = null;						
            }
            base.Dispose(disposing);			
        }

        #endregion
    }
}
