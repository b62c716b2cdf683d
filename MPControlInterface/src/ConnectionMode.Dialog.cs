using System.Windows.Forms;
using CommunicationDll;

namespace MPControlInterface
{
    public partial class ConnectionMode : Form
    {
        /// <summary>
        /// Enumeration of possible DialogResult actions when pertaining to
        /// Connection Mode dialog.
        /// </summary>
        private DialogResult m_eDialogResult;
    }
}
