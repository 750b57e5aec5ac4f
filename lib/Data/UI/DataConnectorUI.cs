/*
 * Shows a warning box explaining a failed connection check.
 */
using System.Windows.Forms;

namespace TORLATIX.Data.UI
{
    /// <summary>A data connector that tells the user, in a message box, why a connection failed when asked to.</summary>
    public class DataConnectorUI : DataConnector
    {
        public DataConnectorUI(ConnectionInfo info) : base(info) { }

        public DataConnectorUI(DataConnector other) : base(other) { }

        /// <summary>
        /// This hides the base method rather than overriding it, so the box shows only when it is
        /// called through a DataConnectorUI reference.
        /// </summary>
        public new CheckStateType TryConnect(bool showMessage, int timeout, bool keepOpen, CreateOnMissing create)
        {
            CheckStateType result = base.TryConnect(showMessage, timeout, keepOpen, create);
            // NotFound names the missing file; other failures show LastException's message, or the
            // state's name when there is none.
            if (result != CheckStateType.Success && showMessage)
                MessageBox.Show(result == CheckStateType.NotFound ? "The database " + InformationEx.FilePath + " does not exist." : (LastException == null ? result.ToString() : LastException.Message),
                                InformationEx.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return result;
        }
    }
}
