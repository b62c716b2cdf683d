using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using CommunicationDll;
using MPControlInterface;

namespace MPControlInterface
{
#region Enumerations

#region Communication Interface
/// <summary>
///  Communication interface name type
/// </summary>
public enum CommunicationInterface
{
    /// <summary>
    /// Negative so the unset state can never match a real interface; SerialComPort is 1 and
    /// InternetIP is 0, so the numeric order does not follow the declaration order.
    /// </summary>
    Communication_ERROR = -1,   // Communication error type is set before interface is set
    SerialComPort = 1,          // Communicating via serial com port
    InternetIP = 0,             // Communicating via Internet TCP/IP
}
#endregion

#region MP5601
// Warning if enum values changed WritePortEvent may need to be changed!
public enum ConnectionTypes
{
    // Connection via com port or IP
    Connection_ERROR = -1,      // Communication error type is set before interface is set
    /// <summary>
    /// The values are explicit, so reordering the members does not change what is stored or
    /// compared; a box is 1 and a directly attached bar is 0.
    /// </summary>
    PwrDistributionBox = 1,     // Power Distribution box's Version0 "MP_LINKV0" or MPPRO Version3 "MP_LINKV3"
    SingleAeroBar = 0,          // Version0 "MP_AB" "MP5645" and Version1 "MP_AB_V1"  "MP5645X" and Version2 "MP5642X" and Version3 "MPPRO" 
}

/// <summary>
/// Used for specifying the infield port when sending the MP5601 commands "CONNECT_TO_PORT" and "SEND_TO_PORT"
/// </summary>
public enum MP5601Port
{
    /// <summary>
    /// Each port value is its name's number minus one, so PORT1 is 0 and PORT8 is 7. PORTALL and
    /// PORTNONE follow directly at 8 and 9.
    /// </summary>
    PORT1 = 0,
    PORT2 = 1,
    PORT3 = 2,
    PORT4 = 3,
    PORT5 = 4,
    PORT6 = 5,
    PORT7 = 6,
    PORT8 = 7,
    /// <summary>
    /// Selects every infield port at once; it sits right after PORT8, so adding a ninth port would
    /// shift both special values.
    /// </summary>
    PORTALL = 8,
    PORTNONE = 9,
}

/// <summary>
/// List of the events which can occur with MP5601 battery box
/// </summary>
// Warning if enum values changed WritePortEvent may need to be changed!
public enum MP5601Events
{
    /// <summary>
    /// Values are implicit and start at 0, so inserting a member shifts every later event;
    /// WritePortEvent depends on these values.
    /// </summary>
    BarsInStandbyChg,       // when bars change to or from Standby
    BarsInAlarmChg,         // when bars change to or from Alarm
    BarsAttachedChg,        // When bars are attached or detached 
    InputPowerChg,          // When the input power changes
    /// <summary>
    /// Serial connections process a message when the port is polled, so this event matters only for
    /// the IP link, where polling keeps the network device from timing out.
    /// </summary>
    NewRecievedFromPort,    // A new message was received from port. This event is not needed for serial port because message is prossesed and 
                            // handled when port is polled. This event is essential for versions ip addess is polled or network device will
                            // timeout.
    Identification,         // The power distribution box identified itself
    FWVersion,              // The power distribution box returned it firmware version
    UnsolicitedMessage,     // The power distribution box returned and unsolicited message
    /// <summary>
    /// None and Error come last so that adding a real event before them does not change the earlier
    /// values.
    /// </summary>
    None,
    Error,
}

/// <summary>
/// MP5601 commands
/// </summary>
public enum MP5601Commands
{
    /// <summary>
    /// Values are implicit, so NUM_OF_COMMANDS equals the count of real commands (11) and can size
    /// per-command tables; new commands go above it.
    /// </summary>
    CONNECT_TO_PORT,        // connect to specific port
    READ_BARS_IN_STANDBY,   // read bars in standby status
    READ_BARS_IN_ALARM,     // read bars in alarm status
    READ_BARS_IN_ATTACHED,  // read attached bars status
    READ_POWER_INPUT,       // read input power status
    TEST_ALARM,             // request battery box to issue test alarm
    SEND_TO_PORT,           // send data to addressed port
    /// <summary>
    /// The text goes between { and }, and by default it is addressed to all slaves.
    /// </summary>
    SEND_TEXT,              // send text to port starts with { ends with } deafult is address to all slaves
    RECIEVED_FROM_PORT,     // recieved data from port not event based serial port is polled
    IDENTIFICATION,         // read the identification
    VERSION,                // read the firmware version
    NUM_OF_COMMANDS,
}

// Warning if enum values changed WritePortEvent may need to be changed!
public enum CommandType
{
    /// <summary>
    /// Both non-message results are negative, so a caller can treat any value below zero as nothing
    /// to process for this buffer.
    /// </summary>
    NoValidMessage = -2,    // There is no known message type in buffer
    NotForMe = -1,          // The data message contained in the buffer is not for me
    DirectMpBar = 0,        // The Data message contained in the buffer is for a MP5645,
    ViaMp5601 = 1,          // The data message recieved on the "COM" or "IP" port is from a MP5601 Power distribution box
}
#endregion

#region MP5645
/// <summary>
/// Valid commands Note: [R]=Read only, [W]=Write only, [R/W]= Read write. The values come from the Power Distribution PIC program Version1.
/// </summary>
public enum BarCommands
{
    /// <summary>
    /// Implicit values 0 to 35 are said to match the Power Distribution PIC program Version1, so
    /// inserting or reordering members changes the code sent for every later command.
    /// </summary>
    SET_BALANCE_POT_OFFSET,             // [W] Three floats are required Command,Pusher 1 Offset, Pusher 2 Offset
    SET_CALIBRATION,                    // [W] Not yet implemented 
    GET_DEBUG_DATA,                     // [R] Debug data 32 HEX HEX dipslayed in text 
    READ_WRITE_FLASH_DATA_BAR_PROPERTIES,   // [R/W] Not yet implemented
    GET_ERROR_BYTE_VALUES,              // [R] Error byte alalyzed within CT class.
    GET_FREQUENCY_AND_BALANCE,          // [R] Get the floats SET_PULSER_DUTY_CYCLE [R] Pulser Duty cyle in units of 6%.
    GET_FLASH_DATA_STRUCT,              // [R] Uses union to read flash data structure and load the values
    GET_FIMWARE_VERSION,                // [R] Gets the firmware version 
    GET_PULSER_DUTY_CYCLE,              // [R] The Pulser duty cycle (pulser's are not installed on any AeroBars to date.
    GET_REMOTE_PWM,                     // [R] 
    GET_REMOTE_PWM_CALIBRATED,          //     **** appears this and the function above work about the same ????
    SET_REMOTE_PWM_UNCALIBRATED,        // [W] For remote mode the host must send PWM voltage 
    SET_REMOTE_PWM_CALIBRATED,          // [W] For remote mode the host must send PWM voltage 
    SET_ENTER_EXIT_REMOTE,              // [W] Enter remote mode with PWM ctrl or exit the remote mode. In the remote mode the automatic frequency and balance adj is disabled.
    SOFTWARE_RESET,                     // [W] Perform a software reset 
    SET_ENTER_EXIT_STANDBY,             // [W] Enter remote mode with PWM ctrl or exit the remote mode. In the remote mode the automatic frequency and balance adj is disabled.
    GET_STATUS_STANDBY,                 // [R] Gets the standby status value 0 not stand by 1 is standby
    SET_FREQUENCY_AND_BALANCE,          // [W] Floats Frequency and balance balance set in accordance with parameters SET_VALUES_IN_FLASH_DATA command and voltage feedback is turned off. 
    SET_VALUES_IN_FLASH_DATA,           // [W] Three floats are subimtted to set frequncy balance and pusher.
    SET_PULSER_DUTY_CYCLE,              // [W] Pulser not used in any MP systems and there has been no testing.
    GET_REMOTE_PULSE_COUNT,             // [R] Pulse count not real pulse counts ars just a QA tool
    GET_REMOTE_PULSE_WIDTH,             // [R] Pulse width in milli seconds.
    SET_REMOTE_PULSE_COUNT,             // [W] Send pulse count (pusher to on edge cntr) set pusher length by uS.
    SET_REMOTE_PULSE_WIDTH,             // [W] Pulse width in milli seconds.
    GET_STATUS,                         // [R] Gets the current status. The status value can determine if bar is in standby, alarm, or if in remote modes. 
    SET_ALARM_TEST,                     // [W] Tells bar to go into alarm
    SET_FEEDBACK_ENABLE,                // [W] Sets voltage feed back enabled 0 = Off else On
    GET_FEEDBACK_ENABLE,                // [R] Gets voltage feed back enabled 0 = Off else On
    GET_FEEDBACK_SETPOINT,              // [R] Get the voltage feed back set point
    SET_FEEDBACK_SETPOINT,              // [W] Set the voltage feed back set set
    GET_SENSOR_INPUT_FILTER,            // [R] Get the sensor input filter value
    SET_SENSOR_INPUT_FILTER,            // [W] Set the sesnor input filter values
    GET_SENSOR_INPUT_GAIN,               // [R] Gets the sensor gain
    SET_SENSOR_INPUT_GAIN,               // [W] Sets the sesnor gain
    GET_SENSOR_INPUT,                   // [R] Get sensor trigger level
    GET_BAR_MODEL,                      // [R] Gets the bar model
    /// <summary>
    /// NONE marks the absence of a command and NUM_OF_COMMANDS counts the entries above it, so both
    /// must stay at the end.
    /// </summary>
    NONE,                               // no command to process
    NUM_OF_COMMANDS,
}   

/// <summary>
/// Events currently only bar modes
/// </summary>
public enum MPAeroBarEvents
{
    /// <summary>
    /// Implicit values start at 0; None and Error stay last so that real events keep their numbers.
    /// </summary>
    ModelChg,                   // Model has changed
    DeBugChg,                   // The debug has changed
    AlrmStateChg,               // The alarm state has changed
    AlmCodeChg,                 // Alarm code has changed
    StandByChg,                 // The standb has changed
    OutputChg,                  // The output has changed
    UnCalOutputChg,             // The Uncalibrated PWM has changed.
    PusherFreqChg,              // The pusher freq has changed
    BalChg,                     // The balance has changed
    ModeChg,                    // The Mode has changed
    PulserChg,                  // The Pulser has changed then this command is not used due to no pulsers
    FBStateChg,                 // Feedback state has changed
    GainChg,                    // Gain has changed.
    FilterChg,                  // Filter has changed
    SetPointChg,                // The set point has changed
    SensorChg,                  // Sensor has changed
    FWVersion,                  // The firmware version has been returned        
    UnsolicitedMessage,         // The MP5645 returned and unsolicited message
    None,
    Error,
}

/// <summary>
/// Handler for a bar command together with its data
/// </summary>
public delegate void MPAeroBarCommandEventHandler(object sender, BarCommands eMPAeroBarCommand, string sMPAeroBarCommandData);

/// <summary>
/// List of Aero bar properties this has no implication any where just a way to set parameters
/// </summary>
public enum MPAreoBarParameters
{
    /// <summary>
    /// Per the summary these values are used nowhere outside this list; they only name the
    /// parameters.
    /// </summary>
    Port,
    Model,
    Status,
    Mode,
    Output,
    Pusher,
    Balance,
    Pulser,
    SetPoint,
    Gain ,
    Filter,
    Version,
    UnCalOutput,
}

/// <summary>
/// Valid Modes MP5645 runs in can be forced by commands but is always in one of the three
/// </summary>
public enum BarModes
{
    /// <summary>
    /// UNKNOWN takes 0, so a default-initialised mode reads as unknown rather than as a real mode.
    /// </summary>
    UNKNOWN,
    /// <summary>
    /// The hex value in each comment is the 16-bit status the bar reports for that mode, not this
    /// enum's value, which runs from 1 to 3.
    /// </summary>
    StandBy,                // 16bit 0x01 "SET_ENTER_EXIT_STANDBY" command
    StandAlone,             // 16bit 0xFF "SET_ENTER_EXIT_REMOTE" command
    FeedBack,               // 16bit 0x05 "SET_FEEDBACK_ENABLE" command is turned on     
}

/// <summary>
/// MP5645 valid models
/// </summary>
public enum BarModels
{
    /// <summary>
    /// The first five models are 0 to 4 and the last two are set explicitly to 14 and 15, so values
    /// 5 to 13 match no member; any value cast from a bar reply should be checked with
    /// Enum.IsDefined.
    /// </summary>
    MP5645,         // The MP5645 has no model number 
    MP5645_,        // The MP5645 Rev. similar to 5645 model 
    MP5645_N,       // The MP5645 Model 
    MP5645_A,       // The MP5645 Model     
    MP5320A,        // The MP5320A Model
    MP563x = 14,    // For all other MP563x type models, do not have model for 5646?
    /// <summary>
    /// 15 is the highest value that fits in four bits, which makes it usable as the unrecognised
    /// value in a 4-bit field.
    /// </summary>
    UNKNOWN = 15,   // Can not recognize model number
}
#endregion

#region Main Config File Constants
/// <summary>
/// Debug message levels for debug messages
/// </summary>
public enum WriteMsgLevel { None, High, Medium, Low, All };

/// <summary>
/// Debug messages logging constants enum values are used in xml config file
/// </summary>
public enum SysConfig
{
    /// <summary>
    /// The member names are used as keys in the XML config file, so renaming one orphans the stored
    /// setting; the names in the comments are the key text.
    /// </summary>
    ProgramVersion,                 // "ProgramVersion" version number read from settings Major.Minor.x (Version OK)
    ProgramBuild,                   // "ProgramBuild" program build (Version OK)
    DebugMessageLevel,              // "DebugMessageLevel" used to set debug message output direction and levels (Debug messages)
    ConnectionType,                 // "ConnectionType" used to set the connection type per DLL ConnectionType to Devices.
    CommunicationInterface,         // "CommunicationInterface" used to set the Serial Port / lAN Network interface.
    ShowConnectionsAtStartUp,       // "ShowConnectionAtStartUp" does as stated, true or false to show the connection dialog at start up.
    SaveAeroBarConfigAppendDate,    // "SaveAeroBarConfigAppendDate" Appends the date to the name of the saved configuration file
    SaveAeroBarConfigAppendTime,    // "SaveAeroBarConfigAppendTime" Appends the time to the name of the saved configuration file
    SaveConfigFilePath,             // "SaveConfigFilePath" Folder where the MP5645 configuration files are saved
    SaveConfigFileName,             // "SaveConfigFileName" File name where the MP5645 configuration filess are saved
    SaveCalibarationConfigFileName, // "SaveCalibarationConfigFileName" File name where the calibration files are stored
    AeroBarAutoRefreshInterval,     // "AeroBarAutoRefreshInterval" The delay in seconds between Aerobar refreshes
    AeroBarAutoRefreshEnable,       // "AeroBarAutoRefreshEnable" Set true or false to disable enable aero bar auto refresh
    PwrDistributionBxAutoRefresh,   // "PwrDistributionBxAutoRefresh" Set true or false to disable the auto refresh of the power distribution box.
    /// <summary>
    /// The key is the member name, PwrDistributionBxAutoRefreshInterval, not the Timer spelling in
    /// this comment.
    /// </summary>
    PwrDistributionBxAutoRefreshInterval, // "PwrDistributionBxAutoRefreshTimer" Sets the periodic or delay timer between repeated refresh commands.
    ComPortName,                     // "ComPortName" the Assigned com port number.
    IPAddress,                       // "IPAddress" the IP address that is assigned to the MP5645 controlled via a Power Distribution Box set under version 3 firmware.
    IPAddressPortNumber,             // "IPAddressPortnumber" the IP port number at which the power distribution box is communicating at via IP.
    XPortPackingEnabled,             // "XPortPackingEnabled" Enabled xport data packaging to cat packets together.
    XPortIdleTimeFoceTransmit,       // "XPortIdleTimeFoceTransmit"  It has to do with byte timeout. 
    XPortTrailingChars,              // "XPortTrailingChars"    on and if a char chain is detected forces the packet out.
    XPortSendChar2ByteSequence,      // "XPortSendChar2ByteSequence" It has to do with byte timeout. on and if a char chain is detected forces the packet out.
    XPortSendImmeditteAfterSendChar, // "XPortSendImmeditteAfterSendChar" 	
    XPortBaudRate,                   // "XPortBaudRate"     9600 used with power distribution box 115200 used with AeroBar with six channel transfer switch.
    XPortFlowControl,                // "XPortFlowControl" Flow control none
    XPortEndOfLineChar1,             // "XPortEndOfLineChar1" Character used to terminate a message used to detect start of a messages that are no broadcasts example '&'
    XPortEndOfLineChar2,             // "XPortEndOfLineChar2  Character used to terminate a message used to detect start of a messages that are no broadcasts example '$'
    XPortDataBits,                   // "XPortDataBits Serial port data bits
    XPortParity,                     // "XPortParity"   Serial port parity
    /// <summary>
    /// Spelled Xport rather than XPort; since the name is the config key, it must stay as written.
    /// </summary>
    XportStopBits,                        // "XportStopBits" Serial port stop bits.
    DebugFileName,                   // "DebugFilename" the file name the debug information is saved to
}
#endregion

#region Alternate status codes
/// <summary>
/// Each code is one bit, so a status can carry several faults ORed together; All_OK is 0 when no
/// bit is set. For example, 0x09 means both XFRMR_FB_LOW and VSUPPLY_HIGH.
/// </summary>
public enum AlternateAlarmCodes5645
{
    All_OK = 0,
    XFRMR_FB_LOW = 0x01,
    XFRMR_FB_HIGH = 0x02,
    FB_CNTRL_SAT = 0x04,
    VSUPPLY_HIGH = 0x08,
    ISUPPLY_LIMIT = 0x10,
    FB_CNTRL_LIMIT = 0x20,
    OSC_FREQ_LOW = 0x40,
    OSC_FREQ_HIGH = 0x80,
    /// <summary>
    /// 0x100 lies above the low byte, so a code read from one byte cannot produce it; add [Flags]
    /// only if combined values are meant to print by name.
    /// </summary>
    UNKOWN = 0x100,
}
#endregion

#region Status Command Return bytes for bar
/// <summary>
/// The implicit values 0 to 11 presumably give the order of fields in a GET_STATUS reply, so keep
/// this order in step with that reply.
/// </summary>
public enum BarStatusFieldNames
{
    FREQUENCY,
    BALANCE,
    FEEDBACK,
    OSCILLATOR,
    PWM_VOLTAGE_SET,
    VOLTAGE_SUPPLY,
    CURRENT_SUPPLY,
    I_V_LIMIT,
    ALARM_STATE,
    ALARM_CODE,
    POSITIVE_PUSHER,
    NEGATIVE_PUSHER,
}
#endregion

#endregion Enumerations
}
