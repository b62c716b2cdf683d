using System;
using System.Collections;
using System.Drawing;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.IO.Ports;

namespace CommunicationDll
{

    /// <summary>
    /// Wraps one serial port or one TCP socket. A transceiver thread sends queued messages, and for
    /// serial only a receiver thread listens. Events from both are fanned out to fixed-size
    /// callback tables.
    /// </summary>
    public class CommDll
    {

        #region Instant Variables
        private CommXciever m_ptrXceiverThread;			// Transceiver Thread Pointer
        private CommRecieve m_ptrReceiverThread;			// receiver Connection Thread Pointer
        private Thread m_ptrXceiverThreadEntry;		// Transceiver Thread Entry Pointer
        private Thread m_ptrRecieverThreadEntry;		// Recieve Thread Entry Pointer
        private Exception m_pLastException;

        //  Communications Attributes
        SerialPort m_pCommPort;

      private Socket m_pEthernetClient;              //Soket Stucture
      private int m_iEthernetPortNumber;             // Internet Port Number
      private IPAddress m_pEthernetAddress;          //IP Address
      private IPEndPoint m_pEthernetEndPoint;        //IP Endpoint
      #endregion

      #region Callbacks
      private XcieverCallbackDelegateEventHandler[] m_pCommSendCallBacks;    // Callback when message is sent
      private XcieverCallbackDelegateEventHandler[] m_pCommReplyCallBacks;   // Callback when reply is recevied
      private ReceiveCallbackDelegateEventHandler[] m_pCommReceiveCallBacks; // Callback when normal message recived
      private MessageCallbackDelegateEventHandler[] m_pCommErrorCallBacks;   // Callback when error message occurs
      #endregion

      #region Events
      public event ExceptionErrorDelegateEventHandler ExceptionError;
      #endregion
     
      /// <summary>
      /// Sends one ICMP echo and returns true only when the reply status is Success. Every failure,
      /// including an exception from Ping, is logged to the console and returns false.
      /// </summary>
      public static bool PingDevice(String sIPAddress)
      {
        bool bSreturn = false;               //Ping Status
        String sData = "PingPayloadTestDataForDeviceLink"; //Dummy data to send!
        String sDevDspErr = "";              // Display error device
        byte[] pDataByte;                    //pointer to the data byte string 
        int i = 0;                           //Interation Counter

        try
        {
          // Encode the string data into Byte format
          pDataByte = System.Text.Encoding.ASCII.GetBytes(sData);

          //Create Ping Class
          Ping pPing = new Ping();

                // A TTL of 64 with don't-fragment set, so a path that would need fragmenting fails
                // rather than splitting the payload.
                PingOptions pPingOptions = new PingOptions(64, true);

          PingReply pPingReply;

                // The timeout is 1200 ms. The payload is the ASCII bytes of sData, one byte per
                // character, so 32 characters send 32 bytes.
                pPingReply = pPing.Send(sIPAddress, 1200, pDataByte, pPingOptions);
                pPing.Dispose();

                if (pPingReply == null)
                {
                    Console.Write("Ping Results: Address: {0}, ", sIPAddress);
                    Console.Write("Sent: {0} Bytes, ", sData.Length);
                    Console.Write("Data Sent: {0}, ", sData);
                    Console.WriteLine("Rec: {0} Bytes, ", 0);
                    Console.WriteLine("Ping Status: Error");
                }
                else if (pPingReply.Status == IPStatus.Success)
                {
                    // This is only correct if you assume the target host is resending the sent data.
                    bSreturn = true;

                    Console.Write("Ping Results:: Address: {0}, ", pPingReply.Address.ToString());
                    Console.Write("RoundTrip Time: {0}mS, ", pPingReply.RoundtripTime);
                    Console.Write("Sent: {0}Bytes , ", sData.Length);
                    Console.Write("Data Sent: {0}, ", sData);
                    Console.Write("Rec: {0}Bytes , ", pPingReply.Buffer.Length);
                    // Convert the decoded data into String format
                    for (i = 0; i < pPingReply.Buffer.Length; i++)
                    {
                        // Each reply byte becomes one char, so the echoed payload can be compared
                        // by eye with the data sent.
                        sDevDspErr += Convert.ToChar(pPingReply.Buffer[i]).ToString();
                    }
                    Console.WriteLine("Data Rec: {0}", sDevDspErr);
                }
                else
                {
                    Console.Write("Ping Results::  Address: {0}, ", sIPAddress);
                    Console.Write("Sent: {0}Bytes , ", sData.Length);
                    Console.Write("Data Sent: {0}, ", sData);
                    Console.Write("Rec: {0}Bytes , ", 0);
                    Console.WriteLine("Ping Status: {0}", pPingReply.Status);
                }
            }
            catch (Exception pEx)
            {
        Console.WriteLine("Ping Device:" + pEx.ToString());
        Console.Write("Ping Results::  Address: {0}, ", sIPAddress);
        Console.Write("Sent: {0}Bytes, ", sData.Length);
        Console.Write("Data Sent: {0}, ", sData);
        Console.WriteLine("Rec: {0}Bytes, ", 0);
        Console.WriteLine("Ping Status: " + pEx.Message);

        // Set the Return Flag false
        bSreturn = false;
      }
      // return the status
      return bSreturn;
		}
      #region Constructors and Destructor
      public CommDll()
      {
        // Create the Callback Arrays for max number allow
        m_pCommSendCallBacks = new XcieverCallbackDelegateEventHandler[c_iMaximumNumberOfCallBacks];
        m_pCommReplyCallBacks = new XcieverCallbackDelegateEventHandler[c_iMaximumNumberOfCallBacks];
        m_pCommReceiveCallBacks = new ReceiveCallbackDelegateEventHandler[c_iMaximumNumberOfCallBacks];
        m_pCommErrorCallBacks = new MessageCallbackDelegateEventHandler[c_iMaximumNumberOfCallBacks];
      }
      /// <summary>
      /// The finalizer ends and aborts each thread that was created. If InitializeThreads failed
      /// after building a worker but before creating its Thread, the entry is null and this throws
      /// on the finalizer thread.
      /// </summary>
      ~CommDll()
      {
        if (m_ptrXceiverThread != null)
        {
          m_ptrXceiverThread.EndThread();
          m_ptrXceiverThreadEntry.Abort();
        }

        if (m_ptrReceiverThread != null)
        {
          m_ptrReceiverThread.EndThread();
          m_ptrRecieverThreadEntry.Abort();
        }
        m_ptrXceiverThread = null;
        m_ptrXceiverThreadEntry = null;
        m_ptrReceiverThread = null;
        m_ptrRecieverThreadEntry = null;

      }
      #endregion

      #region Connections
      /// <summary>
      /// Returns every port name the system reports, busy or not. It returns an empty array when
      /// there are none, and null if GetPortNames throws.
      /// </summary>
      public static string[] AvailableComports(bool bDisableMessagesBox)
      {
        string[] sAvailablePorts = null;

    
            try
            {
                // Get all the serial ports
                sAvailablePorts = SerialPort.GetPortNames();

                // If there are no serial ports available show the error message
                if (sAvailablePorts.Length == 0)
                {
                    // When message boxes are disabled, the "no ports" notice goes to the console
                    // instead of a modal dialog, for callers without a UI.
                    if (bDisableMessagesBox == true)
                    {
                        Console.WriteLine("Serial Setup DLG: No Comports Available");
                    }
                    else
                    {
                        MessageBox.Show("No Comports Available",
                                        "Serial Setup DlG: No Comports",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                    }

                }
            }
            catch (Exception pEx)
            {
                Console.WriteLine("Error Available Comports" + pEx.ToString());
            }

            return sAvailablePorts;
      }
      /// <summary>
      /// Only configures the port and builds the threads. Nothing is opened until Connect is
      /// called. Returns false if the port failed the open/close probe in TestIfPortIsBusy.
      /// </summary>
      public bool Connection(String sComportName, 
                             BaudRate eBaud,
                             DataBits eDataBits,
                             Parity eParity, 
                             StopBits eStopBits,
                             Handshake eHandShake)
      {
        // return flag
        bool bSreturn = false;

        try
        {
          // Test if port is open
          if (TestIfPortIsBusy(sComportName) == false)
          {
            // Create new SerialPort object with user parameters
            m_pCommPort = new SerialPort(sComportName)
            {
              BaudRate = (int)eBaud,
              DataBits = (int)eDataBits,
              Parity = eParity,
              StopBits = eStopBits,
              Handshake = eHandShake,
            };

            // The name goes into both thread names. The result of InitializeThreads is ignored, so
            // true is returned even if thread setup raised an exception event.
            InitializeThreads("Serial Client on " + sComportName);

            bSreturn = true;
          }
        }
        catch (Exception pEx)
        {
          // Set the last exception
          m_pLastException = pEx;

          Console.WriteLine("Error: " + pEx.TargetSite.ToString() + pEx.Source + "(" + pEx.ToString() + ")");
        }
        return bSreturn;
      }
      /// <summary>
      /// Only parses the address and builds the transceiver thread. The socket connects later in
      /// Connect. It returns false when the threads could not be set up. IPAddress.Parse throws to
      /// the caller on a malformed address.
      /// </summary>
      public bool Connection(String sIPAddress, int iPortNumber)
      {
        // return flag
        bool bSreturn = false;

        // Create the TCP socket
        m_pEthernetClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

        // Allow for the socket to Blocking!
        m_pEthernetClient.Blocking = true;

        // The socket was just created, so this test is always true here.
        if (m_pEthernetClient != null)
        {
          // Get the Internet Address
          m_pEthernetAddress = IPAddress.Parse(sIPAddress);

          // Save the port number
          m_iEthernetPortNumber = iPortNumber;

          bSreturn = InitializeThreads("Ethernet Client on " + sIPAddress);
        }
        return bSreturn;
      }
      /// <summary>
      /// Opens the serial port or connects the socket, then starts the threads. It must follow a
      /// Connection call, because the Thread objects are created there. A Thread cannot be
      /// restarted, so a second Connect after Disconnect throws and returns false.
      /// </summary>
      public bool Connect()
      {
        bool bSreturn = false;

        try
        {
          // See if a serial port object has been created
          if (m_pCommPort != null)
          {
            // Open the port
            m_pCommPort.Open();

            // Start the Thread
            m_ptrXceiverThreadEntry.Start();
            // The receiver is started only on the serial path. Over TCP no CommRecieve exists.
            m_ptrRecieverThreadEntry.Start();

            bSreturn = true;
          }
          else
          {
            // Check if we have a valid EthernetClient object!
            if ((m_pEthernetClient != null) &&
               (m_pEthernetAddress != null))
            {
              // Convert the IP Address and Port Number into End Point format
              m_pEthernetEndPoint = new IPEndPoint(m_pEthernetAddress, m_iEthernetPortNumber);

              // Connect to a remote device.
              m_pEthernetClient.Connect(m_pEthernetEndPoint);

              // Start the threads
              m_ptrXceiverThreadEntry.Start();

              bSreturn = true;
            }
            else
            {
              // Send the connection message to the error callbacks
              OnTranscieverErrorMessageData("Not connected: no serial port or socket set up");
              bSreturn = false;
            }
          }
        }
        catch (Exception pEx)
        {
          // Set the last exception
          m_pLastException = pEx;

          Console.WriteLine("Error: " + pEx.TargetSite.ToString() + pEx.Source + "(" + pEx.ToString() + ")");
          // A port opened before the failure is not left open behind the false.
          if ((m_pCommPort != null) && m_pCommPort.IsOpen)
          {
            m_pCommPort.Close();
          }
          bSreturn = false;
        }
        return bSreturn;
      }
      /// <summary>
      /// Ends the worker threads and spin-waits for them to exit before returning. The serial port
      /// is closed first and the socket is disconnected last, so the order differs by transport.
      /// </summary>
      public bool Disconnect()
      {
        // return code
        bool bSreturn = false;

        try
        {
          // Making sure a communications has been setup    
          if (m_pCommPort != null)
          {
            // Close the port
            m_pCommPort.Close();

            // Wait until the Transceiver Thread has closed
            if (m_ptrXceiverThread != null)
            {
              // Stop the transceiver thread
              m_ptrXceiverThread.EndThread();

              // Wait until the thread has ended befor exit!
              while (m_ptrXceiverThreadEntry.IsAlive)
              {

              }
            }

            if (m_ptrReceiverThread != null)
            {
              // Stop the receiver thread
              m_ptrReceiverThread.EndThread();

              while (m_ptrRecieverThreadEntry.IsAlive)
              {

              }
            }
          }
          else
          {
            if (m_pEthernetClient != null)
            {
              // Wait until the Transceiver Thread has closed
              if (m_ptrXceiverThread != null)
              {
                // Stop the transceiver thread
                m_ptrXceiverThread.EndThread();

                // Wait until the thread has ended befor exit!
                while (m_ptrXceiverThreadEntry.IsAlive)
                {

                }
              }

              m_pEthernetClient.Disconnect(false) ;
              m_pEthernetClient.Close();
            }
          }

          // Set the Flag
          bSreturn = true;
        }
        catch (Exception pEx)
        {
          // Set the last exception
          m_pLastException = pEx;

          Console.WriteLine("Error: " + pEx.TargetSite.ToString() + pEx.Source + "(" + pEx.ToString() + ")");
        }
        return bSreturn;
      }
      /// <summary>
      /// For serial this reports SerialPort.IsOpen. For TCP it reports Socket.Connected, which
      /// reflects the last operation rather than the live link. It is false when neither exists.
      /// </summary>
      public bool IsPortOpen
      {
        get
        {
          // Return Code
          bool bSreturn = false;

          // Make sure the port object exits
          if (m_pCommPort != null)
          {
            // Get the status of the port
            bSreturn = m_pCommPort.IsOpen;
          }
          else
          {
            if (m_pEthernetClient != null)
            {
              // Get the Connected Flag Status 
              bSreturn = m_pEthernetClient.Connected;
            }
          }
          return bSreturn;
        }
      }
      public string PortName
      {
        get
        {
          // "NA" is returned for TCP connections and before any serial Connection call.
          string sName = "NA";

          // Make sure the port object exits
          if (m_pCommPort != null)
          {
            // Get the port name
            sName = m_pCommPort.PortName;
          }
          return sName;
        }
      }
      /// <summary>
      /// Setters on these receive-mode properties are silently ignored until a serial Connection
      /// has created the receiver.
      /// </summary>
      public bool EnableReceiveCarriageReturn
      {
        set
        {
          if (m_ptrReceiverThread != null)
          {
            m_ptrReceiverThread.EnableCarriageReturn = value;
          }
        }
      }
      public bool EnableReceiveLineFeed
      {
        set
        {
          if (m_ptrReceiverThread != null)
          {
            m_ptrReceiverThread.EnableLineFeed = value;
          }
        }
      }
      public bool EnableReceiveETX
      {
        set
        {
          if (m_ptrReceiverThread != null)
          {
            m_ptrReceiverThread.EnableReceiveETX = value;
          }
        }
      }
      public bool EnableRecListening
      {
        set
        {
          if (m_ptrReceiverThread != null)
          {
            m_ptrReceiverThread.EnableListening = value;
          }

        }
      }
      public bool PurgePendingMessages()
      {
        bool bSreturn = false;

        try
        {
          if (m_ptrXceiverThread != null)
          {
            bSreturn = m_ptrXceiverThread.PurgePendingMessages();
          }
        }
        catch (Exception pEx)
        {
          // Set the last exception
          m_pLastException = pEx;

          Console.WriteLine("Error: " + pEx.TargetSite.ToString() + pEx.Source + "(" + pEx.ToString() + ")");
          bSreturn = false;
        }
        return bSreturn;
      }
      public bool PurgePortBuffer()
      {
        bool bSreturn = false;

        try
        {
          if (m_ptrXceiverThread != null)
          {
            bSreturn = m_ptrXceiverThread.PurgePortBuffer();
          }
        }
        catch (Exception pEx)
        {
          // Set the last exception
          m_pLastException = pEx;

          Console.WriteLine("Error: " + pEx.TargetSite.ToString() + pEx.Source + "(" + pEx.ToString() + ")");
          bSreturn = false;
        }
        return bSreturn;
      }
      #endregion

      #region Messages
      /// <summary>
      /// Returns the serial number assigned by the transceiver, or -1 when no connection was set up
      /// or queueing threw. Exceptions are reported through ExceptionError, not rethrown.
      /// </summary>
      public long AddMesage(TranceiverBuffer pTranceiverBuffer)
      {
        long lSerialNumber = -1;

        try
        {
          if (m_ptrXceiverThread != null)
          {
            lSerialNumber = m_ptrXceiverThread.AddMessage(ref pTranceiverBuffer);
          }
        }
        catch (Exception pEx)
        {
          // Send the Error Event
          SendExceptionErrorEvent(pEx);

          lSerialNumber = -1;
        }
        return lSerialNumber;
      }
      #endregion

      public string VersionInfo { get { return (c_sAssemblyName + "; Version: " + c_sVersion + ", Build:" + c_sVersionBulid); } }

      #region Private Variables
      private readonly String c_sVersion = "2.6";
        private readonly String c_sVersionBulid = "20220302";
        private readonly String c_sAssemblyName = "CommunicationDll";
      /// <summary>
      /// Each callback table has this many slots. An Add call returns -1 once all 10 are taken.
      /// </summary>
      private readonly int c_iMaximumNumberOfCallBacks = 10;
      #endregion
      #region Private Methods

        /// <summary>
        ///  Find available serial ports
        /// </summary>
        public String[] FindAvailableComPort()
        {
            String[] sAvailablePorts = null;  // array of available port names

            try
            {
                // Get all the serial ports
                sAvailablePorts = SerialPort.GetPortNames();

                if (sAvailablePorts.Length != 0)
                {
                    ArrayList availablePortsList = new ArrayList();
                    foreach (String sPortName in sAvailablePorts)
                    {
                        // Test if port is available
                        if (TestIfPortIsBusy(sPortName) == false)
                        {
                            availablePortsList.Add(sPortName);
                        }
                    }
                    // Add the available Ports into the list
                    sAvailablePorts = (String[])availablePortsList.ToArray(typeof(String));

                }
            }
            catch (Exception pEx)
            {
                // Send the Error Event
                SendExceptionErrorEvent(pEx);

                sAvailablePorts = null;
            }
            return sAvailablePorts;
        }
        /// <summary>
        ///  Setup callback for recieve event messages
        /// </summary>
        public int AddRecieveCalBack(ReceiveCallbackDelegateEventHandler pCommReceiveCallBack)
      {
        int iArrayItem = -1;           // return value
        int i = 0;                      // iteration counter

        // Create the receive array 
        if (m_pCommReceiveCallBacks == null)
        {
          m_pCommReceiveCallBacks = new ReceiveCallbackDelegateEventHandler[c_iMaximumNumberOfCallBacks];
        }

        for (i = 0; i < c_iMaximumNumberOfCallBacks; i++)
        {
          // Look for an empty slot
          if (m_pCommReceiveCallBacks[i] == null)
          {
            // Save the callback item
            m_pCommReceiveCallBacks[i] = pCommReceiveCallBack;

            // Save the index number
            iArrayItem = i;
            break;
          }
        }
        return iArrayItem;
      }
        /// <summary>
        /// Remove the callback for recieving event messages
        /// </summary>
        public void RemoveReceiveCalBack(int iItem)
      {
        // Check if index is valid
        if ((iItem >= 0) && (iItem < c_iMaximumNumberOfCallBacks))
        {
          m_pCommReceiveCallBacks[iItem] = null;
        }
        
      }
        /// <summary>
        /// Add callback for Reply Event messages
        /// </summary>
        public int AddReplyCalBack(XcieverCallbackDelegateEventHandler pCommReplyCallBack)
      {
        int iArrayItem = -1;           // return value
        int i = 0;                      // iteration counter

        // Create the reply array 
        if (m_pCommReplyCallBacks == null)
        {
          m_pCommReplyCallBacks = new XcieverCallbackDelegateEventHandler[c_iMaximumNumberOfCallBacks];
        }

        for (i = 0; i < c_iMaximumNumberOfCallBacks; i++)
        {
          // Look for an empty slot
          if (m_pCommReplyCallBacks[i] == null)
          {
            // Save the callback item
            m_pCommReplyCallBacks[i] = pCommReplyCallBack;

            // Save the index number
            iArrayItem = i;
            break;
          }
        }
        return iArrayItem;
      }
        /// <summary>
        /// Remove callback for Reply Event messages
        /// </summary>
        public void RemoveReplyCalBack(int iItem)
      {
        // Check if index is valid
        if ((iItem >= 0) && (iItem < c_iMaximumNumberOfCallBacks))
        {
          m_pCommReplyCallBacks[iItem] = null;
        }
      }
        /// <summary>
        /// Add callback for Send messages
        /// </summary>
        public int AddSendCalBack(XcieverCallbackDelegateEventHandler pCommSendCallBack)
      {
        int iArrayItem = -1;           // return value
        int i = 0;                      // iteration counter

        // Create the send array 
        if (m_pCommSendCallBacks == null)
        {
          m_pCommSendCallBacks = new XcieverCallbackDelegateEventHandler[c_iMaximumNumberOfCallBacks];
        }

        for (i = 0; i < c_iMaximumNumberOfCallBacks; i++)
        {
          // Look for an empty slot
          if (m_pCommSendCallBacks[i] == null)
          {
            // Save the callback item
            m_pCommSendCallBacks[i] = pCommSendCallBack;

            // Save the index number
            iArrayItem = i;
            break;
          }
        }
        return iArrayItem;
      }
        /// <summary>
        /// Remove callback for Send Message Events messages
        /// </summary>
        public void RemoveSendCalBack(int iItem)
      {
        // Check if index is valid
        if ((iItem >= 0) && (iItem < c_iMaximumNumberOfCallBacks))
        {
          m_pCommSendCallBacks[iItem] = null;
        }
      }
        /// <summary>
        /// Add callback for Error Message Events
        /// </summary>
        public int AddErrorCalBack(MessageCallbackDelegateEventHandler pCommErrorCallBack)
      {
        int iArrayItem = -1;           // return value
        int i = 0;                      // iteration counter

        // Create the error array 
        if (m_pCommErrorCallBacks == null)
        {
          m_pCommErrorCallBacks = new MessageCallbackDelegateEventHandler[c_iMaximumNumberOfCallBacks];
        }

        for (i = 0; i < c_iMaximumNumberOfCallBacks; i++)
        {
          // Look for an empty slot
          if (m_pCommErrorCallBacks[i] == null)
          {
            // Save the callback item
            m_pCommErrorCallBacks[i] = pCommErrorCallBack;

            // Save the index number
            iArrayItem = i;
            break;
          }
        }
        return iArrayItem;
      }
        /// <summary>
        /// Remove callback for Error Message Events
        /// </summary>
        public void RemoveErrorCalBack(int iItem)
      {
        // Check if index is valid
        if ((iItem >= 0) && (iItem < c_iMaximumNumberOfCallBacks))
        {
          m_pCommErrorCallBacks[iItem] = null;
        }
      }
        /// <summary>
        /// Initialize the threads
        /// </summary>
        private bool InitializeThreads(String sName)
      {
        // return flag
        bool bSreturn = false;

        try
        {
          if (m_pCommPort != null)
          {
            // Create the thread objects
            m_ptrXceiverThread = new CommXciever(m_pCommPort);
            m_ptrReceiverThread = new CommRecieve(m_pCommPort);
          }
          else
          {
            if (m_pEthernetClient != null)
            {
              // Create the thread objects
              m_ptrXceiverThread = new CommXciever(m_pEthernetClient);
            }
          }

          // Add the callbacks 
          m_ptrXceiverThread.CommMessageData += new MessageCallbackDelegateEventHandler(OnTranscieverErrorMessageData);
          m_ptrXceiverThread.CommMessageSent += new XcieverCallbackDelegateEventHandler(OnXceiverThreadCommMessageSentEvent);
          m_ptrXceiverThread.CommMessageReply += new XcieverCallbackDelegateEventHandler(OnXceiverThreadCommMessageReplyEvent);

          // Create the transceiver thread
          m_ptrXceiverThreadEntry = new Thread(new ThreadStart(m_ptrXceiverThread.SendCommMessage));

          // Make the veribles name to the task
          m_ptrXceiverThreadEntry.IsBackground = true;
          m_ptrXceiverThreadEntry.Name = "{Xceiver}" + sName;


         if(m_ptrReceiverThread != null)
         {
               // Create the recieve thread objects
               m_ptrReceiverThread.CommDataRecieved += new ReceiveCallbackDelegateEventHandler(OnRecieverThreadCommDataRecieved);
               m_ptrReceiverThread.CommMessages += new MessageCallbackDelegateEventHandler(OnTranscieverErrorMessageData);

               // Create the receiver thread
               m_ptrRecieverThreadEntry = new Thread(new ThreadStart(m_ptrReceiverThread.ListenForMessage));

               // Make the veribles name to the task
               m_ptrRecieverThreadEntry.IsBackground = true;
               // The receiver thread gets the same "{Xceiver}" prefix as the transceiver, so the
               // two share one name.
               m_ptrRecieverThreadEntry.Name = "{Xceiver}" + sName;
            }

            // Set the flag
            bSreturn = true;
        }
        catch (Exception pEx)
        {
          // Send the Error Event
          SendExceptionErrorEvent(pEx);

          bSreturn = false;
        }
        return bSreturn;
      }
        /// <summary>
        /// Check whether the serial port is in use
        /// </summary>
        private bool TestIfPortIsBusy(String sPortName)
      {
        //return flag
        bool bSreturn = false;
        try
        {
          // This is a fresh object, so IsOpen is always false here. Busy detection relies on Open
          // throwing.
          SerialPort pCommPort = new SerialPort(sPortName);
          //Check if port Exists and if free to use
          if (pCommPort.IsOpen == true)
          {
            bSreturn = true;
          }
          else
          {
            pCommPort.Open();
            pCommPort.Close();
            bSreturn = false;
          }
        }
        catch
        {
          bSreturn = true;
        }
        return bSreturn;
      }
        /// <summary>
        /// Raise the exception error event
        /// </summary>
        private void SendExceptionErrorEvent(Exception pExceptionError)
      {
        if (ExceptionError != null)
        {
          // Send the Error to each handler: BeginInvoke takes a delegate with one target only.
          foreach (ExceptionErrorDelegateEventHandler pHandler in ExceptionError.GetInvocationList())
          {
            pHandler.BeginInvoke(pExceptionError, null, null);
          }
        }
      }
      /// <summary>
      /// Forward a sent message to the send callbacks
      /// </summary>
      private void OnXceiverThreadCommMessageSentEvent(TranceiverBuffer pMessage)
      {
        if (m_pCommSendCallBacks != null)
        {
          //Search event call back array
          for (int i = 0; i < c_iMaximumNumberOfCallBacks; i++)
          {
            // Read once: a slot emptied between the check and the call would throw
            XcieverCallbackDelegateEventHandler pCallBack = m_pCommSendCallBacks[i];
            // Make sure callback is valid!
            if (pCallBack != null)
            {
              // The callbacks are invoked asynchronously, so their order across slots and against
              // later events is not guaranteed. The sending thread never waits for them.
              pCallBack.BeginInvoke(pMessage, null, null);
            }
          }
        }
      }
      /// <summary>
      /// Forward a reply message to the reply callbacks
      /// </summary>
      private void OnXceiverThreadCommMessageReplyEvent(TranceiverBuffer pMessage)
      {
        if (m_pCommReplyCallBacks != null)
        {
          //Search event call back array
          for (int i = 0; i < c_iMaximumNumberOfCallBacks; i++)
          {
            // Read once: a slot emptied between the check and the call would throw
            XcieverCallbackDelegateEventHandler pCallBack = m_pCommReplyCallBacks[i];
            // Make sure callback is valid!
            if (pCallBack != null)
            {
              pCallBack.BeginInvoke(pMessage, null, null);
            }
          }
        }
      }
      /// <summary>
      /// Forward an error message to the error callbacks
      /// </summary>
      private void OnTranscieverErrorMessageData(String sErrorMessage)
      {
        if (m_pCommErrorCallBacks != null)
        {
          //Search event call back array
          for (int i = 0; i < c_iMaximumNumberOfCallBacks; i++)
          {
            // Read once: a slot emptied between the check and the call would throw
            MessageCallbackDelegateEventHandler pCallBack = m_pCommErrorCallBacks[i];
            // Make sure callback is valid!
            if (pCallBack != null)
            {
              pCallBack.BeginInvoke(sErrorMessage, null, null);
            }
          }
        }
      }
      /// <summary>
      /// Forward received data to the receive callbacks
      /// </summary>
      private void OnRecieverThreadCommDataRecieved(String sMessage)
      {
        if (m_pCommReceiveCallBacks != null)
        {
          //Search event call back array
          for (int i = 0; i < c_iMaximumNumberOfCallBacks; i++)
          {
            // Read once: a slot emptied between the check and the call would throw
            ReceiveCallbackDelegateEventHandler pCallBack = m_pCommReceiveCallBacks[i];
            // Make sure callback is valid!
            if (pCallBack != null)
            {
              pCallBack.BeginInvoke(sMessage, null, null);
            }
          }
        }
      }
      #endregion


    }
}
