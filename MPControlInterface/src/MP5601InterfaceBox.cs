/*
 * Drives a serial-connected MP5601 box: callers queue text commands with SendMp5601Message, a loop
 * in SendNextCommand hands them one at a time to the CommDll port, and replies come back through
 * OnComPortCommDataReceived. The m_bSendNext flag links the two sides: it is cleared after each
 * send and set again when the port reports any result for a buffer tagged with c_s5601Message, so
 * at most one command is outstanding. Replies are matched to a command by text in
 * ParseMp5601Command, decoded into cached fields, and changes are announced through
 * MP5601NewDataMessage on thread-pool threads.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Timers;
using UtilityLib;
using CommunicationDll;

namespace MPControlInterface
{
	internal class MP5601InterfaceBox
	{
		private static readonly string c_sThisCLass = "MP5601InterfaceBox";
		
		/// <summary>
		/// Tag stored in each TranceiverBuffer's UserData; the reply callback ignores any buffer
		/// whose UserData differs.
		/// </summary>
		static readonly string c_s5601Message = "5601_Message";
		/// <summary>
		/// Appended to every outgoing command, and stripped together with the carriage return from
		/// every reply before parsing.
		/// </summary>
		private static readonly string c_sMP5601EndOFMessage = "\n" ;
		private static readonly string c_sMP5601CarriageReturn = "\r";
		
		/// <summary>
		/// Milliseconds, so the timer starts at 10 seconds.
		/// </summary>
		private static readonly int c_iStatusUpdateIntervalDefault = 10000 ;
		
		public delegate void MP5601NewDataMessageEventHandler(object sender, MP5601Events eMP5601Event, string sMP5601EventData) ;
		public event MP5601NewDataMessageEventHandler MP5601NewDataMessage ;
		
		private bool m_bEndThread ; // Stop sending thread
		
		/// <summary>
		/// False from the moment a command is handed to the port until its reply callback arrives;
		/// it starts true so the first queued command goes out at once.
		/// </summary>
		private bool m_bSendNext ;
		
		/// <summary>
		/// Each entry is an object[2]: [0] the MP5601Commands value, [1] the full text to send,
		/// including the terminating newline.
		/// </summary>
		private ArrayList m_pCommandMessageBuffer ;
		
		private MP5601Commands m_eLastMP5601CommandSent;
		
		private System.Timers.Timer m_pStatusUpdateTimer ;

		private CommDll m_pComPort ; // Port to send and receive the communication messages
		
		
		/// <summary>
		/// Alarm and standby masks start at 4095 so the first reply that parses to any other value
		/// counts as a change and raises an event; a first reply of exactly 4095 raises none.
		/// </summary>
		private int m_iAlarms;
		private int m_iStandByStates ;
		/// <summary>
		/// Input voltages from READ_POWER_INPUT, index 0 and 1 for the first and second reply
		/// fields; they start at 0.0, so a first reading of 0 raises no event.
		/// </summary>
		private double[] m_dpVoltages;
		/// <summary>
		/// Raw mask from READ_BARS_IN_ATTACHED, turned into per-port flags by ConnectedPorts.
		/// </summary>
		private int m_iConnectedPorts;
		private string m_sIdentification ;
		private string m_sMP5601Version;

		/// <summary>
		/// Milliseconds; applied to the timer only on its next tick.
		/// </summary>
		private double m_dStatusUpdateInterval ;
		/// <summary>
		/// Copied into each buffer's TimeOutInterval; it stays 0 until TimeOutInterval is set, so
		/// set it before commands are sent.
		/// </summary>
		private int m_iComTimOutInterval ;


		/// <summary>
		/// Registers reply, send and error callbacks on the shared port, so replies for this class
		/// can arrive as soon as construction ends; the timer is created stopped.
		/// </summary>
		public MP5601InterfaceBox( ref CommDll pComPort)
		{
			
			m_pComPort = pComPort ;
			m_bEndThread = false;
			m_bSendNext = true ;
			
			m_pStatusUpdateTimer = new System.Timers.Timer();
			m_pStatusUpdateTimer.Stop();
			m_dStatusUpdateInterval = c_iStatusUpdateIntervalDefault ; // Initial status update interval
			m_pStatusUpdateTimer.Interval = m_dStatusUpdateInterval;
			m_pStatusUpdateTimer.Elapsed += new ElapsedEventHandler( OnStatusUpdateTimerTick ) ;

			m_iAlarms = 4095;
			m_iStandByStates = 4095;
			
			m_dpVoltages = new double[2];
			m_iConnectedPorts = 0; // 0 mean not attached
			
			m_sIdentification = "";
			m_sMP5601Version = "";
			
			m_eLastMP5601CommandSent = MP5601Commands.NUM_OF_COMMANDS ; // no command sent set a and invalid command
			
			// The windows queue and purge from their own threads while SendNextCommand takes the head.
			m_pCommandMessageBuffer = ArrayList.Synchronized(new ArrayList());
			
			// Configure the communication port
			m_pComPort.AddReplyCalBack( new XcieverCallbackDelegateEventHandler( OnComPortCommDataReceived )) ;
			m_pComPort.AddSendCalBack( new XcieverCallbackDelegateEventHandler( OnComPortCommDataTransmit)) ;
			m_pComPort.ExceptionError += new ExceptionErrorDelegateEventHandler( OnComPortExceptionError);
		}
		
		/// <summary>
		/// Meant to run on its own thread: it does not return until EndThread sets m_bEndThread.
		/// Count and m_bSendNext are checked without the lock, so the head is read again inside it.
		/// An exception ends the loop for good after logging.
		/// </summary>
		public void SendNextCommand()
		{
			object[] pBarWorkingMessage= null;
			
			try
			{
				while (m_bEndThread == false)
				{
					if ((m_pCommandMessageBuffer.Count != 0 ) && m_bSendNext)
					{
						// The head is read, sent and removed under the queue's lock, so a purge
						// or an add in between cannot change which command goes.
						lock (m_pCommandMessageBuffer.SyncRoot)
						{
							pBarWorkingMessage = (m_pCommandMessageBuffer.Count != 0) ? (object[]) m_pCommandMessageBuffer[0] : null ;
							if (pBarWorkingMessage != null)
							{
								Send( pBarWorkingMessage ) ;

								// Removal follows Send queuing the buffer on the port, so a purge
								// cannot drop a command that has already gone out; that command's
								// reply still sets m_bSendNext.
								m_pCommandMessageBuffer.RemoveAt(0) ;
							
								m_bSendNext = false ;
							}
						}
					}
				}
			}
			catch (Exception exc)
			{
				Program.WriteMessage( exc, WriteMsgLevel.High );
			}
		}
		
		/// <summary>
		/// Builds a log prefix, e.g. "(MP5601InterfaceBox.SendMpAeroBarMessage); ".
		/// </summary>
		private static string ThisClassMsg(string sFunctionCall)
		{
			return  "("+ c_sThisCLass + "." + sFunctionCall + "); " ;
		}
		
		/// <summary>
		/// Wraps the command text in a TranceiverBuffer and queues it on the port; the port's
		/// callbacks later deliver the reply or error.
		/// </summary>
		private void Send( object[] pTxCommand )
		{
			byte[] pTxMessage = null ;
			string sTxCommandText = "";
			string sMessage = "";
			TranceiverBuffer pBarTransceiverElement = null ;
			
			try
			{
				sTxCommandText = (string) pTxCommand[1] ;
				m_eLastMP5601CommandSent =	(MP5601Commands) pTxCommand[0] ; // Keep track of the command to compare with the rx message
				
				// Create an element to save the cmd & reply... then add it to the handler for send and receive
				pBarTransceiverElement = new TranceiverBuffer()
					{
						MessageID = Environment.TickCount,
						TimeOutInterval = m_iComTimOutInterval,
						WaitForReply = true, // it's a don't care
						EndOfMessageDisable = true,
						CarriageReturnEndOfLineDisable = false , 
						LineFeedEndOfLineDisable = false,
						UserData = c_s5601Message
					};

				sMessage += sTxCommandText ;
				
				pTxMessage = UtilityLib.Utilities.StringToByteArray( sMessage );
				pBarTransceiverElement.SetTxMessage(pTxMessage);

				m_pComPort.AddMesage( pBarTransceiverElement );
			}
			catch (Exception exc)
			{
				Program.WriteMessage( exc, WriteMsgLevel.High );
			}
			
		}
		
		
		/// <summary>
		/// Only queues; SendNextCommand does the sending. Commands outside the two listed groups
		/// are neither queued nor logged, and exceptions are logged rather than thrown.
		/// </summary>
		public void SendMp5601Message( MP5601Commands eMessage, MP5601Port ePort, string sMessageData )
		{
			bool bSendFlag = false ;
			
			try
			{
				object[] pMessage = new object[2] ;
				
				pMessage[0] = eMessage ;
				
				switch (eMessage)
				{
					case MP5601Commands.CONNECT_TO_PORT:
					case MP5601Commands.READ_BARS_IN_STANDBY:
					case MP5601Commands.READ_BARS_IN_ALARM:
					case MP5601Commands.READ_BARS_IN_ATTACHED:
					case MP5601Commands.READ_POWER_INPUT:
					case MP5601Commands.IDENTIFICATION:
					case MP5601Commands.VERSION :

						// Query commands carry just their command text plus the newline.
						pMessage[1] = Program.GetMP5601Command(eMessage) + c_sMP5601EndOFMessage ;
						
						m_pCommandMessageBuffer.Add( pMessage ) ;
						
						bSendFlag = true;

						break;

					case MP5601Commands.SEND_TO_PORT:
					case MP5601Commands.SEND_TEXT:
						
						// Port commands go to one port or, for PORTALL or PORTNONE, fan out into
						// one queued entry per remaining port value.
						if ((ePort != MP5601Port.PORTALL) && (ePort != MP5601Port.PORTNONE))
						{
							// The slot starts null, so the text becomes the port's integer value,
							// then sMessageData, then the newline; e.g. port value 2 with data
							// "AB" gives "2AB\n".
							pMessage[1] += (int) ePort + sMessageData + c_sMP5601EndOFMessage ;
						
							m_pCommandMessageBuffer.Add( pMessage ) ;
						}
						else
						{
							foreach (int  iPortOn in Enum.GetValues(typeof(MP5601Port))) 
							{
								if (((MP5601Port) iPortOn != MP5601Port.PORTALL) && ((MP5601Port) iPortOn != MP5601Port.PORTNONE))
								{
									pMessage = new object[2] ;
									
									pMessage[0] = eMessage ;
									// Same layout as the single-port case, built from each port's
									// integer value.
									pMessage[1] += iPortOn + sMessageData + c_sMP5601EndOFMessage ;
					
									m_pCommandMessageBuffer.Add( pMessage ) ;
								}
							}
						}
						
						bSendFlag = true;

						break;
						
					default:
						
						break;
				}
				
				if (bSendFlag)
				{
					// Logs the command name with underscores as spaces; for fan-out pMessage is
					// the last entry built, which holds the same command.
					Program.WriteMessage( ThisClassMsg("SendMpAeroBarMessage")+ ((MP5601Commands)pMessage[0]).ToString().Replace("_", " ")  ,WriteMsgLevel.Low);
				}
			}
			catch (Exception exc)
			{
				Program.WriteMessage( exc, WriteMsgLevel.High );
			}
		}
		
		
		/// <summary>
		/// Drops queued commands that have not been sent and returns true unless Clear throws. A
		/// command already handed to the port is unaffected and its reply still releases the next
		/// send.
		/// </summary>
		public bool PurgePendingMessages()
		{
			bool rVal = false;
			
			try
			{
				if ( (m_pCommandMessageBuffer != null))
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
		
		/// <summary>
		/// Bit k of m_iConnectedPorts is tested for the k-th port value in enum order and the
		/// result stored at the index equal to that value's integer, so the values must run 0..n-1.
		/// A flag is true when its bit is clear; e.g. three values and mask 0x2 give [true, false,
		/// true].
		/// </summary>
		public bool[] ConnectedPorts
		{
			get
			{
				int iBitMask = 1 ;
				bool[] pVals = Enumerable.Repeat(false, Enum.GetValues(typeof(MP5601Port)).Length).ToArray();
				
				foreach (int  iPortOn in Enum.GetValues(typeof(MP5601Port))) 
				{
					if ((m_iConnectedPorts & iBitMask) == 0)
					{
						pVals[iPortOn] = true ;							
					}
					
					iBitMask <<= 1 ;
				}

				return pVals ;
			}
		}
		
		/// <summary>
		/// Joins each flag's ToString with no separator, e.g. "TrueFalseTrue"; this is the payload
		/// of BarsAttachedChg.
		/// </summary>
		public string ActivePorts
		{
			get
			{
				string sPorts ="";
				bool[] pPorts = ConnectedPorts ;
				
				foreach( bool bActive in pPorts)
				{
					sPorts += bActive.ToString() ;						
				}
				return sPorts ;
			}
		}
		
		public int TimeOutInterval
		{
			set
			{
				m_iComTimOutInterval = value ;
			}
		}
		
		/// <summary>
		/// Only stored; the timer picks it up at its next tick.
		/// </summary>
		public int StatusUpdateInterval
		{
			set
			{
				m_dStatusUpdateInterval = 	value;
			}
		}
		
		/// <summary>
		/// Start and Stop only toggle ticking; the interval in use is whatever the timer last had.
		/// </summary>
		public bool StatusUpdateEnable
		{
			set
			{
				if (value)
				{
					m_pStatusUpdateTimer.Start() ;
				}
				else
				{
					m_pStatusUpdateTimer.Stop() ;
				}
			}
		}
		/// <summary>
		/// Stops the send loop after its current pass and disposes the timer; the port callbacks
		/// are not removed here, so replies can still be decoded afterwards.
		/// </summary>
		public void EndThread()
		{
			m_bEndThread = true ;
			m_pStatusUpdateTimer.Stop() ;
			m_pStatusUpdateTimer.Dispose() ;
		}
		
		/// <summary>
		/// Exact comparison, so NaN always counts as changed; the catch also reports a change.
		/// </summary>
		private bool IsParameterChanged(double dNewData, double dLastData)
		{
			bool bIsChanged = false;
			
			try
			{
				if ( dNewData != dLastData )
				{
					bIsChanged = true ;
				}
			}
			catch (Exception exc)
			{
				Program.WriteMessage( exc, WriteMsgLevel.High );
				bIsChanged = true ;
			}
			
			return bIsChanged ;
		}

		private bool IsParameterChanged(int iNewData, int iLastData)
		{
			bool bIsChanged = false;
			
			try
			{
				if ( iNewData != iLastData )
				{
					bIsChanged = true ;
				}
			}
			catch (Exception exc)
			{
				Program.WriteMessage( exc, WriteMsgLevel.High );
				bIsChanged = true ;
			}
			
			return bIsChanged ;
		}
		
		/// <summary>
		/// Packs the flags with the first enum value ending in the highest bit, e.g. [true, false,
		/// true] gives 0b101 = 5, then compares with the given mask. A flags array too short for
		/// the enum's values throws and is reported as changed.
		/// </summary>
		private bool IsAttachedBarsChanged(int iBitMappedAttachedBars, bool[] bpAttachedBars)
		{
			bool bIsChanged = false;
			int iBitMappedBars = 0 ;
			
			try
			{
				foreach (int  iPortOn in Enum.GetValues(typeof(MP5601Port))) 
				{
					iBitMappedBars <<= 1 ;
					
					if (bpAttachedBars[iPortOn] == true)
					{
						iBitMappedBars++;
					}
				}
				
				if ( IsParameterChanged( iBitMappedAttachedBars, iBitMappedBars) )
				{
					bIsChanged = true ;
				}
			}
			catch (Exception exc)
			{
				Program.WriteMessage( exc, WriteMsgLevel.High );
				bIsChanged = true ;
			}
			
			return bIsChanged ;
		}
		
	   /// <summary>
	   /// Updates cached state from a parsed reply and raises an event only when a value changes,
	   /// except attached ports, which always raise one. Returns false for commands without a case
	   /// or when parsing throws.
	   /// </summary>
	   private bool DecodeMP5601Message(object[] pMessage)
		{
			bool bSuccess = true;
			bool bSendMesage = false;
			int iDataVal = 0 ;
			string sMessage = "" ;
            
			try
			{
				sMessage = (string) pMessage[1];
				
				switch ((MP5601Commands)pMessage[0]	)
				{
					case MP5601Commands.READ_BARS_IN_STANDBY :
						// Decimal reply; the change check covers the whole value, but only bits 1
						// and 0 are reported, each inverted: a reply of 1 gives fields "1" and
						// "0".
						iDataVal = int.Parse( sMessage ) ;
						if (IsParameterChanged(iDataVal, m_iStandByStates))
						{
							m_iStandByStates = iDataVal ;
							
							sMessage = (((~m_iStandByStates & 0x02) >> 1).ToString() + Program.Delimiter + (~m_iStandByStates & 0x01 ).ToString() );
							
							SendMP5601NewDataMessageEvent(MP5601Events.BarsInStandbyChg, sMessage ) ;
						}
						
						break;
						
					case MP5601Commands.READ_BARS_IN_ALARM :
						iDataVal = int.Parse(sMessage) ;
						if (IsParameterChanged(iDataVal, m_iAlarms))
						{
							m_iAlarms = iDataVal ;
							
							// Alarm bits are reported as read. The first field is bit 1 and the
							// second bit 0, so for a reply of 6 they are "1" and "0".
							sMessage = (((m_iAlarms & 0x02) >> 1).ToString() + Program.Delimiter + (m_iAlarms & 0x01 ).ToString() );
							
							SendMP5601NewDataMessageEvent(MP5601Events.BarsInAlarmChg, sMessage ) ;
						}
						
						break;
						
					case MP5601Commands.READ_BARS_IN_ATTACHED :
						// Hex reply, stored and reported every time with no change check.
						iDataVal = int.Parse( sMessage, NumberStyles.HexNumber) ;
						m_iConnectedPorts = iDataVal ;
						
						SendMP5601NewDataMessageEvent(MP5601Events.BarsAttachedChg, ActivePorts ) ;
						
						break;
						
					case MP5601Commands.READ_POWER_INPUT :
						double dReadValue = 0;
						string[] sTokens ;
                        bSendMesage = false ;
						
						sTokens = sMessage.Split( Program.Delimiters ) ;
						
						// Each field is hex tenths of a volt: "F0" is 240, giving 24.0. With fewer
						// than two fields sTokens[1] throws and the decode returns false, keeping
						// any first-field update already made without an event.
						dReadValue = Convert.ToDouble( int.Parse(sTokens[0], NumberStyles.HexNumber )) / 10.0 ;
						
						if (IsParameterChanged( dReadValue, m_dpVoltages[0] ))
						{
							m_dpVoltages[0] = dReadValue ;
							
							bSendMesage = true ;
						}
						
						dReadValue = Convert.ToDouble( int.Parse(sTokens[1], NumberStyles.HexNumber )) / 10.0 ;
						
						if (IsParameterChanged( dReadValue, m_dpVoltages[1] ))
						{
							m_dpVoltages[1] = dReadValue ;
							
							bSendMesage = true ;
						}
						
						if (bSendMesage)
						{
							// Both values go out together when either changes, with one decimal in
							// the current culture.
							sMessage = ( m_dpVoltages[0].ToString("f1") + Program.Delimiter + m_dpVoltages[1].ToString("f1") ) ;
							
							SendMP5601NewDataMessageEvent(MP5601Events.InputPowerChg, sMessage ) ;
						}
						
						break;
						
					case MP5601Commands.VERSION :
						// Version and identification text are compared exactly and cached as
						// received.
						if (m_sMP5601Version.Equals(sMessage) == false)
						{
							m_sMP5601Version = (string)pMessage[1];
								
							SendMP5601NewDataMessageEvent(MP5601Events.FWVersion, m_sMP5601Version ) ;
						}

						break;
						
					case MP5601Commands.IDENTIFICATION :
						if (m_sIdentification.Equals(sMessage) == false)
						{
							m_sIdentification = sMessage;
							
							SendMP5601NewDataMessageEvent(MP5601Events.Identification, m_sIdentification ) ;
						}
						
						break;
					
					case MP5601Commands.CONNECT_TO_PORT :
						// No response on connect, just query for connected ports
						break;
					case MP5601Commands.TEST_ALARM :
						// No response on Payback, after send we receive return message on port sent to
						break;
					case MP5601Commands.SEND_TO_PORT :
						// No response on send to port 
						break;
					case MP5601Commands.SEND_TEXT :
						// No response on send text to port 
						break;
                    case MP5601Commands.RECIEVED_FROM_PORT:
						break;
						
					default :
						bSuccess = false ;
						break;
				}
			}
			catch (Exception exc)
			{
				Program.WriteMessage( exc , WriteMsgLevel.High);
				bSuccess = false ;
			}

			return bSuccess;
		}
		
		/// <summary>
		/// Returns null for messages of three characters or fewer. Otherwise the first command in
		/// enum order whose text occurs anywhere in the message wins, so when one command's text
		/// contains another's the enum order decides the match; the payload is what follows the
		/// command's length from the start.
		/// </summary>
		private object[] ParseMp5601Command(string sMessage)
		{
			object[] pCommand = null ;

			try
			{
				if (sMessage.Length > 3)
				{
					foreach (MP5601Commands eCommand in Enum.GetValues(typeof(MP5601Commands))) 
					{
						if (sMessage.Contains(Program.GetMP5601Command(eCommand)))
						{
							pCommand = new object[2] ;
							
							pCommand[0] = eCommand;
							pCommand[1] = sMessage.Substring(Program.GetMP5601Command(eCommand).Length) ;
							
							break ;
						}
					}
				}
			}
			catch(Exception exc)
			{
				Program.WriteMessage( exc , WriteMsgLevel.High);
				pCommand = null;
			}
			
			return pCommand ;
		}
		
		/// <summary>
		/// True when the message starts with MPAeroBar's start-of-message marker; an exception
		/// gives false.
		/// </summary>
		private bool IsMPAeroBarReply( string sMessage )
		{
			bool bIsMPBarReply = false;
			
			try
			{
				// MP Control 
				if (sMessage.StartsWith(MPAeroBar.c_sMPBarStartOfMessage) == true)
				{
					bIsMPBarReply = true;
				}
			}
			catch (Exception exc)
			{
				Program.WriteMessage( exc, WriteMsgLevel.High );
				bIsMPBarReply = false;
			}
			
			return bIsMPBarReply;
		}
		
		private void SendMP5601NewDataMessageEvent(MP5601Events eMP5601Event, string sMP5601EventData)
		{
			if ( MP5601NewDataMessage != null)
			{
				// BeginInvoke runs the handler on a thread-pool thread, so handlers must marshal
				// to the UI thread themselves. It takes a delegate with one target, so each
				// subscriber is invoked on its own.
				foreach (MP5601NewDataMessageEventHandler pHandler in MP5601NewDataMessage.GetInvocationList())
				{
					pHandler.BeginInvoke( this, eMP5601Event, sMP5601EventData, null, null); // Asynchronously invokes the handler
				}
			}
		}
		
		/// <summary>
		/// Registered as the port's send callback; nothing is done on transmit.
		/// </summary>
		private void OnComPortCommDataTransmit( TranceiverBuffer pMessage)
		{
	
		}
		
		/// <summary>
		/// Runs on the port's callback thread and handles only buffers tagged with c_s5601Message.
		/// Carriage returns and newlines are removed anywhere in the text before parsing;
		/// unrecognized replies are dropped, NO_RESPONSE and TIMED_OUT raise an Error event, and
		/// other failure codes raise none.
		/// </summary>
		private void OnComPortCommDataReceived(TranceiverBuffer pMessage)
		{
			object[] pAeroMessage = null ;
			
			string sMessage = "";
			
			try
			{
				if (c_s5601Message.Equals( (string)pMessage.UserData ))
				{
					if (pMessage.ErrorCode == (int) ErrorCodes.SUCCESS)
					{
						sMessage = pMessage.GetRxMessageAsAsciiString();
						sMessage = sMessage.Replace(c_sMP5601CarriageReturn,"") ;
						sMessage = sMessage.Replace(c_sMP5601EndOFMessage,"") ;
						
						if ((pAeroMessage = ParseMp5601Command(sMessage))!= null)
						{
							DecodeMP5601Message( pAeroMessage );
						}
					}
					else if ((pMessage.ErrorCode == (int) ErrorCodes.NO_RESPONSE) || (pMessage.ErrorCode == (int) ErrorCodes.TIMED_OUT))
					{
						SendMP5601NewDataMessageEvent( MP5601Events.Error , "No Reply From 5601, "+ pMessage.ErrorMessage ) ;
					}
					
					// Set for every tagged result, success or failure, so a reply that never comes
					// holds the queue only until the port reports its timeout.
					m_bSendNext = true ;
				}
			}
			catch( Exception exc )
			{
				Program.WriteMessage( exc, WriteMsgLevel.High );
			}
		}
		
		private void OnComPortExceptionError( Exception pExceptionError)
		{
			Program.WriteMessage( pExceptionError, WriteMsgLevel.High );
		}
		
		/// <summary>
		/// Each tick applies the latest StatusUpdateInterval; changing Interval on a running timer
		/// restarts its countdown.
		/// </summary>
		private void OnStatusUpdateTimerTick(object sender, EventArgs e)
		{
			m_pStatusUpdateTimer.Interval = m_dStatusUpdateInterval ;
			m_pStatusUpdateTimer.Start() ;
		}

	}
}
