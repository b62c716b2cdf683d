/*
 * Turns the operator's button, key and menu actions into asynchronous events that carry a
 * BarCommands value and a string payload, and shows bar data that the owner pushes in through
 * write-only properties. To calibrate, the operator picks a level in the numeric box, sends it
 * with Enter, and locks it as the lower and then the upper level. Once both lock flags are set,
 * Calibrate is enabled; it sends both voltages and both locked levels, then clears the flags.
 * Whether the details box is shown is kept in m_pDetailsBtn.Tag, which the Details button and View
 * > Details share. The check marks on the Remote and Auto Status menu items hold the state those
 * toggles report. InitializeComponent must run before anything touches a control, so the
 * constructor calls it first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace MPControlInterface
{
	/// <summary>
	/// Operator window for calibrating the bar output. Every bar command leaves through
	/// CalibrationMPAeroBarCommand, and file and refresh actions leave through their own events.
	/// The window itself never talks to the bar.
	/// </summary>
	public class CalibrationFrm : System.Windows.Forms.Form
	{
		#region Controls
		/// <summary>
		/// Dispose releases this container only when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label m_pCalibrationOutputVoltageLbl;
		private System.Windows.Forms.Label m_pUpperCalPWMlbl;
		private System.Windows.Forms.Button m_pCalibtrateBtn;
		private System.Windows.Forms.Button m_pLockLowerPwmValueBtn;
		private System.Windows.Forms.Label m_pLowerCalPWMlbl;
		private System.Windows.Forms.Button m_pLockUpperPwmValueBtn;
		private System.Windows.Forms.GroupBox m_pCalibrationGroup;
		private System.Windows.Forms.Label m_pUpperCalVoltageValueLbl;
		private System.Windows.Forms.Label m_pLowerCalVoltageValueLbl;
		private System.Windows.Forms.GroupBox m_pLocalBalanceGroup;
		private System.Windows.Forms.Label m_pLocalBalanceValueTxBx;
		private System.Windows.Forms.Label m_pLocalPotValueLbl;
		private System.Windows.Forms.Button m_pBalanceOffsetClearBtn;
		private System.Windows.Forms.Button m_pBalanceOffsetSetBtn;
		private System.Windows.Forms.Label m_pLocalNegativePusherValueLbl;
		private System.Windows.Forms.Label m_pLocalPositivePusherValueLbl;
		private System.Windows.Forms.Label m_pLocalAlarmLbl;
		private System.Windows.Forms.Label m_pLocalPWMLbl;
		private System.Windows.Forms.Label m_pLocalFrequencyLbl;
		private System.Windows.Forms.TextBox m_pLocalNegativePusherValueTxtBx;
		private System.Windows.Forms.TextBox m_pLocalPositivePusherValueTxtBx;
		private System.Windows.Forms.TextBox m_pLocalAlarmTxtBx;
		private System.Windows.Forms.TextBox m_pLocalPWMTxtBx;
		private System.Windows.Forms.TextBox m_pLocalFrequencyTxtBx;
		private System.Windows.Forms.Button m_pDetailsBtn;
		private System.Windows.Forms.Label m_pLocalBalanceSettingLbl;
		private System.Windows.Forms.TextBox m_pLocalBalanceSettingTxBx;
		private System.Windows.Forms.StatusStrip m_pStatusStrip;
		private System.Windows.Forms.ToolStripStatusLabel m_pStatusStripMessage;
		private System.Windows.Forms.ToolStripStatusLabel m_pStatusStripLocalRemote;
		private System.Windows.Forms.MenuStrip m_pMainMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem m_pMenuFile;
		private System.Windows.Forms.ToolStripMenuItem m_pMenuFileOpen;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem m_pMenuFileSave;
		private System.Windows.Forms.ToolStripMenuItem m_pMenuFileSaveAs;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem m_pMenuFileExit;
		private System.Windows.Forms.ToolStripMenuItem m_pMenuView;
		private System.Windows.Forms.ToolStripMenuItem m_pMenuViewDetails;
		private System.Windows.Forms.ToolStripMenuItem m_pMenuViewRefresh;
		private System.Windows.Forms.ToolStripMenuItem m_pMenuSetUp;
		private System.Windows.Forms.ToolStripMenuItem m_pMenuSetUpLocalRemote;
		private System.Windows.Forms.ToolStripMenuItem m_pMenuSetupInitialize;
		private System.Windows.Forms.ToolStripMenuItem m_pMenuSetUpAutoStatus;
		private System.Windows.Forms.ToolStripMenuItem m_pMenuSetupReset;
        private System.Windows.Forms.TextBox m_pDetailsMessageBox;
        private System.Windows.Forms.NumericUpDown m_pSetOutputVoltageNumeric;
        #endregion

        /// <summary>
        /// Raised through SendMPAerobarCommandEvent with the form as sender. The payload is bool
        /// text, numeric text, an empty string, or several values joined by Program.Delimiter.
        /// </summary>
        public event MPControlInterface.MPAeroBarCommandEventHandler CalibrationMPAeroBarCommand;
        /// <summary>
        /// These five events are raised with BeginInvoke and pass on the sender they receive, which
        /// is normally a menu item, so handlers run off the UI thread.
        /// </summary>
        public event System.EventHandler CalibrationRefresh;
        public event System.EventHandler CalibrationAutoStatusEnable;
        public event System.EventHandler CalibrationLoadFromFile;
        public event System.EventHandler CalibrationSaveAsToFile;
        public event System.EventHandler CalibrationSaveToFile;

        #region Constants
        /// <summary>
        /// The two window heights differ by 130 pixels, which roughly matches the 127-pixel height
        /// of the details box at Y 212.
        /// </summary>
        private static readonly int c_iShowDetailsWindowHeight = 409;
        private static readonly int c_iHideDetailsWindowHeight = 279;

        /// <summary>
        /// Initialize sends these default texts unchanged as command payloads.
        /// </summary>
        private static readonly string c_sSetupPulserDefault = "99";
        private static readonly string c_sSetupOutputDefault = "50.0";
        private static readonly string c_sSetupBalanceDefault = "0.0";
        private static readonly string c_sSetupFrequencyDefault = "10.0";
        /// <summary>
        /// bool.ToString gives "False" or "True", the same text that the offset and remote handlers
        /// send.
        /// </summary>
        private static readonly string c_sFeedBackEnableDefault = false.ToString();
        private static readonly string c_sStandByEnableDefault = false.ToString();
        private static readonly string c_sRemoteEnableDefault = true.ToString();

        private static readonly string c_sCalVoltageUnits = "Vpp";
        /// <summary>
        /// The constructor applies these through the voltage setters, so they become the first two
        /// fields of the Calibrate payload unless the owner replaces them.
        /// </summary>
        private static readonly string c_sUpperCalVoltageSet = "13500";
        private static readonly string c_sLowerCalVoltageSet = "9500";
        #endregion

        /// <summary>
        /// Set by the lock handlers and cleared after Calibrate. Calibrate is enabled only while
        /// both flags are true.
        /// </summary>
        private bool m_bLowerCalValueSet;
        private bool m_bUpperCalValueSet;
        /// <summary>
        /// Stored without units. The label adds Vpp, but the payload uses this raw text.
        /// </summary>
        private string m_sUpperCalVoltageSet;
        private string m_sLowerCalVoltageSet;
        /// <summary>
        /// Written by the constructor and the BarModel setter, and read only by the setter's model
        /// check.
        /// </summary>
        private BarModels m_eBarModel;

        #region Properties
        /// <summary>
        /// Setting this only updates the check mark and sends nothing to the bar.
        /// </summary>
        public bool RemoteEnabled
        {
            set { m_pMenuSetUpLocalRemote.Checked = value; }
        }

        /// <summary>
        /// Like RemoteEnabled, this only updates the menu state.
        /// </summary>
        public bool AutoUpdateEnabled
        {
            set { m_pMenuSetUpAutoStatus.Checked = value; }
        }

        /// <summary>
        /// Write-only, with no validation. Whatever text is stored goes unchanged into the next
        /// Calibrate payload as the second field.
        /// </summary>
        public string UpperCalVoltageSet
        {
            set
            {
                m_sUpperCalVoltageSet = value;
                // The units suffix is appended directly, so "9500" shows as "9500Vpp".
                m_pUpperCalVoltageValueLbl.Text = m_sUpperCalVoltageSet + c_sCalVoltageUnits;
            }
        }

        /// <summary>
        /// Same as UpperCalVoltageSet, but this text becomes the first field of the Calibrate
        /// payload.
        /// </summary>
        public string LowerCalVoltageSet
        {
            set
            {
                m_sLowerCalVoltageSet = value;
                m_pLowerCalVoltageValueLbl.Text = m_sLowerCalVoltageSet + c_sCalVoltageUnits;
            }
        }

        public string OutputLevel
        {
            // DecimalPlaces affects only the display and does not round Value. A fractional value
            // set through the setter, such as 50.5, comes back as "50.5".
            get { return m_pSetOutputVoltageNumeric.Value.ToString(); }
            // This throws on text that does not parse under the current culture. NumericUpDown
            // also throws ArgumentOutOfRangeException if the value lies outside Minimum..Maximum.
            set { m_pSetOutputVoltageNumeric.Value = decimal.Parse(value); }
        }

        public string BalancePotValue
        {
            // Writes the same box that ShowDeBugData fills from the BALANCE field, so whichever
            // runs last wins.
            set { m_pLocalBalanceSettingTxBx.Text = value; }
        }

        public string[] DebugData
        {
            // Like every setter here, this touches controls. A caller on a pool thread, where this
            // form's events run, must marshal to the UI thread first.
            set { ShowDeBugData(value); }
        }

        public BarModels BarModel
        {
            set 
            {
                m_eBarModel = value;
                // Only the MP563x model gets the balance group and the remote toggle. Every other
                // model has them disabled.
                if (m_eBarModel != BarModels.MP563x)
                {
                    m_pLocalBalanceGroup.Enabled = false;
                    m_pMenuSetUpLocalRemote.Enabled = false;
                }
                else
                {
                    m_pLocalBalanceGroup.Enabled = true;
                    m_pMenuSetUpLocalRemote.Enabled = true;
                }
            }
        }
        #endregion

		/// <summary>
		/// The model is stored here and applied again at the end through the BarModel setter, after
		/// the controls it enables exist.
		/// </summary>
		public CalibrationFrm(BarModels eBarModel)
		{
			InitializeComponent();

            m_eBarModel = eBarModel;
            m_bLowerCalValueSet = false;
            m_bUpperCalValueSet = false;
            // Calibrate stays disabled until both the lower and the upper level have been locked.
            m_pCalibtrateBtn.Enabled = m_bLowerCalValueSet & m_bUpperCalValueSet;
            // Tag holds the details-visible flag as a boxed bool. It must be set before any
            // handler casts it.
            m_pDetailsBtn.Tag = false;
            ShowHideDetails((bool)m_pDetailsBtn.Tag);
           
            // Maximum is set before Minimum, and Value is set after both, so Value always lands
            // inside the final range.
            m_pSetOutputVoltageNumeric.Maximum = MPAeroBar.MaxUnCalOutput;
            m_pSetOutputVoltageNumeric.Minimum = MPAeroBar.MinUnCalOutput;
            m_pSetOutputVoltageNumeric.Increment = decimal.One;
            m_pSetOutputVoltageNumeric.DecimalPlaces = 0;
            // The starting value is the midpoint of the range; for example, a range of 10 to 90
            // starts at 50.
            m_pSetOutputVoltageNumeric.Value = (MPAeroBar.MaxUnCalOutput - MPAeroBar.MinUnCalOutput)/2 + MPAeroBar.MinUnCalOutput;
            m_pSetOutputVoltageNumeric.KeyDown += new KeyEventHandler(OnSetOutputVoltageNumericKeyDown);

            // The setters store the default voltages and fill both voltage labels with the Vpp
            // suffix.
            LowerCalVoltageSet = c_sLowerCalVoltageSet;
            UpperCalVoltageSet = c_sUpperCalVoltageSet;
            m_pLowerCalVoltageValueLbl.Text = m_sLowerCalVoltageSet + c_sCalVoltageUnits;
            m_pUpperCalVoltageValueLbl.Text = m_sUpperCalVoltageSet + c_sCalVoltageUnits;

            // Applies the model rules after all controls are set up.
            BarModel = eBarModel;
		}

		/// <summary>
		/// Fills the status fields from an array indexed by BarStatusFieldNames. The array needs an
		/// entry for every enum value.
		/// </summary>
		private void ShowDeBugData(string[] spDebugData)
		{
			// Collects one name-and-value pair per enum value for the single line added to the
			// details box.
			string sTemp = "";
			
			// A null or short array throws here, and the exception is logged instead of
			// propagating. Fields set before the failing index keep their new text, and no line is
			// added to the details box.
			try
			{
				m_pLocalFrequencyTxtBx.Text = spDebugData[(int)BarStatusFieldNames.FREQUENCY];
				// The alarm box shows the code and the state separated by a space, for example "3
				// 1".
				m_pLocalAlarmTxtBx.Text = spDebugData[(int)BarStatusFieldNames.ALARM_CODE] + " " + spDebugData[(int)BarStatusFieldNames.ALARM_STATE];
				m_pLocalNegativePusherValueTxtBx.Text = spDebugData[(int)BarStatusFieldNames.NEGATIVE_PUSHER];
				m_pLocalPositivePusherValueTxtBx.Text = spDebugData[(int)BarStatusFieldNames.POSITIVE_PUSHER];
				m_pLocalPWMTxtBx.Text = spDebugData[(int)BarStatusFieldNames.PWM_VOLTAGE_SET];
				// The balance field goes to both the setting box and the label in the balance
				// group.
				m_pLocalBalanceSettingTxBx.Text = spDebugData[(int)BarStatusFieldNames.BALANCE];
                m_pLocalBalanceValueTxBx.Text = spDebugData[(int)BarStatusFieldNames.BALANCE];

				// The loop casts each enum value to int as an index, so the enum values must be
				// valid indices into both this array and Program.BarDeBugFieldNames.
				foreach(int i in Enum.GetValues(typeof(BarStatusFieldNames)))
				{
					// No separator goes between a name and its value. A name "Bal" with value "7"
					// adds "Bal7 ", with a trailing space after each pair.
					sTemp = sTemp + Program.BarDeBugFieldNames[i] + spDebugData[i] + " ";
				}

				// The details box keeps every line appended here and is never cleared, so it grows
				// for as long as the window is open.
				m_pDetailsMessageBox.AppendText(sTemp + Environment.NewLine);
			}
			catch( Exception e)
			{
				 // The error is only logged at High level and not rethrown, so the caller cannot
				 // tell the update failed.
				 Program.WriteMessage(e, WriteMsgLevel.High);
			}
		}

		/// <summary>
		/// Replaces the status strip text. Only the send handlers and Calibrate write it, and the
		/// remote toggle writes nothing.
		/// </summary>
		private void WriteStatusMessage(string sMessage)
		{
			m_pStatusStripMessage.Text = sMessage;
		}

		/// <summary>
		/// With no subscriber, the command is dropped without notice, and the status text that
		/// callers write afterwards still reports it as sent.
		/// </summary>
		private void SendMPAerobarCommandEvent(BarCommands eCommand, string sData)
		{
			if(this.CalibrationMPAeroBarCommand != null)
			{
				// BeginInvoke runs the handler on a thread-pool thread, so subscribers must
				// marshal back to the UI thread before touching controls. On a multicast delegate
				// with more than one subscriber, BeginInvoke throws ArgumentException, so only one
				// handler may be attached.
				CalibrationMPAeroBarCommand.BeginInvoke(this, eCommand, sData, null, null);
			}
		}

		/// <summary>
		/// The details box is anchored to the top, left and right, so only the window height
		/// decides whether it fits inside the visible area.
		/// </summary>
		private void ShowHideDetails(bool bShow)
		{
			// The two heights show or hide the details box, which sits below the other controls.
			if (bShow == true)
			{
				m_pDetailsMessageBox.Visible = true;
				Height =  c_iShowDetailsWindowHeight;
			}
			else
			{
				m_pDetailsMessageBox.Visible = false;
				Height =  c_iHideDetailsWindowHeight;
			}	
		}

        private void OnSetOutputVoltageNumericKeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs eKey)
        {
            if (eKey.KeyCode == Keys.Return)
            {
                // Swallows the Enter key so it does not sound a beep or trigger a default button.
                // Enter is the only way this field sends a level.
                eKey.SuppressKeyPress = true;
                eKey.Handled = true;
                // The level is sent uncalibrated, straight from the numeric box, without locking
                // it.
                SendMPAerobarCommandEvent(BarCommands.SET_REMOTE_PWM_UNCALIBRATED, m_pSetOutputVoltageNumeric.Value.ToString());
                // Underscores in the enum name become spaces, so a value of 50 shows as "Send SET
                // REMOTE PWM UNCALIBRATED = 50".
                WriteStatusMessage("Send " + BarCommands.SET_REMOTE_PWM_UNCALIBRATED.ToString().Replace("_", " ") + " = " + m_pSetOutputVoltageNumeric.Value.ToString());
            }
        }

        /// <summary>
        /// Clear sends "False" and Set sends "True" with the same command. Only the
        /// SET_BALANCE_POT_OFFSET name and the payload reach the subscriber.
        /// </summary>
        private void OnBalanceOffsetClearBtnClick(object sender, EventArgs e)
        {
            // The offset command carries "False" here and "True" in the set handler, using
            // bool.ToString text.
            SendMPAerobarCommandEvent(BarCommands.SET_BALANCE_POT_OFFSET, false.ToString());
            WriteStatusMessage("Send " + BarCommands.SET_BALANCE_POT_OFFSET.ToString().Replace("_", " ") + " = " + false.ToString());
        }

        private void OnBalanceOffsetSetBtnClick(object sender, EventArgs e)
        {
            SendMPAerobarCommandEvent(BarCommands.SET_BALANCE_POT_OFFSET, true.ToString());
            WriteStatusMessage("Send " + BarCommands.SET_BALANCE_POT_OFFSET.ToString().Replace("_", " ") + " = " + true.ToString());
        }

        /// <summary>
        /// Reachable only while both lock flags are true, since the button is disabled otherwise.
        /// By then both level labels hold locked numbers instead of their "XXX" placeholder.
        /// </summary>
        private void OnCalibtrateBtnClick(object sender, EventArgs e)
        {
            string sData = "";

            // Payload order is lower voltage, upper voltage, lower locked level, upper locked
            // level, joined by Program.Delimiter. With the defaults and locked levels of 40 and
            // 70, this gives 9500, 13500, 40, 70 joined by the delimiter.
            sData = m_sLowerCalVoltageSet + Program.Delimiter + m_sUpperCalVoltageSet + Program.Delimiter + m_pLowerCalPWMlbl.Text + Program.Delimiter + m_pUpperCalPWMlbl.Text;
            SendMPAerobarCommandEvent(BarCommands.SET_CALIBRATION, sData);
            // This status text has no "Send " prefix, unlike the single-value sends.
            WriteStatusMessage(BarCommands.SET_CALIBRATION.ToString().Replace("_", " ") + " = " + sData);

            // Both locks are cleared after sending, so a new calibration needs both levels locked
            // again.
            m_bUpperCalValueSet = false;
            m_bLowerCalValueSet = false;
            m_pCalibtrateBtn.Enabled = m_bLowerCalValueSet & m_bUpperCalValueSet;
        }

        private void OnLockUpperPwmValueBtnClick(object sender, EventArgs e)
        {
            // Locks whatever level is currently in the numeric box, whether or not it was ever
            // sent to the bar.
            m_pUpperCalPWMlbl.Text = m_pSetOutputVoltageNumeric.Value.ToString();
            m_bUpperCalValueSet = true;
            m_pCalibtrateBtn.Enabled = m_bLowerCalValueSet & m_bUpperCalValueSet;
        }

        private void OnLockLowerPwmValueBtnClick(object sender, EventArgs e)
        {
            // The lower and upper locks are independent. Locking one again overwrites its label
            // and leaves the other flag unchanged.
            m_pLowerCalPWMlbl.Text = m_pSetOutputVoltageNumeric.Value.ToString();
            m_bLowerCalValueSet = true;
            m_pCalibtrateBtn.Enabled = m_bLowerCalValueSet & m_bUpperCalValueSet;
        }

        private void OnShowDetailsBtnClick(object sender, EventArgs e)
        {
            // Shares the toggle with the View > Details menu item, so both stay in step through
            // Tag.
            m_pDetailsBtn.Tag = !(bool)m_pDetailsBtn.Tag;
            ShowHideDetails((bool)m_pDetailsBtn.Tag);
        }

		/// <summary>
		/// The load, save and save-as handlers only forward the click. The form reads no file and
		/// the subscriber does the work.
		/// </summary>
		private void OnMenuFileOpenClick(object sender, System.EventArgs e)
		{
            if (CalibrationLoadFromFile != null)
            {
                // Passes the menu item as sender, and the work runs asynchronously on a pool
                // thread.
                CalibrationLoadFromFile.BeginInvoke(sender, e, null, null);
            }
		}

		private void OnMenuFileSaveClick(object sender, System.EventArgs e)
		{
            if (CalibrationSaveToFile != null)
            {
                CalibrationSaveToFile.BeginInvoke(sender, e, null, null);
            }
		}

		private void OnMenuFileSaveAsClick(object sender, System.EventArgs e)
		{
            if (CalibrationSaveAsToFile != null)
            {
                CalibrationSaveAsToFile.BeginInvoke(sender, e, null, null);
            }
		}

		/// <summary>
		/// Closes the window straight away; no save event is raised first.
		/// </summary>
		private void OnMenuFileExitClick(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Flips the same Tag as the Details button, so either control reverses whatever the other
		/// last did.
		/// </summary>
		private void OnMenuViewDetailsClick(object sender, System.EventArgs e)
		{
			m_pDetailsBtn.Tag = !(bool)m_pDetailsBtn.Tag;
			ShowHideDetails((bool)m_pDetailsBtn.Tag);
		}

		private void OnMenuViewRefreshClick(object sender, System.EventArgs e)
		{
			if(this.CalibrationRefresh != null)
			{
				CalibrationRefresh.BeginInvoke(sender, e, null, null);
			}
		}

		private void OnMennSetUpLocalRemoteClick(object sender, EventArgs e)
		{
			// The check mark flips first, so the command below sends the new state.
			m_pMenuSetUpLocalRemote.Checked = !m_pMenuSetUpLocalRemote.Checked;

			// The check mark sets the payload: a checked item sends "True" and an unchecked one
			// sends "False".
			if (m_pMenuSetUpLocalRemote.Checked)
			{
				SendMPAerobarCommandEvent(BarCommands.SET_ENTER_EXIT_REMOTE, true.ToString());
			}
			else
			{
				SendMPAerobarCommandEvent(BarCommands.SET_ENTER_EXIT_REMOTE, false.ToString());
			}
		}

		private void OnMenuSetupInitializeClick(object sender, EventArgs e)
		{
			// Each command is queued with its own BeginInvoke, so nothing here makes them arrive
			// in this order. Any ordering the bar needs must be enforced by the subscriber.
			SendMPAerobarCommandEvent(BarCommands.GET_BAR_MODEL, "");
			SendMPAerobarCommandEvent(BarCommands.SET_ENTER_EXIT_REMOTE, c_sRemoteEnableDefault);
			SendMPAerobarCommandEvent(BarCommands.SET_PULSER_DUTY_CYCLE, c_sSetupPulserDefault);
			// Frequency and balance travel in one payload, "10.0" and "0.0" joined by
			// Program.Delimiter.
			SendMPAerobarCommandEvent(BarCommands.SET_FREQUENCY_AND_BALANCE, c_sSetupFrequencyDefault + Program.Delimiter + c_sSetupBalanceDefault);
			SendMPAerobarCommandEvent(BarCommands.SET_REMOTE_PWM_UNCALIBRATED, c_sSetupOutputDefault);
			SendMPAerobarCommandEvent(BarCommands.SET_ENTER_EXIT_STANDBY, c_sStandByEnableDefault);
			SendMPAerobarCommandEvent(BarCommands.SET_FEEDBACK_ENABLE, c_sFeedBackEnableDefault);
			// Ten commands are queued in total. The last three are queries and carry empty
			// payloads.
			SendMPAerobarCommandEvent(BarCommands.GET_DEBUG_DATA, "");
			SendMPAerobarCommandEvent(BarCommands.GET_STATUS_STANDBY, "");
            SendMPAerobarCommandEvent(BarCommands.GET_FIMWARE_VERSION, "");

            // The auto-status handler flips the check mark, so it is called only when auto status
            // is off. This leaves auto status on after Initialize and never turns it off.
            if (m_pMenuSetUpAutoStatus.Checked == false)
            {
                // The menu item is passed as sender, so subscribers see the same sender as they
                // would for a real click.
                OnMenuSetUpAutoStatusClick(m_pMenuSetUpAutoStatus, EventArgs.Empty);
            }
		}

        /// <summary>
        /// Subscribers get no flag in the arguments; they must read the new state from the Checked
        /// property of the menu item.
        /// </summary>
        private void OnMenuSetUpAutoStatusClick(Object sender, EventArgs e)
        {
            // The check mark flips before the event fires, so subscribers read the new state from
            // the menu item.
            m_pMenuSetUpAutoStatus.Checked = !m_pMenuSetUpAutoStatus.Checked;

            if (CalibrationAutoStatusEnable != null)
            {
                // The sender passed on is the menu item, or whatever the caller supplied, not the
                // form.
                CalibrationAutoStatusEnable.BeginInvoke(sender, e, null, null);
            }
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true when called through Dispose. The finalizer path skips managed
			// components.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base Form releases the window handle and the child controls added in
			// InitializeComponent.
			base.Dispose( disposing );
		}


		/// <summary>
		/// Builds every control, places it and wires the Click handlers. The numeric box's range,
		/// the voltage label texts and the window height set here are all replaced by the
		/// constructor afterwards.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_pCalibrationOutputVoltageLbl = new System.Windows.Forms.Label();
            this.m_pUpperCalPWMlbl = new System.Windows.Forms.Label();
            this.m_pCalibtrateBtn = new System.Windows.Forms.Button();
            this.m_pLockLowerPwmValueBtn = new System.Windows.Forms.Button();
            this.m_pLowerCalPWMlbl = new System.Windows.Forms.Label();
            this.m_pLockUpperPwmValueBtn = new System.Windows.Forms.Button();
            this.m_pCalibrationGroup = new System.Windows.Forms.GroupBox();
            this.m_pSetOutputVoltageNumeric = new System.Windows.Forms.NumericUpDown();
            this.m_pUpperCalVoltageValueLbl = new System.Windows.Forms.Label();
            this.m_pLowerCalVoltageValueLbl = new System.Windows.Forms.Label();
            this.m_pLocalBalanceGroup = new System.Windows.Forms.GroupBox();
            this.m_pLocalBalanceValueTxBx = new System.Windows.Forms.Label();
            this.m_pLocalPotValueLbl = new System.Windows.Forms.Label();
            this.m_pBalanceOffsetClearBtn = new System.Windows.Forms.Button();
            this.m_pBalanceOffsetSetBtn = new System.Windows.Forms.Button();
            this.m_pLocalNegativePusherValueLbl = new System.Windows.Forms.Label();
            this.m_pLocalPositivePusherValueLbl = new System.Windows.Forms.Label();
            this.m_pLocalAlarmLbl = new System.Windows.Forms.Label();
            this.m_pLocalPWMLbl = new System.Windows.Forms.Label();
            this.m_pLocalFrequencyLbl = new System.Windows.Forms.Label();
            this.m_pLocalNegativePusherValueTxtBx = new System.Windows.Forms.TextBox();
            this.m_pLocalPositivePusherValueTxtBx = new System.Windows.Forms.TextBox();
            this.m_pLocalAlarmTxtBx = new System.Windows.Forms.TextBox();
            this.m_pLocalPWMTxtBx = new System.Windows.Forms.TextBox();
            this.m_pLocalFrequencyTxtBx = new System.Windows.Forms.TextBox();
            this.m_pDetailsBtn = new System.Windows.Forms.Button();
            this.m_pLocalBalanceSettingLbl = new System.Windows.Forms.Label();
            this.m_pLocalBalanceSettingTxBx = new System.Windows.Forms.TextBox();
            this.m_pStatusStrip = new System.Windows.Forms.StatusStrip();
            this.m_pStatusStripMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_pStatusStripLocalRemote = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_pMainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.m_pMenuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pMenuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.m_pMenuFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pMenuFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.m_pMenuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pMenuView = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pMenuViewDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pMenuViewRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pMenuSetUp = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pMenuSetUpLocalRemote = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pMenuSetupInitialize = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pMenuSetUpAutoStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pMenuSetupReset = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pDetailsMessageBox = new System.Windows.Forms.TextBox();
            this.m_pCalibrationGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pSetOutputVoltageNumeric)).BeginInit();
            this.m_pLocalBalanceGroup.SuspendLayout();
            this.m_pStatusStrip.SuspendLayout();
            this.m_pMainMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_pCalibrationOutputVoltageLbl
            // 
            this.m_pCalibrationOutputVoltageLbl.AutoSize = true;
            this.m_pCalibrationOutputVoltageLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pCalibrationOutputVoltageLbl.Location = new System.Drawing.Point(15, 19);
            this.m_pCalibrationOutputVoltageLbl.Name = "m_pCalibrationOutputVoltageLbl";
            this.m_pCalibrationOutputVoltageLbl.Size = new System.Drawing.Size(103, 17);
            this.m_pCalibrationOutputVoltageLbl.TabIndex = 2;
            this.m_pCalibrationOutputVoltageLbl.Text = "Output Voltage";
            // 
            // m_pUpperCalPWMlbl
            // 
            this.m_pUpperCalPWMlbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pUpperCalPWMlbl.Location = new System.Drawing.Point(126, 85);
            this.m_pUpperCalPWMlbl.Name = "m_pUpperCalPWMlbl";
            this.m_pUpperCalPWMlbl.Size = new System.Drawing.Size(33, 13);
            this.m_pUpperCalPWMlbl.TabIndex = 22;
            this.m_pUpperCalPWMlbl.Text = "XXX";
            this.m_pUpperCalPWMlbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_pCalibtrateBtn
            // 
            this.m_pCalibtrateBtn.Location = new System.Drawing.Point(13, 115);
            this.m_pCalibtrateBtn.Name = "m_pCalibtrateBtn";
            this.m_pCalibtrateBtn.Size = new System.Drawing.Size(223, 23);
            this.m_pCalibtrateBtn.TabIndex = 16;
            this.m_pCalibtrateBtn.Text = "Calibrate";
            this.m_pCalibtrateBtn.UseVisualStyleBackColor = true;
            this.m_pCalibtrateBtn.Click += new System.EventHandler(this.OnCalibtrateBtnClick);
            // 
            // m_pLockLowerPwmValueBtn
            // 
            this.m_pLockLowerPwmValueBtn.Location = new System.Drawing.Point(11, 51);
            this.m_pLockLowerPwmValueBtn.Name = "m_pLockLowerPwmValueBtn";
            this.m_pLockLowerPwmValueBtn.Size = new System.Drawing.Size(107, 23);
            this.m_pLockLowerPwmValueBtn.TabIndex = 17;
            this.m_pLockLowerPwmValueBtn.Text = "Lower Cal Voltage";
            this.m_pLockLowerPwmValueBtn.UseVisualStyleBackColor = true;
            this.m_pLockLowerPwmValueBtn.Click += new System.EventHandler(this.OnLockLowerPwmValueBtnClick);
            // 
            // m_pLowerCalPWMlbl
            // 
            this.m_pLowerCalPWMlbl.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.m_pLowerCalPWMlbl.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_pLowerCalPWMlbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pLowerCalPWMlbl.Location = new System.Drawing.Point(126, 56);
            this.m_pLowerCalPWMlbl.Name = "m_pLowerCalPWMlbl";
            this.m_pLowerCalPWMlbl.Size = new System.Drawing.Size(33, 13);
            this.m_pLowerCalPWMlbl.TabIndex = 21;
            this.m_pLowerCalPWMlbl.Text = "XXX";
            this.m_pLowerCalPWMlbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_pLockUpperPwmValueBtn
            // 
            this.m_pLockUpperPwmValueBtn.Location = new System.Drawing.Point(11, 80);
            this.m_pLockUpperPwmValueBtn.Name = "m_pLockUpperPwmValueBtn";
            this.m_pLockUpperPwmValueBtn.Size = new System.Drawing.Size(107, 23);
            this.m_pLockUpperPwmValueBtn.TabIndex = 18;
            this.m_pLockUpperPwmValueBtn.Text = "Upper Cal Voltage";
            this.m_pLockUpperPwmValueBtn.UseVisualStyleBackColor = true;
            this.m_pLockUpperPwmValueBtn.Click += new System.EventHandler(this.OnLockUpperPwmValueBtnClick);
            // 
            // m_pCalibrationGroup
            // 
            this.m_pCalibrationGroup.Controls.Add(this.m_pSetOutputVoltageNumeric);
            this.m_pCalibrationGroup.Controls.Add(this.m_pUpperCalVoltageValueLbl);
            this.m_pCalibrationGroup.Controls.Add(this.m_pLowerCalVoltageValueLbl);
            this.m_pCalibrationGroup.Controls.Add(this.m_pCalibrationOutputVoltageLbl);
            this.m_pCalibrationGroup.Controls.Add(this.m_pUpperCalPWMlbl);
            this.m_pCalibrationGroup.Controls.Add(this.m_pCalibtrateBtn);
            this.m_pCalibrationGroup.Controls.Add(this.m_pLockLowerPwmValueBtn);
            this.m_pCalibrationGroup.Controls.Add(this.m_pLowerCalPWMlbl);
            this.m_pCalibrationGroup.Controls.Add(this.m_pLockUpperPwmValueBtn);
            this.m_pCalibrationGroup.Location = new System.Drawing.Point(7, 32);
            this.m_pCalibrationGroup.Name = "m_pCalibrationGroup";
            this.m_pCalibrationGroup.Size = new System.Drawing.Size(259, 149);
            this.m_pCalibrationGroup.TabIndex = 27;
            this.m_pCalibrationGroup.TabStop = false;
            this.m_pCalibrationGroup.Text = "Calibration";
            // 
            // m_pSetOutputVoltageNumeric
            // 
            this.m_pSetOutputVoltageNumeric.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pSetOutputVoltageNumeric.Location = new System.Drawing.Point(129, 19);
            this.m_pSetOutputVoltageNumeric.Name = "m_pSetOutputVoltageNumeric";
            this.m_pSetOutputVoltageNumeric.Size = new System.Drawing.Size(105, 22);
            this.m_pSetOutputVoltageNumeric.TabIndex = 43;
            this.m_pSetOutputVoltageNumeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_pUpperCalVoltageValueLbl
            // 
            this.m_pUpperCalVoltageValueLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pUpperCalVoltageValueLbl.Location = new System.Drawing.Point(168, 85);
            this.m_pUpperCalVoltageValueLbl.Name = "m_pUpperCalVoltageValueLbl";
            this.m_pUpperCalVoltageValueLbl.Size = new System.Drawing.Size(66, 13);
            this.m_pUpperCalVoltageValueLbl.TabIndex = 25;
            this.m_pUpperCalVoltageValueLbl.Text = "13.5KVp-p";
            this.m_pUpperCalVoltageValueLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_pLowerCalVoltageValueLbl
            // 
            this.m_pLowerCalVoltageValueLbl.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.m_pLowerCalVoltageValueLbl.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_pLowerCalVoltageValueLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pLowerCalVoltageValueLbl.Location = new System.Drawing.Point(168, 56);
            this.m_pLowerCalVoltageValueLbl.Name = "m_pLowerCalVoltageValueLbl";
            this.m_pLowerCalVoltageValueLbl.Size = new System.Drawing.Size(66, 13);
            this.m_pLowerCalVoltageValueLbl.TabIndex = 24;
            this.m_pLowerCalVoltageValueLbl.Text = "9.5KVp-p";
            this.m_pLowerCalVoltageValueLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_pLocalBalanceGroup
            // 
            this.m_pLocalBalanceGroup.Controls.Add(this.m_pLocalBalanceValueTxBx);
            this.m_pLocalBalanceGroup.Controls.Add(this.m_pLocalPotValueLbl);
            this.m_pLocalBalanceGroup.Controls.Add(this.m_pBalanceOffsetClearBtn);
            this.m_pLocalBalanceGroup.Controls.Add(this.m_pBalanceOffsetSetBtn);
            this.m_pLocalBalanceGroup.Location = new System.Drawing.Point(272, 32);
            this.m_pLocalBalanceGroup.Name = "m_pLocalBalanceGroup";
            this.m_pLocalBalanceGroup.Size = new System.Drawing.Size(255, 76);
            this.m_pLocalBalanceGroup.TabIndex = 28;
            this.m_pLocalBalanceGroup.TabStop = false;
            this.m_pLocalBalanceGroup.Text = "Balance";
            // 
            // m_pLocalBalanceValueTxBx
            // 
            this.m_pLocalBalanceValueTxBx.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pLocalBalanceValueTxBx.Location = new System.Drawing.Point(186, 20);
            this.m_pLocalBalanceValueTxBx.Name = "m_pLocalBalanceValueTxBx";
            this.m_pLocalBalanceValueTxBx.Size = new System.Drawing.Size(48, 17);
            this.m_pLocalBalanceValueTxBx.TabIndex = 26;
            this.m_pLocalBalanceValueTxBx.Text = "XXX";
            this.m_pLocalBalanceValueTxBx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_pLocalPotValueLbl
            // 
            this.m_pLocalPotValueLbl.AutoSize = true;
            this.m_pLocalPotValueLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pLocalPotValueLbl.Location = new System.Drawing.Point(6, 20);
            this.m_pLocalPotValueLbl.Name = "m_pLocalPotValueLbl";
            this.m_pLocalPotValueLbl.Size = new System.Drawing.Size(164, 17);
            this.m_pLocalPotValueLbl.TabIndex = 25;
            this.m_pLocalPotValueLbl.Text = "Local Balance Pot value:";
            // 
            // m_pBalanceOffsetClearBtn
            // 
            this.m_pBalanceOffsetClearBtn.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.m_pBalanceOffsetClearBtn.Location = new System.Drawing.Point(169, 47);
            this.m_pBalanceOffsetClearBtn.Name = "m_pBalanceOffsetClearBtn";
            this.m_pBalanceOffsetClearBtn.Size = new System.Drawing.Size(75, 23);
            this.m_pBalanceOffsetClearBtn.TabIndex = 23;
            this.m_pBalanceOffsetClearBtn.Text = "Clear Offset";
            this.m_pBalanceOffsetClearBtn.UseVisualStyleBackColor = true;
            this.m_pBalanceOffsetClearBtn.Click += new System.EventHandler(this.OnBalanceOffsetClearBtnClick);
            // 
            // m_pBalanceOffsetSetBtn
            // 
            this.m_pBalanceOffsetSetBtn.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.m_pBalanceOffsetSetBtn.Location = new System.Drawing.Point(19, 47);
            this.m_pBalanceOffsetSetBtn.Name = "m_pBalanceOffsetSetBtn";
            this.m_pBalanceOffsetSetBtn.Size = new System.Drawing.Size(75, 23);
            this.m_pBalanceOffsetSetBtn.TabIndex = 24;
            this.m_pBalanceOffsetSetBtn.Text = "Set Offset";
            this.m_pBalanceOffsetSetBtn.UseVisualStyleBackColor = true;
            this.m_pBalanceOffsetSetBtn.Click += new System.EventHandler(this.OnBalanceOffsetSetBtnClick);
            // 
            // m_pLocalNegativePusherValueLbl
            // 
            this.m_pLocalNegativePusherValueLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pLocalNegativePusherValueLbl.Location = new System.Drawing.Point(444, 147);
            this.m_pLocalNegativePusherValueLbl.Margin = new System.Windows.Forms.Padding(0);
            this.m_pLocalNegativePusherValueLbl.Name = "m_pLocalNegativePusherValueLbl";
            this.m_pLocalNegativePusherValueLbl.Size = new System.Drawing.Size(39, 15);
            this.m_pLocalNegativePusherValueLbl.TabIndex = 61;
            this.m_pLocalNegativePusherValueLbl.Text = "Neg";
            this.m_pLocalNegativePusherValueLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pLocalPositivePusherValueLbl
            // 
            this.m_pLocalPositivePusherValueLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pLocalPositivePusherValueLbl.Location = new System.Drawing.Point(442, 112);
            this.m_pLocalPositivePusherValueLbl.Name = "m_pLocalPositivePusherValueLbl";
            this.m_pLocalPositivePusherValueLbl.Size = new System.Drawing.Size(39, 15);
            this.m_pLocalPositivePusherValueLbl.TabIndex = 60;
            this.m_pLocalPositivePusherValueLbl.Text = "Pos";
            this.m_pLocalPositivePusherValueLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pLocalAlarmLbl
            // 
            this.m_pLocalAlarmLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pLocalAlarmLbl.Location = new System.Drawing.Point(365, 147);
            this.m_pLocalAlarmLbl.Name = "m_pLocalAlarmLbl";
            this.m_pLocalAlarmLbl.Size = new System.Drawing.Size(33, 15);
            this.m_pLocalAlarmLbl.TabIndex = 59;
            this.m_pLocalAlarmLbl.Text = "Alm";
            this.m_pLocalAlarmLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pLocalPWMLbl
            // 
            this.m_pLocalPWMLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pLocalPWMLbl.Location = new System.Drawing.Point(283, 147);
            this.m_pLocalPWMLbl.Name = "m_pLocalPWMLbl";
            this.m_pLocalPWMLbl.Size = new System.Drawing.Size(42, 15);
            this.m_pLocalPWMLbl.TabIndex = 58;
            this.m_pLocalPWMLbl.Text = "PWM";
            this.m_pLocalPWMLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pLocalFrequencyLbl
            // 
            this.m_pLocalFrequencyLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pLocalFrequencyLbl.Location = new System.Drawing.Point(283, 112);
            this.m_pLocalFrequencyLbl.Name = "m_pLocalFrequencyLbl";
            this.m_pLocalFrequencyLbl.Size = new System.Drawing.Size(41, 15);
            this.m_pLocalFrequencyLbl.TabIndex = 52;
            this.m_pLocalFrequencyLbl.Text = "Freq";
            this.m_pLocalFrequencyLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pLocalNegativePusherValueTxtBx
            // 
            this.m_pLocalNegativePusherValueTxtBx.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_pLocalNegativePusherValueTxtBx.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_pLocalNegativePusherValueTxtBx.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pLocalNegativePusherValueTxtBx.Location = new System.Drawing.Point(484, 147);
            this.m_pLocalNegativePusherValueTxtBx.Name = "m_pLocalNegativePusherValueTxtBx";
            this.m_pLocalNegativePusherValueTxtBx.ReadOnly = true;
            this.m_pLocalNegativePusherValueTxtBx.Size = new System.Drawing.Size(24, 15);
            this.m_pLocalNegativePusherValueTxtBx.TabIndex = 57;
            this.m_pLocalNegativePusherValueTxtBx.Text = "xxx";
            // 
            // m_pLocalPositivePusherValueTxtBx
            // 
            this.m_pLocalPositivePusherValueTxtBx.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_pLocalPositivePusherValueTxtBx.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_pLocalPositivePusherValueTxtBx.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pLocalPositivePusherValueTxtBx.Location = new System.Drawing.Point(482, 112);
            this.m_pLocalPositivePusherValueTxtBx.Name = "m_pLocalPositivePusherValueTxtBx";
            this.m_pLocalPositivePusherValueTxtBx.ReadOnly = true;
            this.m_pLocalPositivePusherValueTxtBx.Size = new System.Drawing.Size(24, 15);
            this.m_pLocalPositivePusherValueTxtBx.TabIndex = 56;
            this.m_pLocalPositivePusherValueTxtBx.Text = "xxx";
            // 
            // m_pLocalAlarmTxtBx
            // 
            this.m_pLocalAlarmTxtBx.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_pLocalAlarmTxtBx.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_pLocalAlarmTxtBx.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pLocalAlarmTxtBx.Location = new System.Drawing.Point(402, 147);
            this.m_pLocalAlarmTxtBx.Name = "m_pLocalAlarmTxtBx";
            this.m_pLocalAlarmTxtBx.ReadOnly = true;
            this.m_pLocalAlarmTxtBx.Size = new System.Drawing.Size(24, 15);
            this.m_pLocalAlarmTxtBx.TabIndex = 55;
            this.m_pLocalAlarmTxtBx.Text = "x xx";
            this.m_pLocalAlarmTxtBx.WordWrap = false;
            // 
            // m_pLocalPWMTxtBx
            // 
            this.m_pLocalPWMTxtBx.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_pLocalPWMTxtBx.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_pLocalPWMTxtBx.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pLocalPWMTxtBx.Location = new System.Drawing.Point(330, 147);
            this.m_pLocalPWMTxtBx.Name = "m_pLocalPWMTxtBx";
            this.m_pLocalPWMTxtBx.ReadOnly = true;
            this.m_pLocalPWMTxtBx.Size = new System.Drawing.Size(24, 15);
            this.m_pLocalPWMTxtBx.TabIndex = 54;
            this.m_pLocalPWMTxtBx.Text = "xxx";
            // 
            // m_pLocalFrequencyTxtBx
            // 
            this.m_pLocalFrequencyTxtBx.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_pLocalFrequencyTxtBx.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_pLocalFrequencyTxtBx.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pLocalFrequencyTxtBx.Location = new System.Drawing.Point(330, 112);
            this.m_pLocalFrequencyTxtBx.Name = "m_pLocalFrequencyTxtBx";
            this.m_pLocalFrequencyTxtBx.ReadOnly = true;
            this.m_pLocalFrequencyTxtBx.Size = new System.Drawing.Size(24, 15);
            this.m_pLocalFrequencyTxtBx.TabIndex = 53;
            this.m_pLocalFrequencyTxtBx.Text = "xxx";
            // 
            // m_pDetailsBtn
            // 
            this.m_pDetailsBtn.Location = new System.Drawing.Point(7, 187);
            this.m_pDetailsBtn.Name = "m_pDetailsBtn";
            this.m_pDetailsBtn.Size = new System.Drawing.Size(75, 23);
            this.m_pDetailsBtn.TabIndex = 51;
            this.m_pDetailsBtn.Text = "Details >>";
            this.m_pDetailsBtn.UseVisualStyleBackColor = true;
            this.m_pDetailsBtn.Click += new System.EventHandler(this.OnShowDetailsBtnClick);
            // 
            // m_pLocalBalanceSettingLbl
            // 
            this.m_pLocalBalanceSettingLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pLocalBalanceSettingLbl.Location = new System.Drawing.Point(365, 112);
            this.m_pLocalBalanceSettingLbl.Name = "m_pLocalBalanceSettingLbl";
            this.m_pLocalBalanceSettingLbl.Size = new System.Drawing.Size(33, 15);
            this.m_pLocalBalanceSettingLbl.TabIndex = 63;
            this.m_pLocalBalanceSettingLbl.Text = "Bal";
            this.m_pLocalBalanceSettingLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pLocalBalanceSettingTxBx
            // 
            this.m_pLocalBalanceSettingTxBx.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_pLocalBalanceSettingTxBx.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_pLocalBalanceSettingTxBx.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pLocalBalanceSettingTxBx.Location = new System.Drawing.Point(402, 112);
            this.m_pLocalBalanceSettingTxBx.Name = "m_pLocalBalanceSettingTxBx";
            this.m_pLocalBalanceSettingTxBx.ReadOnly = true;
            this.m_pLocalBalanceSettingTxBx.Size = new System.Drawing.Size(24, 15);
            this.m_pLocalBalanceSettingTxBx.TabIndex = 62;
            this.m_pLocalBalanceSettingTxBx.Text = "xx";
            // 
            // m_pStatusStrip
            // 
            this.m_pStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_pStatusStripMessage,
            this.m_pStatusStripLocalRemote});
            this.m_pStatusStrip.Location = new System.Drawing.Point(0, 334);
            this.m_pStatusStrip.Name = "m_pStatusStrip";
            this.m_pStatusStrip.Size = new System.Drawing.Size(533, 24);
            this.m_pStatusStrip.SizingGrip = false;
            this.m_pStatusStrip.TabIndex = 64;
            this.m_pStatusStrip.Text = "m_pStatusStrip";
            // 
            // m_pStatusStripMessage
            // 
            this.m_pStatusStripMessage.Name = "m_pStatusStripMessage";
            this.m_pStatusStripMessage.Size = new System.Drawing.Size(468, 19);
            this.m_pStatusStripMessage.Spring = true;
            this.m_pStatusStripMessage.Text = "Ready";
            this.m_pStatusStripMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pStatusStripLocalRemote
            // 
            this.m_pStatusStripLocalRemote.AutoSize = false;
            this.m_pStatusStripLocalRemote.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.m_pStatusStripLocalRemote.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.m_pStatusStripLocalRemote.Name = "m_pStatusStripLocalRemote";
            this.m_pStatusStripLocalRemote.Size = new System.Drawing.Size(50, 19);
            this.m_pStatusStripLocalRemote.Text = "Remote";
            // 
            // m_pMainMenuStrip
            // 
            this.m_pMainMenuStrip.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_pMainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_pMenuFile,
            this.m_pMenuView,
            this.m_pMenuSetUp});
            this.m_pMainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.m_pMainMenuStrip.Name = "m_pMainMenuStrip";
            this.m_pMainMenuStrip.Size = new System.Drawing.Size(533, 24);
            this.m_pMainMenuStrip.TabIndex = 65;
            this.m_pMainMenuStrip.Text = "menuStrip1";
            // 
            // m_pMenuFile
            // 
            this.m_pMenuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_pMenuFileOpen,
            this.toolStripSeparator3,
            this.m_pMenuFileSave,
            this.m_pMenuFileSaveAs,
            this.toolStripSeparator4,
            this.m_pMenuFileExit});
            this.m_pMenuFile.Name = "m_pMenuFile";
            this.m_pMenuFile.Size = new System.Drawing.Size(37, 20);
            this.m_pMenuFile.Text = "File";
            // 
            // m_pMenuFileOpen
            // 
            this.m_pMenuFileOpen.Name = "m_pMenuFileOpen";
            this.m_pMenuFileOpen.Size = new System.Drawing.Size(114, 22);
            this.m_pMenuFileOpen.Text = "Open";
            this.m_pMenuFileOpen.Click += new System.EventHandler(this.OnMenuFileOpenClick);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(111, 6);
            // 
            // m_pMenuFileSave
            // 
            this.m_pMenuFileSave.Name = "m_pMenuFileSave";
            this.m_pMenuFileSave.Size = new System.Drawing.Size(114, 22);
            this.m_pMenuFileSave.Text = "Save";
            this.m_pMenuFileSave.Click += new System.EventHandler(this.OnMenuFileSaveClick);
            // 
            // m_pMenuFileSaveAs
            // 
            this.m_pMenuFileSaveAs.Name = "m_pMenuFileSaveAs";
            this.m_pMenuFileSaveAs.Size = new System.Drawing.Size(114, 22);
            this.m_pMenuFileSaveAs.Text = "Save As";
            this.m_pMenuFileSaveAs.Click += new System.EventHandler(this.OnMenuFileSaveAsClick);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(111, 6);
            // 
            // m_pMenuFileExit
            // 
            this.m_pMenuFileExit.Name = "m_pMenuFileExit";
            this.m_pMenuFileExit.Size = new System.Drawing.Size(114, 22);
            this.m_pMenuFileExit.Text = "Exit";
            this.m_pMenuFileExit.Click += new System.EventHandler(this.OnMenuFileExitClick);
            // 
            // m_pMenuView
            // 
            this.m_pMenuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_pMenuViewDetails,
            this.m_pMenuViewRefresh});
            this.m_pMenuView.Name = "m_pMenuView";
            this.m_pMenuView.Size = new System.Drawing.Size(44, 20);
            this.m_pMenuView.Text = "View";
            // 
            // m_pMenuViewDetails
            // 
            this.m_pMenuViewDetails.Name = "m_pMenuViewDetails";
            this.m_pMenuViewDetails.Size = new System.Drawing.Size(113, 22);
            this.m_pMenuViewDetails.Text = "Details";
            this.m_pMenuViewDetails.Click += new System.EventHandler(this.OnMenuViewDetailsClick);
            // 
            // m_pMenuViewRefresh
            // 
            this.m_pMenuViewRefresh.Name = "m_pMenuViewRefresh";
            this.m_pMenuViewRefresh.Size = new System.Drawing.Size(113, 22);
            this.m_pMenuViewRefresh.Text = "Refresh";
            this.m_pMenuViewRefresh.Click += new System.EventHandler(this.OnMenuViewRefreshClick);
            // 
            // m_pMenuSetUp
            // 
            this.m_pMenuSetUp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_pMenuSetUpLocalRemote,
            this.m_pMenuSetupInitialize,
            this.m_pMenuSetUpAutoStatus,
            this.m_pMenuSetupReset});
            this.m_pMenuSetUp.Name = "m_pMenuSetUp";
            this.m_pMenuSetUp.Size = new System.Drawing.Size(50, 20);
            this.m_pMenuSetUp.Text = "SetUp";
            // 
            // m_pMenuSetUpLocalRemote
            // 
            this.m_pMenuSetUpLocalRemote.Name = "m_pMenuSetUpLocalRemote";
            this.m_pMenuSetUpLocalRemote.Size = new System.Drawing.Size(135, 22);
            this.m_pMenuSetUpLocalRemote.Text = "Remote";
            this.m_pMenuSetUpLocalRemote.Click += new System.EventHandler(this.OnMennSetUpLocalRemoteClick);
            // 
            // m_pMenuSetupInitialize
            // 
            this.m_pMenuSetupInitialize.Name = "m_pMenuSetupInitialize";
            this.m_pMenuSetupInitialize.Size = new System.Drawing.Size(135, 22);
            this.m_pMenuSetupInitialize.Text = "Initialize";
            this.m_pMenuSetupInitialize.Click += new System.EventHandler(this.OnMenuSetupInitializeClick);
            // 
            // m_pMenuSetUpAutoStatus
            // 
            this.m_pMenuSetUpAutoStatus.Name = "m_pMenuSetUpAutoStatus";
            this.m_pMenuSetUpAutoStatus.Size = new System.Drawing.Size(135, 22);
            this.m_pMenuSetUpAutoStatus.Text = "Auto Status";
            this.m_pMenuSetUpAutoStatus.Click += new System.EventHandler(this.OnMenuSetUpAutoStatusClick);
            // 
            // m_pMenuSetupReset
            // 
            this.m_pMenuSetupReset.Name = "m_pMenuSetupReset";
            this.m_pMenuSetupReset.Size = new System.Drawing.Size(135, 22);
            this.m_pMenuSetupReset.Text = "Reset";
            // 
            // m_pDetailsMessageBox
            // 
            this.m_pDetailsMessageBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.m_pDetailsMessageBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_pDetailsMessageBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_pDetailsMessageBox.Location = new System.Drawing.Point(7, 212);
            this.m_pDetailsMessageBox.Multiline = true;
            this.m_pDetailsMessageBox.Name = "m_pDetailsMessageBox";
            this.m_pDetailsMessageBox.ReadOnly = true;
            this.m_pDetailsMessageBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_pDetailsMessageBox.Size = new System.Drawing.Size(520, 127);
            this.m_pDetailsMessageBox.TabIndex = 66;
            this.m_pDetailsMessageBox.Visible = false;
            // 
            // CalibrationFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(533, 358);
            this.Controls.Add(this.m_pDetailsMessageBox);
            this.Controls.Add(this.m_pMainMenuStrip);
            this.Controls.Add(this.m_pStatusStrip);
            this.Controls.Add(this.m_pLocalBalanceSettingLbl);
            this.Controls.Add(this.m_pLocalBalanceSettingTxBx);
            this.Controls.Add(this.m_pLocalNegativePusherValueLbl);
            this.Controls.Add(this.m_pLocalPositivePusherValueLbl);
            this.Controls.Add(this.m_pLocalAlarmLbl);
            this.Controls.Add(this.m_pLocalPWMLbl);
            this.Controls.Add(this.m_pLocalFrequencyLbl);
            this.Controls.Add(this.m_pLocalNegativePusherValueTxtBx);
            this.Controls.Add(this.m_pLocalPositivePusherValueTxtBx);
            this.Controls.Add(this.m_pLocalAlarmTxtBx);
            this.Controls.Add(this.m_pLocalPWMTxtBx);
            this.Controls.Add(this.m_pLocalFrequencyTxtBx);
            this.Controls.Add(this.m_pDetailsBtn);
            this.Controls.Add(this.m_pLocalBalanceGroup);
            this.Controls.Add(this.m_pCalibrationGroup);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalibrationFrm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Output Calibration";
            this.m_pCalibrationGroup.ResumeLayout(false);
            this.m_pCalibrationGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pSetOutputVoltageNumeric)).EndInit();
            this.m_pLocalBalanceGroup.ResumeLayout(false);
            this.m_pLocalBalanceGroup.PerformLayout();
            this.m_pStatusStrip.ResumeLayout(false);
            this.m_pStatusStrip.PerformLayout();
            this.m_pMainMenuStrip.ResumeLayout(false);
            this.m_pMainMenuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
