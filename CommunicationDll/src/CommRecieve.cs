/*
 * Reads framed text messages from either a serial port or a connected socket on a background loop
 * and raises them as events. Each constructor fixes the transport. The setters choose the
 * end-of-message byte and which terminators must be seen, and EnableListening gates reading.
 * ListenForMessage, meant to run on its own thread, dispatches to the serial or TCP loop, which
 * runs until EndThread sets the stop flag or an exception ends it. Completed frames go out through
 * CommDataRecieved and failures through CommRecExceptionError, both queued with BeginInvoke so the
 * read loop does not wait for handlers.
 */
using System;
using System.Collections;
using System.Net.Sockets;
using System.IO.Ports;

namespace CommunicationDll
{
    internal class CommRecieve
    {
        private SerialPort m_pPort;
        private Socket m_pClient;
        /// <summary>
        /// Both read loops check this on each pass and return once it is set. An exception caught
        /// after it is set is not reported.
        /// </summary>
        private bool m_bEndThread;
        private byte m_iEndOfMessageByte;
        private bool m_bEnableEndOfMessage;
        private bool m_bEnableCarriageReturn;
        private bool m_bEnableLineFeed;
        /// <summary>
        /// Starts off; until EnableListening sets it, both loops only sleep 10 ms per pass.
        /// </summary>
        private bool m_bEnableListing;

        public event ReceiveCallbackDelegateEventHandler CommDataRecieved;
        public event MessageCallbackDelegateEventHandler CommMessages;
        internal event ExceptionErrorDelegateEventHandler CommRecExceptionError;

        public CommRecieve(SerialPort pPort)
        {
            m_pPort = pPort;
            m_pClient = null;

            m_bEndThread = false;
            // By default a frame needs the end-of-message byte and a carriage return; a line feed
            // is not required.
            m_bEnableEndOfMessage = true;
            m_bEnableCarriageReturn = true;
            m_bEnableLineFeed = false;
            m_bEnableListing = false;

            m_iEndOfMessageByte = TranceiverBuffer.EndOfMessage;
        }

        public CommRecieve(System.Net.Sockets.Socket pClient)
        {
            m_pPort = null;
            m_pClient = pClient;

            m_bEndThread = false;
            m_bEnableEndOfMessage = true;
            m_bEnableCarriageReturn = true;
            m_bEnableLineFeed = false;
            m_bEnableListing = false;

            m_iEndOfMessageByte = TranceiverBuffer.EndOfMessage;
        }

        internal void EndThread()
        {
            m_bEndThread = true;
        }

        internal byte EndOfMessageByte
        {
            set { m_iEndOfMessageByte = value; }
        }

        internal bool EnableReceiveETX
        {
            set { m_bEnableEndOfMessage = value; }
        }

        internal bool EnableCarriageReturn
        {
            set { m_bEnableCarriageReturn = value; }
        }

        internal bool EnableLineFeed
        {
            set { m_bEnableLineFeed = value; }
        }

        internal bool EnableListening
        {
            set { m_bEnableListing = value; }
        }

        /// <summary>
        /// Blocks the calling thread until the chosen loop ends. The serial port is checked first,
        /// and with neither transport set it returns at once.
        /// </summary>
        internal void ListenForMessage()
        {
            if (m_pPort != null)
            {
                ListenForSerialMessage();
            }
            else if (m_pClient != null)
            {
                ListenForTCPMessage();
            }
        }

        /// <summary>
        /// The flags latch across reads until all three are set. The reads of a frame are gathered
        /// and the whole frame gets delivered, terminators included.
        /// </summary>
        private void ListenForSerialMessage()
        {
            string sBuffer = "";
            byte[] rxBuffer = null;
            bool bETXFound = false;
            bool bCarriageReturn = false;
            bool bLineFeed = false;
            bool bWait = false;
            try
            {
                while (m_bEndThread == false)
                {
                    if (m_bEnableListing == false)
                    {
                        System.Threading.Thread.Sleep(10);
                    }
                    else
                    {
                        if (m_pPort.IsOpen)
                        {
                            // Waits for serial input to settle. It samples BytesToRead, waits 10
                            // ms, and loops again while the count grew or is still zero. It leaves
                            // once the count stays the same and above zero, or when listening is
                            // switched off.
                            do
                            {
                                if (m_bEnableListing == false)
                                {
                                    bWait = true;
                                }
                                else
                                {
                                    int iCount = m_pPort.BytesToRead;
                                    MiliSecDelay(10);
                                    if (iCount < m_pPort.BytesToRead || (m_pPort.BytesToRead) == 0)
                                    {
                                        bWait = false;
                                    }
                                    else
                                    {
                                        bWait = true;
                                    }
                                }
                            } while (bWait == false);

                            // A count of 0 gives an empty array and reads nothing, so nothing
                            // gets delivered (Read would wait for a byte under Mono).
                            rxBuffer = new byte[m_pPort.BytesToRead];

                            if ((rxBuffer.Length > 0) && (m_pPort.Read(rxBuffer, 0, rxBuffer.Length) > 0))
                            {
                                // Text gathers across reads. For example, with the defaults a read
                                // of "AB" sets no flags. A later read holding the end-of-message
                                // byte and a CR sets both, and "AB" plus those two bytes is
                                // delivered as one string.
                                sBuffer += System.Text.Encoding.UTF8.GetString(rxBuffer);

                                if (m_bEnableEndOfMessage)
                                {
                                    {
                                        // Each terminator is looked for anywhere in the chunk, not
                                        // just at its end, so bytes after it in the same chunk are
                                        // delivered with this frame.
                                        if ((Array.IndexOf(rxBuffer, m_iEndOfMessageByte) >= 0) && m_bEnableEndOfMessage)
                                        {
                                            bETXFound = true;
                                        }
                                    }
                                }
                                else
                                {
                                    //Disable searching for ETX, set it to true so it won't be trapped waiting for the ETX character.
                                    bETXFound = true;
                                }

                                if (m_bEnableCarriageReturn)
                                {
                                    {
                                        if ((Array.IndexOf(rxBuffer, TranceiverBuffer.CarriageReturnByte) >= 0))
                                        {
                                            bCarriageReturn = true;
                                        }
                                    }
                                }
                                else
                                {
                                    //Disable searching for Carriage Return enable the flag to not look for it for the message to terminate.
                                    bCarriageReturn = true;
                                }

                                if (m_bEnableLineFeed)
                                {
                                    {
                                        if (Array.IndexOf(rxBuffer, TranceiverBuffer.NewLineByte) >= 0)
                                        {
                                            bLineFeed = true;
                                        }
                                    }
                                }
                                else
                                {
                                    //Disable searching for Line Feed.
                                    bLineFeed = true;
                                }

                                if (bETXFound && bCarriageReturn && bLineFeed)
                                {
                                    //Reset various boolean flags.
                                    bETXFound = false;
                                    bCarriageReturn = false;
                                    bLineFeed = false;

                                    rxBuffer = null;

                                    if (CommDataRecieved != null)
                                    {
                                        CommDataRecieved.BeginInvoke(sBuffer, null, null);
                                    }
                                    sBuffer = "";
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // An error raised after EndThread, or once the port has closed, ends the loop
                // silently. Otherwise the exception is reported before the loop exits.
                if (m_bEndThread == false)
                {
                    if (m_pPort.IsOpen)
                    {
                        SendCommRecExceptionError(ex);
                    }
                }
            }
        }

        private void ListenForTCPMessage()
        {
            // Reads one byte per Receive, so each byte is checked against the terminators as it
            // arrives.
            byte[] Buffer = new byte[1];
            System.Collections.ArrayList ArrayByteBuffer = new ArrayList();
            string sBuffer = "";
            // A terminator that is switched off starts as already found, so only the enabled ones
            // gate delivery. The reset after each frame reads the setters again, so a change made
            // while running takes effect from the next frame.
            bool bETXFound = !m_bEnableEndOfMessage;
            bool bCarriageReturn = !m_bEnableCarriageReturn;
            bool bLineFeed = !m_bEnableLineFeed;

            try
            {
                while (m_bEndThread == false)
                {
                    if (m_bEnableListing == false)
                    {
                        System.Threading.Thread.Sleep(10);
                    }
                    else
                    {
                        if (m_pClient.Connected)
                        {
                            SocketError error;
                            // Non-success results, timeouts among them, skip the byte and go back
                            // to the loop, so a receive timeout on the socket just makes it poll
                            // again. No byte with success means the peer closed: listening ends.
                            int iReceived = m_pClient.Receive(Buffer, 0, 1, SocketFlags.None, out error);
                            switch (error)
                            {
                                case SocketError.Success:
                                    if (iReceived == 0)
                                    {
                                        return;
                                    }
                                    break;
                                case SocketError.NoData:
                                    continue;
                                default:
                                    continue;
                            }

                            // Terminator bytes only set their flags and are never stored. The
                            // end-of-message byte is tested first, so if it equals CR or LF only
                            // its own flag is set.
                            if (m_iEndOfMessageByte == Buffer[0])
                            {
                                bETXFound = true;
                            }
                            else if (TranceiverBuffer.CarriageReturnByte == Buffer[0])
                            {
                                bCarriageReturn = true;
                            }
                            else if (TranceiverBuffer.NewLineByte == Buffer[0])
                            {
                                bLineFeed = true;
                            }

                            // With the defaults, the bytes 'O', 'K', end-of-message, CR deliver
                            // "OK". A frame made only of terminators resets the flags but delivers
                            // nothing.
                            if (bETXFound && bCarriageReturn && bLineFeed)
                            {
                                //Reset various boolean flags.
                                bETXFound = !m_bEnableEndOfMessage;
                                bCarriageReturn = !m_bEnableCarriageReturn;
                                bLineFeed = !m_bEnableLineFeed;
                                if (ArrayByteBuffer.Count > 0)
                                {
                                    sBuffer = System.Text.Encoding.UTF8.GetString((byte[])ArrayByteBuffer.ToArray(typeof(byte)));
                                    ArrayByteBuffer.Clear();
                                    SendRecieveCallback(sBuffer);
                                }
                            }
                            else if ((m_iEndOfMessageByte != Buffer[0]) && (TranceiverBuffer.CarriageReturnByte != Buffer[0]) &&
                                     (TranceiverBuffer.NewLineByte != Buffer[0]))
                            {
                                ArrayByteBuffer.Add(Buffer[0]);
                            }

                            // A 2 ms busy wait after each byte; the continue paths above skip it.
                            MiliSecDelay(2);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Same rule as the serial loop: reported only while running and still connected.
                if (m_bEndThread == false)
                {
                    if (m_pClient.Connected)
                    {
                        SendCommRecExceptionError(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Spins on Environment.TickCount instead of sleeping, so the CPU stays busy for the whole
        /// wait. Int subtraction wraps, so the elapsed time stays right when TickCount rolls over
        /// to negative. Resolution is that of the system tick.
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

        private void SendMessageCallBack(String sMsg)
        {
            // Messages are dropped once EndThread has been called.
            if ((CommMessages != null) && (m_bEndThread == false))
            {
                CommMessages.BeginInvoke(sMsg, null, null);
            }
        }

        /// <summary>
        /// Raises CommDataRecieved asynchronously with the decoded frame text; the TCP loop
        /// delivers through here.
        /// </summary>
        private void SendRecieveCallback(String sMsg)
        {

            TranceiverBuffer pBuffer = new TranceiverBuffer();
            pBuffer.SetRxMessage(sMsg);

            if (CommDataRecieved != null)
            {
                CommDataRecieved.BeginInvoke(sMsg, null, null);
            }
        }

        private void SendCommRecExceptionError(System.Exception pExceptionError)
        {
            if (CommRecExceptionError != null)
            {
                CommRecExceptionError.BeginInvoke(pExceptionError, null, null);
            }
        }

        /// <summary>
        /// Reads one line up to the port's NewLine string, which ReadLine removes, and passes it on
        /// when it is non-empty. A read failure is reported as an exception event rather than
        /// thrown.
        /// </summary>
        private void OnSerialPortDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                string buffer = m_pPort.ReadLine();
                if (buffer.Length > 0)
                {
                    SendRecieveCallback(buffer);
                }
            }
            catch (Exception ex)
            {
                SendCommRecExceptionError(ex);
            }
        }
    }
}
