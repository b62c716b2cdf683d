/*
 * Modal dialog that sends one UDP discovery query, to a broadcast or a single address, and
 * collects the adapters that answer. Search checks the typed address, sends from a local port the
 * system picks, and gathers answers until a fixed deadline, listing each distinct sender once. OK,
 * or a double click on an entry, splits the chosen "address:port" text into SelectedDevice and
 * closes the dialog with OK. Enter runs Search, not OK.
 */
using System;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

namespace XportUtilities
{
    /// <summary>
    /// Finds XPort network adapters: Search sends the XPort discovery query (UDP port 30718,
    /// 00 00 00 F6) to the address typed in the dialog and lists each sender whose answer starts
    /// 00 00 00 F7. OK returns the selected entry in SelectedDevice.
    /// </summary>
    public class XportFindFrm : Form
    {
        private readonly int c_iDiscoveryPort = 30718;      // 0x77FE
        /// <summary>
        /// The whole answer window is counted from the send, and the receive timeout shrinks so
        /// that waiting stays inside it.
        /// </summary>
        private readonly int c_iListenTime = 1500;          // mS the answers are collected

        private string[] m_sSelectedDevice;
        private TextBox m_pAddressTxtBx;
        private Button m_pSearchBtn;
        private ListBox m_pDevicesLstBx;
        private Button m_pOKBtn;
        private Button m_pCancelBtn;

        public XportFindFrm()
        {
            InitializeComponent();
            m_sSelectedDevice = null;
        }

        /// <summary>
        /// { IP address, port number } of the chosen adapter; null unless OK was pressed on an entry.
        /// </summary>
        public string[] SelectedDevice
        {
            get { return m_sSelectedDevice; }
        }

        private void InitializeComponent()
        {
            Label pAddressLbl = new Label();
            m_pAddressTxtBx = new TextBox();
            m_pSearchBtn = new Button();
            m_pDevicesLstBx = new ListBox();
            m_pOKBtn = new Button();
            m_pCancelBtn = new Button();
            SuspendLayout();

            pAddressLbl.Text = "Address to ask (broadcast or device):";
            pAddressLbl.SetBounds(12, 12, 260, 20);
            m_pAddressTxtBx.Name = "m_pAddressTxtBx";
            m_pAddressTxtBx.SetBounds(12, 34, 180, 20);
            m_pSearchBtn.Name = "m_pSearchBtn";
            m_pSearchBtn.Text = "Search";
            m_pSearchBtn.SetBounds(200, 32, 72, 24);
            m_pSearchBtn.Click += new EventHandler(OnSearchBtnClick);
            m_pDevicesLstBx.Name = "m_pDevicesLstBx";
            m_pDevicesLstBx.SetBounds(12, 64, 260, 120);
            m_pDevicesLstBx.DoubleClick += new EventHandler(OnOKBtnClick);
            m_pOKBtn.Name = "m_pOKBtn";
            m_pOKBtn.Text = "OK";
            m_pOKBtn.SetBounds(116, 194, 75, 24);
            m_pOKBtn.Click += new EventHandler(OnOKBtnClick);
            m_pCancelBtn.Name = "m_pCancelBtn";
            m_pCancelBtn.Text = "Cancel";
            m_pCancelBtn.SetBounds(197, 194, 75, 24);
            m_pCancelBtn.DialogResult = DialogResult.Cancel;

            AcceptButton = m_pSearchBtn;
            CancelButton = m_pCancelBtn;
            ClientSize = new Size(284, 230);
            Controls.AddRange(new Control[] { pAddressLbl, m_pAddressTxtBx, m_pSearchBtn, m_pDevicesLstBx, m_pOKBtn, m_pCancelBtn });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Find XPort";
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Sends the discovery query to the typed address and lists "address:port" of each
        /// adapter that answers within c_iListenTime.
        /// </summary>
        private void OnSearchBtnClick(object sender, EventArgs e)
        {
            IPAddress pAddress;
            byte[] Query = new byte[] { 0x00, 0x00, 0x00, 0xF6 };

            // The list is cleared before the address is checked, so a bad address also leaves it
            // empty, and OK then does nothing.
            m_pDevicesLstBx.Items.Clear();
            if (IPAddress.TryParse(m_pAddressTxtBx.Text.Trim(), out pAddress) == false)
            {
                MessageBox.Show(this, "Not an IP address: " + m_pAddressTxtBx.Text, Text);
                return;
            }
            Cursor = Cursors.WaitCursor;
            try
            {
                // Port 0 lets the system pick the local port that answers return to; the using
                // block closes the socket even when a receive throws.
                using (UdpClient pUdp = new UdpClient(new IPEndPoint(IPAddress.Any, 0)))
                {
                    // This is needed so that a broadcast address typed in the box can be sent to.
                    pUdp.EnableBroadcast = true;
                    pUdp.Send(Query, Query.Length, new IPEndPoint(pAddress, c_iDiscoveryPort));
                    DateTime dtEnd = DateTime.Now.AddMilliseconds(c_iListenTime);
                    while (DateTime.Now < dtEnd)
                    {
                        IPEndPoint pSender = new IPEndPoint(IPAddress.Any, 0);
                        byte[] Answer;
                        // The receive waits only for the time left. Math.Max keeps the timeout at
                        // least 1 because 0 means no timeout; for example, 0.4 ms left casts to 0
                        // and becomes 1.
                        pUdp.Client.ReceiveTimeout = Math.Max(1, (int)(dtEnd - DateTime.Now).TotalMilliseconds);
                        try
                        {
                            Answer = pUdp.Receive(ref pSender);
                        }
                        catch (SocketException pSocketException)
                        {
                            // An ICMP "port unreachable" can show up as a reset; keep listening.
                            if (pSocketException.SocketErrorCode == SocketError.ConnectionReset)
                            {
                                continue;
                            }
                            // Any other error, including the timeout when the deadline passes,
                            // ends listening.
                            break;
                        }
                        string sDevice = pSender.Address.ToString() + ":" + pSender.Port.ToString();
                        // Contains keeps a single entry for an address and port that answers more
                        // than once.
                        if ((Answer.Length >= 4) && (Answer[0] == 0x00) && (Answer[1] == 0x00) && (Answer[2] == 0x00)
                            && (Answer[3] == 0xF7) && (m_pDevicesLstBx.Items.Contains(sDevice) == false))
                        {
                            m_pDevicesLstBx.Items.Add(sDevice);
                        }
                    }
                }
            }
            catch (Exception pException)
            {
                // Failures are only logged, and the list keeps what arrived before them.
                Console.WriteLine("XportFindFrm-Search: " + pException.ToString());
            }
            Cursor = Cursors.Default;
            if (m_pDevicesLstBx.Items.Count > 0)
            {
                m_pDevicesLstBx.SelectedIndex = 0;
            }
        }

        private void OnOKBtnClick(object sender, EventArgs e)
        {
            // This is null when nothing is selected, and the dialog then stays open.
            string sDevice = m_pDevicesLstBx.SelectedItem as string;

            if (sDevice == null)
            {
                return;
            }
            // Splits at the last colon, so an entry ending ":30718" gives port text 30718 and all
            // before it as the address.
            int iColon = sDevice.LastIndexOf(':');
            m_sSelectedDevice = new string[] { sDevice.Substring(0, iColon), sDevice.Substring(iColon + 1) };
            DialogResult = DialogResult.OK;
        }
    }
}
