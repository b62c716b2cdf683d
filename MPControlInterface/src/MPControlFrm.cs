/*
 * Main window for one bar device, reached over a serial port through an MPAeroBar worker that
 * sends queued commands on its own thread. The constructor configures and connects the port,
 * builds the worker and its thread, and wires the handlers, but the thread starts only on the
 * first Activated event. Commands go out through SendMpAeroBarMessage from Enter in the tagged
 * entry boxes, the mode drop-down, the menus and the calibration window. Replies come back as
 * AeroBarNewDataMessage events, are moved to the UI thread and are dispatched by ShowReceivedData,
 * where a model change resizes the form and triggers a full refresh. Parameters are saved to and
 * loaded from files through Program helpers, and closing the form stops the worker before the port
 * is disconnected.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.IO.Ports;

using UtilityLib;
using CommunicationDll;
using ProgramOptions;

#endregion

namespace MPControlInterface
{
    #region Public Classes


    /// <summary>
    /// Owns the comm port, the worker and its thread, and the optional calibration and terminal
    /// windows. The two child-window fields are null whenever that window is not open, and the
    /// handlers test for null before they use them.
    /// </summary>
    public class MPControlFrm : System.Windows.Forms.Form
    {
        #region Private/Protected Methods

        #region Private/Protected Attibutes

        /// <summary>
        /// Class name placed in front of log text by ThisClassMsg.
        /// </summary>
        private static readonly string c_sThisCLass = "MPControlFrm";

        /// <summary>
        /// Assembly name plus major.minor version, built once in the constructor and shown by the
        /// status-strip About double-click.
        /// </summary>
        private string m_sVersion;
        /// <summary>
        /// Makes OnMPControlFrmActivated run its setup only once. Activated fires on every focus
        /// change, and calling Thread.Start a second time on the same thread throws.
        /// </summary>
        private bool m_bFormHasBeenActivated;


        private MessageHistoryFrm m_pMessageHistory;
        /// <summary>
        /// True from DropDown until DropDownClosed on the mode combo box. While it is set, incoming
        /// mode, standby and feedback events do not overwrite the selection the user is making.
        /// </summary>
        private bool m_bDropModeSelectActive;

        /// <summary>
        /// Serial link. It is handed by reference to the worker and is also given to the terminal
        /// window, which talks on it directly while the worker is paused.
        /// </summary>
        private CommDll m_pCommPort;
        /// <summary>
        /// Worker that queues commands, sends them on its thread and raises AeroBarNewDataMessage
        /// with each reply. The form reads its BarModel, Mode, AlarmState and AlarmCode back when
        /// it redraws.
        /// </summary>
        private MPAeroBar m_ptrMPAeroBarThread;
        /// <summary>
        /// Runs the worker's SendNextCommand. It is created in the constructor and started in
        /// OnMPControlFrmActivated.
        /// </summary>
        private System.Threading.Thread m_ptrMPAeroBarThreadEntry;
        /// <summary>
        /// WinForms timer, so its Tick runs on the UI thread. It blanks the status-strip message
        /// 1500 ms after WriteWindowMessage arms it.
        /// </summary>
        private Timer m_pClearMessageTimer;

        /// <summary>
        /// Calibration window, created on demand behind a password and set back to null by its
        /// FormClosed handler.
        /// </summary>
        private CalibrationFrm m_pCalibrationWindowFrm;
        /// <summary>
        /// Communication or terminal window, set back to null in OnCommTerminalWindowFrmFormClosed.
        /// </summary>
        private CommTerminalFrm m_pCommTerminalWindowFrm;

        /// <summary>
        /// Starts true and is cleared at the first Error event. The failure message box therefore
        /// appears once for the life of the form, and later errors are only logged.
        /// </summary>
        private bool m_bShowNoCommunicationDialog;

        /// <summary>
        /// Form width when the extra setpoint, gain and filter column is shown (MP5645_A and
        /// MP5645_N).
        /// </summary>
        private readonly int c_iWidthWith5645_N = 425;
        /// <summary>
        /// Narrow form width for every other model, including UNKNOWN.
        /// </summary>
        private readonly int c_iWidthWith563x = 242;
        
        private readonly Color c_pSendBackGroundColor = Color.Yellow;
        /// <summary>
        /// Background given to an entry box when its value arrives from the bar, which marks the
        /// text as the bar's reply.
        /// </summary>
        private readonly Color c_pReplyBackGroundColor = SystemColors.Window;
        /// <summary>
        /// Light-blue background for the caption labels; the constructor applies it over the
        /// designer's PowderBlue.
        /// </summary>
        private readonly Color c_pLableBackGroundColor = Color.FromArgb(224, 239, 255);
        /// <summary>
        /// Prefix of the sensor-reading status label. SetSetPointToSensorValue strips the same
        /// prefix to recover the raw reading, so the two uses must stay identical.
        /// </summary>
        private readonly string c_sSenorReadingStartingTxt = "Sen: ";

        #endregion

        #region Constructor

        /// <summary>
        /// Builds the form and opens the link. The port is configured and connected and the worker
        /// exists before any handler can send, but the worker thread is only created here, not
        /// started.
        /// </summary>
        public MPControlFrm()
        {
            // Must run first, because every control referenced below is created inside it.
            this.InitializeComponent();

            m_pCalibrationWindowFrm = null;
            m_pCommTerminalWindowFrm = null;

            // Program.TitleBase is used both as the caption and as the form's Name, replacing the
            // designer's "MPControl".
            this.Text = Program.TitleBase;
            this.Name = Program.TitleBase;

            m_bFormHasBeenActivated = false;
            m_bDropModeSelectActive = false;
            m_bShowNoCommunicationDialog = true;
            // Only major and minor are kept. For example, an assembly at version 2.1.x.y gives
            // "<name>, Version 2.1".
            m_sVersion = Assembly.GetExecutingAssembly().GetName().Name +
                ", Version " + Assembly.GetExecutingAssembly().GetName().Version.Major.ToString() +
                "." + Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString();

            //  Timer used to clear the messages of the Main window
            m_pClearMessageTimer = new Timer();
            // The timer stays disabled until WriteWindowMessage first sets its interval and starts
            // it.
            m_pClearMessageTimer.Tick += new EventHandler(this.OnClearMessageTimerTick);
            m_pClearMessageTimer.Enabled = false;
            m_pClearMessageTimer.Stop();

            // The port object is created here and connected before the worker, which is given a
            // reference to it, is built.
            m_pCommPort = new CommDll();

            // connect to com port used for communication to mpareobar
            // connect(com port, Baud Rate, Data Bits, Parity, Stop Bits, Handshake.None);
            m_pCommPort.Connection((string)Program.SystemConfig.GetItem(SysConfig.ComPortName),
                BaudRate.BR19200, DataBits.DB8, Parity.None, StopBits.One, Handshake.None);

            // The worker holds a reference to the same port. Its Port is then set to PORTNONE, the
            // same value used as the key for every saved parameter further down.
            m_ptrMPAeroBarThread = new MPAeroBar(ref m_pCommPort);
            // Only the thread object is created here. Starting it is deferred to the first
            // activation, so no commands are sent before the window is shown.
            m_ptrMPAeroBarThreadEntry = new System.Threading.Thread(m_ptrMPAeroBarThread.SendNextCommand);
            m_ptrMPAeroBarThread.Port = MP5601Port.PORTNONE;
            // Connect comes after Connection has stored the port name, 19200 baud, 8 data bits, no
            // parity, one stop bit and no handshake.
            m_pCommPort.Connect();

            //  create Window to display communication
            m_pMessageHistory = new MessageHistoryFrm();

            // Placeholder until the first SensorChg event replaces the text after the prefix.
            m_pStatusStripSensorReadingTxBx.Text = c_sSenorReadingStartingTxt + " NA";

            //  Set Controls Backgrounds
            m_pMPControlBalanceLbl.BackColor = c_pLableBackGroundColor;
            // The same background is applied to each caption label so that all of them match.
            m_pMPControlOutputLbl.BackColor = c_pLableBackGroundColor;
            m_pMPControlModeLbl.BackColor = c_pLableBackGroundColor;
            m_pMPControlPusherLbl.BackColor = c_pLableBackGroundColor;
            m_pMPControlStatusLbl.BackColor = c_pLableBackGroundColor;
            m_pMPControlPulserLbl.BackColor = c_pLableBackGroundColor;
            m_pMPControlInputGainLbl.BackColor = c_pLableBackGroundColor;
            m_pMPControlInputFilterLbl.BackColor = c_pLableBackGroundColor;
            m_pMPControlSetPointLbl.BackColor = c_pLableBackGroundColor;
            m_pMPControlModelLbl.BackColor = c_pLableBackGroundColor;
           
            // Hidden until ShowAlarmMessages decides from the alarm state whether to show it.
            m_pAlarmPictureBox.Visible = false;     //  will show state of MP206 inputs

            //  Load Status Label Context Menus
            m_pMPControlStatusTxtBx.ContextMenuStrip = new ContextMenuStrip();
            // The status label gets an empty context menu, which ShowAlarmMessages and
            // FormatAlarmMessages fill with alarm detail lines. Its Tag is not used by the Enter
            // handler, because no KeyPress handler is attached to this label.
            m_pMPControlStatusTxtBx.Tag = BarCommands.GET_DEBUG_DATA;

            // Enter Function Control
            m_pMPControlOutputTxtBx.Tag = BarCommands.SET_REMOTE_PWM_CALIBRATED;
            // Create a comma separeted string for pusher and balance txbx
            m_pMPControlPusherTxtBx.Tag = BarCommands.SET_FREQUENCY_AND_BALANCE;
            // Pusher and balance share one command. OnMPControlTxtBxKeyPress recognises this tag
            // and sends both boxes' text together, whichever box Enter was pressed in.
            m_pMPControlBalanceTxtBx.Tag = BarCommands.SET_FREQUENCY_AND_BALANCE;
            // Each entry box's Tag holds the BarCommands value that Enter sends with the box's
            // text.
            m_pMPControlPulserTxtBx.Tag = BarCommands.SET_PULSER_DUTY_CYCLE;
            m_pMPControlInputGainTxBx.Tag = BarCommands.SET_SENSOR_INPUT_GAIN;
            m_pMPControlInputFilterTxBx.Tag = BarCommands.SET_SENSOR_INPUT_FILTER;
            m_pMPControlSetPointTxBx.Tag = BarCommands.SET_FEEDBACK_SETPOINT;

            #region   Manage Events

            //  Manage all events pertaining to the MPControlFrm

            m_pMPControlOutputTxtBx.KeyPress += new KeyPressEventHandler(this.OnMPControlTxtBxKeyPress);
            // Every entry box shares one KeyPress handler, which tells them apart only by Tag.
            m_pMPControlPusherTxtBx.KeyPress += new KeyPressEventHandler(this.OnMPControlTxtBxKeyPress);
            m_pMPControlBalanceTxtBx.KeyPress += new KeyPressEventHandler(this.OnMPControlTxtBxKeyPress);
            m_pMPControlPulserTxtBx.KeyPress += new KeyPressEventHandler(this.OnMPControlTxtBxKeyPress);
            m_pMPControlInputGainTxBx.KeyPress += new KeyPressEventHandler(this.OnMPControlTxtBxKeyPress);
            m_pMPControlInputFilterTxBx.KeyPress += new KeyPressEventHandler(this.OnMPControlTxtBxKeyPress);
            m_pMPControlSetPointTxBx.KeyPress += new KeyPressEventHandler(this.OnMPControlTxtBxKeyPress);

            // DropDown and DropDownClosed bracket a mode choice and set and clear
            // m_bDropModeSelectActive.
            m_pMPControlModeComBoBx.DropDown += new EventHandler(this.OnMPControlModeComBoBx_DropDownOpen);
            m_pMPControlModeComBoBx.DropDownClosed += new EventHandler(this.OnMPControlModeComBoBx_DropDownClosed);

            // Double-click shows the assembly version plus firmware, while a single click (wired
            // in the designer) opens Program.ShowAbout.
            m_pStatusStripAboutBtn.DoubleClick += new EventHandler(this.OnAboutToolStripDoubleClick);

            // Receives the Ctrl+Alt shortcuts even while a child control has focus, because
            // KeyPreview is set true in InitializeComponent.
            this.KeyDown += new KeyEventHandler(OnMPControlFrmKeyDown);
            // First activation starts the worker thread and asks for the bar model.
            this.Activated += new EventHandler(OnMPControlFrmActivated);
            // Saves configuration and shuts down the worker and port.
            this.FormClosing += new FormClosingEventHandler(OnMPControlFrmFormClosing);

            // NewData event will allow you to determine when the MP206 status
            m_ptrMPAeroBarThread.AeroBarNewDataMessage += new MPAeroBar.AeroBarNewDataMessageEventHandler(OnAeroBarNewDataMessage);

            #endregion

            // Configure Window To Unknown
            ConfigureWindow(BarModels.UNKNOWN);

        }   //  MPControlFrm()

        #endregion   //  Constructor

        #region Private/Protected Functions

        /// <summary>
        /// Blanks the status and entry boxes and hides the alarm picture. The model label, mode
        /// combo and status strip keep their contents.
        /// </summary>
        private void ClearFormEntries()
        {
            m_pMPControlStatusTxtBx.Text = "";
            m_pMPControlOutputTxtBx.Text = "";
            m_pMPControlPusherTxtBx.Text = "";
            m_pMPControlBalanceTxtBx.Text = "";
            m_pMPControlPulserTxtBx.Text = "";
            m_pMPControlInputFilterTxBx.Text = "";
            m_pMPControlInputGainTxBx.Text = "";
            m_pMPControlSetPointTxBx.Text = "";
            m_pAlarmPictureBox.Visible = false;

        }   //  ClearFormEntries()

        //  *****************************************************************************

        /// <summary>
        /// Call Up The MPAreobar Window
        /// </summary>
        private void ShowCalibrationWindow()
        {
            // If this window is not Hidden then make it visible
            if (m_pCalibrationWindowFrm != null)
            {
                // An open window is reused and raised instead of being created again, so the
                // password is asked only when a new window is built.
                m_pCalibrationWindowFrm.Visible = true;
                m_pCalibrationWindowFrm.BringToFront();
            }
            else
            {
                // The window is built only if the password prompt succeeds; otherwise nothing is
                // shown and the field stays null.
                if (Program.PasswordRequired())
                {
                    // Built with the model known at this moment; later model changes reach it
                    // through its BarModel setter in ShowReceivedData.
                    m_pCalibrationWindowFrm = new CalibrationFrm(m_ptrMPAeroBarThread.BarModel);
                    // The window starts with the same auto-update state as the Setup menu check.
                    m_pCalibrationWindowFrm.AutoUpdateEnabled = this.m_pMenuSetUpAutoStatusUpdate.Checked;
                    m_pCalibrationWindowFrm.Show();
                    // The FormClosed handler disposes the window and clears the field, so the next
                    // shortcut builds a fresh window and asks for the password again.
                    m_pCalibrationWindowFrm.FormClosed += new FormClosedEventHandler(this.OnCalibrationWindowFrmFormClosed);
                    // The calibration window sends commands and requests only through these
                    // events. Each handler routes them to the worker or to the file helpers of
                    // this form.
                    m_pCalibrationWindowFrm.CalibrationAutoStatusEnable += new EventHandler(this.OnCalibrationWindowFrmAutoStatusEnable);
                    m_pCalibrationWindowFrm.CalibrationRefresh += new EventHandler(this.OnCalibrationWindowFrmRefresh);
                    m_pCalibrationWindowFrm.CalibrationMPAeroBarCommand += new MPAeroBarCommandEventHandler(this.OnCalibrationWindowFrmMPAeroBarCommand);
                    m_pCalibrationWindowFrm.CalibrationSaveAsToFile += new EventHandler(this.OnCalibrationWindowFrmSaveAsToFile);
                    m_pCalibrationWindowFrm.CalibrationSaveToFile += new EventHandler(this.OnCalibrationWindowFrmSaveToFile);
                    m_pCalibrationWindowFrm.CalibrationLoadFromFile += new EventHandler(this.OnCalibrationWindowFrmLoadFromFile);
                }
            }
        }

        //  ****************************************************************************

        /// <summary>
        /// Show the CommunicationWindow
        /// </summary>
        private void ShowCommunicationWindow(bool bEnableTerminal)
        {
            // If this window is not Hidden then make it visible
            if (m_pCommTerminalWindowFrm != null)
            {
                // An open window is reused and raised, so the worker is not paused a second time.
                m_pCommTerminalWindowFrm.Visible = true;
                m_pCommTerminalWindowFrm.BringToFront();
            }
            else
            {
                // For models other than MP563x and UNKNOWN, opening the window requires the
                // password and hands the port to the window. For MP563x or UNKNOWN, the else
                // branch opens it with no password, without pausing the worker, and with the
                // terminal always off.
                if((m_ptrMPAeroBarThread.BarModel != BarModels.MP563x)
                        && (m_ptrMPAeroBarThread.BarModel != BarModels.UNKNOWN)) 
                {
                    if (Program.PasswordRequired())
                    {
                        // The worker is stopped and the main form is disabled so that nothing else
                        // writes to the port while the terminal uses it.
                        // OnCommTerminalWindowFrmFormClosed undoes these steps.
                        m_ptrMPAeroBarThread.Enable = false;
                        this.Enabled = false;

                        m_ptrMPAeroBarThread.PauseRefresh = true;       //  Stop refresh status

                        // Queued commands and unread port bytes are dropped so the window starts
                        // on a quiet line.
                        m_pCommPort.PurgePendingMessages();
                        m_pCommPort.PurgePortBuffer();

                        // The window receives this form as owner and the shared port, and
                        // bEnableTerminal chooses terminal or communication view.
                        m_pCommTerminalWindowFrm = new CommTerminalFrm(this, m_pCommPort, bEnableTerminal);
                        // On close, the handler re-enables the worker and form, resumes refresh
                        // and re-reads all data. It does this in both branches, even where nothing
                        // was paused.
                        m_pCommTerminalWindowFrm.FormClosed += new System.Windows.Forms.FormClosedEventHandler(OnCommTerminalWindowFrmFormClosed);
                        m_pCommTerminalWindowFrm.EnableClose = true;
                        m_pCommTerminalWindowFrm.Show();
                    }
                } 
                else 
                {
                    // Here bEnableTerminal is ignored: the window is always opened with the
                    // terminal off.
                    m_pCommTerminalWindowFrm = new CommTerminalFrm(this, m_pCommPort, false);
                    m_pCommTerminalWindowFrm.FormClosed += new System.Windows.Forms.FormClosedEventHandler(OnCommTerminalWindowFrmFormClosed);
                    m_pCommTerminalWindowFrm.EnableClose = true;
                    m_pCommTerminalWindowFrm.Show();
                }
            } //   if(m_pCommTerminalWindowFrm 

        }   //  ShowCommunicationWindow()

        //  *****************************************************************************

        /// <summary>
        /// Format messages contained in pMessageList to be disply in the status text box
        /// </summary>
        /// <param name="pMessageList"></param>
        private void FormatAlarmMessages(ArrayList pMessageList)
        {
            // Replaces the status label's context menu with one line per list entry, cast to
            // string.
            int i=0;

            try
            {
                // Cleared first, so the menu holds only the current list and not lines left from
                // an earlier alarm.
                m_pMPControlStatusTxtBx.ContextMenuStrip.Items.Clear();

                for (i = 0; i < pMessageList.Count; i++)
                {
                    m_pMPControlStatusTxtBx.ContextMenuStrip.Items.Add((string)pMessageList[i]);
                }
            }
            catch (Exception pException)
            {
                // A failure such as a non-string entry (invalid cast) is reported in the status
                // strip instead of being thrown to the caller.
                WriteWindowMessage("Error Format Alarm Messages: " + pException.Message);
            }
        }

        //  *****************************************************************************
        #endregion    // Private Atributes

        //  *****************************************************************************
        #region Comms Port Initialization Functions

        protected void WriteWindowMessage(string sMsg)
        {

            // Shows a message in the status strip, arms the clear timer and records the message in
            // the history window.
            try
            {
                m_pStatusStripMessageTxBx.Text = sMsg;
                // The message is blanked by OnClearMessageTimerTick once this 1500 ms interval
                // elapses.
                m_pClearMessageTimer.Interval = 1500;
                m_pClearMessageTimer.Enabled = true;
                m_pClearMessageTimer.Start();

                if (m_pMessageHistory != null)
                    m_pMessageHistory.AddMessage(sMsg);
            }
            catch (Exception pException)
            {
                // Failures are logged at High level and not passed on.
                Program.WriteMessage(pException, WriteMsgLevel.High);
            }
        }

        //  *****************************************************************************

        public void ShowAlarmMessages()
        {
            // Bit mask read from the worker; each set bit among the low eight becomes one detail
            // line.
            int iAlarmCode = 0;
            // The initial 1 is overwritten by the loop start values below.
            int iAlarmValues = 1;

            try
            {
                // Rebuilds the status text, the two alarm pictures, the Test Alarm check and the
                // detail menu from the worker's current state and code.
                iAlarmCode = m_ptrMPAeroBarThread.AlarmCode;
                // Set checked first; every listed case then sets its own value. A state not named
                // in the switch leaves it checked and leaves the status text unchanged.
                m_pMenuEditTestAlarm.Checked = true;
                m_pMPControlStatusTxtBx.ContextMenuStrip.Items.Clear();
                // The first menu line names the state with underscores turned into spaces, so
                // ALL_OK reads "Alarm State: ALL OK".
                m_pMPControlStatusTxtBx.ContextMenuStrip.Items.Add("Alarm State: " +
                        m_ptrMPAeroBarThread.AlarmState.ToString().Replace("_", " "));

                switch (m_ptrMPAeroBarThread.AlarmState)
                {
                    // Both OK states show the OK text and hide both pictures.
                    case AlarmStates.ALL_OK:
                    case AlarmStates.ALL_OK_1:
                        m_pMPControlStatusTxtBx.Text = Program.StatusOKText;
                        m_pAlarmPictureBox.Visible = false;
                        m_pMenuEditTestAlarm.Checked = false;
                        m_pShockTouchPictureBox.Visible = false;
                        break;
                    // Protect states show the emitter-touch text, and both pictures may be visible
                    // together at the same spot.
                    case AlarmStates.ABNORMAL_PROTECT:
                        m_pMPControlStatusTxtBx.Text = Program.StatusEmitterTouchText;
                        m_pAlarmPictureBox.Visible = true;
                        m_pMenuEditTestAlarm.Checked = false;
                        m_pShockTouchPictureBox.Visible = true;
                        break;
                    case AlarmStates.ABNORMAL_PROTECT_OK:
                        m_pMPControlStatusTxtBx.Text = Program.StatusEmitterTouchText + " " + Program.StatusOKText;
                        m_pAlarmPictureBox.Visible = true;
                        m_pMenuEditTestAlarm.Checked = false;
                        m_pShockTouchPictureBox.Visible = true;
                        break;
                    // These three states share the alarm text and picture without the touch
                    // picture.
                    case AlarmStates.ABNORMAL_VOFF:
                    case AlarmStates.ABNORMAL_VON:
                    case AlarmStates.FAIL:
                        m_pMPControlStatusTxtBx.Text = Program.StatusAlarmText;
                        m_pAlarmPictureBox.Visible = true;
                        m_pShockTouchPictureBox.Visible = false;
                        m_pMenuEditTestAlarm.Checked = false;
                        break;
                    // Only the test state leaves the Test Alarm menu checked, which is how
                    // OnMenuEditTestAlarmClick knows which value to send next.
                    case AlarmStates.ALARM_TEST:
                        m_pMPControlStatusTxtBx.Text = Program.StatusTestText;
                        m_pMenuEditTestAlarm.Checked = true;
                        m_pAlarmPictureBox.Visible = false;
                        m_pShockTouchPictureBox.Visible = false;
                        break;
                    case AlarmStates.UNKNOWN:
                        m_pMPControlStatusTxtBx.Text = AlarmStates.UNKNOWN.ToString();
                        m_pMenuEditTestAlarm.Checked = false;
                        m_pAlarmPictureBox.Visible = false;
                        m_pShockTouchPictureBox.Visible = false;
                        break;
                }

                // MP563x names bits with AlarmCodes, and every other model, UNKNOWN included, uses
                // AlternateAlarmCodes5645.
                if (m_ptrMPAeroBarThread.BarModel == BarModels.MP563x)
                {
                    // The mask walks 0x01, 0x02 up to 0x80, eight steps. For a code of 0x05, bits
                    // 0x01 and 0x04 match and add two lines; bits above 0x80 are ignored.
                    for (iAlarmValues = 0x01; iAlarmValues < 0x100; iAlarmValues = iAlarmValues << 1)
                    {
                        if ((iAlarmCode & iAlarmValues) == iAlarmValues)
                        {
                            // Enum.ToString gives the number itself for a bit with no named
                            // member, so an unnamed bit still appears as a line.
                            m_pMPControlStatusTxtBx.ContextMenuStrip.Items.Add("  -- " +
                                (((AlarmCodes)iAlarmValues).ToString().Replace("_", " ")));
                        }
                    }
                }
                else  // 5645
                {
                    for (iAlarmValues = 0x01; iAlarmValues < 0x100; iAlarmValues = iAlarmValues << 1)
                    {
                        if ((iAlarmCode & iAlarmValues) == iAlarmValues)
                        {
                            m_pMPControlStatusTxtBx.ContextMenuStrip.Items.Add("  -- " +
                                (((AlternateAlarmCodes5645)iAlarmValues).ToString().Replace("_", " ")));
                        }
                    }
                }
            }
            catch (Exception pException)
            {
                Program.WriteMessage(pException, WriteMsgLevel.High);
            }
        }

        //  *****************************************************************************


        #endregion   //  Comms Port Initialzation Functions

        //  *****************************************************************************
        #region Window Functions

        /// <summary>
        /// Retrieve all information available about the MPAreobar connected to this system
        /// </summary>
        private void RefreshWindowData()
        {
            // Only queues requests. Every answer arrives later as an AeroBarNewDataMessage event
            // and is drawn by ShowReceivedData.
            if (m_ptrMPAeroBarThread != null)
            {
                // The model checks below use the model known before this reply. A ModelChg reply
                // calls this method again, so the model-specific requests then follow for the new
                // model.
                m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.GET_BAR_MODEL, "");
                m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.GET_DEBUG_DATA, "");
                m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.GET_REMOTE_PWM_CALIBRATED, "");
                m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.GET_FREQUENCY_AND_BALANCE, "");
                m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.GET_PULSER_DUTY_CYCLE, "");
                m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.GET_STATUS_STANDBY, "");
                // These seven requests go to every model.
                m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.GET_FIMWARE_VERSION, "");

                // MP5645_N gets the feedback and sensor requests but not the setpoint request.
                if (m_ptrMPAeroBarThread.BarModel == BarModels.MP5645_N)
                {
                    m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.GET_FEEDBACK_ENABLE, "");
                    m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.GET_SENSOR_INPUT_GAIN, "");
                    m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.GET_SENSOR_INPUT_FILTER, "");
                    m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.GET_SENSOR_INPUT, "");
                }
                else if (m_ptrMPAeroBarThread.BarModel == BarModels.MP5645_A)
                {
                    m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.GET_FEEDBACK_ENABLE, "");
                    m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.GET_FEEDBACK_SETPOINT, "");
                    m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.GET_SENSOR_INPUT_GAIN, "");
                    m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.GET_SENSOR_INPUT_FILTER, "");
                    m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.GET_SENSOR_INPUT, "");
                }

                // This extra request is made only while the calibration window exists.
                if (m_pCalibrationWindowFrm != null)
                {
                    m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.GET_REMOTE_PWM, "");
                }
            }
        }

        /// <summary>
        /// Show bar mode in combo box
        /// </summary>
        private void ShowBarMode()
        {
            // Sets the combo from the worker's Mode and enables or disables the entry boxes to
            // match; event data is not used.
            bool bEn = true;
            BarModels eBarModel = m_ptrMPAeroBarThread.BarModel;
            BarModes eBarMode = m_ptrMPAeroBarThread.Mode;

            // if cmbox is empty add selection
            if ((m_pMPControlModeComBoBx.Items.Count == 0))
            {
                m_pMPControlModeComBoBx.Items.Add(BarModes.StandBy);
                m_pMPControlModeComBoBx.Items.Add(BarModes.StandAlone);
                if ((eBarModel == BarModels.MP5645_A) || (eBarModel == BarModels.MP5645_N))
                    m_pMPControlModeComBoBx.Items.Add(BarModes.FeedBack);
            }

            // In FeedBack mode, output, pusher and balance are locked, while the pulser box stays
            // editable in every mode.
            if (eBarMode == BarModes.FeedBack)
                bEn = false;
            else
                bEn = true;

            // if mode selection is not active
            if (!m_bDropModeSelectActive)
                m_pMPControlModeComBoBx.SelectedItem = eBarMode;

            // set entry txbx enable/disable
            m_pMPControlOutputTxtBx.Enabled = bEn;
            m_pMPControlPusherTxtBx.Enabled = bEn;
            m_pMPControlPulserTxtBx.Enabled = true;
            m_pMPControlBalanceTxtBx.Enabled = bEn;

        }

        //  *****************************************************************************

        /// <summary>
        /// Determine what should be displayed in mode combo box
        /// </summary>
        private void ConfigureWindow(BarModels eConfiguration)
        {
            // Defaults to the narrow width, so a model not named in the switch gets 242 and keeps
            // whatever field visibility it had.
            int iWidth = c_iWidthWith563x;

            // Resets the caption to the base title each time the layout changes.
            this.Text = Program.TitleBase;

            // Shows the enum name with underscores turned into spaces; MP5645_A becomes "MP5645
            // A".
            m_pMPControlModelTxtBx.Text = eConfiguration.ToString().Replace('_', ' ');

            switch (eConfiguration)
            {
                // MP5645_A shows setpoint, gain, filter and the sensor reading, and widens the
                // form to 425.
                case BarModels.MP5645_A:
                    // make Mp5645A additional entry visible
                    m_pMPControlSetPointLbl.Visible = true;
                    m_pMPControlSetPointTxBx.Visible = true;
                    m_pMPControlInputGainLbl.Visible = true;
                    m_pMPControlInputGainTxBx.Visible = true;
                    m_pMPControlInputFilterLbl.Visible = true;
                    m_pMPControlInputFilterTxBx.Visible = true;
                    m_pStatusStripSensorReadingTxBx.Visible = true;
                    iWidth = c_iWidthWith5645_N;
                    break;
                // MP5645_N shows the same fields as MP5645_A except the setpoint.
                case BarModels.MP5645_N:
                    // make Mp5645N additional entry visible
                    m_pMPControlSetPointLbl.Visible = false;
                    m_pMPControlSetPointTxBx.Visible = false;
                    m_pMPControlInputGainLbl.Visible = true;
                    m_pMPControlInputGainTxBx.Visible = true;
                    m_pMPControlInputFilterLbl.Visible = true;
                    m_pMPControlInputFilterTxBx.Visible = true;
                    m_pStatusStripSensorReadingTxBx.Visible = true;
                    iWidth = c_iWidthWith5645_N;
                    break;
                // These models hide every extra field and the sensor reading and use the narrow
                // width.
                case BarModels.MP5645:
                case BarModels.MP5645_:
                case BarModels.MP563x:
                case BarModels.UNKNOWN:
                    m_pMPControlSetPointLbl.Visible = false;
                    m_pMPControlSetPointTxBx.Visible = false;
                    m_pMPControlInputGainLbl.Visible = false;
                    m_pMPControlInputGainTxBx.Visible = false;
                    m_pMPControlInputFilterLbl.Visible = false;
                    m_pMPControlInputFilterTxBx.Visible = false;
                    m_pStatusStripSensorReadingTxBx.Visible = false;
                    iWidth = c_iWidthWith563x;
                    break;
            } // switch(eConfiguration)

            // Adjust Size of Window
            this.Width = iWidth;
        }

        //  *****************************************************************************

        /// <summary>
        /// Show ModelNumber, FeedBackState, MpAeroBarUnitInformation and MpAeroBarError values 
        /// </summary>
        /// <param name="eEvent">type of data to be shown</param>
        /// <param name="sEventData">The data to be shown</param>
        private void ShowReceivedData(MPAeroBarEvents eEvent, string sEventData)
        {

            // Dispatches one reply to the control that shows it. Each entry box is recoloured with
            // the reply background when its value arrives.
            try
            {
                switch (eEvent)
                {
                    // The label is set from the event text first; ConfigureWindow then rewrites it
                    // from the worker's BarModel.
                    case MPAeroBarEvents.ModelChg:
                        // update Model type text box
                        m_pMPControlModelTxtBx.Text = sEventData;
                        // update Window to configuration of  new model
                        ConfigureWindow(m_ptrMPAeroBarThread.BarModel);
                        // The refresh runs after the layout change so the model-specific requests
                        // use the new model.
                        RefreshWindowData();
                        if (m_pCalibrationWindowFrm != null)
                            m_pCalibrationWindowFrm.BarModel = m_ptrMPAeroBarThread.BarModel;
                        break;

                    case MPAeroBarEvents.DeBugChg:
                        // go make sure Calibrarion window version if present matches
                        if (m_pCalibrationWindowFrm != null)
                            m_pCalibrationWindowFrm.DebugData = sEventData.Split(Program.Delimiters);
                        break;

                    // State and code events both call ShowAlarmMessages, which reads state and
                    // code back from the worker and redraws the whole status.
                    case MPAeroBarEvents.AlrmStateChg:
                        ShowAlarmMessages();
                        break;

                    case MPAeroBarEvents.AlmCodeChg:
                        ShowAlarmMessages();
                        break;

                    // These three events all redraw the mode from the worker, unless a mode
                    // selection is in progress.
                    case MPAeroBarEvents.StandByChg:
                    case MPAeroBarEvents.ModeChg:
                    case MPAeroBarEvents.FBStateChg:
                        if (!m_bDropModeSelectActive)
                            ShowBarMode();
                        break;

                    case MPAeroBarEvents.OutputChg:
                        m_pMPControlOutputTxtBx.Text = sEventData;
                        m_pMPControlOutputTxtBx.BackColor = c_pReplyBackGroundColor;
                        break;

                    // The uncalibrated output is shown only in the calibration window and is
                    // dropped when that window is closed.
                    case MPAeroBarEvents.UnCalOutputChg:
                        if (m_pCalibrationWindowFrm != null)
                            m_pCalibrationWindowFrm.OutputLevel = sEventData;
                        break;

                    case MPAeroBarEvents.PusherFreqChg:
                        m_pMPControlPusherTxtBx.Text = sEventData;
                        m_pMPControlPusherTxtBx.BackColor = c_pReplyBackGroundColor;
                        break;

                    case MPAeroBarEvents.BalChg:
                        m_pMPControlBalanceTxtBx.Text = sEventData;
                        m_pMPControlBalanceTxtBx.BackColor = c_pReplyBackGroundColor;
                        break;

                    case MPAeroBarEvents.PulserChg:
                        m_pMPControlPulserTxtBx.Text = sEventData;
                        m_pMPControlPulserTxtBx.BackColor = c_pReplyBackGroundColor;
                        break;

                    case MPAeroBarEvents.GainChg:
                        m_pMPControlInputGainTxBx.Text = sEventData;
                        m_pMPControlInputGainTxBx.BackColor = c_pReplyBackGroundColor;
                        break;

                    case MPAeroBarEvents.FilterChg:
                        m_pMPControlInputFilterTxBx.Text = sEventData;
                        m_pMPControlInputFilterTxBx.BackColor = c_pReplyBackGroundColor;
                        break;

                    case MPAeroBarEvents.SetPointChg:
                        m_pMPControlSetPointTxBx.Text = sEventData;
                        m_pMPControlSetPointTxBx.BackColor = c_pReplyBackGroundColor;
                        break;

                    // The prefix is put back here, and SetSetPointToSensorValue strips it again.
                    case MPAeroBarEvents.SensorChg:
                        m_pStatusStripSensorReadingTxBx.Text = c_sSenorReadingStartingTxt + sEventData;
                        break;

                    case MPAeroBarEvents.FWVersion:
                        m_pStatusStripFirmwareVersionTxBx.Text = sEventData;
                        break;

                    case MPAeroBarEvents.UnsolicitedMessage:
                        WriteWindowMessage("Unsolicited Message Received from MPAreobar");
                        break;

                    // The flag is cleared before MessageBox.Show. The box runs its own message
                    // loop, so further Error events posted with BeginInvoke can run while it is
                    // open and would otherwise open more boxes.
                    case MPAeroBarEvents.Error:
                        if (m_bShowNoCommunicationDialog)
                        {
                            // Commands still queued are dropped before the box appears.
                            m_ptrMPAeroBarThread.PurgePendingMessages();
                            m_bShowNoCommunicationDialog = false;
                            MessageBox.Show("Communication to the MPAreobar Failed - " + sEventData,
                                                        MPAeroBarEvents.Error.ToString()
                                                        , MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        // Every Error is logged at Medium level, including the first one that
                        // produced the box.
                        Program.WriteMessage(ThisClassMsg("ShowReceivedData") + " Communication to the MPAreobar Failed, " + sEventData,
                            WriteMsgLevel.Medium);
                        break;

                } // switch(eEvent)

            }  //try
            catch (Exception pException)
            {
                Program.WriteMessage(pException, WriteMsgLevel.High);
            }

        }   //  ShowReceivedData(MPAeroBarEvents eEvent, string sEventData)

        //  *****************************************************************************

        private void SetSetPointToSensorValue()
        {
            // Sends the current sensor reading back as the feedback setpoint. For example, a label
            // of "Sen: 123" sends "123".
            string sSensor = "";
            
            try
            {
                sSensor = m_pStatusStripSensorReadingTxBx.Text.Replace(c_sSenorReadingStartingTxt,"");
                m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.SET_FEEDBACK_SETPOINT, sSensor);
            }
            catch (Exception pException)
            {
                Program.WriteMessage(pException, WriteMsgLevel.High);
            }
        }

        //  *****************************************************************************
        #endregion    //  Window Functions

        //  *****************************************************************************
        #region Parameter File Functions

        /// <summary>
        /// Save Current parameters of MPAeroBar to the file "sFileName"
        /// </summary>
        /// <param name="sFileName">name and path of file to be saved</param>
        /// <returns>true when the file was written</returns>
        private bool SaveAerobarParametersToFile(string sFileName)
        {

            // Cleared first so values from an earlier save or load do not leak into this file.
            Program.ClearAerobarSavedParameterList();

            // Every parameter is stored under the PORTNONE key; LoadAerobarParametersFromFile
            // reads them back under the same key.
            Program.SetAerobarParameterValue(MP5601Port.PORTNONE, MPAreoBarParameters.Port, m_ptrMPAeroBarThread.Port.ToString());
                                                                                                                   
            // Values come from what the form shows now, not from fresh requests to the bar.
            Program.SetAerobarParameterValue(MP5601Port.PORTNONE, MPAreoBarParameters.Model, m_pMPControlModelTxtBx.Text);
            Program.SetAerobarParameterValue(MP5601Port.PORTNONE, MPAreoBarParameters.Status, m_pMPControlStatusTxtBx.Text);
            // Convert.ToString turns a null selection into an empty string, so no selected mode is
            // stored as empty.
            Program.SetAerobarParameterValue(MP5601Port.PORTNONE, MPAreoBarParameters.Mode, Convert.ToString(m_pMPControlModeComBoBx.SelectedItem));
            Program.SetAerobarParameterValue(MP5601Port.PORTNONE, MPAreoBarParameters.Output, m_pMPControlOutputTxtBx.Text);
            Program.SetAerobarParameterValue(MP5601Port.PORTNONE, MPAreoBarParameters.Pusher, m_pMPControlPusherTxtBx.Text);
            Program.SetAerobarParameterValue(MP5601Port.PORTNONE, MPAreoBarParameters.Balance, m_pMPControlBalanceTxtBx.Text);
            Program.SetAerobarParameterValue(MP5601Port.PORTNONE, MPAreoBarParameters.Pulser, m_pMPControlPulserTxtBx.Text);
            Program.SetAerobarParameterValue(MP5601Port.PORTNONE, MPAreoBarParameters.SetPoint, m_pMPControlSetPointTxBx.Text);
            Program.SetAerobarParameterValue(MP5601Port.PORTNONE, MPAreoBarParameters.Filter, m_pMPControlInputFilterTxBx.Text);
            Program.SetAerobarParameterValue(MP5601Port.PORTNONE, MPAreoBarParameters.Gain, m_pMPControlInputGainTxBx.Text);
            Program.SetAerobarParameterValue(MP5601Port.PORTNONE, MPAreoBarParameters.Version, m_pStatusStripFirmwareVersionTxBx.Text);
            // The uncalibrated output is known only while the calibration window is open and is
            // stored empty otherwise.
            if (m_pCalibrationWindowFrm != null)
                Program.SetAerobarParameterValue(MP5601Port.PORTNONE, MPAreoBarParameters.UnCalOutput, m_pCalibrationWindowFrm.OutputLevel);
            else
                Program.SetAerobarParameterValue(MP5601Port.PORTNONE, MPAreoBarParameters.UnCalOutput, "");

            // Returns Program's result, which the Save As handler of the calibration window checks
            // before it records the file name.
            return Program.SaveAerobarParameterToFile(sFileName);

        }   //  SaveAerobarParametersToFile(string sFileName)

        //  *****************************************************************************

        private void LoadAerobarParametersFromFile()
        {
            // Loads a parameter file, shows the settable values, and on Yes sends them to the bar.
            string sValue = "";
            string sSettings = "";

            // If loading fails, nothing is shown and nothing is sent.
            if (Program.LoadAerobarParametersFromFile())
            {
                // The first pass lists only values that will be written to the bar and skips empty
                // ones. Output 50 and Pusher 20 add "\r\nOutput = 50\r\nPusher = 20" to the
                // prompt.
                foreach (MPAreoBarParameters eParameter in Enum.GetValues(typeof(MPAreoBarParameters)))
                {
                    if ((eParameter == MPAreoBarParameters.Output) || (eParameter == MPAreoBarParameters.Pusher)
                       || (eParameter == MPAreoBarParameters.Balance)
                       || (eParameter == MPAreoBarParameters.Pulser) || (eParameter == MPAreoBarParameters.SetPoint) ||
                        (eParameter == MPAreoBarParameters.Filter) || (eParameter == MPAreoBarParameters.Gain)
                        || (eParameter == MPAreoBarParameters.UnCalOutput))
                    {
                        sValue = Program.GetAerobarParameterValue(MP5601Port.PORTNONE, eParameter);

                        if (!sValue.Equals(""))
                            sSettings += "\r\n" + eParameter.ToString() + " = " + sValue;
                    }
                }

                // No is the default button, so pressing Enter sends nothing.
                if (MessageBox.Show("Update Aerobar with these settings?" + sSettings, "Send To MPAeroBar",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                        MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {

                    // The second pass writes settable values. For Model, Status, Mode and Version,
                    // it only re-reads the bar, and only when the file holds a value. Port is
                    // skipped.
                    foreach (MPAreoBarParameters eParameter in Enum.GetValues(typeof(MPAreoBarParameters)))
                    {
                        sValue = Program.GetAerobarParameterValue(MP5601Port.PORTNONE, eParameter);

                        if (!sValue.Equals(""))
                        {
                            switch (eParameter)
                            {
                                case MPAreoBarParameters.Port:
                                    break;

                                case MPAreoBarParameters.Model:
                                    m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.GET_BAR_MODEL, "");
                                    break;

                                case MPAreoBarParameters.Status:
                                    m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.GET_DEBUG_DATA, "");
                                    break;

                                // Mode from the file is not applied; it only causes the feedback
                                // and standby state to be read back.
                                case MPAreoBarParameters.Mode:
                                    m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.GET_FEEDBACK_ENABLE, "");
                                    m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.GET_STATUS_STANDBY, "");
                                    break;

                                case MPAreoBarParameters.Output:
                                    m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.SET_REMOTE_PWM_CALIBRATED, sValue);
                                    break;

                                // The uncalibrated output has its own command; its read-back
                                // updates the calibration window.
                                case MPAreoBarParameters.UnCalOutput:
                                    m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.SET_REMOTE_PWM_UNCALIBRATED, sValue);
                                    break;

                                // Pusher and balance travel together as pusher, Program.Delimiter,
                                // balance. Balance has no case of its own, so the pair is sent
                                // once.
                                case MPAreoBarParameters.Pusher:
                                    sValue = Program.GetAerobarParameterValue(MP5601Port.PORTNONE, MPAreoBarParameters.Pusher) + Program.Delimiter +
                                                Program.GetAerobarParameterValue(MP5601Port.PORTNONE, MPAreoBarParameters.Balance);
                                    m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.SET_FREQUENCY_AND_BALANCE, sValue);
                                    break;

                                case MPAreoBarParameters.Pulser:
                                    m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.SET_PULSER_DUTY_CYCLE, sValue);
                                    break;

                                case MPAreoBarParameters.SetPoint:
                                    m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.SET_FEEDBACK_SETPOINT, sValue);
                                    break;

                                case MPAreoBarParameters.Gain:
                                    m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.SET_SENSOR_INPUT_GAIN, sValue);
                                    break;

                                case MPAreoBarParameters.Filter:
                                    m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.SET_SENSOR_INPUT_FILTER, sValue);
                                    break;

                                case MPAreoBarParameters.Version:
                                    m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.GET_FIMWARE_VERSION, "");
                                    break;

                                default:
                                    break;
                            }
                        }
                    } // foreach (MPAreoBarParameters eParameter in Enum.GetValues(typeof(MPAreoBarParameters)))

                } // if ... Yes

            }

        }   //  LoadAerobarParametersFromFile()

        //  *****************************************************************************

        #endregion    //  Parameter File Functions

        //  *****************************************************************************
        #region Miscellaneous Functions

        private static string ThisClassMsg(string sFunctionCall)
        { 
            // Builds a log prefix. For example, ThisClassMsg("ShowReceivedData") returns
            // "(MPControlFrm.ShowReceivedData); ".
            return("(" + c_sThisCLass + "." + sFunctionCall + "); ");
        }

        #endregion   //  Miscellaneous Functions

        //  *****************************************************************************
        #region Event Handlers

        private void OnAboutToolStripDoubleClick(object sender, EventArgs e)
        {
            string[] sVersionInfo = new string[0];
            string sVersionString = "";
            int iIndex = 0;

            try
            {
                // Starts from the assembly name and version built in the constructor.
                sVersionString = m_sVersion;
                for (iIndex = 0; iIndex < sVersionInfo.Length; iIndex++)
                {
                    sVersionString += "\r\n" + sVersionInfo[iIndex];
                }

                // The firmware part is whatever the last FWVersion reply put in the status strip,
                // or the designer placeholder before any reply.
                sVersionString += "\r\nMP Ionizer Firmware Version " + m_pStatusStripFirmwareVersionTxBx.Text;

                MessageBox.Show(sVersionString, "About " + this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception pException)
            {
                Program.WriteMessage(pException, WriteMsgLevel.High);
            }
        }

        //  *****************************************************************************

        /// <summary>
        /// Send the entry of a text box to the bar when Enter is pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eKey"></param>
        private void OnMPControlTxtBxKeyPress(object sender, KeyPressEventArgs eKey)
        {
            // The cast holds because this handler is attached only to the TextBox entry boxes in
            // the constructor.
            TextBox pSender = (TextBox)sender;
            string sOutput = "";

            // Only Enter sends; every other key reaches the box as usual.
            if (eKey.KeyChar == '\r')
            {
                // For pusher or balance, both boxes are joined. Pusher "20" and balance "50" send
                // "20", the delimiter, then "50".
                if ((BarCommands)pSender.Tag == BarCommands.SET_FREQUENCY_AND_BALANCE)
                {
                    sOutput = m_pMPControlPusherTxtBx.Text;
                    sOutput += Program.Delimiter;
                    sOutput += m_pMPControlBalanceTxtBx.Text;
                }
                else
                {
                    sOutput = pSender.Text;
                }

                // The text is sent as typed, with no checking here; the bar's reply later
                // overwrites the box.
                m_ptrMPAeroBarThread.SendMpAeroBarMessage((BarCommands)pSender.Tag, sOutput);
                // Marking the key handled keeps the carriage return from reaching the text box.
                eKey.Handled = true;
            }
        }

        //  *****************************************************************************

        /// <summary>
        /// Show the calibration, communication or terminal window on Ctrl+Alt keys
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eKey"></param>
        private void OnMPControlFrmKeyDown(object sender, KeyEventArgs eKey)
        {
            // Each shortcut needs Ctrl and Alt together with a key that Program defines. The first
            // matching branch wins.
            if ((eKey.KeyCode == Program.ShowCalibrationCtrlAltKey) && eKey.Control && eKey.Alt)
            {
                ShowCalibrationWindow();
            }
            else if ((eKey.KeyCode == Program.ShowCommunicationCtrlAltKey) && eKey.Control && eKey.Alt)
            {
                // Communication view: the same window as the terminal, but opened with the
                // terminal off.
                ShowCommunicationWindow(false);
            }
            else if ((eKey.KeyCode == Program.ShowTerminalWindowCtrlAltKey) && eKey.Control && eKey.Alt)
            {

                // Terminal view, which is granted only for models that also take the password path
                // in ShowCommunicationWindow.
                ShowCommunicationWindow(true);
            }
        }

        //  *****************************************************************************
        
        private void OnMPControlModeComBoBx_DropDownClosed(object sender, EventArgs e)
        {
            // Empty when nothing is selected: then no mode is sent.
            string sSelectedMode = Convert.ToString(m_pMPControlModeComBoBx.SelectedItem);

            // Cleared before sending, so the mode events that answer these commands can update the
            // combo again.
            m_bDropModeSelectActive = false;

            // Compares text because SelectedItem holds a boxed BarModes; an empty selection
            // matches no branch and sends nothing.
            if (sSelectedMode.Equals(BarModes.StandBy.ToString()))
            {
                // StandBy only enters standby and leaves the feedback setting as it was.
                m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.SET_ENTER_EXIT_STANDBY, true.ToString());
            }
            else if (sSelectedMode.Equals(BarModes.StandAlone.ToString()))
            {
                // StandAlone leaves standby and turns feedback off, sending two commands in that
                // order.
                m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.SET_ENTER_EXIT_STANDBY, false.ToString());
                m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.SET_FEEDBACK_ENABLE, false.ToString());

            }
            else if (sSelectedMode.Equals(BarModes.FeedBack.ToString()))
            {
                // FeedBack leaves standby, turns feedback on, then copies the sensor reading into
                // the setpoint.
                m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.SET_ENTER_EXIT_STANDBY, false.ToString());
                m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.SET_FEEDBACK_ENABLE, true.ToString());

                // Transfer feedback input signal to sensor setpoint point value
                SetSetPointToSensorValue();
            }

        }   //  OnMPControlModeComBoBx_DropDownClosed()

        //  *****************************************************************************

        private void OnMPControlModeComBoBx_DropDownOpen(object sender, EventArgs e)
        {
            // Indicate that a mode selection is in progress
            m_bDropModeSelectActive = true;
        }

        //  *****************************************************************************

        private void OnMPControlFrmActivated(object sender, EventArgs e)
        {
            // Activated fires on every focus change, but this body runs only the first time.
            if (!m_bFormHasBeenActivated)
            {
                m_bFormHasBeenActivated = true;
                
                // The thread starts here, and the model request follows so that the ModelChg reply
                // can set the layout and trigger the full refresh.
                m_ptrMPAeroBarThreadEntry.Start();
                m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.GET_BAR_MODEL, "");
                
                // The auto-refresh settings are read from the system configuration after the
                // thread starts; the menu check mirrors the stored flag.
                m_ptrMPAeroBarThread.AutoStatusUpdateEnable = (bool)Program.SystemConfig.GetItem(SysConfig.AeroBarAutoRefreshEnable);
                m_ptrMPAeroBarThread.AutoStatusUpdateInterval = (int)Program.SystemConfig.GetItem(SysConfig.AeroBarAutoRefreshInterval);
                m_pMenuSetUpAutoStatusUpdate.Checked = (bool)Program.SystemConfig.GetItem(SysConfig.AeroBarAutoRefreshEnable);
            }
        }

        //  *****************************************************************************
        #region Menu Event Handlers

        private void OnMenuFileLoadClick(object sender, EventArgs e)
        {
            LoadAerobarParametersFromFile();
        }

        //  *****************************************************************************

        private void OnMenuFileSaveClick(object sender, EventArgs e)
        {
            // Save writes to the file name kept in the system configuration.
            SaveAerobarParametersToFile((string)Program.SystemConfig.GetItem(SysConfig.SaveConfigFileName));
        }

        //  *****************************************************************************

        private void OnMenuFileSaveAsClick(object sender, EventArgs e)
        {
            // Save As passes an empty name, unlike Save, which passes the configured one.
            SaveAerobarParametersToFile("");
        }

        //  *****************************************************************************

        private void OnMenuFileExitClick(object sender, EventArgs e)
        {
            this.Close();
        }

        //  *****************************************************************************

        private void OnMenuComPortClick(object sender, EventArgs e)
        {

        }

        //  *****************************************************************************

        private void OnMenuEditRefreshClick(object sender, EventArgs e)
        {
            RefreshWindowData();
        }

        //  *****************************************************************************

        private void OnMenuHelpAboutClick(object sender, EventArgs e)
        {
            Program.ShowAbout(m_pCommPort.VersionInfo);
        }

        //  *****************************************************************************

        private void OnStatusStripAboutBtnClick(object sender, EventArgs e)
        {
            Program.ShowAbout(m_pCommPort.VersionInfo);
        }

        //  *****************************************************************************

        private void OnMenuHelpHelpClick(object sender, EventArgs e)
        {
            Program.ShowHelp();
        }

        //  *****************************************************************************

        private void OnMenuHelpShowDebugDataClick(object sender, EventArgs e)
        {
            Program.ShowDebugFileData();
        }

        //  *****************************************************************************

        private void OnMenuEditTestAlarmClick(object sender, EventArgs e)
        {
            // Sends the opposite of the current check. The check itself changes only when
            // ShowAlarmMessages sees the reported state, with ALARM_TEST checking it.
            m_ptrMPAeroBarThread.SendMpAeroBarMessage(BarCommands.SET_ALARM_TEST, (!m_pMenuEditTestAlarm.Checked).ToString());
        }

        //  *****************************************************************************

        private void OnMenuSetUpAutoStatusUpdateClick(object sender, EventArgs e)
        {
            // Toggles the check, stores it in the configuration, applies it to the worker, and
            // mirrors it to an open calibration window.
            m_pMenuSetUpAutoStatusUpdate.Checked = !m_pMenuSetUpAutoStatusUpdate.Checked;
            Program.SystemConfig.UpdateItem(SysConfig.AeroBarAutoRefreshEnable, m_pMenuSetUpAutoStatusUpdate.Checked);

            m_ptrMPAeroBarThread.AutoStatusUpdateEnable = m_pMenuSetUpAutoStatusUpdate.Checked;

            // enable updates if calibration window is visible
            if (m_pCalibrationWindowFrm != null)
                m_pCalibrationWindowFrm.AutoUpdateEnabled = m_pMenuSetUpAutoStatusUpdate.Checked;
        }
        
        #endregion   /// Menu Event Handlers

        //  *****************************************************************************

        private void OnMPControlFrmFormClosing(object sender, FormClosingEventArgs e)
        {

            // Order: save the configuration, dispose the child windows, stop the worker, then
            // disconnect the port. The worker is thus told to stop before the port it uses is
            // closed.
            try
            {
                Program.SystemConfig.SaveData();

                if (m_pCommTerminalWindowFrm != null)
                    m_pCommTerminalWindowFrm.Dispose();

                if (m_pCalibrationWindowFrm != null)
                    m_pCalibrationWindowFrm.Dispose();

                if (m_ptrMPAeroBarThread != null)
                {
                    // Queued commands are dropped before the worker thread is ended.
                    m_ptrMPAeroBarThread.PurgePendingMessages();
                    m_ptrMPAeroBarThread.EndThread();
                    m_ptrMPAeroBarThread = null;
                }

                if (m_pCommPort != null)
                {
                    m_pCommPort.Disconnect();
                    m_pCommPort = null;
                }
            }
            catch (Exception pException)
            {
                Program.WriteMessage(pException, WriteMsgLevel.High);
            }

        }   //  OnMPControlFrmFormClosing()

        //  *****************************************************************************

        private void OnMenuSetUpPreferenceClick(object sender, EventArgs e)
        {
            Program.ShowPreferences();
        }

        //  *****************************************************************************

        private void OnMenuSetUpConnectionClick(object sender, EventArgs e)
        {
            // The connection dialog is shown modally; this handler does nothing after it closes.
            ConnectionMode pConnectionDlg =  new ConnectionMode(true);
            pConnectionDlg.ShowDialog();
        }

        private void OnMenuHelpShowCommunicationClick(object sender, EventArgs e)
        {
            // The history window is created in the constructor and only made visible here; it is
            // filled by every WriteWindowMessage call.
            if (m_pMessageHistory != null)
            {
                m_pMessageHistory.StartPosition = FormStartPosition.CenterScreen;

                if (!m_pMessageHistory.Visible)
                {
                    m_pMessageHistory.Visible = true;
                }
            }
        }

        //  *****************************************************************************

        private void OnAeroBarNewDataMessage(object sender, MPAeroBarEvents eMPAeroBarEvent,
                                                    string sMPAeroBarEventData)
        {

            // The worker raises this event on its own thread. BeginInvoke posts the same call to
            // the UI thread without making the worker wait.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MPAeroBar.AeroBarNewDataMessageEventHandler(OnAeroBarNewDataMessage),
                    new object[] { sender, eMPAeroBarEvent, sMPAeroBarEventData });
            }
            else
            {
                // The reply is drawn first, and then a short note goes to the status strip and
                // history.
                ShowReceivedData(eMPAeroBarEvent, sMPAeroBarEventData);

                if (eMPAeroBarEvent == MPAeroBarEvents.Error)
                {
                    WriteWindowMessage(eMPAeroBarEvent.ToString() + "; No/Bad Reply");
                }
                else if (eMPAeroBarEvent == MPAeroBarEvents.UnsolicitedMessage)
                {
                    WriteWindowMessage(eMPAeroBarEvent.ToString() + " Received");
                }
                else if (eMPAeroBarEvent == MPAeroBarEvents.DeBugChg)
                {
                    // Debug data is a delimited list, so a timestamp is shown in place of the raw
                    // text.
                    WriteWindowMessage(eMPAeroBarEvent.ToString() + " = Updated: "
                        + Utilities.GetTimeStamp(false, true, false));
                }
                else
                {
                    // Other events echo name and value, for example "OutputChg = 50".
                    WriteWindowMessage(eMPAeroBarEvent.ToString() + " = " + sMPAeroBarEventData);
                }
            }

        }   //  OnAeroBarNewDataMessage(object sender, MPAeroBarEvents eMPAeroBarEvent,
            //                            string sMPAeroBarEventData)

        //  *****************************************************************************

        private void OnClearMessageTimerTick(object sender, EventArgs e)
        {
            // One-shot: the message is blanked and the timer disabled until the next
            // WriteWindowMessage.
            m_pStatusStripMessageTxBx.Text = "";
            m_pClearMessageTimer.Enabled = false;
            m_pClearMessageTimer.Stop();
        }

        //  *****************************************************************************

        private void OnCalibrationWindowFrmFormClosed(object sender, FormClosedEventArgs e)
        {
            // The close may be reported off the UI thread, in which case the call is reposted with
            // BeginInvoke.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new FormClosedEventHandler(OnCalibrationWindowFrmFormClosed),
                    new object[] { sender, e });
            }
            else
            {
                if (m_pCalibrationWindowFrm != null)
                {
                    // The window is disposed and the field cleared, so the next Ctrl+Alt shortcut
                    // builds a new window behind the password.
                    m_pCalibrationWindowFrm.Dispose();
                    m_pCalibrationWindowFrm = null;
                }
            }
        }

        //  *****************************************************************************

        private void OnCommTerminalWindowFrmFormClosed(object sender, FormClosedEventArgs e)
        {
            // Undoes what ShowCommunicationWindow did on the password path, on the UI thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new FormClosedEventHandler(OnCommTerminalWindowFrmFormClosed),
                    new object[] { sender, e });
            }
            else
            {
                // Re-enables the worker and the form and resumes status refresh, then re-reads
                // everything, because the terminal session may have changed settings on the bar.
                m_ptrMPAeroBarThread.Enable = true;
                this.Enabled = true;

                m_ptrMPAeroBarThread.PauseRefresh = false;    //  Show MPAeroBar Status Refresh

                RefreshWindowData();
                // Cleared last, so the next shortcut creates a new window.
                m_pCommTerminalWindowFrm = null;
            }
        }
        #endregion Event Handlers

        //  *****************************************************************************
        #region Calibration Event Handlers

        private void OnCalibrationWindowFrmMPAeroBarCommand(object sender, 
                                            BarCommands eMPAeroBarCommand, string sMPAeroBarCommandData)
        {
            // Commands from the calibration window go straight into the worker's queue, the same
            // path as the main form's own entries.
            m_ptrMPAeroBarThread.SendMpAeroBarMessage(eMPAeroBarCommand, sMPAeroBarCommandData);
        }

        //  *****************************************************************************

        private void OnCalibrationWindowFrmRefresh(object sender, EventArgs e)
        {
            // The calibration window's refresh runs the same full request list as Edit > Refresh.
            RefreshWindowData();
        }

        //  *****************************************************************************

        private void OnCalibrationWindowFrmAutoStatusEnable(object sender, EventArgs e)
        {
            // Unlike the other marshalled handlers, this one uses the blocking Invoke, so the
            // caller waits until the menu is updated.
            if(m_pMenuStrip.InvokeRequired)
            {
                this.Invoke(new EventHandler(OnCalibrationWindowFrmAutoStatusEnable), new object[] { sender, e });
            }
            else
            {
                // The sender must be a ToolStripMenuItem; its Checked value is copied to the Setup
                // menu, the worker and the configuration.
                ToolStripMenuItem MySender = (ToolStripMenuItem)sender;
                m_pMenuSetUpAutoStatusUpdate.Checked = MySender.Checked;
                m_ptrMPAeroBarThread.AutoStatusUpdateEnable = MySender.Checked;
                Program.SystemConfig.UpdateItem(SysConfig.AeroBarAutoRefreshEnable, MySender.Checked);
            }
        }

        //  *****************************************************************************

        private void OnCalibrationWindowFrmSaveToFile(object sender, EventArgs e)
        {
            // Calibration Save uses its own configured file name, separate from the one used by
            // File > Save.
            SaveAerobarParametersToFile((string)Program.SystemConfig.GetItem(SysConfig.SaveCalibarationConfigFileName));
        }

        //  *****************************************************************************

        private void OnCalibrationWindowFrmLoadFromFile(object sender, EventArgs e)
        {
            LoadAerobarParametersFromFile();
        }

        //  *****************************************************************************

        private void OnCalibrationWindowFrmSaveAsToFile(object sender, EventArgs e)
        {
            // The name chosen is kept for the calibration Save, which then writes it without asking.
            if (SaveAerobarParametersToFile(""))
                Program.SystemConfig.UpdateItem(SysConfig.SaveCalibarationConfigFileName, Program.SystemConfig.GetItem(SysConfig.SaveConfigFileName));
        }

        //  *****************************************************************************

        #endregion   /// Calibration Event Handlers

        #endregion   //  Private/Protected Methods


        #region Windows Designer Components

        private System.Windows.Forms.MenuStrip m_pMenuStrip;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripMenuItem m_pMenuFile;
        private System.Windows.Forms.ToolStripMenuItem m_pMenuFileLoad;
        private System.Windows.Forms.ToolStripMenuItem m_pMenuFileSave;
        private System.Windows.Forms.ToolStripMenuItem m_pMenuFileExit;
        private System.Windows.Forms.Label m_pMPControlBalanceUnitsLbl;
        private System.Windows.Forms.Label m_pMPControlPusherUnitsLbl;
        private System.Windows.Forms.Label m_pMPControlOutputUnitsLbl;
        private System.Windows.Forms.Label m_pMPControlOutputLbl;
        private System.Windows.Forms.TextBox m_pMPControlOutputTxtBx;
        private System.Windows.Forms.Label m_pMPControlPusherLbl;
        private System.Windows.Forms.TextBox m_pMPControlPusherTxtBx;
        private System.Windows.Forms.Label m_pMPControlBalanceLbl;
        private System.Windows.Forms.TextBox m_pMPControlBalanceTxtBx;
        private System.Windows.Forms.Label m_pMPControlModeLbl;
        private System.Windows.Forms.Label m_pMPControlStatusLbl;
        private System.Windows.Forms.StatusStrip m_pStatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel m_pStatusStripFirmwareVersionTxBx;
        private System.Windows.Forms.ToolStripMenuItem m_pMenuFileSaveAs;
        private System.Windows.Forms.ToolStripStatusLabel m_pStatusStripAboutBtn;
        /// <summary>
        /// Shares location 191,81 with the touch picture; ShowAlarmMessages shows both for the
        /// protect states.
        /// </summary>
        private System.Windows.Forms.PictureBox m_pAlarmPictureBox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem m_pMenuHelp;
        private System.Windows.Forms.ToolStripMenuItem m_pMenuHelpAbout;
        private System.Windows.Forms.ToolStripMenuItem m_pMenuHelpHelp;
        /// <summary>
        /// A Label despite its name. It holds the status text, and its context menu lists the alarm
        /// detail lines.
        /// </summary>
        private System.Windows.Forms.Label m_pMPControlStatusTxtBx;
        private System.Windows.Forms.ToolStripMenuItem m_pMenuSetUp;
        /// <summary>
        /// Its check is the on-screen copy of the auto-refresh setting, kept in step with the
        /// worker and the configuration.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_pMenuSetUpAutoStatusUpdate;
        private System.Windows.Forms.Label m_pMPControlPulserLbl;
        private System.Windows.Forms.TextBox m_pMPControlPulserTxtBx;
        private System.Windows.Forms.Label m_pMPControlPulserUnitsLbl;
        private System.Windows.Forms.ToolStripMenuItem m_pMenuSetUpPreference;
        private System.Windows.Forms.ToolStripMenuItem m_pMenuSetUpConnection;
        private System.Windows.Forms.ToolStripMenuItem m_pMenuHelpShowDebugData;
        private System.Windows.Forms.Label m_pMPControlSetPointLbl;
        private System.Windows.Forms.TextBox m_pMPControlSetPointTxBx;
        private System.Windows.Forms.Label m_pMPControlInputGainLbl;
        private System.Windows.Forms.TextBox m_pMPControlInputGainTxBx;
        private System.Windows.Forms.Label m_pMPControlInputFilterLbl;
        private System.Windows.Forms.ToolStripStatusLabel m_pStatusStripMessageTxBx;
        private System.Windows.Forms.TextBox m_pMPControlInputFilterTxBx;
        private System.Windows.Forms.ComboBox m_pMPControlModeComBoBx;
        private System.Windows.Forms.ToolStripMenuItem m_pMenuHelpShowCommunication;
        /// <summary>
        /// A Label that ConfigureWindow fills with the model enum name.
        /// </summary>
        private System.Windows.Forms.Label m_pMPControlModelTxtBx;
        private System.Windows.Forms.Label m_pMPControlModelLbl;
        /// <summary>
        /// Shows the sensor prefix plus the last reading; ConfigureWindow shows it only for
        /// MP5645_A and MP5645_N.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel m_pStatusStripSensorReadingTxBx;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Added to Controls before the alarm picture, so it is drawn on top when both are visible
        /// at the same spot.
        /// </summary>
        private System.Windows.Forms.PictureBox m_pShockTouchPictureBox;
        private System.Windows.Forms.ToolStripMenuItem m_pMenuEdit;
        private System.Windows.Forms.ToolStripMenuItem m_pMenuEditRefresh;
        private System.Windows.Forms.ToolStripMenuItem m_pMenuEditTestAlarm;

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer's component container when disposing is true; the base Form then
        /// releases the window itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MPControlFrm));
            this.m_pMenuStrip = new System.Windows.Forms.MenuStrip();
            this.m_pMenuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pMenuFileLoad = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pMenuFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pMenuFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_pMenuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pMenuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pMenuEditRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pMenuEditTestAlarm = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pMenuSetUp = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pMenuSetUpConnection = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pMenuSetUpAutoStatusUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pMenuSetUpPreference = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pMenuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pMenuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pMenuHelpHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pMenuHelpShowDebugData = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pMenuHelpShowCommunication = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pMPControlBalanceUnitsLbl = new System.Windows.Forms.Label();
            this.m_pMPControlPusherUnitsLbl = new System.Windows.Forms.Label();
            this.m_pMPControlOutputUnitsLbl = new System.Windows.Forms.Label();
            this.m_pMPControlOutputLbl = new System.Windows.Forms.Label();
            this.m_pMPControlOutputTxtBx = new System.Windows.Forms.TextBox();
            this.m_pMPControlPusherLbl = new System.Windows.Forms.Label();
            this.m_pMPControlPusherTxtBx = new System.Windows.Forms.TextBox();
            this.m_pMPControlBalanceLbl = new System.Windows.Forms.Label();
            this.m_pMPControlBalanceTxtBx = new System.Windows.Forms.TextBox();
            this.m_pMPControlModeLbl = new System.Windows.Forms.Label();
            this.m_pMPControlStatusLbl = new System.Windows.Forms.Label();
            this.m_pStatusStrip = new System.Windows.Forms.StatusStrip();
            this.m_pStatusStripMessageTxBx = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_pStatusStripSensorReadingTxBx = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_pStatusStripFirmwareVersionTxBx = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_pStatusStripAboutBtn = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_pAlarmPictureBox = new System.Windows.Forms.PictureBox();
            this.m_pMPControlStatusTxtBx = new System.Windows.Forms.Label();
            this.m_pMPControlPulserLbl = new System.Windows.Forms.Label();
            this.m_pMPControlPulserTxtBx = new System.Windows.Forms.TextBox();
            this.m_pMPControlPulserUnitsLbl = new System.Windows.Forms.Label();
            this.m_pMPControlSetPointLbl = new System.Windows.Forms.Label();
            this.m_pMPControlSetPointTxBx = new System.Windows.Forms.TextBox();
            this.m_pMPControlInputGainLbl = new System.Windows.Forms.Label();
            this.m_pMPControlInputGainTxBx = new System.Windows.Forms.TextBox();
            this.m_pMPControlInputFilterLbl = new System.Windows.Forms.Label();
            this.m_pMPControlInputFilterTxBx = new System.Windows.Forms.TextBox();
            this.m_pMPControlModeComBoBx = new System.Windows.Forms.ComboBox();
            this.m_pMPControlModelTxtBx = new System.Windows.Forms.Label();
            this.m_pMPControlModelLbl = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.m_pShockTouchPictureBox = new System.Windows.Forms.PictureBox();
            this.m_pMenuStrip.SuspendLayout();
            this.m_pStatusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pAlarmPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pShockTouchPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_pMenuStrip
            // 
            this.m_pMenuStrip.BackColor = System.Drawing.SystemColors.Window;
            this.m_pMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_pMenuFile,
            this.m_pMenuEdit,
            this.m_pMenuSetUp,
            this.m_pMenuHelp});
            this.m_pMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.m_pMenuStrip.Name = "m_pMenuStrip";
            this.m_pMenuStrip.Size = new System.Drawing.Size(412, 24);
            this.m_pMenuStrip.TabIndex = 0;
            this.m_pMenuStrip.Text = "menuStrip1";
            // 
            // m_pMenuFile
            // 
            this.m_pMenuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_pMenuFileLoad,
            this.m_pMenuFileSave,
            this.m_pMenuFileSaveAs,
            this.toolStripSeparator2,
            this.m_pMenuFileExit});
            this.m_pMenuFile.Name = "m_pMenuFile";
            this.m_pMenuFile.Size = new System.Drawing.Size(37, 20);
            this.m_pMenuFile.Text = "File";
            // 
            // m_pMenuFileLoad
            // 
            this.m_pMenuFileLoad.Name = "m_pMenuFileLoad";
            this.m_pMenuFileLoad.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.m_pMenuFileLoad.Size = new System.Drawing.Size(186, 22);
            this.m_pMenuFileLoad.Text = "Load";
            this.m_pMenuFileLoad.Click += new System.EventHandler(this.OnMenuFileLoadClick);
            // 
            // m_pMenuFileSave
            // 
            this.m_pMenuFileSave.Name = "m_pMenuFileSave";
            this.m_pMenuFileSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.m_pMenuFileSave.Size = new System.Drawing.Size(186, 22);
            this.m_pMenuFileSave.Text = "Save";
            this.m_pMenuFileSave.Click += new System.EventHandler(this.OnMenuFileSaveClick);
            // 
            // m_pMenuFileSaveAs
            // 
            this.m_pMenuFileSaveAs.Name = "m_pMenuFileSaveAs";
            this.m_pMenuFileSaveAs.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.S)));
            this.m_pMenuFileSaveAs.Size = new System.Drawing.Size(186, 22);
            this.m_pMenuFileSaveAs.Text = "Save As";
            this.m_pMenuFileSaveAs.Click += new System.EventHandler(this.OnMenuFileSaveAsClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(183, 6);
            // 
            // m_pMenuFileExit
            // 
            this.m_pMenuFileExit.Name = "m_pMenuFileExit";
            this.m_pMenuFileExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.X)));
            this.m_pMenuFileExit.Size = new System.Drawing.Size(186, 22);
            this.m_pMenuFileExit.Text = "Exit";
            this.m_pMenuFileExit.Click += new System.EventHandler(this.OnMenuFileExitClick);
            // 
            // m_pMenuEdit
            // 
            this.m_pMenuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_pMenuEditRefresh,
            this.m_pMenuEditTestAlarm});
            this.m_pMenuEdit.Name = "m_pMenuEdit";
            this.m_pMenuEdit.Size = new System.Drawing.Size(39, 20);
            this.m_pMenuEdit.Text = "Edit";
            // 
            // m_pMenuEditRefresh
            // 
            this.m_pMenuEditRefresh.Name = "m_pMenuEditRefresh";
            this.m_pMenuEditRefresh.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F1)));
            this.m_pMenuEditRefresh.Size = new System.Drawing.Size(180, 22);
            this.m_pMenuEditRefresh.Text = "Refresh";
            this.m_pMenuEditRefresh.Click += new System.EventHandler(this.OnMenuEditRefreshClick);
            // 
            // m_pMenuEditTestAlarm
            // 
            this.m_pMenuEditTestAlarm.Name = "m_pMenuEditTestAlarm";
            this.m_pMenuEditTestAlarm.Size = new System.Drawing.Size(180, 22);
            this.m_pMenuEditTestAlarm.Text = "Test Alarm";
            this.m_pMenuEditTestAlarm.Click += new System.EventHandler(this.OnMenuEditTestAlarmClick);
            // 
            // m_pMenuSetUp
            // 
            this.m_pMenuSetUp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_pMenuSetUpConnection,
            this.m_pMenuSetUpAutoStatusUpdate,
            this.m_pMenuSetUpPreference});
            this.m_pMenuSetUp.Name = "m_pMenuSetUp";
            this.m_pMenuSetUp.Size = new System.Drawing.Size(50, 20);
            this.m_pMenuSetUp.Text = "SetUp";
            // 
            // m_pMenuSetUpConnection
            // 
            this.m_pMenuSetUpConnection.Name = "m_pMenuSetUpConnection";
            this.m_pMenuSetUpConnection.Size = new System.Drawing.Size(176, 22);
            this.m_pMenuSetUpConnection.Text = "Connection";
            this.m_pMenuSetUpConnection.Click += new System.EventHandler(this.OnMenuSetUpConnectionClick);
            // 
            // m_pMenuSetUpAutoStatusUpdate
            // 
            this.m_pMenuSetUpAutoStatusUpdate.Name = "m_pMenuSetUpAutoStatusUpdate";
            this.m_pMenuSetUpAutoStatusUpdate.Size = new System.Drawing.Size(176, 22);
            this.m_pMenuSetUpAutoStatusUpdate.Text = "Auto Status Update";
            this.m_pMenuSetUpAutoStatusUpdate.Click += new System.EventHandler(this.OnMenuSetUpAutoStatusUpdateClick);
            // 
            // m_pMenuSetUpPreference
            // 
            this.m_pMenuSetUpPreference.Name = "m_pMenuSetUpPreference";
            this.m_pMenuSetUpPreference.Size = new System.Drawing.Size(176, 22);
            this.m_pMenuSetUpPreference.Text = "Preference";
            this.m_pMenuSetUpPreference.Click += new System.EventHandler(this.OnMenuSetUpPreferenceClick);
            // 
            // m_pMenuHelp
            // 
            this.m_pMenuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_pMenuHelpAbout,
            this.m_pMenuHelpHelp,
            this.m_pMenuHelpShowDebugData,
            this.m_pMenuHelpShowCommunication});
            this.m_pMenuHelp.Name = "m_pMenuHelp";
            this.m_pMenuHelp.Size = new System.Drawing.Size(44, 20);
            this.m_pMenuHelp.Text = "Help";
            // 
            // m_pMenuHelpAbout
            // 
            this.m_pMenuHelpAbout.Name = "m_pMenuHelpAbout";
            this.m_pMenuHelpAbout.Size = new System.Drawing.Size(193, 22);
            this.m_pMenuHelpAbout.Text = "About";
            this.m_pMenuHelpAbout.Click += new System.EventHandler(this.OnMenuHelpAboutClick);
            // 
            // m_pMenuHelpHelp
            // 
            this.m_pMenuHelpHelp.Name = "m_pMenuHelpHelp";
            this.m_pMenuHelpHelp.Size = new System.Drawing.Size(193, 22);
            this.m_pMenuHelpHelp.Text = "Help";
            this.m_pMenuHelpHelp.Click += new System.EventHandler(this.OnMenuHelpHelpClick);
            // 
            // m_pMenuHelpShowDebugData
            // 
            this.m_pMenuHelpShowDebugData.Name = "m_pMenuHelpShowDebugData";
            this.m_pMenuHelpShowDebugData.Size = new System.Drawing.Size(193, 22);
            this.m_pMenuHelpShowDebugData.Text = "Show Debug Data";
            this.m_pMenuHelpShowDebugData.Click += new System.EventHandler(this.OnMenuHelpShowDebugDataClick);
            // 
            // m_pMenuHelpShowCommunication
            // 
            this.m_pMenuHelpShowCommunication.Name = "m_pMenuHelpShowCommunication";
            this.m_pMenuHelpShowCommunication.Size = new System.Drawing.Size(193, 22);
            this.m_pMenuHelpShowCommunication.Text = "Show Communication";
            this.m_pMenuHelpShowCommunication.Click += new System.EventHandler(this.OnMenuHelpShowCommunicationClick);
            // 
            // m_pMPControlBalanceUnitsLbl
            // 
            this.m_pMPControlBalanceUnitsLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.m_pMPControlBalanceUnitsLbl.Location = new System.Drawing.Point(196, 188);
            this.m_pMPControlBalanceUnitsLbl.Name = "m_pMPControlBalanceUnitsLbl";
            this.m_pMPControlBalanceUnitsLbl.Size = new System.Drawing.Size(19, 23);
            this.m_pMPControlBalanceUnitsLbl.TabIndex = 56;
            this.m_pMPControlBalanceUnitsLbl.Text = "%";
            this.m_pMPControlBalanceUnitsLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pMPControlPusherUnitsLbl
            // 
            this.m_pMPControlPusherUnitsLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.m_pMPControlPusherUnitsLbl.Location = new System.Drawing.Point(190, 153);
            this.m_pMPControlPusherUnitsLbl.Name = "m_pMPControlPusherUnitsLbl";
            this.m_pMPControlPusherUnitsLbl.Size = new System.Drawing.Size(30, 23);
            this.m_pMPControlPusherUnitsLbl.TabIndex = 55;
            this.m_pMPControlPusherUnitsLbl.Text = "Hz";
            this.m_pMPControlPusherUnitsLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pMPControlOutputUnitsLbl
            // 
            this.m_pMPControlOutputUnitsLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.m_pMPControlOutputUnitsLbl.Location = new System.Drawing.Point(196, 118);
            this.m_pMPControlOutputUnitsLbl.Name = "m_pMPControlOutputUnitsLbl";
            this.m_pMPControlOutputUnitsLbl.Size = new System.Drawing.Size(19, 23);
            this.m_pMPControlOutputUnitsLbl.TabIndex = 54;
            this.m_pMPControlOutputUnitsLbl.Text = "%";
            this.m_pMPControlOutputUnitsLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pMPControlOutputLbl
            // 
            this.m_pMPControlOutputLbl.BackColor = System.Drawing.Color.PowderBlue;
            this.m_pMPControlOutputLbl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pMPControlOutputLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.m_pMPControlOutputLbl.Location = new System.Drawing.Point(6, 116);
            this.m_pMPControlOutputLbl.Name = "m_pMPControlOutputLbl";
            this.m_pMPControlOutputLbl.Size = new System.Drawing.Size(74, 26);
            this.m_pMPControlOutputLbl.TabIndex = 51;
            this.m_pMPControlOutputLbl.Text = "Output";
            this.m_pMPControlOutputLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pMPControlOutputTxtBx
            // 
            this.m_pMPControlOutputTxtBx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pMPControlOutputTxtBx.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.m_pMPControlOutputTxtBx.Location = new System.Drawing.Point(80, 116);
            this.m_pMPControlOutputTxtBx.Name = "m_pMPControlOutputTxtBx";
            this.m_pMPControlOutputTxtBx.Size = new System.Drawing.Size(109, 26);
            this.m_pMPControlOutputTxtBx.TabIndex = 50;
            this.m_pMPControlOutputTxtBx.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_pMPControlPusherLbl
            // 
            this.m_pMPControlPusherLbl.BackColor = System.Drawing.Color.PowderBlue;
            this.m_pMPControlPusherLbl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pMPControlPusherLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.m_pMPControlPusherLbl.Location = new System.Drawing.Point(6, 151);
            this.m_pMPControlPusherLbl.Name = "m_pMPControlPusherLbl";
            this.m_pMPControlPusherLbl.Size = new System.Drawing.Size(74, 26);
            this.m_pMPControlPusherLbl.TabIndex = 49;
            this.m_pMPControlPusherLbl.Text = "Pusher";
            this.m_pMPControlPusherLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pMPControlPusherTxtBx
            // 
            this.m_pMPControlPusherTxtBx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pMPControlPusherTxtBx.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.m_pMPControlPusherTxtBx.Location = new System.Drawing.Point(80, 151);
            this.m_pMPControlPusherTxtBx.Name = "m_pMPControlPusherTxtBx";
            this.m_pMPControlPusherTxtBx.Size = new System.Drawing.Size(109, 26);
            this.m_pMPControlPusherTxtBx.TabIndex = 48;
            this.m_pMPControlPusherTxtBx.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_pMPControlBalanceLbl
            // 
            this.m_pMPControlBalanceLbl.BackColor = System.Drawing.Color.PowderBlue;
            this.m_pMPControlBalanceLbl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pMPControlBalanceLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.m_pMPControlBalanceLbl.Location = new System.Drawing.Point(6, 186);
            this.m_pMPControlBalanceLbl.Name = "m_pMPControlBalanceLbl";
            this.m_pMPControlBalanceLbl.Size = new System.Drawing.Size(74, 26);
            this.m_pMPControlBalanceLbl.TabIndex = 47;
            this.m_pMPControlBalanceLbl.Text = "Balance";
            this.m_pMPControlBalanceLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pMPControlBalanceTxtBx
            // 
            this.m_pMPControlBalanceTxtBx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pMPControlBalanceTxtBx.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.m_pMPControlBalanceTxtBx.Location = new System.Drawing.Point(80, 186);
            this.m_pMPControlBalanceTxtBx.Name = "m_pMPControlBalanceTxtBx";
            this.m_pMPControlBalanceTxtBx.Size = new System.Drawing.Size(109, 26);
            this.m_pMPControlBalanceTxtBx.TabIndex = 46;
            this.m_pMPControlBalanceTxtBx.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_pMPControlModeLbl
            // 
            this.m_pMPControlModeLbl.BackColor = System.Drawing.Color.PowderBlue;
            this.m_pMPControlModeLbl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pMPControlModeLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.m_pMPControlModeLbl.Location = new System.Drawing.Point(6, 256);
            this.m_pMPControlModeLbl.Name = "m_pMPControlModeLbl";
            this.m_pMPControlModeLbl.Size = new System.Drawing.Size(74, 26);
            this.m_pMPControlModeLbl.TabIndex = 45;
            this.m_pMPControlModeLbl.Text = "Mode";
            this.m_pMPControlModeLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pMPControlStatusLbl
            // 
            this.m_pMPControlStatusLbl.BackColor = System.Drawing.Color.PowderBlue;
            this.m_pMPControlStatusLbl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pMPControlStatusLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.m_pMPControlStatusLbl.Location = new System.Drawing.Point(6, 81);
            this.m_pMPControlStatusLbl.Name = "m_pMPControlStatusLbl";
            this.m_pMPControlStatusLbl.Size = new System.Drawing.Size(74, 26);
            this.m_pMPControlStatusLbl.TabIndex = 43;
            this.m_pMPControlStatusLbl.Text = "Status";
            this.m_pMPControlStatusLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pStatusStrip
            // 
            this.m_pStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_pStatusStripMessageTxBx,
            this.m_pStatusStripSensorReadingTxBx,
            this.m_pStatusStripFirmwareVersionTxBx,
            this.m_pStatusStripAboutBtn});
            this.m_pStatusStrip.Location = new System.Drawing.Point(0, 291);
            this.m_pStatusStrip.Name = "m_pStatusStrip";
            this.m_pStatusStrip.Size = new System.Drawing.Size(412, 24);
            this.m_pStatusStrip.SizingGrip = false;
            this.m_pStatusStrip.TabIndex = 57;
            this.m_pStatusStrip.Text = "statusStrip1";
            // 
            // m_pStatusStripMessageTxBx
            // 
            this.m_pStatusStripMessageTxBx.Name = "m_pStatusStripMessageTxBx";
            this.m_pStatusStripMessageTxBx.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.m_pStatusStripMessageTxBx.Size = new System.Drawing.Size(264, 19);
            this.m_pStatusStripMessageTxBx.Spring = true;
            this.m_pStatusStripMessageTxBx.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pStatusStripSensorReadingTxBx
            // 
            this.m_pStatusStripSensorReadingTxBx.AutoSize = false;
            this.m_pStatusStripSensorReadingTxBx.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.m_pStatusStripSensorReadingTxBx.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.m_pStatusStripSensorReadingTxBx.Name = "m_pStatusStripSensorReadingTxBx";
            this.m_pStatusStripSensorReadingTxBx.Size = new System.Drawing.Size(68, 19);
            this.m_pStatusStripSensorReadingTxBx.Text = "Sen:-xxxxx";
            // 
            // m_pStatusStripFirmwareVersionTxBx
            // 
            this.m_pStatusStripFirmwareVersionTxBx.AutoSize = false;
            this.m_pStatusStripFirmwareVersionTxBx.AutoToolTip = true;
            this.m_pStatusStripFirmwareVersionTxBx.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.m_pStatusStripFirmwareVersionTxBx.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.m_pStatusStripFirmwareVersionTxBx.Name = "m_pStatusStripFirmwareVersionTxBx";
            this.m_pStatusStripFirmwareVersionTxBx.Size = new System.Drawing.Size(45, 19);
            this.m_pStatusStripFirmwareVersionTxBx.Text = "xxx.xx";
            this.m_pStatusStripFirmwareVersionTxBx.ToolTipText = "Ionizer Firmware Version";
            // 
            // m_pStatusStripAboutBtn
            // 
            this.m_pStatusStripAboutBtn.AutoSize = false;
            this.m_pStatusStripAboutBtn.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.m_pStatusStripAboutBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_pStatusStripAboutBtn.DoubleClickEnabled = true;
            this.m_pStatusStripAboutBtn.Image = ((System.Drawing.Image)(resources.GetObject("m_pStatusStripAboutBtn.Image")));
            this.m_pStatusStripAboutBtn.Name = "m_pStatusStripAboutBtn";
            this.m_pStatusStripAboutBtn.Size = new System.Drawing.Size(20, 19);
            this.m_pStatusStripAboutBtn.Text = "HELP";
            this.m_pStatusStripAboutBtn.Click += new System.EventHandler(this.OnStatusStripAboutBtnClick);
            // 
            // m_pAlarmPictureBox
            // 
            this.m_pAlarmPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_pAlarmPictureBox.Image")));
            this.m_pAlarmPictureBox.Location = new System.Drawing.Point(191, 81);
            this.m_pAlarmPictureBox.Name = "m_pAlarmPictureBox";
            this.m_pAlarmPictureBox.Size = new System.Drawing.Size(29, 26);
            this.m_pAlarmPictureBox.TabIndex = 58;
            this.m_pAlarmPictureBox.TabStop = false;
            // 
            // m_pMPControlStatusTxtBx
            // 
            this.m_pMPControlStatusTxtBx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pMPControlStatusTxtBx.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.m_pMPControlStatusTxtBx.Location = new System.Drawing.Point(80, 81);
            this.m_pMPControlStatusTxtBx.Name = "m_pMPControlStatusTxtBx";
            this.m_pMPControlStatusTxtBx.Size = new System.Drawing.Size(109, 26);
            this.m_pMPControlStatusTxtBx.TabIndex = 59;
            this.m_pMPControlStatusTxtBx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_pMPControlPulserLbl
            // 
            this.m_pMPControlPulserLbl.BackColor = System.Drawing.Color.PowderBlue;
            this.m_pMPControlPulserLbl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pMPControlPulserLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.m_pMPControlPulserLbl.Location = new System.Drawing.Point(6, 221);
            this.m_pMPControlPulserLbl.Name = "m_pMPControlPulserLbl";
            this.m_pMPControlPulserLbl.Size = new System.Drawing.Size(74, 26);
            this.m_pMPControlPulserLbl.TabIndex = 61;
            this.m_pMPControlPulserLbl.Text = "Pulser";
            this.m_pMPControlPulserLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pMPControlPulserTxtBx
            // 
            this.m_pMPControlPulserTxtBx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pMPControlPulserTxtBx.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.m_pMPControlPulserTxtBx.Location = new System.Drawing.Point(80, 221);
            this.m_pMPControlPulserTxtBx.Name = "m_pMPControlPulserTxtBx";
            this.m_pMPControlPulserTxtBx.Size = new System.Drawing.Size(109, 26);
            this.m_pMPControlPulserTxtBx.TabIndex = 62;
            this.m_pMPControlPulserTxtBx.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_pMPControlPulserUnitsLbl
            // 
            this.m_pMPControlPulserUnitsLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.m_pMPControlPulserUnitsLbl.Location = new System.Drawing.Point(196, 223);
            this.m_pMPControlPulserUnitsLbl.Name = "m_pMPControlPulserUnitsLbl";
            this.m_pMPControlPulserUnitsLbl.Size = new System.Drawing.Size(19, 23);
            this.m_pMPControlPulserUnitsLbl.TabIndex = 63;
            this.m_pMPControlPulserUnitsLbl.Text = "%";
            this.m_pMPControlPulserUnitsLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pMPControlSetPointLbl
            // 
            this.m_pMPControlSetPointLbl.BackColor = System.Drawing.Color.PowderBlue;
            this.m_pMPControlSetPointLbl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pMPControlSetPointLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.m_pMPControlSetPointLbl.Location = new System.Drawing.Point(227, 116);
            this.m_pMPControlSetPointLbl.Name = "m_pMPControlSetPointLbl";
            this.m_pMPControlSetPointLbl.Size = new System.Drawing.Size(74, 26);
            this.m_pMPControlSetPointLbl.TabIndex = 70;
            this.m_pMPControlSetPointLbl.Text = "SetPoint";
            this.m_pMPControlSetPointLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pMPControlSetPointTxBx
            // 
            this.m_pMPControlSetPointTxBx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pMPControlSetPointTxBx.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.m_pMPControlSetPointTxBx.Location = new System.Drawing.Point(301, 116);
            this.m_pMPControlSetPointTxBx.Name = "m_pMPControlSetPointTxBx";
            this.m_pMPControlSetPointTxBx.Size = new System.Drawing.Size(102, 26);
            this.m_pMPControlSetPointTxBx.TabIndex = 69;
            this.m_pMPControlSetPointTxBx.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_pMPControlInputGainLbl
            // 
            this.m_pMPControlInputGainLbl.BackColor = System.Drawing.Color.PowderBlue;
            this.m_pMPControlInputGainLbl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pMPControlInputGainLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.m_pMPControlInputGainLbl.Location = new System.Drawing.Point(227, 151);
            this.m_pMPControlInputGainLbl.Name = "m_pMPControlInputGainLbl";
            this.m_pMPControlInputGainLbl.Size = new System.Drawing.Size(74, 26);
            this.m_pMPControlInputGainLbl.TabIndex = 68;
            this.m_pMPControlInputGainLbl.Text = "Gain";
            this.m_pMPControlInputGainLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pMPControlInputGainTxBx
            // 
            this.m_pMPControlInputGainTxBx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pMPControlInputGainTxBx.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.m_pMPControlInputGainTxBx.Location = new System.Drawing.Point(301, 151);
            this.m_pMPControlInputGainTxBx.Name = "m_pMPControlInputGainTxBx";
            this.m_pMPControlInputGainTxBx.Size = new System.Drawing.Size(102, 26);
            this.m_pMPControlInputGainTxBx.TabIndex = 67;
            this.m_pMPControlInputGainTxBx.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_pMPControlInputFilterLbl
            // 
            this.m_pMPControlInputFilterLbl.BackColor = System.Drawing.Color.PowderBlue;
            this.m_pMPControlInputFilterLbl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pMPControlInputFilterLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.m_pMPControlInputFilterLbl.Location = new System.Drawing.Point(227, 186);
            this.m_pMPControlInputFilterLbl.Name = "m_pMPControlInputFilterLbl";
            this.m_pMPControlInputFilterLbl.Size = new System.Drawing.Size(74, 26);
            this.m_pMPControlInputFilterLbl.TabIndex = 66;
            this.m_pMPControlInputFilterLbl.Text = "Filter";
            this.m_pMPControlInputFilterLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pMPControlInputFilterTxBx
            // 
            this.m_pMPControlInputFilterTxBx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pMPControlInputFilterTxBx.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.m_pMPControlInputFilterTxBx.Location = new System.Drawing.Point(301, 186);
            this.m_pMPControlInputFilterTxBx.Name = "m_pMPControlInputFilterTxBx";
            this.m_pMPControlInputFilterTxBx.Size = new System.Drawing.Size(102, 26);
            this.m_pMPControlInputFilterTxBx.TabIndex = 71;
            this.m_pMPControlInputFilterTxBx.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_pMPControlModeComBoBx
            // 
            this.m_pMPControlModeComBoBx.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.m_pMPControlModeComBoBx.FormattingEnabled = true;
            this.m_pMPControlModeComBoBx.Location = new System.Drawing.Point(80, 255);
            this.m_pMPControlModeComBoBx.Name = "m_pMPControlModeComBoBx";
            this.m_pMPControlModeComBoBx.Size = new System.Drawing.Size(109, 28);
            this.m_pMPControlModeComBoBx.TabIndex = 72;
            // 
            // m_pMPControlModelTxtBx
            // 
            this.m_pMPControlModelTxtBx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pMPControlModelTxtBx.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.m_pMPControlModelTxtBx.Location = new System.Drawing.Point(80, 45);
            this.m_pMPControlModelTxtBx.Name = "m_pMPControlModelTxtBx";
            this.m_pMPControlModelTxtBx.Size = new System.Drawing.Size(109, 26);
            this.m_pMPControlModelTxtBx.TabIndex = 76;
            this.m_pMPControlModelTxtBx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_pMPControlModelLbl
            // 
            this.m_pMPControlModelLbl.BackColor = System.Drawing.Color.PowderBlue;
            this.m_pMPControlModelLbl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pMPControlModelLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.m_pMPControlModelLbl.Location = new System.Drawing.Point(6, 45);
            this.m_pMPControlModelLbl.Name = "m_pMPControlModelLbl";
            this.m_pMPControlModelLbl.Size = new System.Drawing.Size(74, 26);
            this.m_pMPControlModelLbl.TabIndex = 75;
            this.m_pMPControlModelLbl.Text = "Model";
            this.m_pMPControlModelLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // m_pShockTouchPictureBox
            // 
            this.m_pShockTouchPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_pShockTouchPictureBox.Image")));
            this.m_pShockTouchPictureBox.InitialImage = ((System.Drawing.Image)(resources.GetObject("m_pShockTouchPictureBox.InitialImage")));
            this.m_pShockTouchPictureBox.Location = new System.Drawing.Point(191, 81);
            this.m_pShockTouchPictureBox.Name = "m_pShockTouchPictureBox";
            this.m_pShockTouchPictureBox.Size = new System.Drawing.Size(29, 26);
            this.m_pShockTouchPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_pShockTouchPictureBox.TabIndex = 77;
            this.m_pShockTouchPictureBox.TabStop = false;
            // 
            // MPControlFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(412, 315);
            this.Controls.Add(this.m_pShockTouchPictureBox);
            this.Controls.Add(this.m_pMPControlModelTxtBx);
            this.Controls.Add(this.m_pMPControlModelLbl);
            this.Controls.Add(this.m_pMPControlModeComBoBx);
            this.Controls.Add(this.m_pMPControlInputFilterTxBx);
            this.Controls.Add(this.m_pMPControlSetPointLbl);
            this.Controls.Add(this.m_pMPControlSetPointTxBx);
            this.Controls.Add(this.m_pMPControlInputGainLbl);
            this.Controls.Add(this.m_pMPControlInputGainTxBx);
            this.Controls.Add(this.m_pMPControlInputFilterLbl);
            this.Controls.Add(this.m_pMPControlPulserUnitsLbl);
            this.Controls.Add(this.m_pMPControlPulserTxtBx);
            this.Controls.Add(this.m_pMPControlPulserLbl);
            this.Controls.Add(this.m_pMPControlStatusTxtBx);
            this.Controls.Add(this.m_pAlarmPictureBox);
            this.Controls.Add(this.m_pStatusStrip);
            this.Controls.Add(this.m_pMPControlBalanceUnitsLbl);
            this.Controls.Add(this.m_pMPControlPusherUnitsLbl);
            this.Controls.Add(this.m_pMPControlOutputUnitsLbl);
            this.Controls.Add(this.m_pMPControlOutputLbl);
            this.Controls.Add(this.m_pMPControlOutputTxtBx);
            this.Controls.Add(this.m_pMPControlPusherLbl);
            this.Controls.Add(this.m_pMPControlPusherTxtBx);
            this.Controls.Add(this.m_pMPControlBalanceLbl);
            this.Controls.Add(this.m_pMPControlBalanceTxtBx);
            this.Controls.Add(this.m_pMPControlModeLbl);
            this.Controls.Add(this.m_pMPControlStatusLbl);
            this.Controls.Add(this.m_pMenuStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.m_pMenuStrip;
            this.MaximizeBox = false;
            this.Name = "MPControlFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MPControl";
            this.m_pMenuStrip.ResumeLayout(false);
            this.m_pMenuStrip.PerformLayout();
            this.m_pStatusStrip.ResumeLayout(false);
            this.m_pStatusStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pAlarmPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pShockTouchPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }   //  InitializeComponent()

        #endregion

        #endregion   //   Windows Designer Components


    }   //  public class MPControlFrm : System.Windows.Forms.Form

    #endregion    //  Public Classes
}
