/*
 * Starts a Windows Forms application and holds its process-wide state and helpers in one static
 * class. Main fills default settings, sends Console output to a monthly debug log, and loads
 * preferences from an options file. When that file is empty, lacks a version or build entry, or
 * holds a different version or build, the defaults are written back. Main then builds the lookup
 * tables that map command and field enums to short strings and runs MpApplication. Other code
 * reads the shared state through the static properties and SystemConfig. AeroBar settings are
 * saved and loaded as "port,parameter,value" text lines kept in two lists.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.IO.Ports;
using DataEntryDialog;
using FileLib;
using UtilityLib;
using XportUtilities;

namespace MPControlInterface
{
	static class Program
	{
		/// <summary>
		/// Main compares this with the stored ProgramVersion, so changing it resets the saved
		/// preferences to defaults at the next start; it is also part of the debug log file name.
		/// </summary>
		private static readonly String c_sVersion = "14.0";
		/// <summary>
		/// PasswordRequired compares this with the entered text using an exact, case-sensitive
		/// match.
		/// </summary>
		private static readonly String c_sPassword = "PASSWORD_PLACEHOLDER";
		/// <summary>
		/// ThisClassMsg uses this as the class part of its "(Class.Function); " log prefix.
		/// </summary>
		private static readonly String c_sThisCLass = "ProgramMain";
		private static readonly Color c_cFeedBackEnabledFontColor = Color.Blue;
		private static readonly Color c_cPusherEnabledFontColor = Color.DarkViolet;
		private static readonly Color c_cDefaultFontColor = Color.Black;
		private static readonly Keys c_eShowTerminalWindowCtrlAltKey = Keys.F7;
		private static readonly Keys c_eShowCommunicationCtrlAltKey = Keys.F5;
		private static readonly Keys c_eShowCalibrationCtrlAltKey = Keys.F12;
		private static readonly String c_sWindowBaseTitle = "MPControl";
		private static readonly String c_sDefaultComPortName = "COM1";
		private static readonly String c_sDefaultIPAddress = "192.168.0.111";
		private static readonly String c_sDefaultIPAddressPortNumber = "10001";
		/// <summary>
		/// Per-user application-data folder for preferences, the last-config files and the debug
		/// log; the trailing backslash lets file names be joined straight on.
		/// </summary>
		private static readonly String c_sMPControlAppPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\MPControl\\";
		/// <summary>
		/// Documents folder used as the first default for saved AeroBar configuration files
		/// (SaveConfigFilePath).
		/// </summary>
		private static readonly String c_sMPControlAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\MPControl\\";
		private static readonly String c_sMPControlPreferencesFilename = c_sMPControlAppPath + "SystemConfig.ini";
		/// <summary>
		/// MPLastDataFilename returns this for SingleAeroBar and the hub file below for
		/// PwrDistributionBox.
		/// </summary>
		private static readonly String c_sMPLastAerobarDataFilename = c_sMPControlAppPath + "LastConfigData.cfg";
		private static readonly String c_sMPLastHubDataFilename = c_sMPControlAppPath + "LastHubConfigData.cfg";

		private static readonly String c_sStatusAlarmText = "ALARM";
		private static readonly String c_sStatusOKText = "OK";
		private static readonly String c_sStatusEmitterTouchText = "TOUCH";
		private static readonly String c_sStatusTestText = "TEST";

		private static readonly String c_sDataNotAvailable = "NA"; // Data Not Available
		private static readonly String c_sDataError = "ERR"; //Data has gotten corrupted

		/// <summary>
		/// A single comma both joins and splits saved parameter lines. GetAerobarParameterValue
		/// keeps only the third field, so a value that itself holds a comma comes back cut at its
		/// first comma.
		/// </summary>
		private static readonly String c_sDelimiter = ",";
		private static readonly String c_sEndOfLine = "\n";
		/// <summary>
		/// Byte value of a line feed.
		/// </summary>
		private static readonly Byte c_iMP5601EndOfMessage = 10;
		/// <summary>
		/// Incoming AeroBar messages are framed by byte 2 at the start and byte 3 at the end; the
		/// two strings below are text forms of the same markers.
		/// </summary>
		private static readonly Byte c_iMPAeroBarEndOfMessage = 3; /*AeroBar End of message line 3 */
		private static readonly Byte c_iMPAeroBarStartOfMessage = 2; /*AeroBar Start of message line 2 */
		private static readonly String c_sMPBarEndOfMessageString = "{03h}";
		private static readonly String c_sMPBarStartOfMessageString = "{02h}";

		/// <summary>
		/// MP563x bars are limited to plus or minus 39.9; every other model gets plus or minus 49.0
		/// (see MaximumBalanceSetting).
		/// </summary>
		private static readonly Double c_iMaximumBalanceSetting = 39.9;
		private static readonly Double c_iMinimumBalanceSetting = -39.9;
		private static readonly Double c_iMaximumFBCapableBalanceSetting = 49.0;
		private static readonly Double c_iMinimumFBCapableBalanceSetting = -49.0;
		/// <summary>
		/// Holds the executable's last-write date as yyyyMMdd. Main compares it with the stored
		/// ProgramBuild, so a rebuilt executable with a new date also resets preferences.
		/// </summary>
		private static String m_sVersionBuild;
 		/// <summary>
 		/// Written into the preferences only as the starting DebugMessageLevel; WriteMessage reads
 		/// the level from SystemConfig, not from this field.
 		/// </summary>
 		private static WriteMsgLevel m_eMessageLevel;
 		/// <summary>
 		/// These four lookup tables stay null until Main calls the Initialize methods. Each is
 		/// indexed by the integer value of its enum.
 		/// </summary>
 		private static String[] m_sTableColumnsHeaderNameArray = null;
 		private static String[] m_pMp5601CommandArray = null;
 		private static String[] m_pBarCommandArray = null;
 		private static String[] m_pBarStatusFieldsNamesArray = null;

 		/// <summary>
 		/// These defaults reach the preferences file only through InitializeSystemConfiguration.
 		/// Once a valid file exists, they are not updated from it here.
 		/// </summary>
 		private static ConnectionTypes m_eConnectionType;
 		private static CommunicationInterface m_eCommunicationInterface;
		private static Boolean m_bShowConnectionsAtStartUp;
		private static Boolean m_bSaveAeroBarConfigAppendDate;
		private static Boolean m_bSaveAeroBarConfigAppendTime;
 		private static int m_iAeroBarAutoRefreshInterval;
 		private static Boolean m_bAeroBarAutoRefreshEnable;
 		private static Boolean m_bPwrDistributionBxAutoRefresh;
 		private static int m_iPwrDistributionBxAutoRefreshInterval;
 		private static String m_sMPApplicationDebugFile;

 		/// <summary>
 		/// Created in Main before any preference lookup. WriteMessage drops every message until it
 		/// exists.
 		/// </summary>
 		private static ProgramOptions.Options m_pSystemConfig;
 		/// <summary>
 		/// Lines added by SetAerobarParameterValue, in insertion order, and written out by
 		/// SaveAerobarParameterToFile.
 		/// </summary>
 		private static ArrayList m_psMPAerbarSaveParameterDataList;
 		/// <summary>
 		/// Raw file lines filled by LoadAerobarParametersFromFile and searched by
 		/// GetAerobarParameterValue.
 		/// </summary>
 		private static ArrayList m_psMPAerbarLoadParameterDataList;

 		// Xport Default  Configuration
 		private static Byte m_iXPortPackingEnabled;//true 
 		/// <summary>
 		/// This field, XPortBaudRate and XPortFlowControl are never assigned in Main. They keep the
 		/// static default 0, and that 0 is what gets written to the preferences.
 		/// </summary>
 		private static Byte m_iXPortIdleTimeFoceTransmit;	// Default (Disabled) = 0
 		private static Byte m_iXPortTrailingChars; // Default (None) = 00
 		private static Byte m_iXPortSendChar2ByteSequence; // Default (Disabled) = 0; 1 = (Enable to Send Char)
 		private static Byte m_iXPortSendImmeditteAfterSendChar; // Default (Disabled) = 0; 1 = Send Char Immeditte
 		private static Byte m_iXPortBaudRate;
 		private static Byte m_iXPortFlowControl; // Default (none) = 0
 		private static Byte m_iXPortDataBits; // Default (8 Bits) = 3
 		private static Byte m_iXPortParity; // Default (none) = 0
 		private static Byte m_iXPortStopBits; // Default (1 Bits) = 1
 		private static Byte m_iXPortEndOfLineChar1; // Default (LF) = 10
 		private static Byte m_iXPortEndOfLineChar2; // Default (CR) = 13

 		/// <summary>
 		/// Writer over standard output, kept so ConfigConsole can fall back to the console when
 		/// opening the log file fails.
 		/// </summary>
 		private static StreamWriter m_pDefaultFileStream;
 		/// <summary>
 		/// Log file writer that Console is redirected to. It stays open for the life of the
 		/// process.
 		/// </summary>
 		private static StreamWriter m_pNewFileStream;

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Read once so the log file name uses a single month and year.
			DateTime pToday = DateTime.Now;

			m_eConnectionType = ConnectionTypes.PwrDistributionBox;
			m_eMessageLevel = WriteMsgLevel.All;
			m_bShowConnectionsAtStartUp = true;
			m_bSaveAeroBarConfigAppendDate = true;
			m_bSaveAeroBarConfigAppendTime = false;
			m_psMPAerbarSaveParameterDataList = new ArrayList();
			m_psMPAerbarLoadParameterDataList = new ArrayList();
			m_bAeroBarAutoRefreshEnable = false;
			m_bPwrDistributionBxAutoRefresh = false;
			// Must run before the preferences check below, which compares the stored build with
			// this value.
			m_sVersionBuild = GetAppLastModifiedTime(Application.ExecutablePath);

			// Starting XPort serial defaults, copied into the preferences by
			// InitializeSystemConfiguration.
			m_iXPortPackingEnabled = 1;
			m_iXPortTrailingChars = 0;
			m_iXPortSendChar2ByteSequence = 1;
			m_iXPortSendImmeditteAfterSendChar = 1;
			m_iXPortEndOfLineChar1 = 10;
			m_iXPortEndOfLineChar2 = 13;
			m_iXPortDataBits = 3;
			m_iXPortParity = 0;
			m_iXPortStopBits = 1;

			// Stored as AeroBarAutoRefreshInterval (5) and PwrDistributionBxAutoRefreshInterval
			// (30).
			m_iAeroBarAutoRefreshInterval = 5;
			m_iPwrDistributionBxAutoRefreshInterval = 30;
			CommInterface = CommunicationInterface.SerialComPort;
			ConnectionType = ConnectionTypes.SingleAeroBar;

			// Gives a name like "MPControl_V14.0_Debug_9-<year>.log" under the application-data
			// folder. The month is not zero-padded, and each month starts a new file.
			m_sMPApplicationDebugFile = c_sMPControlAppPath + TitleBase + "_V" + c_sVersion + "_Debug_" + pToday.Month.ToString() + "-" + pToday.Year.ToString() + ".log";
			// Redirects the console before any other output, so later Console.WriteLine calls and
			// WriteMessage land in the log file.
			ConfigConsole(true);

			// Both calls must come before the first form is created;
			// SetCompatibleTextRenderingDefault throws once a window exists.
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			// The options object is keyed by the SysConfig enum and backed by SystemConfig.ini.
			m_pSystemConfig = new ProgramOptions.Options(typeof(SysConfig), c_sMPControlPreferencesFilename);
			// A non-positive count from LoadData means nothing usable was read, so defaults are
			// written.
			if (m_pSystemConfig.LoadData() <= 0)
			{	// no preferences stored yet
				// Every reset path rewrites all items from the current static defaults and
				// discards any earlier user choices.
				InitializeSystemConfiguration();
			}
			else if ((m_pSystemConfig.GetItem(SysConfig.ProgramVersion) == null) || (m_pSystemConfig.GetItem(SysConfig.ProgramBuild) == null))
			{
				// The null checks run as a separate branch so the Equals calls in the next branch
				// never run on a missing item.
				InitializeSystemConfiguration();
			}
			else if ((m_pSystemConfig.GetItem(SysConfig.ProgramVersion).Equals(c_sVersion) == false) || (m_pSystemConfig.GetItem(SysConfig.ProgramBuild).Equals(m_sVersionBuild) == false))
			{	// preferences belong to another version or build
				// A mismatch in either version or build is enough to reset.
				InitializeSystemConfiguration();
			}

			// The tables are built before Application.Run so they are ready for any lookup made
			// while the forms run.
			InitializeMP5601Commands();
			InitializeBarCommands();
			InitializeBarStatusFieldsNames();
			InitializeMP5601ColumnsHeader();

			// Blocks until the main form closes.
			Application.Run(new MpApplication());
		}
 
 		// All these parameter can be retreaved from SystemConfig Object
 		public static ProgramOptions.Options SystemConfig
 		{
 			get { return m_pSystemConfig; }
 		}
 
 		public static Byte XPortPackingEnabled
 		{
 			get { return m_iXPortPackingEnabled; }
 			set { m_iXPortPackingEnabled = value; }
 		}
 
 		public static Byte XPortStopBits
 		{
 			get { return m_iXPortStopBits; }
 			set { m_iXPortStopBits = value; }
 		}
 		public static Byte XPortParity
 		{
 			get { return m_iXPortParity; }
 			set { m_iXPortParity = value; }
 		}
 		public static Byte XPortDataBits
 		{
 			get { return m_iXPortDataBits; }
 			set { m_iXPortDataBits = value; }
 		}
 		public static Byte XPortEndOfLineChar2
 		{
 			get { return m_iXPortEndOfLineChar2; }
 			set { m_iXPortEndOfLineChar2 = value; }
 		}
 		public static Byte XPortEndOfLineChar1
 		{
 			get { return m_iXPortEndOfLineChar1; }
 			set { m_iXPortEndOfLineChar1 = value; }
 		}
 		public static Byte XPortFlowControl
 		{
 			get { return m_iXPortFlowControl; }
 			set { m_iXPortFlowControl = value; }
 		}
 		public static Byte XPortBaudRate
 		{
 			get { return m_iXPortBaudRate; }
 			set { m_iXPortBaudRate = value; }
 		}
 
 		public static Byte XPortSendImmeditteAfterSendChar
 		{
 			get { return m_iXPortSendImmeditteAfterSendChar; }
 			set { m_iXPortSendImmeditteAfterSendChar = value; }
 		}
 		public static Byte XPortSendChar2ByteSequence
 		{
 			get { return m_iXPortSendChar2ByteSequence; }
 			set { m_iXPortSendChar2ByteSequence = value; }
 		}
 
 		public static Byte XPortTrailingChars
 		{
 			get { return m_iXPortTrailingChars; }
 			set { m_iXPortTrailingChars = value; }
 		}
 
 		public static Byte XPortIdleTimeFoceTransmit
 		{
 			get { return m_iXPortIdleTimeFoceTransmit; }
 			set { m_iXPortIdleTimeFoceTransmit = value; }
 		}
 		
 		public static Keys ShowCommunicationCtrlAltKey
 		{
 			get { return c_eShowCommunicationCtrlAltKey; }
 		}
 		public static Keys ShowTerminalWindowCtrlAltKey
 		{
 			get { return c_eShowTerminalWindowCtrlAltKey; }
 		}
 		public static Keys ShowCalibrationCtrlAltKey
 		{
 			get { return c_eShowCalibrationCtrlAltKey; }
 		}
 		public static Color FeedBackEnableColor
 		{
 			get { return c_cFeedBackEnabledFontColor; }
 		}
 		public static Color PusherEnableColor
 		{
 			get { return c_cPusherEnabledFontColor; }
 		}
 		public static Color DefaultColor
 		{
 			get { return c_cDefaultFontColor; }
 		}
 		public static String TitleBase
 		{
 			get { return c_sWindowBaseTitle; }
 		}

		public static string DataNotAvailable
		{
			get { return c_sDataNotAvailable; }
		}

		public static string DataError
		{
			get { return c_sDataError; }
		}

		public static string Delimiter
		{
			get { return c_sDelimiter; }
		}
		/// <summary>
		/// Builds a new char array from the delimiter string on each call, for use with
		/// String.Split.
		/// </summary>
		public static char[] Delimiters
		{
			get { return c_sDelimiter.ToCharArray(); }
		}

		public static string StatusTestText
		{
			get { return c_sStatusTestText; }
		}

		public static string StatusAlarmText
		{
			get { return c_sStatusAlarmText; }
		}

		public static string StatusEmitterTouchText
		{
			get { return c_sStatusEmitterTouchText; }
		}

		public static string StatusOKText
		{
			get { return c_sStatusOKText; }
		}

		public static string DebugFile
		{
			get { return m_sMPApplicationDebugFile; }//Debug File
		}
		public static String EndOfLine
		{
			get { return c_sEndOfLine; }
		}
		public static Byte MP5601EndOfMessage
		{
			get { return c_iMP5601EndOfMessage; }
		}
		public static Byte MPAeroBarEndOfMessage
		{
			get { return c_iMPAeroBarEndOfMessage; }
		}
		public static Byte MPAeroBarStartOfMessage
		{
			get { return c_iMPAeroBarStartOfMessage; }
		}
		public static String MPAeroBarEndOfMessageString
		{
			get { return c_sMPBarEndOfMessageString; }
		}
		public static String MPAeroBarStartOfMessageString
		{
			get { return c_sMPBarStartOfMessageString; }
		}

		public static String MPControlAppDataPath
		{
			get { return c_sMPControlAppDataPath; }
		}

		public static String MPControlAppPath
		{
			get { return c_sMPControlAppPath; }
		}

		/// <summary>
		/// Picks the last-data file by connection type. SingleAeroBar gives LastConfigData.cfg,
		/// PwrDistributionBox gives LastHubConfigData.cfg, and any other type gives an empty
		/// string.
		/// </summary>
		public static String MPLastDataFilename
		{
			get 
			{
				String sFileName = "";
				if (ConnectionType == ConnectionTypes.SingleAeroBar)
				{
					sFileName = c_sMPLastAerobarDataFilename;
				}
				else if(ConnectionType == ConnectionTypes.PwrDistributionBox)
				{
					sFileName = c_sMPLastHubDataFilename;
				}
				else
				{
					sFileName = "";
				}
				return sFileName; 
			}
		}

		public static ConnectionTypes ConnectionType
		{
			get { return m_eConnectionType; }
			set { m_eConnectionType = value; }
		}
		public static CommunicationInterface CommInterface
		{
			get { return m_eCommunicationInterface; }
			set { m_eCommunicationInterface = value; }
		}
		internal static String Version
		{
			get { return c_sVersion; }
		}

		internal static String[] BarDeBugFieldNames
		{
			get { return m_pBarStatusFieldsNamesArray; }
		}

		internal static String[] MP5601ColNames
		{
 			get{return m_sTableColumnsHeaderNameArray;}
		}

 		/// <summary>
 		/// Sized by the number of MPAreoBarParameters values and indexed by their integer values.
 		/// This works only while those values run from 0 without gaps. A slot left unassigned stays
 		/// null.
 		/// </summary>
 		private static void InitializeMP5601ColumnsHeader()
 		{
 			// Initialize array size
 			m_sTableColumnsHeaderNameArray = new string[Enum.GetValues(typeof(MPAreoBarParameters)).Length];
 
 			// Initilize column names
 			m_sTableColumnsHeaderNameArray[(int)MPAreoBarParameters.Port] = "#";
 			m_sTableColumnsHeaderNameArray[(int)MPAreoBarParameters.Model] = "Name";
 			m_sTableColumnsHeaderNameArray[(int)MPAreoBarParameters.Status] = "Status";
 			m_sTableColumnsHeaderNameArray[(int)MPAreoBarParameters.Mode] = "Mode";
 			m_sTableColumnsHeaderNameArray[(int)MPAreoBarParameters.Output] = "Output(%)";
 			m_sTableColumnsHeaderNameArray[(int)MPAreoBarParameters.Pusher] = "Pusher(Hz)";
 			m_sTableColumnsHeaderNameArray[(int)MPAreoBarParameters.Balance] = "Balance(%)";
 			m_sTableColumnsHeaderNameArray[(int)MPAreoBarParameters.Pulser] = "Pulser(%)";
 			m_sTableColumnsHeaderNameArray[(int)MPAreoBarParameters.SetPoint] = "SetPoint";
 			m_sTableColumnsHeaderNameArray[(int)MPAreoBarParameters.Gain] = "Gain";
 			m_sTableColumnsHeaderNameArray[(int)MPAreoBarParameters.Filter] = "Filter";
 			m_sTableColumnsHeaderNameArray[(int)MPAreoBarParameters.Version] = "Version";
            m_sTableColumnsHeaderNameArray[(int)MPAreoBarParameters.UnCalOutput] = "UnCaOutput";
 		}

 		/// <summary>
 		/// Sized by MP5601Commands.VERSION + 1, so VERSION must stay the highest value in that enum
 		/// or a lookup goes out of range.
 		/// </summary>
 		private static void InitializeMP5601Commands()
 		{
 			// Initialize array size
 			m_pMp5601CommandArray = new string[(int)MP5601Commands.VERSION + 1];
 			// Initilize Server Command parameters
 			m_pMp5601CommandArray[(int)MP5601Commands.CONNECT_TO_PORT] = "CNT";
 			m_pMp5601CommandArray[(int)MP5601Commands.READ_BARS_IN_STANDBY] = "BBY";
 			m_pMp5601CommandArray[(int)MP5601Commands.READ_BARS_IN_ALARM] = "ALM";
 			m_pMp5601CommandArray[(int)MP5601Commands.READ_BARS_IN_ATTACHED] = "BAR";
 			m_pMp5601CommandArray[(int)MP5601Commands.READ_POWER_INPUT] = "ADC";
 			m_pMp5601CommandArray[(int)MP5601Commands.TEST_ALARM] = "TST";
 			m_pMp5601CommandArray[(int)MP5601Commands.SEND_TO_PORT] = "SEN";
 			m_pMp5601CommandArray[(int)MP5601Commands.SEND_TEXT] = "SND";
 			m_pMp5601CommandArray[(int)MP5601Commands.RECIEVED_FROM_PORT] = "REC";
 			m_pMp5601CommandArray[(int)MP5601Commands.IDENTIFICATION] = "IDN";
 			m_pMp5601CommandArray[(int)MP5601Commands.VERSION] = "VER";
 		}

 		private static void InitializeBarCommands()
 		{
 			// The table is sized by BarCommands.NONE, so None must stay the highest value in that
 			// enum.
 			m_pBarCommandArray = new string[(int)BarCommands.NONE + 1];
 			// Initiailize num of elements
 			m_pBarCommandArray[(int)BarCommands.SET_BALANCE_POT_OFFSET] = "BOF";
 			m_pBarCommandArray[(int)BarCommands.SET_CALIBRATION] = "CAL";
 			m_pBarCommandArray[(int)BarCommands.GET_DEBUG_DATA] = "DBG";
 			m_pBarCommandArray[(int)BarCommands.READ_WRITE_FLASH_DATA_BAR_PROPERTIES] = "FBI";
 			m_pBarCommandArray[(int)BarCommands.GET_ERROR_BYTE_VALUES] = "GER";
 			m_pBarCommandArray[(int)BarCommands.GET_FREQUENCY_AND_BALANCE] = "GFD";
 			m_pBarCommandArray[(int)BarCommands.GET_FLASH_DATA_STRUCT] = "GFL";
 			m_pBarCommandArray[(int)BarCommands.GET_FIMWARE_VERSION] = "GFW";
 			m_pBarCommandArray[(int)BarCommands.GET_PULSER_DUTY_CYCLE] = "GPD";
 			m_pBarCommandArray[(int)BarCommands.GET_REMOTE_PWM] = "GPW";
 
 			m_pBarCommandArray[(int)BarCommands.GET_REMOTE_PWM_CALIBRATED] = "APW";
 			m_pBarCommandArray[(int)BarCommands.SET_REMOTE_PWM_UNCALIBRATED] = "PWM";
 			m_pBarCommandArray[(int)BarCommands.SET_REMOTE_PWM_CALIBRATED] = "AWM";
 
 			m_pBarCommandArray[(int)BarCommands.SET_ENTER_EXIT_REMOTE] = "RMT";
 			m_pBarCommandArray[(int)BarCommands.SOFTWARE_RESET] = "RST";
 			m_pBarCommandArray[(int)BarCommands.SET_ENTER_EXIT_STANDBY] = "SBY";
 			m_pBarCommandArray[(int)BarCommands.GET_STATUS_STANDBY] = "GBY";
 			m_pBarCommandArray[(int)BarCommands.SET_FREQUENCY_AND_BALANCE] = "SFD";
 			m_pBarCommandArray[(int)BarCommands.SET_VALUES_IN_FLASH_DATA] = "SFL";
 			m_pBarCommandArray[(int)BarCommands.SET_PULSER_DUTY_CYCLE] = "SPD";
 			m_pBarCommandArray[(int)BarCommands.GET_REMOTE_PULSE_COUNT] = "GPC";
 			m_pBarCommandArray[(int)BarCommands.GET_REMOTE_PULSE_WIDTH] = "RPW";
 			m_pBarCommandArray[(int)BarCommands.SET_REMOTE_PULSE_COUNT] = "SPC";
 			m_pBarCommandArray[(int)BarCommands.SET_REMOTE_PULSE_WIDTH] = "SPW";
			m_pBarCommandArray[(int)BarCommands.GET_STATUS] = "STA";
			m_pBarCommandArray[(int)BarCommands.SET_ALARM_TEST] = "ATS";
            m_pBarCommandArray[(int)BarCommands.SET_FEEDBACK_ENABLE] = "SFK";
			m_pBarCommandArray[(int)BarCommands.GET_FEEDBACK_ENABLE] = "GFK";
			m_pBarCommandArray[(int)BarCommands.GET_FEEDBACK_SETPOINT] = "GSP";
			m_pBarCommandArray[(int)BarCommands.SET_FEEDBACK_SETPOINT] = "SSP";
            m_pBarCommandArray[(int)BarCommands.GET_SENSOR_INPUT_FILTER] = "GIF";
            m_pBarCommandArray[(int)BarCommands.SET_SENSOR_INPUT_FILTER] = "SIF";
            m_pBarCommandArray[(int)BarCommands.GET_SENSOR_INPUT_GAIN] = "GIG";
            m_pBarCommandArray[(int)BarCommands.SET_SENSOR_INPUT_GAIN] = "SIG";
            m_pBarCommandArray[(int)BarCommands.GET_SENSOR_INPUT] = "GIS";
            m_pBarCommandArray[(int)BarCommands.GET_BAR_MODEL] = "GCF";

 			m_pBarCommandArray[(int)BarCommands.NONE] = "";
 		}

 		/// <summary>
 		/// Maps each BarStatusFieldNames value to its "NAME=" prefix. The array is sized by the
 		/// value count and indexed by value, so the enum values must run from 0 without gaps.
 		/// </summary>
 		private static void InitializeBarStatusFieldsNames()
 		{
 			m_pBarStatusFieldsNamesArray = new string[Enum.GetValues(typeof(BarStatusFieldNames)).Length];
 			m_pBarStatusFieldsNamesArray[(int)BarStatusFieldNames.FREQUENCY] = "F=";
 			m_pBarStatusFieldsNamesArray[(int)BarStatusFieldNames.BALANCE] = "D=";
 			m_pBarStatusFieldsNamesArray[(int)BarStatusFieldNames.FEEDBACK] = "FB=";
 			m_pBarStatusFieldsNamesArray[(int)BarStatusFieldNames.OSCILLATOR] = "OF=";
 			m_pBarStatusFieldsNamesArray[(int)BarStatusFieldNames.PWM_VOLTAGE_SET] = "PWM=";
 			m_pBarStatusFieldsNamesArray[(int)BarStatusFieldNames.VOLTAGE_SUPPLY] = "V=";
 			m_pBarStatusFieldsNamesArray[(int)BarStatusFieldNames.CURRENT_SUPPLY] = "I=";
 			m_pBarStatusFieldsNamesArray[(int)BarStatusFieldNames.I_V_LIMIT] = "L=";
			m_pBarStatusFieldsNamesArray[(int)BarStatusFieldNames.ALARM_STATE] = "A=";
			m_pBarStatusFieldsNamesArray[(int)BarStatusFieldNames.ALARM_CODE] = "T=";
			m_pBarStatusFieldsNamesArray[(int)BarStatusFieldNames.POSITIVE_PUSHER] = "P=";
            m_pBarStatusFieldsNamesArray[(int)BarStatusFieldNames.NEGATIVE_PUSHER] = "N=";
 		}
 
 		/// <summary>
 		/// Initialize SystemConfig Object to defaults
 		/// </summary>
 		private static void InitializeSystemConfiguration()
 		{
 			try
 			{	// Set Version
 				// Version, build and debug file name are stored with true as the third argument;
 				// every other item uses false.
 				m_pSystemConfig.SetNewItem(SysConfig.ProgramVersion, c_sVersion, true);
 				m_pSystemConfig.SetNewItem(SysConfig.ProgramBuild, m_sVersionBuild, true);
 				m_pSystemConfig.SetNewItem(SysConfig.DebugFileName, m_sMPApplicationDebugFile, true);
 				m_pSystemConfig.SetNewItem(SysConfig.DebugMessageLevel, m_eMessageLevel, false);
 				
 				m_pSystemConfig.SetNewItem(SysConfig.ConnectionType, m_eConnectionType, false);
 				m_pSystemConfig.SetNewItem(SysConfig.CommunicationInterface, m_eCommunicationInterface, false);
 				m_pSystemConfig.SetNewItem(SysConfig.ShowConnectionsAtStartUp, m_bShowConnectionsAtStartUp, false);
 				m_pSystemConfig.SetNewItem(SysConfig.SaveAeroBarConfigAppendDate, m_bSaveAeroBarConfigAppendDate, false);
 				m_pSystemConfig.SetNewItem(SysConfig.SaveAeroBarConfigAppendTime, m_bSaveAeroBarConfigAppendTime, false);
 				// New saved-configuration files start in the Documents folder. SaveConfigFileName
 				// and SaveCalibarationConfigFileName start empty.
 				m_pSystemConfig.SetNewItem(SysConfig.SaveConfigFilePath, c_sMPControlAppDataPath, false);
 				m_pSystemConfig.SetNewItem(SysConfig.SaveConfigFileName, "", false);
				m_pSystemConfig.SetNewItem(SysConfig.SaveCalibarationConfigFileName, "", false);
 				m_pSystemConfig.SetNewItem(SysConfig.AeroBarAutoRefreshInterval, m_iAeroBarAutoRefreshInterval, false);
 				m_pSystemConfig.SetNewItem(SysConfig.AeroBarAutoRefreshEnable, m_bAeroBarAutoRefreshEnable, false);
 				m_pSystemConfig.SetNewItem(SysConfig.PwrDistributionBxAutoRefresh, m_bPwrDistributionBxAutoRefresh, false);
 				m_pSystemConfig.SetNewItem(SysConfig.PwrDistributionBxAutoRefreshInterval, m_iPwrDistributionBxAutoRefreshInterval, false);

 				// Default COM port, XPort IP address and TCP port number are stored as strings.
 				m_pSystemConfig.SetNewItem(SysConfig.ComPortName, c_sDefaultComPortName, false);
 				m_pSystemConfig.SetNewItem(SysConfig.IPAddress, c_sDefaultIPAddress, false);
 				m_pSystemConfig.SetNewItem(SysConfig.IPAddressPortNumber, c_sDefaultIPAddressPortNumber, false);
 				m_pSystemConfig.SetNewItem(SysConfig.XPortPackingEnabled, m_iXPortPackingEnabled, false);
 				m_pSystemConfig.SetNewItem(SysConfig.XPortIdleTimeFoceTransmit, m_iXPortIdleTimeFoceTransmit, false);
 				m_pSystemConfig.SetNewItem(SysConfig.XPortTrailingChars, m_iXPortTrailingChars, false);
 				m_pSystemConfig.SetNewItem(SysConfig.XPortSendChar2ByteSequence, m_iXPortSendChar2ByteSequence, false);
 				m_pSystemConfig.SetNewItem(SysConfig.XPortSendImmeditteAfterSendChar, m_iXPortSendImmeditteAfterSendChar, false);
 				// Stores 0, because m_iXPortBaudRate is never assigned before this point.
 				m_pSystemConfig.SetNewItem(SysConfig.XPortBaudRate, m_iXPortBaudRate, false);
 				m_pSystemConfig.SetNewItem(SysConfig.XPortFlowControl, m_iXPortFlowControl, false);
 				m_pSystemConfig.SetNewItem(SysConfig.XPortEndOfLineChar1, m_iXPortEndOfLineChar1, false);
 				m_pSystemConfig.SetNewItem(SysConfig.XPortEndOfLineChar2, m_iXPortEndOfLineChar2, false);
 				m_pSystemConfig.SetNewItem(SysConfig.XPortDataBits, m_iXPortDataBits, false);
 				m_pSystemConfig.SetNewItem(SysConfig.XPortParity, m_iXPortParity, false);
 				m_pSystemConfig.SetNewItem(SysConfig.XportStopBits, m_iXPortStopBits, false);
 
 				// Save Parameters to File
 				m_pSystemConfig.SaveData();
 
 			}
 			catch (Exception  pException)
 			{
 				// Any failure is logged at High. The partly filled options may then not be saved.
 				Program.WriteMessage(pException, WriteMsgLevel.High);
 			}
 		}

 		/// <summary>
 		/// Returns the last-write date of the file as year plus two-digit month and day, for
 		/// example the fifth day of March gives "&lt;year&gt;0305".
 		/// </summary>
 		private static String GetAppLastModifiedTime(String sExePath)
 		{
 			FileInfo exeFileInfo = new FileInfo(sExePath); 
 			DateTime lastModifiedTime = exeFileInfo.LastWriteTime; 
 
 			return lastModifiedTime.Year.ToString() + lastModifiedTime.Month.ToString("d2") + lastModifiedTime.Day.ToString("d2");
 		}

 		/// <summary>
 		/// For example, ThisClassMsg("ConfigConsole") returns "(ProgramMain.ConfigConsole); ".
 		/// </summary>
 		private static String ThisClassMsg(String sFunctionCall)
 		{	// returns "ClassName.FunctionName<; >"
 			return "(" + c_sThisCLass + "." + sFunctionCall + "); ";
		}

 		/// <summary>
 		/// When bUseFileOutput is true, Console output goes to an auto-flushing writer on
 		/// DebugFile. The announcement line is written before the switch, so it still goes to
 		/// standard output. On any failure the console is pointed back at standard output and the
 		/// error is printed there.
 		/// </summary>
 		static void ConfigConsole(Boolean bUseFileOutput)
 		{
 			try
 			{	// default console output
 				m_pDefaultFileStream = new StreamWriter(Console.OpenStandardOutput());

 				// to change output to file for debugging purpouses
 				if (bUseFileOutput == true)
 				{
 					// if enabled to log to file set up file as System.Console
 					Console.WriteLine(Program.ThisClassMsg("ConfigConsole") + "All Message  will be written to " + Program.DebugFile);
 					// open for append
 					if(File.Exists(m_sMPApplicationDebugFile))
					{	// maintain log
		 				// An existing month log is opened for append, so earlier entries from the
		 				// same month are kept.
		 				m_pNewFileStream = new StreamWriter(Program.DebugFile, true);
					}
					else
					{	// create new file
						m_pNewFileStream= new StreamWriter(Program.DebugFile, false);
					}
 					//turn autoFlush on (true)
 					m_pNewFileStream.AutoFlush = true;
 					// From here on, every Console.WriteLine goes to the file. AutoFlush makes each
 					// line reach the disk right away.
 					Console.SetOut(m_pNewFileStream);
 					Console.WriteLine(Program.ThisClassMsg("ConfigConsole") + "New Debug Log Started -- " + DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString());
 				}
 			}
 			catch(Exception pException)
 			{
 				// Falls back to a fresh standard-output writer so logging keeps working without
 				// the file.
 				Console.Out.Flush();
 				m_pDefaultFileStream = new StreamWriter(Console.OpenStandardOutput());
 				Console.SetOut(m_pDefaultFileStream);
 				Console.WriteLine(Program.ThisClassMsg("ConfigConsole") + "Error: Configuring Console, " + pException.Message);
 			}
 		}
 
 		// To write data to console or file ( default is console)
 		// This data normally is used during debug mode only
 		// Valid message items added to all debug log mesage
 		// To expedite debugging
 		internal static void WriteMessage(String sMessage, WriteMsgLevel eLevel)
 		{
 			// Filters and time-stamps log text. SystemConfig must already exist, because any
 			// exception, including a null SystemConfig or a missing or non-enum DebugMessageLevel
 			// item, is swallowed and the message is dropped.
 			WriteMsgLevel eDebug = WriteMsgLevel.All;
 			
 			try
 			{	// Get Current level Threshold
 				eDebug = (WriteMsgLevel) Program.SystemConfig.GetItem(SysConfig.DebugMessageLevel);
 				// Prefixes the message with a timestamp in braces from Utilities.GetTimeStamp.
 				sMessage = "{" + Utilities.GetTimeStamp(false, true) + "} " + sMessage;
 				// A message is printed only when its level's numeric value is at or below the
 				// configured threshold.
 				if (eLevel <= eDebug)
 				{
 					Console.WriteLine(sMessage);
 				}
 			}
 			catch (Exception)
 			{
 			}
 		}
 
 		/// <summary>
 		/// A non-null exception is always logged at High, whatever eLevel is. eLevel is used only
 		/// for the "unknown" text when the exception is null. The logged text combines source,
 		/// target site, message and the full ToString output.
 		/// </summary>
 		internal static void WriteMessage(System.Exception pException, WriteMsgLevel eLevel)
 		{
 			try
 			{
 				if (pException != null)
 				{
 					Program.WriteMessage(pException.Source + "; " + pException.TargetSite + ", " + pException.Message + "{" + pException.ToString() + "}", WriteMsgLevel.High);
 				}
 				else
 				{
 					Program.WriteMessage("Exception error Unknown", eLevel);
 				}
 			}
 			catch (Exception  )
 			{
 			}
 
 		}

		//////////////////////Application Functions ////////////////////////////
		#region AeroBar Parameters
		
		internal static void ClearAerobarSavedParameterList()
		{
			// Creates the save list if it is null, or empties it, so a new save starts without
			// earlier entries.
			if (m_psMPAerbarSaveParameterDataList == null)
			{
				m_psMPAerbarSaveParameterDataList = new ArrayList();
			}
			else
			{
				m_psMPAerbarSaveParameterDataList.Clear();
			}
		}

		/// <summary>
		/// Appends one line per call without checking duplicates, so setting the same port and
		/// parameter twice writes two lines.
		/// </summary>
		internal static void SetAerobarParameterValue( MP5601Port ePort, MPAreoBarParameters eParameter, String sValue)
		{
			if (m_psMPAerbarSaveParameterDataList == null)
			{
				m_psMPAerbarSaveParameterDataList = new ArrayList();
			}

			// Uses the enum names, so port P and parameter Balance with value "12.5" become
			// "P,Balance,12.5".
			m_psMPAerbarSaveParameterDataList.Add(ePort.ToString() + Program.Delimiter + eParameter.ToString() + Program.Delimiter + sValue);
		}

		/// <summary>
		/// Scans the loaded lines in file order and returns the third field of the first line whose
		/// first two fields match the enum names. It returns "" when the list is empty or nothing
		/// matches. It relies on Main having created the load list.
		/// </summary>
		internal static String GetAerobarParameterValue(MP5601Port ePort, MPAreoBarParameters eParameter)
		{
			int iNumberElements = 0;
			int iCounter = 0;
			String sData = "";
			String[] sbParameterData = null;

			if (m_psMPAerbarLoadParameterDataList.Count > 0)
			{
				sbParameterData = (String[]) m_psMPAerbarLoadParameterDataList.ToArray(typeof(String));
				iNumberElements = m_psMPAerbarLoadParameterDataList.Count;
				while (iCounter < iNumberElements)
				{
					sbParameterData = ((String)m_psMPAerbarLoadParameterDataList[iCounter]).Split(Program.Delimiters);
					// Lines with fewer than three comma-separated fields are skipped rather than
					// causing an index error.
					if ((sbParameterData.Length >= 3) && sbParameterData[0].Equals(ePort.ToString()) && sbParameterData[1].Equals(eParameter.ToString()))
					{
						sData = sbParameterData[2];
						break;
					}
					iCounter++;
				}
			}
			return sData;
		}

		/// <summary>
		/// Lets the user pick a file, starting the dialog in the saved configuration folder, then
		/// passes whatever name the dialog leaves in sFileName to the overload.
		/// </summary>
		internal static bool LoadAerobarParametersFromFile()
		{
			String sFileName = "";
			FileIO pFileIO = new FileIO();
			pFileIO.FileDialog("Open AeroBar Configuration", (String) SystemConfig.GetItem(SysConfig.SaveConfigFilePath) + "\\dummyFile", FILE_FILTER.TXT, ref sFileName, false);

			return LoadAerobarParametersFromFile(sFileName);
		}

		/// <summary>
		/// Returns true only when the file exists and opens. A file that does not exist leaves both
		/// the load list and the saved folder unchanged.
		/// </summary>
		internal static bool LoadAerobarParametersFromFile(String sFilename)
		{
			bool bSuccess = false;
			FileIO pFileStream = null;
			String sData = "";
			String sFullFileName = sFilename;
			try
			{
				pFileStream = new FileIO();
				if (pFileStream.IsExists(sFullFileName) == true)
				{
					// The saved folder is updated to the chosen file's folder before reading, so
					// the next dialog opens there.
					SystemConfig.UpdateItem(SysConfig.SaveConfigFilePath, pFileStream.GetPath(sFullFileName) + "\\");
					// The list is emptied before opening, so a file that exists but fails to open
					// leaves it empty.
					m_psMPAerbarLoadParameterDataList.Clear();

					if (pFileStream.OpenRead(sFullFileName) == true)
					{
						// Each line is stored as read; it is split only later, by
						// GetAerobarParameterValue.
						while (pFileStream.ReadLine(ref sData) == true)
						{
							m_psMPAerbarLoadParameterDataList.Add(sData);
						}
						pFileStream.CloseRead();
						Program.WriteMessage("(Main.LoadAerobarParametersFromFile) AeroBar Configuration Loaded ", WriteMsgLevel.Low);
						bSuccess = true;
					}
					else
					{
						Program.WriteMessage(ThisClassMsg("LoadAerobarParametersFromFile") + "Unable to Open " + sFullFileName, WriteMsgLevel.Medium);
					}
				}
			}
			catch (Exception  pException )
			{
				Program.WriteMessage(pException, WriteMsgLevel.High);
				bSuccess = false;
			}
			return bSuccess;
		}

		/// <summary>
		/// An empty sFileName asks for a name through a dialog. The file is then created and the
		/// save list is written one line per entry. Returns false when no name is obtained or the
		/// file cannot be opened.
		/// </summary>
		internal static bool SaveAerobarParameterToFile(String sFileName)
		{
			bool bSuccess = false;
			FileIO pFileStream = null;
			int iNumberOfElements = 0;
			int iCounter = 0;

			// Runs outside the try, so an invalid or unwritable SaveConfigFilePath throws to the
			// caller instead of returning false.
			if (Directory.Exists((String)Program.SystemConfig.GetItem(SysConfig.SaveConfigFilePath)) == false)
			{
				Directory.CreateDirectory((String)Program.SystemConfig.GetItem(SysConfig.SaveConfigFilePath));
			}

			try
			{
				pFileStream = new FileIO();
				// After a confirmed dialog, the file is created and closed once; the next block
				// opens it again for writing.
				if ((sFileName.Equals("") == true) && (pFileStream.FileDialog("Save Aerobar Configuration", (String)Program.SystemConfig.GetItem(SysConfig.SaveConfigFilePath), FILE_FILTER.TXT, ref sFileName, true)) == true)
				{
					pFileStream.OpenNew("Save Aerobar Configuration", ref sFileName, FILE_FILTER.TXT);
					pFileStream.CloseWrite();
				}

				// If the name is still empty, nothing is written and the method returns false.
				if ((sFileName.Equals("") == false) && (pFileStream.OpenNew("Save MPAeroBar Configuration", ref sFileName, FILE_FILTER.TXT) == true))
				{
					// Records the file name and its folder, so later dialogs and saves start
					// there.
					SystemConfig.UpdateItem(SysConfig.SaveConfigFileName, sFileName);
					SystemConfig.UpdateItem(SysConfig.SaveConfigFilePath, pFileStream.GetPath(sFileName) + "\\");

					iNumberOfElements = m_psMPAerbarSaveParameterDataList.Count;
					while (iCounter < iNumberOfElements)
					{
						pFileStream.WriteLine((String)m_psMPAerbarSaveParameterDataList[iCounter]);
						iCounter++;
					}
					pFileStream.CloseWrite();
					bSuccess = true;
					Program.WriteMessage("Main.SaveAerobarParameterToFile); MPAeroBar Configuration Saved ", WriteMsgLevel.Low);
				}
			}
			catch (Exception pException)
			{
				Program.WriteMessage(pException, WriteMsgLevel.High);
				bSuccess = false;
			}

			return bSuccess;
		}

		#endregion


		/// <summary>
		/// Maps an MP5601 command to its text. An index outside the table is caught, logged at
		/// High, and turned into "".
		/// </summary>
		internal static String GetMP5601Command(MP5601Commands eCommand)
		{
			String sCommand = "";
			try
			{
				sCommand = m_pMp5601CommandArray[(int)eCommand];
			}
			catch (Exception  pException)
			{
				Program.WriteMessage(pException, WriteMsgLevel.High);
				sCommand = "";
			}
			return sCommand;
		}

		internal static String GetMPAeroBarCommand(BarCommands eCommand)
		{
			String sCommand = "";
			try
			{
				// BarCommands.NONE is the last slot and maps to an empty string, so callers get ""
				// both for None and for a lookup that fails.
				sCommand = m_pBarCommandArray[(int)eCommand];
			}
			catch (Exception  pException)
			{
				Program.WriteMessage(pException, WriteMsgLevel.High);
				sCommand = "";
			}
			return sCommand;
		}


		/// <summary>
		/// Returns true only when the dialog is confirmed with the exact password. Cancelling
		/// returns false without a message. A wrong entry shows a message and returns false.
		/// </summary>
		internal static bool PasswordRequired()
		{
			bool bAccepted = false;
			try
			{
				DataEntryDialogFrm pPasswordForm = new DataEntryDialogFrm("Enter Password", true);
				if (pPasswordForm.ShowDialog() == DialogResult.OK)
				{
					if (Program.c_sPassword.Equals((System.Object)pPasswordForm.DataEntered) == true)
					{
						bAccepted = true;
					}
					else
					{
						MessageBox.Show("A valid password is required to continue", "Password Not Valid", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
			}
			catch (Exception  pException)
			{
				Program.WriteMessage(pException, WriteMsgLevel.High);
				bAccepted = false;
			}

			return (bAccepted);
		}

		/// <summary>
		/// Busy-waits instead of sleeping, so the calling thread, and the UI if called from it, is
		/// tied up for the whole delay. The int subtraction of TickCount values stays correct
		/// across the counter's wrap. A delay of zero or less returns after the first check.
		/// </summary>
		internal static void MiliSecDelay(int iMiliSecDelay)
		{
			int ticks = Environment.TickCount;
			Boolean bDelayInMiliSecExpired = false;
			do
			{
				if (Environment.TickCount - ticks >= iMiliSecDelay)
				{
					bDelayInMiliSecExpired = true;
				}
			}
			while (bDelayInMiliSecExpired == false);
		}

		/// <summary>
		/// MP563x gets 39.9; every other model, including ones not listed, gets 49.0.
		/// </summary>
		internal static Double MaximumBalanceSetting(BarModels eType)
		{
			Double iMaximumBalanceValue = 0;
			if (eType == BarModels.MP563x )
			{
				iMaximumBalanceValue = c_iMaximumBalanceSetting;
			}
			else
			{
				iMaximumBalanceValue = c_iMaximumFBCapableBalanceSetting;	 
			}
			return iMaximumBalanceValue;
		}


		/// <summary>
		/// Mirror of MaximumBalanceSetting: MP563x gets -39.9, every other model gets -49.0.
		/// </summary>
		internal static Double MinimumBalanceSetting(BarModels eType)
		{
			Double iMinimumBalanceValue = 0;
			if (eType == BarModels.MP563x)
			{
				iMinimumBalanceValue = c_iMinimumBalanceSetting;
			}
			else
			{
				iMinimumBalanceValue = c_iMinimumFBCapableBalanceSetting; 
			}
			return iMinimumBalanceValue;
		}

		internal static DialogResult ShowPreferences()
		{
			// Shows the options object's own dialog and returns its result.
			return Program.SystemConfig.ShowDialog();
		}

		/// <summary>
		/// Shows text like "MPControl Version: 14.0 Build &lt;yyyyMMdd&gt;" followed by sMessage on
		/// a new line. Returns DialogResult.None when showing the box fails.
		/// </summary>
		internal static DialogResult ShowAbout(String sMessage)
		{
			DialogResult eResult = DialogResult.None;
			String sVersion = "";
			try
			{	
				sVersion = (Program.c_sVersion + " Build " + Program.m_sVersionBuild);
    			AboutBox pAbout = new AboutBox(Program.c_sWindowBaseTitle + " Version: " + sVersion + Environment.NewLine + sMessage);
				eResult = pAbout.ShowDialog();
			}
			catch (Exception  pException)
			{
				Program.WriteMessage(pException, WriteMsgLevel.High);
			}

			return eResult;
		}

		/// <summary>
		/// Opens HelpFiles\MPControlHelp.html under the startup folder with the shell's default
		/// handler. The returned string reports what happened and includes the exception text on
		/// failure.
		/// </summary>
		internal static String ShowHelp()
		{
			String sResult = "Opening Help";
			try
			{
				String sFilename = Application.StartupPath + "\\HelpFiles\\MPControlHelp.html";
    
				if (File.Exists(sFilename) == true)
				{
					System.Diagnostics.Process.Start(sFilename);
				}
				else
				{
					sResult = "Can't find Help file";
     				MessageBox.Show(sResult, "Help", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			catch (Exception  pException)
			{
				Program.WriteMessage(pException, WriteMsgLevel.High);
				sResult = "Error ShowHelp: " + pException.ToString();

			}
			return sResult;
		}

		/// <summary>
		/// Opens the current debug log in Notepad, or shows a notice when the file does not exist
		/// yet.
		/// </summary>
		internal static String ShowDebugFileData()
		{
			String sResult = "Opening Debug File";
			try
			{
				if (File.Exists(Program.DebugFile) == true)
				{
					System.Diagnostics.Process.Start("notepad.exe ", Program.DebugFile);
				}
				else
				{
					sResult = "No Debug Data Available";
					MessageBox.Show(sResult, "Debug File", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch (Exception  pException)
			{
				Program.WriteMessage(pException, WriteMsgLevel.High);
				sResult = "Error ShowDebugFileData: " + pException.ToString();
			}
			return sResult;
		}

		/// <summary>
		/// Tests each port name from SerialPort.GetPortNames by opening it, and keeps those that
		/// open. Returns null, never an empty array, when no port is free or an error occurs.
		/// Example: ports COM1 and COM3 both free gives "COM1,COM3", split into two entries.
		/// </summary>
		internal static String[] FindAvailableComPort()
		{
			String sComPorts = "";
			String sBusyMessage = "";
			String[] sAvailableComPorts = null;
			String[] sComPortList = null;
			int iNumPorts = 0;
			int iCount = 0;
			try
			{
				sComPortList = SerialPort.GetPortNames();
				if (sComPortList.Length != 0)
				{
					iNumPorts = sComPortList.Length;
					iCount = 0;
					while (iCount < iNumPorts)
					{
						if (TestIfPortIsBusy(sComPortList[iCount], ref sBusyMessage) == false)
						{
							if (sComPorts.Equals(""))
							{
								sComPorts = sComPortList[iCount];
							}
							else
							{
								sComPorts = sComPorts + "," + sComPortList[iCount];
							}
						}
						iCount++;
					}
					if (sComPorts.Equals("") == false)
					{
						sAvailableComPorts = sComPorts.Split(",".ToCharArray());
					}
				}
			}
			catch (Exception  pException)
			{
				Program.WriteMessage(pException, WriteMsgLevel.High);
				sAvailableComPorts = null;
			}
			return sAvailableComPorts;
		}

		internal static bool OpenXportSetupDialog()
		{
			return false;
		}

		/// <summary>
		/// Returns the selection from the XPort search dialog when it is confirmed with OK, or null
		/// otherwise.
		/// </summary>
		internal static String[] FindXportDevices()
		{
			String[] sXportFound;
			XportFindFrm pXportFindForm = new XportFindFrm();

			if (pXportFindForm.ShowDialog() == DialogResult.OK)
			{
				sXportFound = pXportFindForm.SelectedDevice;// IP Address and Port number
			}
			else
			{
				sXportFound = null;
			}
			return sXportFound;
		}

		/// <summary>
		/// Appends one line to sFileName, creating the file first when it is missing. With
		/// bAppendDateTime the line is "timestamp,data". The timestamp is taken before the file
		/// work, and failures are logged, not thrown.
		/// </summary>
		internal static void LogToFile(String sFileName, String sData, bool bAppendDateTime)
		{
			FileIO pFileIO = new FileIO();
			String sTimeStamp = "";
			sTimeStamp = Utilities.GetTimeStamp(true, true, false);
			try
			{	// If file does not exist create it
				if (File.Exists(sFileName) == false)
				{
					pFileIO.OpenNew("Open Log", ref sFileName, FILE_FILTER.LOG);
					pFileIO.CloseWrite();
				}
				// At this point file exists
				if ((File.Exists(sFileName) == true) && (pFileIO.OpenAppend(sFileName, FILE_FILTER.LOG) == true))
				{
					if (bAppendDateTime == true)
					{
						pFileIO.WriteLine(sTimeStamp + "," + sData);
					}
					else
					{
						pFileIO.WriteLine(sData);
					}
					pFileIO.CloseWrite();
				}
			}
			catch (Exception  pException)
			{
				Program.WriteMessage(pException, WriteMsgLevel.High);
				Console.Out.Flush();
			}

		}

		/// <summary>
		/// Sends two 9-byte frames over TCP to port 30704 at the configured IP address, waiting 300
		/// ms and reading up to 5 reply bytes after each. The reply bytes are not examined. Returns
		/// true only when the whole exchange completes without an exception.
		/// </summary>
		internal static bool SetXportGPIO(bool bCP0)
		{
			int iPort = 0;
			bool bSucess = false;
			byte[] XportCommand = new byte[9];
			byte[] ReceiveData = new byte[5];

			Socket SendingSocket = null;
			iPort = 30704;																/* 0x7790 */

			XportCommand[0] = 0x19;					   /* Base = 25 (0x19) */
			XportCommand[1] = 0x01;					   /* Length LSB    = 1          */
			XportCommand[5] = 0x01; 					/* Select Port    = REDIO1  F/W: 2.1.0.2*/

			try
			{
				SendingSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				// IPAddress.Parse throws on malformed address text; the general catch handles it
				// and the method returns false.
				IPEndPoint pIPServer = new IPEndPoint(IPAddress.Parse((String)SystemConfig.GetItem(SysConfig.IPAddress)), iPort);
				SendingSocket.Connect(pIPServer);
				SendingSocket.Send(XportCommand);
				Thread.Sleep(300);
				// Receive blocks until data arrives or the connection ends.
				SendingSocket.Receive(ReceiveData);

				// The second frame reuses the buffer. Only bytes 0, 1 and 5 are set, and byte 5
				// carries bCP0 as 1 or 0.
				XportCommand[0] = 0x1B;
				XportCommand[1] = 0x01;
				if (bCP0 == true)
				{
					XportCommand[5] = 0x01;
				}
				else
				{
					XportCommand[5] = 0x00;
				}

				SendingSocket.Send(XportCommand);
				Thread.Sleep(300);
				SendingSocket.Receive(ReceiveData);

				SendingSocket.Close();

				Thread.Sleep(20);
				GC.Collect();
				bSucess = true;
			}
			catch (TimeoutException pTimeoutException)
			{
				Program.WriteMessage(pTimeoutException.ToString(), WriteMsgLevel.High);
				Console.Out.Flush();
			}
			catch (IOException pIOException)
			{
				Program.WriteMessage(pIOException.ToString(), WriteMsgLevel.High);
				Console.Out.Flush();
			}
			catch (Exception pException)
			{
				Program.WriteMessage(pException, WriteMsgLevel.High);
				Console.Out.Flush();
			}
			finally
			{
				// A failed exchange closes its socket too.
				if (SendingSocket != null)
				{
					SendingSocket.Close();
				}
			}
			return bSucess;

		}

		internal static bool ConfigureXportSerialInterface()
		{
			return false;
		}

		/// <summary>
		/// The outcome comes from trying to open the port. Success means available, and the port is
		/// closed again at once. An IOException is reported as the port not existing. Any other
		/// exception, such as access denied, is reported as busy. Both failures return true.
		/// </summary>
		internal static bool TestIfPortIsBusy(String sPortName, ref String sBusyMessage)
		{
			bool bBusy = false;
			try
			{
				SerialPort sTestPort = new SerialPort(sPortName);
				if (sTestPort.IsOpen == true)
				{
					sBusyMessage = "is Busy";
					bBusy = true;
				}
				else
				{
					sTestPort.Open();
					sBusyMessage = "is Available";
					sTestPort.Close();
					bBusy = false;
				}
			}
			catch (System.IO.IOException Exception)
			{
				sBusyMessage = "Does not Exist (" + Exception.Message + ")"; //Error: main.cs=<1921>: ; The port 'COM1' does not exist.
				bBusy = true;
			}
			catch (Exception Exception)
			{
				sBusyMessage = "Is Busy (" + Exception.Message + ")"; //Error: main.cs=<1921>: ; Access to the port 'COM1' is denied.
				bBusy = true;
			}
			return bBusy;
		}

		/// <summary>
		/// Returns false when the value is above the maximum or below the minimum, after showing a
		/// message, and when the text cannot be parsed. It returns true when the value is inside the
		/// range.
		/// </summary>
		internal static bool TestIfBalanceOutOfRange(String sBalance, BarModels eType)
		{
			bool bInRange = true;
			double iBalanceValue = 0;
			double iMaximumValue = 0;
			double iMininumValue = 0;

			try
			{
				iMaximumValue = MaximumBalanceSetting(eType);
				iMininumValue = MinimumBalanceSetting(eType);

				iBalanceValue = Convert.ToDouble(sBalance);
				// Example: "45" for MP563x exceeds 39.9, so the maximum message appears and false
				// is returned; for any other model 45 is within 49.0 and true is returned.
				if (iBalanceValue > iMaximumValue)
				{
					MessageBox.Show("Balance Maximum Setting is: " + iMaximumValue.ToString() + "%", "Balance Out Of Range", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					bInRange = false;
				}
				else if (iBalanceValue < iMininumValue)
				{
					MessageBox.Show("Balance Minimum Setting is: " + iMininumValue.ToString() + "%", "Balance Out Of Range", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					bInRange = false;
				}

			}
			catch (Exception  pException)
			{
				// Parse failures are written straight to Console, bypassing WriteMessage's level
				// filter and timestamp.
				Console.WriteLine("Error Balance Out Of Range: " + pException.ToString());
				bInRange = false;
			}
			return bInRange;
		}

 	}
}
