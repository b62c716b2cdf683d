using System;
using System.Collections;
using System.Timers;


namespace CommunicationDll
{
    #region DELEGATES
    public delegate void ReceiveCallbackDelegateEventHandler(string sMessage);
    public delegate void XcieverCallbackDelegateEventHandler(TranceiverBuffer pMessage);
    public delegate void ExceptionErrorDelegateEventHandler(Exception pExceptionError);
    public delegate void MessageCallbackDelegateEventHandler(string sMessage);
    #endregion
    #region ENUMS
    public enum ErrorCodes { SUCCESS=0, ERROR, NO_RESPONSE, LOST_CONNECTION, CHECKSUM, 
                                COMMAND, MODBUS_LENGHT_ERROR, TIMED_OUT, 
                                MODBUS_BAD_COMMAND_CODE_1,
                                MODBUS_BAD_REGISTER_OUT_OF_RANGE_CODE_2,
                                MODBUS_LENGTH_ERROR_CODE_3, MODBUS_BAD_READ_WRITE_CODE_4,
                                MODBUS_BAD_CRC_CODE_5, MODBUS_SLAVE_BROADCAST_CODE_6 };

    public enum BaudRate { BR110=110, BR300=300, BR600=600, BR1200=1200, BR2400=2400, 
                            BR4800=4800, BR9600=9600, BR14400=14400, BR19200=19200, 
                            BR38400=38400, BR57600=57600, BR115200=115200, BR230400=230400, 
                            BR460800=460800, BR921600=921600 };
    public enum DataBits { DB5=5, DB6=6, DB7=7, DB8=8, DB9=9 };
    /// <summary>
    /// MODBus Function Codes
    /// </summary>
    public enum MODBusFunctionCodes : byte { ReadCoils=0x01,
                                        ReadDiscreteInputs=0x02,
                                        ReadHoldingRegister=0x03, 
                                        ReadInputRegisters=0x04, 
                                        WriteSingleCoil=0x05, 
                                        WriteSingleRegisters=0x06,
                                        ReadExceptionStatus=0x07, 
                                        Diagnostic=0x08, 
                                        WriteMultipleCoils=0x0F,
                                        WriteMultipleRegisters=0x10 };
    public enum MODBusDiagnosticCodes { PowerOnReset=0x0001, SaveToEEPROM=0x0002 };

    /// <summary>
    /// MODBus Data Fields to the array
    ///     If Slave ID is present at the end of the
    ///     transmitted message, remove the item before
    ///     transmitting.
    ///     Slave ID = { Array Length - 1 }
    /// </summary>
    public enum MODBusTransmitFields { TXSlaveAddress=0,    // Not Transmitted If Slave ID Sent
                                        TXFunction,
                                        TXStartAddressH,    // Register Only Not Data(if diag does not send)
                                        TXStartAddressL,    // Register Only Not Data(if diag does not send)
                                        TXNumberOfRegistersH,   // Number of Registers or Bytes
                                        TXNumberOfRegistersL,   // Number of Registers or Bytes
                                        TXDataH,                // If Byte Don't Send High
                                        TXDataL };              

    /// <summary>
    /// MODBus Data Fields in Recieved Data Array.
    /// </summary>
    public enum MoDBusReceivedFields { RXSlaveAddress=0, 
                                        RXFunction,
                                        RXByteCount, 
                                        RXDataH, 
                                        RXDataL, 
                                    };

    public enum DorlerioComTransmitFields { DeviceAddress=0, Command, DataH, DataL, };


    public enum SyrilioComDefinitionFields { CommandName=0, Function, ReadWrite, 
                                            RecieveDataCount, Command,
                                            Data1, 
                                        };

    public enum MessageType { NotDefined=0, TextString=1, RawByte=2 };
    #endregion
    public class TranceiverBuffer
    {
        #region MEMBERS
        public struct SyrilioComParameters
        {
            public byte iDeviceAddress;
            public byte iCommand;
            public short[] iData;
            public ushort iCRC;
        }
        public struct ModBusParameters
        {
            public byte iDeviceAddress;
            public MODBusFunctionCodes eCommand;
            public ushort iSubCommand;
            public ushort iStartAdress;
            public ushort iRegisterCount;
            public byte iByteCount;
            public ushort[] iData;
            public ushort iCRC;
        }
        public static readonly byte CarriageReturnByte = 0x0D;
        public static readonly byte NewLineByte = 0x0A;
        public static readonly byte EndOfMessage = 0x03;// Used as default for RS265 Serial
        public static readonly byte StartOfMessage = 0x02;// Used as default for RS265 Serial
        public static readonly string CarriageReturnString = "\r";
        public static readonly string NewLineBString = "\n";

        private bool m_bCarriageReturnDisable=false;
        private bool m_bNewLineDisable=false;
        private bool m_bEndOfMessageDisable=false;
        private bool m_bWaitForReply=true;
        private long m_lMessageID=0;
        private string m_sErrorMessage;
        private int m_iErrorCode;
        private ArrayList m_pTxArrayBuffer;
        private ArrayList m_pRxArrayBuffer;
        private ArrayList m_ipEndOfMessageByte;
        private byte[] m_iEndOfMessageByteArray;
        private int m_iByteDelay;
        private int m_iTimeOutInterval;
        private int m_iRetrySend;
        private bool m_bModBus=false;
        private object m_pUserDataType;
        private object m_pUserMessageType;
        private object m_pUserData;
        private object m_pUserData1;
        private int m_iSendMiliSecDelay;
        #endregion
        #region CONSTRUCTORS
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public TranceiverBuffer()
        {
            // -1 marks a message with no ID assigned. Retries defaults to 1, the timeout to 1000,
            // and the byte delay to 200.
            MessageID = -1;
            m_iRetrySend = 1;
            m_pRxArrayBuffer = new ArrayList();
            m_pTxArrayBuffer = new ArrayList();
            // The error text starts as the enum name of SUCCESS, to match ErrorCode 0.
            ErrorMessage = ErrorCodes.SUCCESS.ToString();
            m_iErrorCode = (int)ErrorCodes.SUCCESS;
            TimeOutInterval= 1000;
            m_bModBus = false;
            m_pUserMessageType = null;
            m_pUserData = null;
            m_iByteDelay = 200;
            m_iSendMiliSecDelay = 0;
            m_bWaitForReply = true;

        }
        /// <summary>
	    /// Class Destructor...
	    /// </summary>
	    ~TranceiverBuffer()
        {
            // The finalizer only clears managed lists and releases no unmanaged resources.
            m_pRxArrayBuffer.Clear();
            m_pRxArrayBuffer=null;
            m_pTxArrayBuffer.Clear();
            m_pTxArrayBuffer=null;
            m_pUserMessageType = null;
        }

        #endregion
        #region PROPERTIES
        /// <summary>
        /// Return True If End Of Message Flag Is Sent
        /// </summary>
        public bool EndOfMessageDisable
        {
            get { return m_bEndOfMessageDisable; }
            set { m_bEndOfMessageDisable = value; }
        }

        /// <summary>
        /// Return true if Carriage return is disabled.
        /// </summary>
        public bool CarriageReturnEndOfLineDisable
        {
            get { return m_bCarriageReturnDisable; }
            set { m_bCarriageReturnDisable = value; }
        }
        /// <summary>
        /// Return true if Line End Of Line Disable.
        /// </summary>
        public bool LineFeedEndOfLineDisable
        {
            get { return m_bNewLineDisable; }
            set { m_bNewLineDisable = value; }
        }

        /// <summary>
        /// Clear The Transmit Byte Buffer..
        /// </summary>
        public void ClearTxBuffer()
        {
            ClearArray(m_pTxArrayBuffer);
        }

        /// <summary>
        /// Transmit Bytes Name to high no low byte with 
        /// the option to use no added characters
        /// </summary>
        /// <param name="iTransmitByte"></param>
        public void AppendTxByte(byte iTransmitByte)
        {
            AppendByte(m_pTxArrayBuffer, iTransmitByte);
        }

        /// <summary>
        /// Set The Transmit String message
        /// </summary>
        /// <param name="sMessage">Message to Transmit</param>
        public void SetTxMessage(string sMessage)
        {
                // Replaces the whole transmit buffer and clears the Modbus flag. Appending bytes
                // with AppendTxByte afterwards leaves the flag unchanged.
                ToByteArray(sMessage, m_pTxArrayBuffer);
                m_bModBus = false;
        }

        /// <summary>
        /// Builds the frame address, command, data..., CRC low, CRC high. A null iData gives a
        /// four-byte frame of address, command and CRC.
        /// </summary>
        public void SetTxSyrilioComMessage(byte iDeviceAddress, byte iCommand, byte[] iData)
        {
            int i = 0;
            ushort iCrc = 0;
            ArrayList pSendArray;
            byte[] iSendMsg=null;

            pSendArray = new ArrayList { iDeviceAddress, iCommand};
            if (iData != null)
            {
                for (i = 0; i < iData.Length; i++)
                {
                    pSendArray.Add(iData[i]);
                }
            }

            // The CRC is computed over the address, command and data bytes only, before the two
            // CRC bytes are appended below.
            iSendMsg = (byte[])pSendArray.ToArray(typeof(byte));
            iCrc = Calculate_CRC(iSendMsg, (ushort)(iSendMsg.Length));
            // Low byte first, then high byte, the same order as in the Modbus frame. Example: CRC
            // 0x1234 is sent as 0x34 then 0x12.
            pSendArray.Add((byte)(iCrc & 0x00FF));
            pSendArray.Add((byte)(iCrc >> 8));

            // Set The Transmit Message
            iSendMsg = (byte[])pSendArray.ToArray(typeof(byte));
            ToByteArray(iSendMsg, m_pTxArrayBuffer);
            // This sets IsModbus to true even though the frame uses its own command layout. Code
            // reading IsModbus cannot tell this frame from a true Modbus frame.
            m_bModBus = true;

        }

        /// <summary>
        /// Set The ModBus Message That Will Be Sent
        /// 
        ///     *Read From 3x or 4x
        ///     SlaveAddress, ReadFunction, StartAddressHi,
        ///     StartAddresLo, NumPointsHi, NumPointsLo, CRC_Hi, CRC_Lo
        /// 
        /// 
        ///     *Write The 4x Register Single
        ///     SlaveAddress, Function, RegAddressHi, RegAddressLo,
        ///     WriteValue1, WriteValue2, CRC_Hi, CRC_Lo
        ///     
        ///     *Write The 2x Coil Single
        ///     SlaveAddress, Function, CoilAddresHi, CoilAddressLo,
        ///     WriteValue1, WriteValue2, CRC_Hi, CRC_Lo
        /// 
        ///     *Write Multiple 4x Registers
        ///     SlaveAddress, Function, RegisterAddressHi, RegisterAddressLo
        ///     NumRegistersHi, NumRegistersLo, NumBytes, WriteValue1,
        ///     ................, WriteValueN, CRC_Hi, CRC_Lo
        ///     
        ///     *Write Multiple 2x Coil
        ///     SlaveAddress, Function, CoilAddressHi, CoilAddressLo,
        ///     NumCoilsHi, NumCoilsLo, NumBytes, WriteValue1, ............,
        ///     WriteValueN, CRC_Hi, CRC_Lo
        /// 
        ///     * All Addresses Use Zero Indexed PLC Address -1:  40001
        ///         will be sent as 0, 40002 will be sent as 1
        ///         etc.
        /// </summary>
        /// <param name="iDeviceAddress">PLC Address</param>
        /// <param name="iCommand">Command to send</param>
        /// <param name="iStartAdress">Start Address In PLC</param>
        /// <param name="iRegisterCount">Number of Data Addresses</param>
        /// <param name="iData">Data Registabers</param>
        public void SetTxMobBusMessage(byte iDeviceAddress, byte iCommand, 
                    uint iStartAdress,
                    uint iRegisterCount, ushort[] iData)
        {
            int i;
            ushort iCrc;
            ArrayList pSendArray;
            byte[] iSendMsg;
            i = 0;
            // Every frame starts with slave address, function and the 16-bit start address sent
            // high byte first. Only the lower 16 bits of iStartAdress are kept; higher bits are
            // dropped by the byte casts.
            pSendArray = new ArrayList { 
                iDeviceAddress, 
                iCommand, 
                (byte)(iStartAdress >> 8), 
                (byte)(iStartAdress & 0xFF) };

            // The byte is cast to the enum without checking it. An unlisted code reaches the
            // default branch and produces a frame with only address, function, start address and
            // CRC.
            switch ((MODBusFunctionCodes)iCommand)
            {
                case MODBusFunctionCodes.ReadCoils:
                case MODBusFunctionCodes.ReadDiscreteInputs:
                case MODBusFunctionCodes.ReadHoldingRegister:
                case MODBusFunctionCodes.ReadInputRegisters:
                    pSendArray.Add((byte)(iRegisterCount >> 8));
                    pSendArray.Add((byte)(iRegisterCount & 0xFF));
                    break;
                // The value field comes from iData[0]. A null or empty iData throws here, and the
                // exception is not caught inside this method.
                case MODBusFunctionCodes.WriteSingleCoil:
                case MODBusFunctionCodes.WriteSingleRegisters:
                    pSendArray.Add((byte)(iData[0] >> 8));
                    pSendArray.Add((byte)(iData[0] & 0x0FF));
                    break;
                // For Diagnostic, the two bytes after the function are the start address fields
                // and carry the subfunction code. iData[0] supplies the data word.
                case MODBusFunctionCodes.Diagnostic:
                    pSendArray.Add((byte)(iData[0] >> 8));
                    pSendArray.Add((byte)(iData[0] & 0x0FF));
                    break;
                // The coil count, then the byte count and the packed coil bytes: one byte for each
                // iData entry, its low byte (a null iData leaves them out).
                case MODBusFunctionCodes.WriteMultipleCoils:
                    pSendArray.Add((byte)(iRegisterCount >> 8));
                    pSendArray.Add((byte)(iRegisterCount & 0xFF));
                    if (iData != null)
                    {
                        pSendArray.Add((byte)iData.Length);
                        for (i = 0; i < iData.Length; i++)
                        {
                            pSendArray.Add((byte)(iData[i] & 0xFF));
                        }
                    }
                    break;
                case MODBusFunctionCodes.WriteMultipleRegisters:
                    pSendArray.Add((byte)(iRegisterCount >> 8));
                    pSendArray.Add((byte)(iRegisterCount & 0xFF));
                    // A null iData leaves out the byte count and data. The register count is still
                    // sent from iRegisterCount, which is not checked against iData.Length.
                    if (iData != null)
                    {
                        // The byte count is two per register, truncated to a byte. Example: 3
                        // registers give 6. More than 127 registers wrap the count, because 128 <<
                        // 1 = 256 becomes 0.
                        pSendArray.Add((byte)(iData.Length << 1));
                        for (i = 0; i < iData.Length; i++)
                        {
                            pSendArray.Add((byte)(iData[i] >> 8));
                            pSendArray.Add((byte)(iData[i] & 0xFF));
                        }
                    }
                    break;
                default:
                    break;
            }
            // The CRC covers everything built so far. Nothing may be appended to pSendArray after
            // the CRC bytes, or the frame check will not match.
            iSendMsg = (byte[])pSendArray.ToArray(typeof(byte));
            iCrc = Calculate_CRC(iSendMsg,(ushort)(iSendMsg.Length));
            pSendArray.Add((byte)(iCrc & 0x00FF));
            pSendArray.Add((byte)(iCrc >> 8));

            // Set The Transmit Message
            iSendMsg = (byte[])pSendArray.ToArray(typeof(byte));
            // Replaces any earlier transmit contents rather than appending to them.
            ToByteArray(iSendMsg,m_pTxArrayBuffer);
            m_bModBus = true;
        }

        /// <summary>
        /// Use This Command For Max232 Communications.
        /// </summary>
        /// <param name="iMessage">  Bytes To Transmit </param>
        public void SetTxMessage(byte[] iMessage)
        {
                ToByteArray(iMessage, m_pTxArrayBuffer);
                m_bModBus = false;
        }

        /// <summary>
        /// Get The Transmit Buffer As String
        /// </summary>
        /// <returns></returns>
        public string GetTxMessageAsString()
        {
            return ArrayToString(m_pTxArrayBuffer);
        }

        public string GetTxMessageAsAsciiString()
        {
            return ArrayToAsciiString(m_pTxArrayBuffer);
        }
        /// <summary>
        /// Get The Trnasmit Array As Bytes
        /// </summary>
        /// <returns></returns>
        public byte[] GetTxMessageAsBytes()
        {
            return (ArrayToByte(m_pTxArrayBuffer));
        }

        /// <summary>
        /// Return The Number Of Bytes Currently In The array
        /// </summary>
        /// <returns></returns>
        public int GetTxMessageLenght()
        {
            return ArrayLenght(m_pTxArrayBuffer);
        }

        /// <summary>
        /// Add End Of Message Byte To Use For End Of Message Detection.
        /// This CAN Be Called Multiple Times To Add Additional Flags
        /// </summary>
        /// <param name="iEndOfMsg"></param>
        public void AddEndOfMessageByte(byte iEndOfMsg)
        {
            int i = 0;
            if (m_ipEndOfMessageByte == null)
            {
                m_ipEndOfMessageByte = new ArrayList();
            }
            m_ipEndOfMessageByte.Add(iEndOfMsg);
            // The cached array is rebuilt on every add so EndOfMessageBytes always reflects every
            // marker, in the order added. Duplicates are kept.
            m_iEndOfMessageByteArray = new byte[m_ipEndOfMessageByte.Count];
            for (i = 0; i < m_ipEndOfMessageByte.Count; i++)
                m_iEndOfMessageByteArray[i] = (byte)(m_ipEndOfMessageByte[i]);
        }

        /// <summary>
        /// Clear The Receive Byte Arrray.
        /// </summary>
        public void ClearRxBuffer()
        {
                ClearArray(m_pRxArrayBuffer);
        }

        /// <summary>
        /// Set The Serial Port Receive Byte To The Array
        /// </summary>
        /// <param name="iRecByte"></param>
        public void AppendRxByte(byte iRecByte)
        {
                AppendByte(m_pRxArrayBuffer, iRecByte);
        }

        /// <summary>
        /// Set The Receive Buffer To Message
        /// </summary>
        /// <param name="sMessage"></param>
        public void RxMessage(string sMessage)
        {
                ToByteArray(sMessage, m_pRxArrayBuffer);
        }

        /// <summary>
        /// Set The Receive Buffer To Message.
        /// </summary>
        /// <param name="iMessage"></param>
        public void RxMessage(byte[] iMessage)
        {
                ToByteArray(iMessage, m_pRxArrayBuffer);
        }

        /// <summary>
        /// Return The Received Buffer As A String
        /// </summary>
        /// <returns></returns>
        public string RxMessageAsString()
        {
            return ArrayToString(m_pRxArrayBuffer);
        }

        /// <summary>
        /// Return The Received Buffer As A Byte Array
        /// </summary>
        /// <returns></returns>
        public byte[] RxMessageAsBytes()
        {
            return ArrayToByte(m_pRxArrayBuffer);
        }

        /// <summary>
        /// Return The Number Of Bytes In The Receive Buffer.
        /// </summary>
        /// <returns></returns>
        public int GetRxMessageLenght()
        {
            return ArrayLenght(m_pRxArrayBuffer);
        }

        /// <summary>
        /// Set The Received Buffer As String
        /// </summary>
        /// <param name="sMessage"></param>
        public void SetRxMessage(string sMessage)
        {
            ToByteArray(sMessage, m_pRxArrayBuffer);
        }

        /// <summary>
        /// Set The Received Buffer TO An Array Of Bytes
        /// </summary>
        /// <param name="iMessage"></param>
        public void SetRxMessage(byte[] iMessage)
        {
            ToByteArray(iMessage, m_pRxArrayBuffer);
        }

        /// <summary>
        /// Return Recieved Bytes As A String.
        /// </summary>
        /// <returns></returns>
        public string GetRxMessageAsString()
        {
            return ArrayToString(m_pRxArrayBuffer);
        }

        /// <summary>
        /// Return Recieved Bytes As A String.
        /// Non Printable Ascii Characters Displayed As Hex
        /// </summary>
        /// <returns></returns>
        public string GetRxMessageAsAsciiString()
        {
            return ArrayToAsciiString(m_pRxArrayBuffer);
        }

        /// <summary>
        /// Return Received Bytes As An Array.
        /// </summary>
        /// <returns></returns>
        public byte[] GetRxMessageAsBytes()
        {
            return ArrayToByte(m_pRxArrayBuffer);
        }

        /// <summary>
        /// Return The Received ModBus Message Parsed.
        /// </summary>
        /// 
        public ModBusParameters GetRxModBusMessage()
        {
            ModBusParameters pModBusMessage = new ModBusParameters();
            int i = 0, iArrayCount = 0;
            // The reply is parsed as address, function, then fields by function. It is not
            // length-checked and its CRC is not verified here. A short or empty receive buffer
            // throws, because an empty buffer yields null.
            byte[] pData = GetRxMessageAsBytes();

            pModBusMessage.iDeviceAddress = pData[iArrayCount];
            iArrayCount++;
            // A Modbus exception reply sets the high bit of the function code, so it matches none
            // of the cases below. Only the address and command are filled in for it.
            pModBusMessage.eCommand = (MODBusFunctionCodes)pData[iArrayCount];
            iArrayCount++;

            switch (pModBusMessage.eCommand)
            {
                case MODBusFunctionCodes.ReadCoils:
                case MODBusFunctionCodes.ReadDiscreteInputs:
                case MODBusFunctionCodes.ReadHoldingRegister:
                case MODBusFunctionCodes.ReadInputRegisters:
                    // Create The String Of Data
                    pModBusMessage.iByteCount = pData[iArrayCount];
                    iArrayCount++;
                    // One word for every two bytes. Example: a byte count of 4 gives an array of
                    // length 2.
                    pModBusMessage.iData = new ushort[pModBusMessage.iByteCount / 2];
                    // Each register arrives as two bytes, high byte first. An odd byte count
                    // leaves the final byte unread. For ReadCoils and ReadDiscreteInputs the
                    // packed bit bytes are also paired into words this way.
                    for (i = 0; i < pModBusMessage.iByteCount / 2; i++)
                    {
                        pModBusMessage.iData[i] = pData[iArrayCount];
                        iArrayCount++;
                        pModBusMessage.iData[i] <<= 8;
                        pModBusMessage.iData[i] |= pData[iArrayCount];
                        iArrayCount++;
                    }
                    break;
                case MODBusFunctionCodes.WriteSingleCoil:
                case MODBusFunctionCodes.WriteSingleRegisters:
                    // The reply to a single write echoes the address and value. The CRC bytes that
                    // follow are not read.
                    pModBusMessage.iStartAdress = pData[iArrayCount];
                    pModBusMessage.iStartAdress <<= 8;
                    iArrayCount++;
                    pModBusMessage.iStartAdress |= pData[iArrayCount];
                    iArrayCount++;
                    pModBusMessage.iData = new ushort[1];
                    pModBusMessage.iData[0] = pData[iArrayCount];
                    iArrayCount++;
                    pModBusMessage.iData[0] <<= 8;
                    pModBusMessage.iData[0] |= pData[iArrayCount];
                    break;
                case MODBusFunctionCodes.Diagnostic:
                    pModBusMessage.iSubCommand = pData[iArrayCount];
                    pModBusMessage.iSubCommand <<= 8;
                    iArrayCount++;
                    pModBusMessage.iSubCommand |= pData[iArrayCount];
                    iArrayCount++;
                    pModBusMessage.iData = new ushort[1];
                    pModBusMessage.iData[0] = pData[iArrayCount];
                    iArrayCount++;
                    pModBusMessage.iData[0] <<= 8;
                    pModBusMessage.iData[0] |= pData[iArrayCount];
                    break;
                // Only the echoed start address and register count are parsed. WriteMultipleCoils
                // has no case, so for it only the address and command are set.
                case MODBusFunctionCodes.WriteMultipleRegisters:
                    pModBusMessage.iStartAdress = pData[iArrayCount];
                    pModBusMessage.iStartAdress <<= 8;
                    iArrayCount++;
                    pModBusMessage.iStartAdress |= pData[iArrayCount];
                    iArrayCount++;
                    pModBusMessage.iRegisterCount = pData[iArrayCount];
                    pModBusMessage.iRegisterCount <<= 8;
                    iArrayCount++;
                    pModBusMessage.iRegisterCount |= pData[iArrayCount];
                    break;
            }
            return pModBusMessage;

        }
        /// <summary>
        /// Returns an array of exactly iCount bytes. Positions past the end of pData stay zero. A
        /// negative iCount, a null pData or a negative iStart is swallowed by the catch, which can
        /// leave a null or partly filled result.
        /// </summary>
        public byte[] CopyTo(byte[] pData, int iStart,int iCount)
        {
            byte[] iPartialData=null;
            int i = 0;
            try
            {
                iPartialData = new byte[iCount];
                for (i = iStart; i - iStart < iCount && i < pData.Length; i++)
                    iPartialData[i - iStart] = pData[i];
            }
            catch { };
            return (iPartialData);
        }

        /// <summary>
        /// Calculate The MODBus CRC16 Checksum
        /// </summary>
        /// <param name="buf">Buffer To TO Calculate Checksum On</param>
        /// <param name="len">Array Size</param>
        /// <returns>Checksum</returns>
        public ushort Calculate_CRC(byte[] buf, ushort len)
        {
            // CRC-16 with initial value 0xFFFF and reflected polynomial 0xA001, processed least
            // significant bit first. Callers append the result low byte first, then high byte,
            // which is the byte order a Modbus RTU frame expects on the wire.
            ushort iCrc = 0xFFFF;
            ushort i;
            ushort j;

            // Only the first len bytes are included, so len must not exceed buf.Length or indexing
            // throws. Callers pass the full array length before the CRC bytes are added, so the
            // CRC never covers itself.
            for (i = 0; i < len; i++)
            {
                iCrc ^= buf[i];
                // Eight shifts per byte. Each shift drops the low bit, and when that bit was 1 the
                // polynomial is folded back in.
                for (j = 8; j!= 0; j--)
                {
                    if ((iCrc & 0x0001) != 0)
                    {
                        iCrc >>= 1;
                        iCrc ^= 0xA001;
                    }
                    else
                    {
                        iCrc >>= 1;
                    }
                }
            }
            return iCrc;
        }
        #endregion
        #region PRIVATE METHODS
            /// <summary>
            /// Return The Number Of Bytes In Array List
            /// </summary>
            /// <param name="pArrayList">Array List To Get Lenght</param>
            /// <returns>The Number Of Elements In The Array</returns>
        private int ArrayLenght(ArrayList pArrayList)
        {
            // -1 is returned only when the list reference is null and Count throws. An empty list
            // returns 0.
            int iLength = -1;
            try
            {
                iLength = pArrayList.Count;
            }
            catch (Exception pException)
            {
                WriteMessage(ErrorCodes.ERROR, ToString() + ", To Byte Array: "
                    + pException.Message);
                iLength = -1;
                Console.WriteLine(pException.TargetSite+ ": " + pException.ToString());
            }
            return iLength;
        }


        /// <summary>
        /// Convert The String Message To A Byte Array And Returns
        /// </summary>
        /// <param name="sData">String To Convert To Byte Array</param>
        /// <returns>byte array of message</returns>
        private void ToByteArray(string sData,ArrayList pArrayList)
        {
            int i;
            char[] pCharArray;

            try
            {
                pCharArray = sData.ToCharArray();
                // The list is cleared only after ToCharArray succeeds, so a null string leaves the
                // old contents in place.
                pArrayList.Clear();
                for (i = 0; i < pCharArray.Length; ++i)
                    pArrayList.Add((byte)(pCharArray[i]));
            }
            catch (Exception pException)
            {
                WriteMessage(ErrorCodes.ERROR, ToString() + ", To Byte Array: "
                    + pException.Message);
            }
            return;
        }

        /// <summary>
        /// Convert The Array Of Bytes To An Array List
        /// </summary>
        /// <param name="iData">Array To Convert</param>
        /// <returns>Array List Of The Data Removes Current Items</returns>
        private void ToByteArray(byte[] iData, ArrayList pArrayList)
        {
            int i;
            try
            {
                // Unlike the string overload, the list is cleared before the loop, so a null array
                // leaves it empty. The exception is then caught and logged.
                pArrayList.Clear();
                for (i = 0; i < iData.Length; ++i)
                    pArrayList.Add(iData[i]);
            }
            catch (Exception pException)
            {
                WriteMessage(ErrorCodes.ERROR, ToString() + ", To Byte Array: "
                    + pException.Message);
            }
            return;
        }

        /// <summary>
        /// Convert An ArrayList To A String
        /// </summary>
        /// <param name="pArrayList">Array List To Convert</param>
        /// <returns>String of data</returns>
        private string ArrayToString(ArrayList pArrayList)
        {
            int i = 0;
            string sData = "";
            try
            {
                if (pArrayList.Count != 0)
                {
                    for (i = 0; i < pArrayList.Count; i++)
                    {
                        // Each byte is written as {XXh}. Example: 0x0D becomes {0Dh}.
                        sData = sData + "{" + ((byte)(pArrayList[i])).ToString("X2") + "h}";
                    }
                }
                else
                {
                    sData = "";
                }
            }
            catch (Exception pException)
            {
                WriteMessage(ErrorCodes.ERROR, ToString() + ", Array To String: "
                    + pException.Message);
                sData = "";
            }
            return sData;
        }

        /// <summary>
        /// Convert An ArrayList To A String.
        /// Use This Function To Get Ascii Data
        /// And Display Data like 0={0D}{0A}{02}{31}{30}{31}{3B}{03}{36}{46}
        /// So Anon Printable Chars Are Seen As Chars.
        /// </summary>
        /// <param name="pArrayList">Array List To Convert</param>
        /// <returns>String of data</returns>
        private string ArrayToAsciiString(ArrayList pArrayList)
        {
            string sData = "";
            try
            {
                if (pArrayList.Count != 0)
                {
                    foreach (byte byData in pArrayList)
                    {
                        // Printable ASCII 32 to 126 is kept as text. Other bytes are shown in hex
                        // unless they are line breaks.
                        if (byData > 31 && byData < 127)
                        {
                            sData = sData + (char)(byData);
                        }
                        else if (byData == NewLineByte)
                        {
                            sData += "\n";

                        }
                        else if (byData == CarriageReturnByte)
                        {
                            sData += "\r";
                        }
                        else
                        {
                            sData = sData + "{" + byData.ToString("X2") + "h}";
                        }
                    }
                }
                else
                {
                    sData = "";
                }
            }
            catch (Exception pException)
            {
                WriteMessage(ErrorCodes.ERROR, ToString() + ", Array To String: "
                    + pException.Message);
                sData = "";
            }
            return sData;
        }
        /// <summary>
        /// Convert An Array of Bytes
        /// </summary>
        /// <param name="pArrayList">Array List To Convert</param>
        /// <returns>String of data</returns>
        private byte[] ArrayToByte(ArrayList pArrayList)
        {
            int i = 0;
            byte[] iData;
            try
            {
                if (pArrayList.Count != 0)
                {
                    iData = new byte[pArrayList.Count];
                    for (i = 0; i < pArrayList.Count; i++)
                    {
                        iData[i] = (byte)(pArrayList[i]);
                    }
                }
                else
                {
                    // An empty list returns null rather than a zero-length array. Callers must
                    // check for null before using Length.
                    iData = null;
                }
            }
            catch (Exception pException)
            {
                WriteMessage(ErrorCodes.ERROR, ToString() + ", Array To Byte: "
                    + pException.Message);
                iData = null;
            }
            return iData;
        }

        private void AppendByte(ArrayList pArrayList,byte iByteData)
        {
            try
            {
                pArrayList.Add(iByteData);
            }
            catch (Exception pException)
            {
                WriteMessage(ErrorCodes.ERROR, ToString() + ", Append Byte: "
                    + pException.Message);
            }
        }
        private void ClearArray(ArrayList pArrayList)
        { 
            try
            {
                pArrayList.Clear();
            }
            catch (Exception pException)
            {
                WriteMessage(ErrorCodes.ERROR, ToString() + ", Clear Array: "
                    + pException.Message);
            }
        }
        /// <summary>
        /// Errors are only written to the console. ErrorCode and ErrorMessage are not updated by
        /// these helpers.
        /// </summary>
        private void WriteMessage(ErrorCodes eErrorCode, string sMessage)
        {
            Console.WriteLine(this.ToString() +": "+ eErrorCode.ToString() + ", " + sMessage);
        }
        #endregion
        #region PUBLIC PROPORTIES
        /// <summary>
        /// Get/Set The Send Delay
        /// </summary>
        /// 
        public int SendMiliSecDelay
        {
            get { 
                return m_iSendMiliSecDelay; }
            set
            { 
                    m_iSendMiliSecDelay = value; 
            }
        }
	    public int ByteDelay
        {
            get { return m_iByteDelay;}
            set { m_iByteDelay=value;}
        }

        public object ComDataType
        {
            get {return m_pUserDataType;}
            set { m_pUserDataType = value; }
        }

        public object UserData
        {
            get { return m_pUserData; }
            set { m_pUserData = value; }
        }

        public object UserData1
        {
            get { return m_pUserData1; }
            set { m_pUserData1 = value; }
        }

        public object UserMessageType
        {
            get { return m_pUserMessageType; }
            set { m_pUserMessageType = value; }
        }

        public long MessageID
        {
            get { return m_lMessageID; }
            set { m_lMessageID = value; }
        }
        public int Retries
        {
            get { return m_iRetrySend; }
            set { m_iRetrySend = value; }
        }
        public string ErrorMessage
        {
		    get { return m_sErrorMessage; }
		    set { m_sErrorMessage=value;}
	    }
        public int ErrorCode
        {
		    get { return m_iErrorCode; }
		    set { m_iErrorCode=value; }
	    }

        public bool WaitForReply
        {
            get { return m_bWaitForReply; }
            set { m_bWaitForReply = value; }
        }

        public byte[] EndOfMessageBytes
        {
            // Returns null until AddEndOfMessageByte has been called at least once.
            get { if (m_ipEndOfMessageByte != null) {return (m_iEndOfMessageByteArray);}  return (null); }
        }

        public bool IsModbus
        {
            get { return m_bModBus; }
        }

        public int TimeOutInterval
        {
            get { return m_iTimeOutInterval; }
            set { m_iTimeOutInterval = value; }
        }
        #endregion
    }
}
