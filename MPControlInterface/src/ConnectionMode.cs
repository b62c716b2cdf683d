using System;
using System.Windows.Forms;
using CommunicationDll;

namespace MPControlInterface
{
    /// <summary>
    /// Shows the MP Controller/Aero Bar connection and communication setup information
    /// </summary>
    public partial class ConnectionMode : Form
    {
        /// <summary>
        /// Contructor for the Instantiation of the Connection Mode
        /// Form
        /// </summary>
        public ConnectionMode(bool bShowCurrentState)
        {
            bool bActiveComPort = false;

            InitializeComponent();
            InitializeEvents();

            bShowCurrentState = false;

            // Connection setup from last time program was exited
            m_pCommModePwrDistributionBoxChk.Checked = false;
            m_pCommModeSingleAeroBarChk.Checked = true;

            // Temporarily disable until this can work.
            m_pCommModePwrDistributionBoxChk.Enabled = false;
            m_pCommModeSingleAeroBarChk.Enabled = true;
            m_pIPAddressSpecificTxtBx.Enabled = false;
            m_pUseIPAddressChk.Enabled = false;
            m_pUseComportSelectChk.Checked = true;
            m_pUseIPAddressChk.Checked = false;
            Program.SystemConfig.UpdateItem(SysConfig.ConnectionType, ConnectionTypes.SingleAeroBar);

            // Fill combo box with names of available com ports
            if (FillComPortComboBox((string)Program.SystemConfig.GetItem(SysConfig.ComPortName)) > 0)
            {
                bActiveComPort = true;
            }

            m_pConnectionStatusMessageLbl.Text = "Only a Single Bar Connection is available at This Time";

            // View of show connections at program start up
            m_pShowAtStartUpChk.Checked = (bool)Program.SystemConfig.GetItem(SysConfig.ShowConnectionsAtStartUp);

            m_eDialogResult = DialogResult.OK;
            if (!bActiveComPort)
            {
                m_eDialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Initialized all the events for this class
        /// </summary>
        private void InitializeEvents()
        {
            m_pIPContextMenu.Text = c_sContentIPMenuTitle;
            m_pIPContextMenu.Items.Add(c_sContentIPMenuItemPing).Click += OnMenuItemPingClick;
            m_pIPContextMenu.Items.Add(c_sContentIPMenuItemXportSetUp).Click += OnMenuItemXportSetUpClick;
            m_pIPContextMenu.Items.Add(c_sContentIPMenuItemSearch).Click += OnMenuItemSearchClick;

            m_pComportAvailableResfreshBtn.Click  += OnComportAvailableResfreshBtnClick;
            m_pCommModeCancelBtn.Click            += OnCommModeCancelBtnClick;
            m_pCommModeOklBtn.Click               += OnCommModeOklBtnClick;
            m_pShowAtStartUpChk.Click             += OnShowAtStartUpChkClick;
            m_pCommModePwrDistributionBoxChk.Click += OnCommModePwrDistributionBoxChkClick;
            m_pCommModeSingleAeroBarChk.Click     += OnCommModeSingleAeroBarChkClick;
            m_pUseComportSelectChk.Click          += OnUseComportSelectChkClick;
            m_pUseIPAddressChk.Click              += OnUseIPAddressChkClick;
            m_pIPAddressSpecificTxtBx.KeyDown     += OnIPAddressSpecificTxtBxKeyDown;
            m_pIPAddressSpecificTxtBx.MouseClick  += OnIPAddressSpecificTxtBxMouseClick;
            FormClosing += OnConnectionModeFormClosing;
        }

        /// <summary>
        /// Enable access to the IP Address TextBox
        /// </summary>
        /// <param name="bUseIPAddress"></param>
        private void EnableIPAddressCommunicationInterface(bool bUseIPAddress)
        {
            m_pConnectionStatusMessageLbl.Text = "";
            if (m_pCommModeSingleAeroBarChk.Checked & bUseIPAddress)
            {
                m_pCommModePwrDistributionBoxChk.Enabled = true;
                m_pCommModePwrDistributionBoxChk.Checked = bUseIPAddress;
                m_pCommModeSingleAeroBarChk.Enabled = !bUseIPAddress;
                m_pCommModeSingleAeroBarChk.Checked = !bUseIPAddress;
            }
            else
            {
                m_pComportSelectCombo.Enabled = !bUseIPAddress;
                m_pCommModeSingleAeroBarChk.Enabled = !bUseIPAddress;
                m_pCommModePwrDistributionBoxChk.Enabled = true;
            }
            m_pIPAddressSpecificTxtBx.Enabled = bUseIPAddress;
        }


        /// <summary>
        /// Fill the ComPort ComboBox with the available comports
        /// </summary>
        /// <param name="pAvailableComports"></param>
        /// <returns></returns>
        private int FillComPortComboBox(string[] pAvailableComports)
        {
            int iComport = 0;
            int iPosition = 0;

            try
            {
                if (pAvailableComports != null)
                {
                    for (iComport = 0; iComport < pAvailableComports.Length; iComport++)
                    {
                        iPosition = FillComPortComboBox(pAvailableComports[iComport]);
                    }
                }
            }
            catch (Exception eException)
            {
                Program.WriteMessage(eException, WriteMsgLevel.High);
            }
            return iPosition;
        }

        /// <summary>
        /// Fill Comport ComboBox with it's newly discovered Available Comports
        /// </summary>
        private int FillComPortComboBox(string sComport)
        {
            int iComport = 0;
            int iPosition = -1;

            try
            {
                if (sComport.Equals("") == false)
                {
                    for (iComport=0; iComport < m_pComportSelectCombo.Items.Count; iComport++)
                    {
                        // Check to see if already available
                        if ((string)m_pComportSelectCombo.Items[iComport] == sComport)
                        {
                            iPosition = iComport;
                        }
                    }
                    if (iPosition < 0)
                    {
                        // Need to add the com port, and select it where it went
                        iPosition = m_pComportSelectCombo.Items.Add(sComport);
                    }
                    m_pComportSelectCombo.SelectedIndex = iPosition;
                }
            }
            catch (Exception eException)
            {
                Program.WriteMessage(eException, WriteMsgLevel.High);
            }
            return m_pComportSelectCombo.Items.Count;
        }
        /// <summary>
        /// Returns Dialog result indicating whether to attempt communication or cancel the application
        /// </summary>
        public DialogResult RunApplication
        {
            get { return m_eDialogResult; }
        }

        /// <summary>
        /// OnIPAddressSpecificTxtBxKeyDown
        /// </summary>
        /// <param name="sender">IP Address text box</param>
        private void  OnIPAddressSpecificTxtBxKeyDown(object sender, KeyEventArgs e)
        {
            m_pConnectionStatusMessageLbl.Text = "";
        }

        /// <summary>
        /// OnIPAddressSpecificTxtBxMouseClick - determines action when context 
        /// sensitive menu is clicked inside the IP Address TextBox 
        /// </summary>
        /// <param name="sender">ip address textbox</param>
        /// <param name="e">mouse event</param>
        private void OnIPAddressSpecificTxtBxMouseClick(object sender, MouseEventArgs eMouseEvent)
        {
            if (m_pIPAddressSpecificTxtBx.Enabled && (eMouseEvent.Button==MouseButtons.Right))
            {
                m_pIPContextMenu.Show(m_pIPAddressSpecificTxtBx, eMouseEvent.Location);
            }

        }
        /// <summary>
        /// Attempts to Find the IP Address of the connected MP Controller Xport
        /// unit.
        /// </summary>
        /// <param name="sender">Menu Item search</param>
        /// <param name="e">Event</param>
        private void OnMenuItemSearchClick(object sender, EventArgs e)
        {
            string[] pReturnArgument;

            pReturnArgument = Program.FindXportDevices();
            if (pReturnArgument == null)
            {
                m_pIPAddressSpecificTxtBx.Text = "NONE";
                Program.SystemConfig.UpdateItem(SysConfig.IPAddress, "");

            }
            else
            {
                m_pIPAddressSpecificTxtBx.Text = pReturnArgument[0];
                Program.SystemConfig.UpdateItem(SysConfig.IPAddress, m_pIPAddressSpecificTxtBx.Text);
            }
        }
        /// <summary>
        /// OnMenuItemXportSetUpClick = Stores the IP Address from the Textbox
        /// </summary>
        /// <param name="sender">XPort Set Up</param>
        /// <param name="e">Event</param>
        private void OnMenuItemXportSetUpClick(object sender, EventArgs e)
        {
            Program.SystemConfig.UpdateItem(SysConfig.IPAddress, m_pIPAddressSpecificTxtBx.Text);
        }
        /// <summary>
        /// OnMenuItemPingClick = pings the IP Supplied in the Textbox to see if 
        /// a ICMP packet will return  
        /// </summary>
        /// <param name="sender">Menu Item "Ping" clicked</param>
        /// <param name="e">Event</param>
        private void OnMenuItemPingClick(object sender, EventArgs e)
        {
            string sResultsText;

            Program.SystemConfig.UpdateItem(SysConfig.IPAddress, m_pIPAddressSpecificTxtBx.Text);
            CommDialog.PingDevice((string)Program.SystemConfig.GetItem(SysConfig.IPAddress), out sResultsText);
            sResultsText = sResultsText.Replace(",", System.Environment.NewLine);
            MessageBox.Show(sResultsText, "Ping", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        /// <summary>
        /// OnUseIPAddressChkClick = User wants to use the specified IP Address to establish 
        /// a communications interface.  User options are radio buttons, so choosing this
        /// means that the Com port are deselected.
        /// </summary>
        /// <param name="sender">Use IP Address</param>
        /// <param name="e">Event</param>
        private void OnUseIPAddressChkClick(object sender, EventArgs e)
        {
            m_pUseIPAddressChk.Checked = true;
            m_pUseComportSelectChk.Checked = false;

            Program.SystemConfig.UpdateItem(SysConfig.IPAddress, m_pIPAddressSpecificTxtBx.Text);
            EnableIPAddressCommunicationInterface(m_pUseIPAddressChk.Checked);
            m_pConnectionStatusMessageLbl.Text = "";
        }
        /// <summary>
        /// OnUseComportSelectChkClick = User wants to use the specified serial communication 
        /// port comm port to establish a communications interface.  
        /// User options are radio buttons, so choosing this
        /// means that the IP Address is deselected.
        /// </summary>
        /// <param name="sender">Use comport</param>
        /// <param name="e">Event</param>
        private void OnUseComportSelectChkClick(object sender, EventArgs e)
        {
            m_pUseIPAddressChk.Checked = false;
            m_pUseComportSelectChk.Checked = true;

            EnableIPAddressCommunicationInterface(m_pUseIPAddressChk.Checked);
            m_pConnectionStatusMessageLbl.Text = "";
        }

        /// <summary>
        /// OnCommModeSingleAeroBarChkClick = Check the other wayyy out
        /// </summary>
        /// <param name="sender">Single AeroBar connection</param>
        /// <param name="e">Event</param>
        private void OnCommModeSingleAeroBarChkClick(object sender, EventArgs e)
        {
            m_pCommModeSingleAeroBarChk.Checked = true;
            m_pCommModePwrDistributionBoxChk.Checked = false;
            m_pConnectionStatusMessageLbl.Text = "";
        }
        /// <summary>
        /// OnCommModePwrDistributionBoxChkClick = Check the other wayyy out
        /// </summary>
        /// <param name="sender">Power Distribution Box Connection</param>
        /// <param name="e">Event</param>
        private void OnCommModePwrDistributionBoxChkClick(object sender, EventArgs e)
        {
            m_pCommModeSingleAeroBarChk.Checked = false;
            m_pCommModePwrDistributionBoxChk.Checked = true;
            m_pConnectionStatusMessageLbl.Text = "";
        }
        /// <summary>
        /// OnShowAtStartUpChkClick = Toggles the Show the connection screen or not at program
        /// start up
        /// </summary>
        /// <param name="sender">Connection Screen show toggle button</param>
        /// <param name="e">Event</param>
        private void OnShowAtStartUpChkClick(object sender, EventArgs e)
        {
            m_pShowAtStartUpChk.Checked = !m_pShowAtStartUpChk.Checked;
            m_pConnectionStatusMessageLbl.Text = "";
        }

        /// <summary>
        /// OnCommModeOkBtnClick = User Wants to Start Up the Aerobar
        /// </summary>
        /// <param name="sender">OK Button</param>
        /// <param name="e">Event</param>
        private void OnCommModeOklBtnClick(object sender, EventArgs e)
        {
            m_eDialogResult = DialogResult.OK;
            m_pConnectionStatusMessageLbl.Text = "Trying to connect to the ";

            Program.SystemConfig.UpdateItem(SysConfig.IPAddress, m_pIPAddressSpecificTxtBx.Text);

            if (m_pCommModePwrDistributionBoxChk.Checked == true)
            {
                Program.SystemConfig.UpdateItem(SysConfig.ConnectionType, ConnectionTypes.PwrDistributionBox);
                m_pConnectionStatusMessageLbl.Text += "Power Distribution Box on ";
            }
            else if (m_pCommModeSingleAeroBarChk.Checked == true)
            {
                Program.SystemConfig.UpdateItem(SysConfig.ConnectionType, ConnectionTypes.SingleAeroBar);
                m_pConnectionStatusMessageLbl.Text += "AeroBar on ";
            }
            else
            {
                Program.SystemConfig.UpdateItem(SysConfig.ConnectionType, ConnectionTypes.Connection_ERROR);
                MessageBox.Show("No Connected Device Specified ", ConnectionTypes.Connection_ERROR.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                m_eDialogResult = DialogResult.Abort;
            }
            
            if (m_eDialogResult != DialogResult.Abort)
            {
                if (m_pUseIPAddressChk.Checked == true)
                {
                    Program.SystemConfig.UpdateItem(SysConfig.CommunicationInterface, CommunicationInterface.InternetIP);
                    Program.SystemConfig.UpdateItem(SysConfig.IPAddress, m_pIPAddressSpecificTxtBx.Text);
                    m_pConnectionStatusMessageLbl.Text += Program.SystemConfig.GetItem(SysConfig.IPAddress);
                }
                else if (m_pUseComportSelectChk.Checked == true)
                {
                    Program.SystemConfig.UpdateItem(SysConfig.CommunicationInterface, CommunicationInterface.SerialComPort);
                    if (m_pComportSelectCombo.SelectedItem != null)
                    {
                        Program.SystemConfig.UpdateItem(SysConfig.ComPortName, m_pComportSelectCombo.SelectedItem.ToString());
                    
                        m_pConnectionStatusMessageLbl.Text += Program.SystemConfig.GetItem(SysConfig.ComPortName);
                    }
                }
                else
                {
                    Program.SystemConfig.UpdateItem(SysConfig.CommunicationInterface, CommunicationInterface.Communication_ERROR);
                    MessageBox.Show("No Interface Selected", CommunicationInterface.Communication_ERROR.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    m_eDialogResult = DialogResult.Abort;
                }

            }
            Program.SystemConfig.UpdateItem(SysConfig.ShowConnectionsAtStartUp,m_pShowAtStartUpChk.Checked);
            if (m_eDialogResult == DialogResult.Abort)
            {
                m_eDialogResult = MessageBox.Show("There is a Configuration Error"+System.Environment.NewLine+"Click 'Yes' to Close the program"
                                   +System.Environment.NewLine+"Click 'No' to Fix the Setup error", "Setup Error", MessageBoxButtons.YesNo, MessageBoxIcon.Hand);

                if (m_eDialogResult == DialogResult.Yes)
                {
                    m_eDialogResult = DialogResult.Cancel;
                    Close();
                }
            }
            else 
            {
                m_pConnectionStatusMessageLbl.Text += ",  Please wait.";

                // Make sure to save the current configuration
                Program.SystemConfig.SaveData();
                Close();
            }
        }
        /// <summary>
        /// OnCommModeCancelBtnClick = User asks to exit the application
        /// </summary>
        /// <param name="sender">Cancel Button</param>
        /// <param name="e">Event</param>
        private void OnCommModeCancelBtnClick(object sender, EventArgs e)
        {
            // Make sure to save the current configuration
            m_eDialogResult = DialogResult.Cancel;
            Program.SystemConfig.SaveData();
            Close();
        }
        /// <summary>
        /// OnCommModeHelpBtnClick = Displays a help dialog
        /// </summary>
        /// <param name="sender">Help Button</param>
        /// <param name="e">Event</param>
        private void OnCommModeHelpBtnClick(object sender, EventArgs e)
        {
            Program.ShowHelp();
        }
        /// <summary>
        /// OnConnectionMode = Called when this Forms is exited
        /// </summary>
        /// <param name="sender">ConnectionMode Form</param>
        /// <param name="e">Event</param>
        private void OnConnectionModeFormClosing(object sender, FormClosingEventArgs e)
        {
            Program.SystemConfig.UpdateItem(SysConfig.IPAddress, m_pIPAddressSpecificTxtBx.Text);
        }
        /// <summary>
        /// OnComportAvailableResfreshBtnClick = The user has decided to check for new comports which 
        /// and update the ComboBox
        /// </summary>
        /// <param name="sender">Comport Refresh Button</param>
        /// <param name="e">Event</param>
        private void OnComportAvailableResfreshBtnClick(object sender, EventArgs e)
        {
            m_pComportSelectCombo.Items.Clear();
            FillComPortComboBox(Program.FindAvailableComPort());
            FillComPortComboBox((string)Program.SystemConfig.GetItem(SysConfig.ComPortName));
        }
    }
}
