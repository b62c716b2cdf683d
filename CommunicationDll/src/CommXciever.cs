/*
 * Sends queued messages one at a time over a serial port or a socket and, when asked, waits for
 * and collects each reply. Callers put TranceiverBuffer objects on a synchronized queue with
 * AddMessage. SendCommMessage, run on its own thread, takes them oldest first, writes the bytes
 * and raises CommMessageSent. It then fills the reply with WaitForReply or WaitForReplyTCP and
 * raises CommMessageReply. EndThread stops the worker and empties the queue, and the worker calls
 * it itself when an exception ends its loop. Status text and exceptions go out through
 * CommMessageData and CommExceptionError; every event is queued with BeginInvoke.
 */
using System;
using System.Collections;
using System.Net.Sockets;
using System.IO.Ports;

namespace CommunicationDll
{
    internal class CommXciever
    {
        private SerialPort m_pPort;
        private Socket m_pClient;
        private bool m_bEndThread;
		/// <summary>
		/// Queue of TranceiverBuffer objects waiting to be sent. Initialize sets it to a
		/// synchronized wrapper.
		/// </summary>
		private volatile ArrayList m_pSendArrayBuffer;

        internal event XcieverCallbackDelegateEventHandler CommMessageSent;
		public event XcieverCallbackDelegateEventHandler CommMessageReply;
        internal event MessageCallbackDelegateEventHandler CommMessageData;
        internal event ExceptionErrorDelegateEventHandler CommExceptionError;

        public CommXciever(SerialPort pPort)
        {
            Initialize(pPort, null);
        }

        public CommXciever(Socket pClient)
        {
            Initialize(null, pClient);
        }

        /// <summary>
        /// Returns the message ID, or -1 when the worker has stopped or the add failed. A message
        /// with ID -1 is stamped with DateTime.Now.Ticks; an ID the caller already set is kept.
        /// </summary>
        internal long AddMessage(ref TranceiverBuffer pMessage)
        {
            long iMsgID = -1;
            try
            {
                if (!m_bEndThread)
                {
                    if (pMessage.MessageID == -1)
                    {
                        pMessage.MessageID = DateTime.Now.Ticks;
                    }
                    m_pSendArrayBuffer.Add(pMessage);

                    XcieverMessageCallBack("Xceiver Message Added");

                    iMsgID = pMessage.MessageID;
                }
                else
                {
                    XcieverMessageCallBack("CommunicationDll.AddMessage: Thread No Active, m_bEndThread = " + m_bEndThread);
                }
            }
            catch (Exception ex)
            {
                SendCommExceptionError(ex);
                iMsgID = -1;
            }

            return iMsgID;
        }

        /// <summary>
        /// Returns true when the queue was emptied, and false after EndThread or on an exception.
        /// </summary>
        internal bool PurgePendingMessages()
        {
            bool bResult = false;
            try
            {
                if (!m_bEndThread)
                {
                    // The socket path only drops queued messages; for serial, bytes the device has
                    // already sent are also read off and thrown away. With none waiting nothing is
                    // read: ReadExisting would wait for the next byte under Mono.
                    m_pSendArrayBuffer.Clear();
                    if ((m_pPort != null) && (m_pPort.BytesToRead > 0))
                    {
                        m_pPort.BaseStream.Flush();
                        m_pPort.ReadExisting();
                    }
                    bResult = true;
                }
            }
            catch (Exception ex)
            {
                bResult = false;
                SendCommExceptionError(ex);
            }
            return bResult;
        }

        /// <summary>
        /// Discards the serial driver's input and output buffers. Returns false for a socket, after
        /// EndThread, or on an exception.
        /// </summary>
        internal bool PurgePortBuffer()
        {
            bool bResult = false;

            try
            {
                if (!m_bEndThread)
                {
                    if (m_pPort != null)
                    {
                        m_pPort.DiscardInBuffer();
                        m_pPort.DiscardOutBuffer();

                        bResult = true;
                    }
                    else
                    {
                        bResult = false;
                    }
                }
            }
            catch (Exception ex)
            {
                bResult = false;
                SendCommExceptionError(ex);
            }

            return bResult;
        }

        /// <summary>
        /// Messages still queued are dropped. A message the worker has already taken carries on
        /// until its send and reply finish, and the loop stops at its next check.
        /// </summary>
        internal void EndThread()
        {
            m_bEndThread = true;
			m_pSendArrayBuffer.Clear();
        }

        /// <summary>
        /// The constructors pass one transport and null for the other. When sending, the serial
        /// port is tried first.
        /// </summary>
        private void Initialize(SerialPort pPort, Socket pClient)
        {
            m_pPort = pPort;
            m_pClient = pClient;

            m_bEndThread = false;

            // Callers add and purge from their own threads while the worker takes the head.
            m_pSendArrayBuffer = ArrayList.Synchronized(new ArrayList());
			m_pSendArrayBuffer.Clear();
        }

        /// <summary>
        /// Returns null when the queue is empty or the read fails, and the worker treats that as
        /// nothing to send.
        /// </summary>
        private TranceiverBuffer GetNextMessage()
        {
            TranceiverBuffer pMessage = null;

            try
            {
                if (m_pSendArrayBuffer != null)
                {
                    // Removes the oldest entry. The read at index 0 and RemoveAt hold the list's lock
                    // together, so a purge or add in between cannot change which entry goes.
                    lock (m_pSendArrayBuffer.SyncRoot)
                    {
                        if (m_pSendArrayBuffer.Count > 0)
                        {
                            pMessage = (TranceiverBuffer)m_pSendArrayBuffer[0];
                            m_pSendArrayBuffer.RemoveAt(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SendCommExceptionError(ex);
                pMessage = null;
                Console.WriteLine(ex.TargetSite + ": " + ex.ToString());
            }

            return pMessage;
        }

        /// <summary>
        /// Worker loop meant to run on its own thread. It polls the queue every 100 ms while the
        /// queue is empty. Any exception ends the loop for good, and the thread does not restart
        /// itself: the message it was sending gets its reply marked with the error, and later
        /// messages are refused.
        /// </summary>
        internal void SendCommMessage()
        {
            TranceiverBuffer pBuffer = null;
            byte[] TxBuffer = null;
            try
            {
                // Each message is fully sent and its reply collected before the next is taken, so
                // replies come back in queue order.
                while (m_bEndThread == false)
                {
                    pBuffer = GetNextMessage();
                    if (pBuffer != null)
                    {
                        TxBuffer = pBuffer.GetTxMessageAsBytes();

                        // A message whose bytes are null or empty is dropped without any callback.
                        if ((TxBuffer != null) && (TxBuffer.Length > 0))
                        {
                            if (m_pPort != null)
                            {
                                m_pPort.Write(TxBuffer, 0, TxBuffer.Length);

                                // CommMessageSent fires after Write returns, before any reply is
                                // read. A message without WaitForReply gets no reply callback.
                                SendSendCallBack(pBuffer);

                                if (pBuffer.WaitForReply)
                                {
                                    WaitForReply(ref pBuffer);
                                    SendReplyCallback(pBuffer);
                                }
                            }
                            else if (m_pClient != null)
                            {
                                m_pClient.Send(TxBuffer, 0, TxBuffer.Length, SocketFlags.None);
                                SendSendCallBack(pBuffer);

                                if (pBuffer.WaitForReply)
                                {
                                    WaitForReplyTCP(ref pBuffer);
                                    SendReplyCallback(pBuffer);
                                }
                            }
                            else
                            {
                                XcieverMessageCallBack("(CommunicationDll)SendCommMessage: No Port define to send: " +
                                                 pBuffer.GetTxMessageAsString());
                            }
                        }
                    }
                    else
                    {
                        // With the queue empty it sleeps 100 ms before checking again, so a newly
                        // added message can wait up to that long to go out.
                        System.Threading.Thread.Sleep(100);
                    }
                }
            }
            catch (SocketException se)
            {
                 Console.WriteLine("Tranceiver.TransmitTCP  Com Thread: " + se);
                // Only a connection reset marks the message; other socket errors end the loop with
                // the message as it was.
                if (se.SocketErrorCode == SocketError.ConnectionReset)
                {
                    pBuffer.ErrorCode = (int)ErrorCodes.LOST_CONNECTION;
                    pBuffer.ErrorMessage = se.TargetSite + ", " + ErrorCodes.LOST_CONNECTION + ", " + se.Message;
                }
                if (m_bEndThread == false)
                {
                    XcieverMessageCallBack(se.Source + ", in " + se.TargetSite + "; " + se.Message);
                }
            }
            catch (TimeoutException te)
            {
                // A time-out raised while writing lands here and is reported as a status message,
                // not as an exception event.
                if (m_bEndThread == false)
                {
                    XcieverMessageCallBack(te.Source + ", in " + te.TargetSite + "; " + te.Message);
                }
            }
            catch (Exception ex)
            {
                // Any other error is reported and recorded on the message being sent.
                if (m_bEndThread == false)
                {
                    SendCommExceptionError(ex);
                    // Between messages (an abort while waiting) there is none to mark.
                    if (pBuffer != null)
                    {
                        pBuffer.ErrorCode = (int)ErrorCodes.ERROR;
                        pBuffer.ErrorMessage = ex.TargetSite + ", " + ErrorCodes.ERROR + ", " + ex.Message;
                    }
                }
            }
            finally
            {
                // Only an exception ends the loop with the flag still clear.
                if (m_bEndThread == false)
                {
                    EndThread();
                    // A waiting caller still gets a reply callback. A code set by a catch is kept,
                    // and a SUCCESS, such as the one the wait methods set at their start, becomes
                    // ERROR.
                    if ((pBuffer != null) && pBuffer.WaitForReply)
                    {
                        if (pBuffer.ErrorCode == (int)ErrorCodes.SUCCESS)
                        {
                            pBuffer.ErrorCode = (int)ErrorCodes.ERROR;
                        }
                        SendReplyCallback(pBuffer);
                    }
                }
            }
        }

        /// <summary>
        /// Makes the socket blocking, with ReceiveTimeout set from TimeOutInterval in milliseconds,
        /// then takes whatever one Receive returns, up to 1024 bytes. Bytes arriving later stay on
        /// the socket. Returns the stored reply length; a Receive of 0 bytes, as when the peer
        /// closes, leaves an empty reply with SUCCESS.
        /// </summary>
        private int WaitForReplyTCP(ref TranceiverBuffer pData)
        {
            bool bETXSortOfMessageFound = pData.CarriageReturnEndOfLineDisable;
            bool blineFeedsEndOfLineFound = pData.LineFeedEndOfLineDisable;
            int NumBytesRead = 0;
            int i = 0;
            byte[] Buffer = new byte[1024];

            try
            {
                pData.ClearRxBuffer();
                pData.ErrorCode = (int)ErrorCodes.SUCCESS;


                m_pClient.Blocking = true;
                m_pClient.ReceiveTimeout = pData.TimeOutInterval;

                NumBytesRead = m_pClient.Receive(Buffer);

                // Outside Modbus, CR and LF bytes are dropped and every other byte is stored, so
                // "OK" CR LF yields "OK". For Modbus every byte is stored, since binary frames may
                // contain those values.
                for (i = 0; i < NumBytesRead; i++)
                {
                    if ((TranceiverBuffer.CarriageReturnByte == Buffer[i]) && !pData.IsModbus)
                    {
                        bETXSortOfMessageFound = true;
                        // Didn't append any data.
                    }
                    else if ((TranceiverBuffer.NewLineByte == Buffer[i]) && !pData.IsModbus)
                    {
                        blineFeedsEndOfLineFound = true;
                        // Didn't append any data.
                    }
                    else
                    {
                        pData.AppendRxByte(Buffer[i]);

                        if (pData.IsModbus)
                        {
                            blineFeedsEndOfLineFound = true;
                            bETXSortOfMessageFound = true;
                        }
                    }
                }
            }
            catch (SocketException se)
            {
                Console.WriteLine("Tranceiver.WaitForReplyTCP Socket Exception: SocketErrorCode: " + se.SocketErrorCode + "; " + se);
                // Mono reports the receive time-out as WouldBlock.
                if ((se.SocketErrorCode == SocketError.TimedOut) || (se.SocketErrorCode == SocketError.WouldBlock))
                {
                    pData.ErrorCode = (int)ErrorCodes.TIMED_OUT;
                }
                pData.ErrorMessage = se.Message;
            }
            catch (TimeoutException te)
            {
                Console.WriteLine("Tranceiver.WaitForReplyTCP Timeout Exception Timed Out Com Thread, WaitForReplyTCP: " + te);
                pData.ErrorCode = (int)ErrorCodes.TIMED_OUT;

                pData.ErrorMessage = te.Message;
            }
            catch (System.IO.IOException eio)
            {
                Console.WriteLine("Tranceiver.WaitForReplyTCP IO Exception Error Com Thread WaitForReplyTCP(I/O): " + eio.Message);
                // The error bit is ORed into the current code, and no ErrorMessage is set on this
                // path.
                pData.ErrorCode = pData.ErrorCode | (int)ErrorCodes.ERROR;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Tranceiver.WaitForReplyTCP OnPortDataReceived  Exception Error Com Thread: " + ex);
                pData.ErrorCode = (int)ErrorCodes.ERROR;
                pData.ErrorMessage = ex.Message;
            }
            return pData.GetRxMessageLenght();
        }

        /// <summary>
        /// Polls the serial port until bytes are waiting or TimeOutInterval milliseconds have
        /// passed, then reads only those bytes, once. Anything arriving later stays in the port
        /// buffer. Returns the stored reply length, with ErrorCode SUCCESS unless a timeout or an
        /// exception sets it.
        /// </summary>
        private int WaitForReply(ref TranceiverBuffer pData)
        {
            bool bEOTEndOfMessageFound = pData.EndOfMessageDisable;
            bool bETXSortOfMessageFound = pData.CarriageReturnEndOfLineDisable;
            bool blineFeedsEndOfLineFound = pData.LineFeedEndOfLineDisable;
            int NumBytesRead = 0;
            int i = 0;
            byte[] Buffer = null;
            int StopWatchInterval = 0;
            bool bTimeOut = false;


            try
            {
                pData.ClearRxBuffer();
                pData.ErrorCode = (int)ErrorCodes.SUCCESS;
                StopWatchInterval = Environment.TickCount;

                do
                {
                    // The deadline is checked before polling, so one more poll runs after it
                    // passes. With TimeOutInterval 500 and ByteDelay 5, the port is sampled about
                    // every 5 ms, and a silent device ends with TIMED_OUT after roughly 505 ms.
                    if ((Environment.TickCount - StopWatchInterval) >= pData.TimeOutInterval)
                    {
                        bTimeOut = true;
                    }

                    // Each pass busy-waits ByteDelay ms, then samples BytesToRead. It repeats only
                    // if the count grew between that sample and the comparison right after it.
                    do
                    {
                        MiliSecDelay(pData.ByteDelay);
                        NumBytesRead = m_pPort.BytesToRead;
                    } while (NumBytesRead < m_pPort.BytesToRead && NumBytesRead != 0);

                } while ((NumBytesRead == 0) && (bTimeOut == false));


                // Sized from the final sample; zero bytes gives an empty array and skips Read.
                Buffer = new byte[NumBytesRead];

                if (NumBytesRead > 0)
                {
                    NumBytesRead = m_pPort.Read(Buffer, 0, NumBytesRead);

                    if (pData.IsModbus)
                    {
                        // Only the bytes read: Read may return fewer than were waiting.
                        Array.Resize(ref Buffer, NumBytesRead);
                        pData.SetRxMessage(Buffer);
                    }
                    else
                    {
                        // A terminator is dropped only once some data is stored; before that it
                        // counts as data. For example, CR, 'O', 'K', CR is stored as CR followed
                        // by "OK".
                        for (i = 0; i < NumBytesRead; i++)
                        {
                            if ((TranceiverBuffer.EndOfMessage == Buffer[i]) &&
                                 (pData.GetRxMessageLenght() != 0))
                            {
                                bEOTEndOfMessageFound = true;
                            }
                            else if ((TranceiverBuffer.CarriageReturnByte == Buffer[i]) &&
                                 (pData.GetRxMessageLenght() != 0))
                            {
                                bETXSortOfMessageFound = true;
                                // Didn't append any data.
                            }
                            else if ((TranceiverBuffer.NewLineByte == Buffer[i]) &&
                                 (pData.GetRxMessageLenght() != 0))
                            {
                                blineFeedsEndOfLineFound = true;
                                // Didn't append any data.
                            }
                            else
                            {
                                pData.AppendRxByte(Buffer[i]);
                            }
                        }
                    }
                }
                else if (bTimeOut)
                {
                    pData.ErrorCode = (int)ErrorCodes.TIMED_OUT;
                    // The enum name with underscores turned into spaces, giving "TIMED OUT".
                    pData.ErrorMessage = ErrorCodes.TIMED_OUT.ToString().Replace('_', ' ');
                }
            }
            catch (TimeoutException te)
            {
                Console.WriteLine("Tranceiver.WaitForReply(TimeoutException): " + te);
                pData.ErrorCode = (int)ErrorCodes.TIMED_OUT;
                pData.ErrorMessage = te.Message;
                Console.Out.Flush();
            }
            catch (System.IO.IOException eio)
            {
                Console.WriteLine("Tranceiver.WaitForReply(IOException): " + eio.Message);
                pData.ErrorCode = (int)ErrorCodes.ERROR;

                pData.ErrorMessage = eio.Message;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Tranceiver.WaitForReply(Exception): " + ex);
                pData.ErrorCode = (int)ErrorCodes.ERROR;

                pData.ErrorMessage = ex.Message;
            }
            return pData.GetRxMessageLenght();
        }

        /// <summary>
        /// Same busy wait as the receiver's: it spins on TickCount, and wrapping int subtraction
        /// keeps the elapsed time right across the rollover.
        /// </summary>
        private void MiliSecDelay(int iMiliSecDelay)
        {
            int StopWatchInterval = Environment.TickCount;
            bool bTimeOut = false;

            do
            {
                if ((Environment.TickCount - StopWatchInterval) >= iMiliSecDelay)
                {
                    bTimeOut = true;
                }
            } while (bTimeOut == false);
        }

        private void XcieverMessageCallBack(String sMsg)
        {
            if (CommMessageData != null)
            {
                CommMessageData.BeginInvoke(sMsg, null, null);
            }
        }

        private void SendCommExceptionError(Exception pExceptionError)
        {
            if (CommExceptionError != null)
            {
                CommExceptionError.BeginInvoke(pExceptionError, null, null);
            }
        }

        /// <summary>
        /// Hands the filled message to CommMessageReply; handlers read ErrorCode and the stored
        /// reply from it.
        /// </summary>
        private void SendReplyCallback(TranceiverBuffer pMsg)
        {
            if (CommMessageReply != null)
            {
                CommMessageReply.BeginInvoke(pMsg, null, null);
            }
        }

        private void SendSendCallBack(TranceiverBuffer pMsg)
        {
            if (CommMessageSent != null)
            {
                CommMessageSent.BeginInvoke(pMsg, null, null);
            }
        }
    }
}
