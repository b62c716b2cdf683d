using System;
using System.Collections;
using System.Globalization;
using System.Threading;
using System.Timers;
using UtilityLib;
using CommunicationDll;

namespace MPControlInterface
{
	/// <summary>
	/// Worker for one ionizer bar, on the line (Port PORTNONE) or behind the MP5601 box (PORT1 to
	/// PORT8). SendMpAeroBarMessage queues commands, SendNextCommand (run on its own thread) sends
	/// them one at a time through the shared CommDll, and each reply, tagged with this bar's own
	/// UserData, is decoded and raised as an AeroBarNewDataMessage event.
	/// </summary>
	internal class MPAeroBar
	{
		private static readonly string c_sThisCLass = "MPAeroBar";

		/// <summary>
		/// The text form of STX that TranceiverBuffer.GetRxMessageAsAsciiString gives.
		/// </summary>
		public static readonly string c_sMPBarStartOfMessage = Program.MPAeroBarStartOfMessageString;

		private static readonly string c_sMPBarMessage = "MPAeroBar_Message_";
		private static readonly string c_sMP5601EndOFMessage = "\n";
		private static readonly string c_sMPBarCarriageReturn = "\r";

		private static readonly int c_iStatusUpdateIntervalDefault = 5; // seconds
		private static readonly int c_iComTimOutInterval = 1000;
		/// <summary>
		/// A command whose reply callback never comes (for example dropped by
		/// CommDll.PurgePendingMessages) releases the queue after this many milliseconds. It is
		/// longer than the box and eight bars each waiting out one timeout before it.
		/// </summary>
		private static readonly int c_iReplyWaitLimit = 20000;
		private static readonly int c_iMaxUnCalOutput = 100;
		private static readonly int c_iMinUnCalOutput = 0;

		private static int m_iNumberOfBars = 0;

		public delegate void AeroBarNewDataMessageEventHandler(object sender, MPAeroBarEvents eMPAeroBarEvent, string sMPAeroBarEventData) ;
		public event AeroBarNewDataMessageEventHandler AeroBarNewDataMessage ;

		private volatile bool m_bEndThread ; // Stop sending thread
		private volatile bool m_bSendNext ;
		private volatile bool m_bEnable ;
		private volatile bool m_bPauseRefresh ;
		private int m_iSendTick ;
		private TranceiverBuffer m_pMessageInFlight ;

		private ArrayList m_pCommandMessageBuffer ;

		private System.Timers.Timer m_pStatusUpdateTimer ;

		private CommDll m_pComPort ; // Port to send and receive the communication messages
		private int m_iReplyCallBackIndex ;
		private string m_sUserData ;

		private MP5601Port m_ePort ;
		private BarModels m_eBarModel ;
		private bool m_bModelReplied ;
		private BarModes m_eMode ;
		private bool m_bStandBy ;
		private bool m_bFeedBack ;
		private AlarmStates m_eAlarmState ;
		private int m_iAlarmCode ;

		public MPAeroBar( ref CommDll pComPort)
		{
			m_pComPort = pComPort ;
			m_bEndThread = false;
			m_bSendNext = true ;
			m_bEnable = true ;
			m_bPauseRefresh = false ;

			m_ePort = MP5601Port.PORTNONE ;
			m_eBarModel = BarModels.UNKNOWN ;
			m_bModelReplied = false ;
			m_eMode = BarModes.UNKNOWN ;
			m_eAlarmState = AlarmStates.UNKNOWN ;
			m_iAlarmCode = 0 ;

			m_pCommandMessageBuffer = new ArrayList();

			// Each bar tags its messages with its own text, because the box and up to eight bars
			// share one CommDll and every reply callback sees every reply.
			m_sUserData = c_sMPBarMessage + Interlocked.Increment( ref m_iNumberOfBars ).ToString() ;

			m_pStatusUpdateTimer = new System.Timers.Timer();
			m_pStatusUpdateTimer.Stop();
			m_pStatusUpdateTimer.Interval = c_iStatusUpdateIntervalDefault * 1000 ;
			m_pStatusUpdateTimer.Elapsed += new ElapsedEventHandler( OnStatusUpdateTimerTick ) ;

			// Only the reply callback is taken: CommDll has ten slots per kind, enough for the
			// box and eight bars.
			m_iReplyCallBackIndex = m_pComPort.AddReplyCalBack( new XcieverCallbackDelegateEventHandler( OnComPortCommDataReceived )) ;
			if (m_iReplyCallBackIndex < 0)
			{
				Program.WriteMessage( ThisClassMsg("MPAeroBar") + "No reply callback slot free", WriteMsgLevel.High );
			}
		}

		public static int MaxUnCalOutput
		{
			get { return c_iMaxUnCalOutput ; }
		}

		public static int MinUnCalOutput
		{
			get { return c_iMinUnCalOutput ; }
		}

		public void SendNextCommand()
		{
			object[] pBarWorkingMessage = null;

			try
			{
				while (m_bEndThread == false)
				{
					if ((m_bSendNext == false) && (Environment.TickCount - m_iSendTick >= c_iReplyWaitLimit))
					{
						m_bSendNext = true ;
						if (m_bEnable)
						{
							SendMPAeroBarNewDataMessageEvent( MPAeroBarEvents.Error, "No Reply From MPAeroBar on " + m_ePort ) ;
						}
					}

					// One command in flight at a time: m_bSendNext is set again by the reply
					// callback of the command sent.
					if (m_bSendNext && m_bEnable)
					{
						pBarWorkingMessage = null ;
						lock (m_pCommandMessageBuffer.SyncRoot)
						{
							if (m_pCommandMessageBuffer.Count != 0)
							{
								pBarWorkingMessage = (object[]) m_pCommandMessageBuffer[0] ;
								m_pCommandMessageBuffer.RemoveAt(0) ;
							}
						}

						if (pBarWorkingMessage != null)
						{
							m_bSendNext = false ;
							m_iSendTick = Environment.TickCount ;
							if (Send( pBarWorkingMessage ) == false)
							{
								SendMPAeroBarNewDataMessageEvent( MPAeroBarEvents.Error, "No Connection to MPAeroBar on " + m_ePort ) ;
								m_bSendNext = true ;
							}
						}
					}

					// Unlike the box's loop this one sleeps, since up to eight bars poll at once.
					Thread.Sleep(10) ;
				}
			}
			catch (Exception exc)
			{
				Program.WriteMessage( exc, WriteMsgLevel.High );
			}
		}

		private static string ThisClassMsg(string sFunctionCall)
		{
			return  "("+ c_sThisCLass + "." + sFunctionCall + "); " ;
		}

		/// <summary>
		/// Frames the command as STX + code + data + ETX. Behind the box the frame goes as the
		/// box's send-to-port text: the port number (int)Port, the frame and a line feed.
		/// Returns false when CommDll did not take the message.
		/// </summary>
		private bool Send( object[] pTxCommand )
		{
			string sMessage = "";
			TranceiverBuffer pBarTransceiverElement = null ;
			bool bSent = false ;

			try
			{
				sMessage = ((char)Program.MPAeroBarStartOfMessage).ToString() + (string) pTxCommand[1] + ((char)Program.MPAeroBarEndOfMessage).ToString() ;

				if ((m_ePort >= MP5601Port.PORT1) && (m_ePort <= MP5601Port.PORT8))
				{
					sMessage = ((int) m_ePort).ToString() + sMessage + c_sMP5601EndOFMessage ;
				}

				// UserData1 carries the queued command, so the reply is decoded with what was sent.
				pBarTransceiverElement = new TranceiverBuffer()
					{
						MessageID = Environment.TickCount,
						TimeOutInterval = c_iComTimOutInterval,
						WaitForReply = true,
						EndOfMessageDisable = false,
						CarriageReturnEndOfLineDisable = true,
						LineFeedEndOfLineDisable = true,
						UserData = m_sUserData,
						UserData1 = pTxCommand
					};

				pBarTransceiverElement.SetTxMessage( Utilities.StringToByteArray( sMessage ) );

				m_pMessageInFlight = pBarTransceiverElement ;
				bSent = (m_pComPort.AddMesage( pBarTransceiverElement ) >= 0) ;
			}
			catch (Exception exc)
			{
				Program.WriteMessage( exc, WriteMsgLevel.High );
				bSent = false ;
			}

			return bSent ;
		}

		/// <summary>
		/// Queues a command; the plain form raises ModelChg for a GET_BAR_MODEL reply only when
		/// the model changed (or on the first reply).
		/// </summary>
		public void SendMpAeroBarMessage( BarCommands eMessage, string sMessageData )
		{
			SendMpAeroBarMessage( eMessage, sMessageData, true ) ;
		}

		/// <summary>
		/// Queues a command. With bReportOnChangeOnly false the GET_BAR_MODEL reply raises ModelChg
		/// even when the model is unchanged. "True"/"False" go as 1/0; a SET is followed by the
		/// GET that reads its new value back; a balance out of range for the model is not sent.
		/// Nothing is queued while Enable is false.
		/// </summary>
		public void SendMpAeroBarMessage( BarCommands eMessage, string sMessageData, bool bReportOnChangeOnly )
		{
			string sCommand = "" ;
			string[] sTokens = null ;
			BarCommands eReadBack = BarCommands.NONE ;

			try
			{
				sCommand = Program.GetMPAeroBarCommand( eMessage ) ;

				if (m_bEnable && (sCommand.Equals("") == false))
				{
					if (sMessageData == null)
					{
						sMessageData = "" ;
					}

					if (eMessage == BarCommands.SET_FREQUENCY_AND_BALANCE)
					{
						sTokens = sMessageData.Split( Program.Delimiters ) ;
						// TestIfBalanceOutOfRange tells the user and returns false when out of range.
						if ((sTokens.Length > 1) && (Program.TestIfBalanceOutOfRange( sTokens[1], m_eBarModel ) == false))
						{
							return ;
						}
					}

					if (sMessageData.Equals( true.ToString(), StringComparison.OrdinalIgnoreCase ))
					{
						sMessageData = "1" ;
					}
					else if (sMessageData.Equals( false.ToString(), StringComparison.OrdinalIgnoreCase ))
					{
						sMessageData = "0" ;
					}

					AddCommand( eMessage, sCommand + sMessageData, sMessageData, bReportOnChangeOnly ) ;

					eReadBack = GetReadBackCommand( eMessage ) ;
					if (eReadBack != BarCommands.NONE)
					{
						AddCommand( eReadBack, Program.GetMPAeroBarCommand( eReadBack ), "", true ) ;
					}

					Program.WriteMessage( ThisClassMsg("SendMpAeroBarMessage") + m_ePort + " " + eMessage.ToString().Replace("_", " "), WriteMsgLevel.Low );
				}
			}
			catch (Exception exc)
			{
				Program.WriteMessage( exc, WriteMsgLevel.High );
			}
		}

		private void AddCommand( BarCommands eCommand, string sCommandText, string sData, bool bReportOnChangeOnly )
		{
			// { command, code + data, data, report model only on change }
			object[] pMessage = new object[] { eCommand, sCommandText, sData, bReportOnChangeOnly } ;

			lock (m_pCommandMessageBuffer.SyncRoot)
			{
				m_pCommandMessageBuffer.Add( pMessage ) ;
			}
		}

		/// <summary>
		/// The GET that reads back what a SET changed, NONE when there is none.
		/// </summary>
		private static BarCommands GetReadBackCommand( BarCommands eCommand )
		{
			switch (eCommand)
			{
				case BarCommands.SET_REMOTE_PWM_CALIBRATED :	return BarCommands.GET_REMOTE_PWM_CALIBRATED ;
				case BarCommands.SET_REMOTE_PWM_UNCALIBRATED :	return BarCommands.GET_REMOTE_PWM ;
				case BarCommands.SET_FREQUENCY_AND_BALANCE :	return BarCommands.GET_FREQUENCY_AND_BALANCE ;
				case BarCommands.SET_PULSER_DUTY_CYCLE :		return BarCommands.GET_PULSER_DUTY_CYCLE ;
				case BarCommands.SET_ENTER_EXIT_STANDBY :		return BarCommands.GET_STATUS_STANDBY ;
				case BarCommands.SET_FEEDBACK_ENABLE :			return BarCommands.GET_FEEDBACK_ENABLE ;
				case BarCommands.SET_FEEDBACK_SETPOINT :		return BarCommands.GET_FEEDBACK_SETPOINT ;
				case BarCommands.SET_SENSOR_INPUT_FILTER :		return BarCommands.GET_SENSOR_INPUT_FILTER ;
				case BarCommands.SET_SENSOR_INPUT_GAIN :		return BarCommands.GET_SENSOR_INPUT_GAIN ;
				case BarCommands.SET_ALARM_TEST :
				case BarCommands.SET_BALANCE_POT_OFFSET :		return BarCommands.GET_DEBUG_DATA ;
				default :										return BarCommands.NONE ;
			}
		}

		public bool PurgePendingMessages()
		{
			bool rVal = false;

			try
			{
				// Only queued commands are cleared. A command already handed to the port still
				// gets its reply.
				lock (m_pCommandMessageBuffer.SyncRoot)
				{
					m_pCommandMessageBuffer.Clear() ;
				}
				rVal = true;
			}
			catch (Exception exc)
			{
				Program.WriteMessage( exc, WriteMsgLevel.High );
				rVal = false;
			}
			return rVal;
		}

		public MP5601Port Port
		{
			get { return m_ePort ; }
			set { m_ePort = value ; }
		}

		public BarModels BarModel
		{
			get { return m_eBarModel ; }
		}

		public BarModes Mode
		{
			get { return m_eMode ; }
		}

		public AlarmStates AlarmState
		{
			get { return m_eAlarmState ; }
		}

		public int AlarmCode
		{
			get { return m_iAlarmCode ; }
		}

		/// <summary>
		/// False: nothing is queued or sent until it is true again. MPControlFrm purges CommDll's
		/// queue meanwhile, so enabling again does not wait for the reply to a command before.
		/// </summary>
		public bool Enable
		{
			set
			{
				if (value && (m_bEnable == false))
				{
					m_bSendNext = true ;
				}
				m_bEnable = value ;
			}
		}

		/// <summary>
		/// True: the status timer queues nothing.
		/// </summary>
		public bool PauseRefresh
		{
			set { m_bPauseRefresh = value ; }
		}

		public bool AutoStatusUpdateEnable
		{
			set
			{
				// The timer is disposed by EndThread.
				if (m_bEndThread == false)
				{
					m_pStatusUpdateTimer.Enabled = value ;
				}
			}
		}

		/// <summary>
		/// Seconds between status refreshes; a running timer takes the new interval at once.
		/// </summary>
		public int AutoStatusUpdateInterval
		{
			set
			{
				if ((value > 0) && (m_bEndThread == false))
				{
					m_pStatusUpdateTimer.Interval = value * 1000.0 ;
				}
			}
		}

		/// <summary>
		/// Ends the sending loop, stops the timer and gives the reply callback slot back to the
		/// shared CommDll.
		/// </summary>
		public void EndThread()
		{
			m_bEndThread = true ;
			m_pStatusUpdateTimer.Stop() ;
			m_pStatusUpdateTimer.Dispose() ;
			m_pComPort.RemoveReplyCalBack( m_iReplyCallBackIndex ) ;
			m_iReplyCallBackIndex = -1 ;
		}

		/// <summary>
		/// The reply "{02h}" + code + data (ETX, CR and LF dropped by the receiver) as
		/// { command, data }, or null when it names no bar command.
		/// </summary>
		private object[] ParseMPAeroBarReply( string sMessage )
		{
			object[] pCommand = null ;
			int iStart = sMessage.IndexOf( c_sMPBarStartOfMessage ) ;

			if (iStart >= 0)
			{
				sMessage = sMessage.Substring( iStart + c_sMPBarStartOfMessage.Length ).Replace( Program.MPAeroBarEndOfMessageString, "" ) ;

				if (sMessage.Length >= 3)
				{
					for (BarCommands eCommand = 0; eCommand < BarCommands.NONE; eCommand++)
					{
						if (sMessage.StartsWith( Program.GetMPAeroBarCommand( eCommand ) ))
						{
							pCommand = new object[] { eCommand, sMessage.Substring( 3 ) } ;
							break ;
						}
					}
				}
			}

			return pCommand ;
		}

		private void DecodeMPAeroBarMessage( BarCommands eCommand, string sData, object[] pSent )
		{
			string[] sTokens = null ;
			int iDataVal = 0 ;
			BarModels eModel = BarModels.UNKNOWN ;
			AlarmStates eAlarmState = AlarmStates.UNKNOWN ;
			bool bStateChanged = false ;
			bool bCodeChanged = false ;
			// The settings sent with the command this reply answers, if it is that command.
			bool bReportOnChangeOnly = (pSent == null) || ((BarCommands) pSent[0] != eCommand) || (bool) pSent[3] ;

			switch (eCommand)
			{
				case BarCommands.GET_BAR_MODEL :
					iDataVal = int.Parse( sData ) ;
					eModel = Enum.IsDefined( typeof(BarModels), iDataVal ) ? (BarModels) iDataVal : BarModels.UNKNOWN ;
					if ((eModel != m_eBarModel) || (m_bModelReplied == false) || (bReportOnChangeOnly == false))
					{
						m_eBarModel = eModel ;
						m_bModelReplied = true ;
						SendMPAeroBarNewDataMessageEvent( MPAeroBarEvents.ModelChg, m_eBarModel.ToString() ) ;
					}
					break ;

				case BarCommands.GET_DEBUG_DATA :
					// Twelve fields in BarStatusFieldNames order, alarm state and code in hex.
					sTokens = sData.Split( Program.Delimiters ) ;
					if (sTokens.Length == Enum.GetValues( typeof(BarStatusFieldNames) ).Length)
					{
						iDataVal = int.Parse( sTokens[(int)BarStatusFieldNames.ALARM_STATE], NumberStyles.HexNumber ) ;
						eAlarmState = Enum.IsDefined( typeof(AlarmStates), iDataVal ) ? (AlarmStates) iDataVal : AlarmStates.UNKNOWN ;
						iDataVal = int.Parse( sTokens[(int)BarStatusFieldNames.ALARM_CODE], NumberStyles.HexNumber ) ;

						bStateChanged = (eAlarmState != m_eAlarmState) ;
						bCodeChanged = (iDataVal != m_iAlarmCode) ;
						m_eAlarmState = eAlarmState ;
						m_iAlarmCode = iDataVal ;

						SendMPAeroBarNewDataMessageEvent( MPAeroBarEvents.DeBugChg, sData ) ;
						if (bStateChanged)
						{
							SendMPAeroBarNewDataMessageEvent( MPAeroBarEvents.AlrmStateChg, m_eAlarmState.ToString() ) ;
						}
						if (bCodeChanged)
						{
							SendMPAeroBarNewDataMessageEvent( MPAeroBarEvents.AlmCodeChg, sTokens[(int)BarStatusFieldNames.ALARM_CODE] ) ;
						}
					}
					break ;

				case BarCommands.GET_STATUS_STANDBY :
					m_bStandBy = (int.Parse( sData ) != 0) ;
					UpdateMode( MPAeroBarEvents.StandByChg ) ;
					break ;

				case BarCommands.GET_FEEDBACK_ENABLE :
					m_bFeedBack = (int.Parse( sData ) != 0) ;
					UpdateMode( MPAeroBarEvents.FBStateChg ) ;
					break ;

				case BarCommands.GET_FREQUENCY_AND_BALANCE :
					sTokens = sData.Split( Program.Delimiters ) ;
					if (sTokens.Length > 1)
					{
						SendValueEvent( MPAeroBarEvents.PusherFreqChg, sTokens[0] ) ;
						SendValueEvent( MPAeroBarEvents.BalChg, sTokens[1] ) ;
					}
					break ;

				case BarCommands.GET_REMOTE_PWM_CALIBRATED :	SendValueEvent( MPAeroBarEvents.OutputChg, sData ) ;		break ;
				case BarCommands.GET_REMOTE_PWM :				SendValueEvent( MPAeroBarEvents.UnCalOutputChg, sData ) ;	break ;
				case BarCommands.GET_PULSER_DUTY_CYCLE :		SendValueEvent( MPAeroBarEvents.PulserChg, sData ) ;		break ;
				case BarCommands.GET_SENSOR_INPUT_GAIN :		SendValueEvent( MPAeroBarEvents.GainChg, sData ) ;			break ;
				case BarCommands.GET_SENSOR_INPUT_FILTER :		SendValueEvent( MPAeroBarEvents.FilterChg, sData ) ;		break ;
				case BarCommands.GET_FEEDBACK_SETPOINT :		SendValueEvent( MPAeroBarEvents.SetPointChg, sData ) ;		break ;
				case BarCommands.GET_SENSOR_INPUT :				SendValueEvent( MPAeroBarEvents.SensorChg, sData ) ;		break ;
				case BarCommands.GET_FIMWARE_VERSION :			SendValueEvent( MPAeroBarEvents.FWVersion, sData ) ;		break ;

				case BarCommands.SET_ALARM_TEST :
					// The acknowledge of alarm test on; the GET_DEBUG_DATA queued after it confirms.
					if ((pSent != null) && ((BarCommands) pSent[0] == eCommand) && "1".Equals( pSent[2] )
						&& (m_eAlarmState != AlarmStates.ALARM_TEST))
					{
						m_eAlarmState = AlarmStates.ALARM_TEST ;
						SendMPAeroBarNewDataMessageEvent( MPAeroBarEvents.AlrmStateChg, m_eAlarmState.ToString() ) ;
					}
					break ;

				default :
					// The other SETs only acknowledge.
					break ;
			}
		}

		/// <summary>
		/// Mode from the standby and feedback states. The reply's own event carries the mode name
		/// (never empty or "0", which the hub form would ask again for); ModeChg follows when the
		/// mode changed.
		/// </summary>
		private void UpdateMode( MPAeroBarEvents eEvent )
		{
			BarModes eMode = m_bStandBy ? BarModes.StandBy : (m_bFeedBack ? BarModes.FeedBack : BarModes.StandAlone) ;
			bool bChanged = (eMode != m_eMode) ;

			m_eMode = eMode ;
			SendMPAeroBarNewDataMessageEvent( eEvent, m_eMode.ToString() ) ;
			if (bChanged)
			{
				SendMPAeroBarNewDataMessageEvent( MPAeroBarEvents.ModeChg, m_eMode.ToString() ) ;
			}
		}

		private void SendValueEvent( MPAeroBarEvents eEvent, string sData )
		{
			// An empty value is not reported: the hub form would ask again for it at once.
			if (sData.Trim().Length > 0)
			{
				SendMPAeroBarNewDataMessageEvent( eEvent, sData.Trim() ) ;
			}
		}

		private void SendMPAeroBarNewDataMessageEvent( MPAeroBarEvents eEvent, string sEventData )
		{
			if ( AeroBarNewDataMessage != null)
			{
				// Runs each handler on a thread-pool thread (BeginInvoke takes one target); the
				// windows marshal to the UI thread.
				foreach (AeroBarNewDataMessageEventHandler pHandler in AeroBarNewDataMessage.GetInvocationList())
				{
					pHandler.BeginInvoke( this, eEvent, sEventData, null, null) ;
				}
			}
		}

		private void OnComPortCommDataReceived( TranceiverBuffer pMessage )
		{
			object[] pReply = null ;
			string sMessage = "" ;

			try
			{
				// Only this bar's messages; the box's and other bars' replies are left to them.
				if (m_sUserData.Equals( pMessage.UserData as string ))
				{
					if (pMessage.ErrorCode == (int) ErrorCodes.SUCCESS)
					{
						sMessage = pMessage.GetRxMessageAsAsciiString() ;
						sMessage = sMessage.Replace( c_sMPBarCarriageReturn, "" ).Replace( c_sMP5601EndOFMessage, "" ) ;

						if ((pReply = ParseMPAeroBarReply( sMessage )) != null)
						{
							DecodeMPAeroBarMessage( (BarCommands) pReply[0], (string) pReply[1], pMessage.UserData1 as object[] ) ;
						}
						else
						{
							SendMPAeroBarNewDataMessageEvent( MPAeroBarEvents.UnsolicitedMessage, sMessage ) ;
						}
					}
					else if ((pMessage.ErrorCode == (int) ErrorCodes.NO_RESPONSE) || (pMessage.ErrorCode == (int) ErrorCodes.TIMED_OUT))
					{
						SendMPAeroBarNewDataMessageEvent( MPAeroBarEvents.Error, "No Reply From MPAeroBar on " + m_ePort + ", " + pMessage.ErrorMessage ) ;
					}
				}
			}
			catch( Exception exc )
			{
				Program.WriteMessage( exc, WriteMsgLevel.High );
			}
			finally
			{
				// Any reply to the command in flight, good or bad, releases the queue; a late
				// reply to an earlier command does not.
				if (ReferenceEquals( pMessage, m_pMessageInFlight ))
				{
					m_bSendNext = true ;
				}
			}
		}

		/// <summary>
		/// Queues the status reads the windows show (alarm state and code, mode, output, pusher,
		/// balance, and for the feedback models the sensor), unless refresh is paused or earlier
		/// commands still wait, so a bar that does not answer does not pile up requests.
		/// </summary>
		private void OnStatusUpdateTimerTick( object sender, ElapsedEventArgs e )
		{
			int iPending = 0 ;

			lock (m_pCommandMessageBuffer.SyncRoot)
			{
				iPending = m_pCommandMessageBuffer.Count ;
			}

			if ((m_bPauseRefresh == false) && (iPending == 0))
			{
				SendMpAeroBarMessage( BarCommands.GET_DEBUG_DATA, "" ) ;
				SendMpAeroBarMessage( BarCommands.GET_STATUS_STANDBY, "" ) ;
				if ((m_eBarModel == BarModels.MP5645_N) || (m_eBarModel == BarModels.MP5645_A))
				{
					SendMpAeroBarMessage( BarCommands.GET_FEEDBACK_ENABLE, "" ) ;
					SendMpAeroBarMessage( BarCommands.GET_SENSOR_INPUT, "" ) ;
				}
				SendMpAeroBarMessage( BarCommands.GET_REMOTE_PWM_CALIBRATED, "" ) ;
				SendMpAeroBarMessage( BarCommands.GET_FREQUENCY_AND_BALANCE, "" ) ;
			}
		}
	}
}
