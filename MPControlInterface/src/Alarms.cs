using System.Net.Sockets;
using System.Windows.Forms;
using ListViewEx;
using FileLib;
using CommunicationDll;
using XportUtilities;

namespace MPControlInterface
{
    /// <summary>
    /// Enumeration of alarm state codes as defined in Unit Write Address Register 31
    /// (Address 0x001F) of the Aero Bar Digital Communication Protocol Document
    /// RevC 1-3-2011
    /// </summary>
    public enum AlarmStates
    {
        /// <summary>
        /// All conditions are OK, No conditions are currently set to abnormal in this 
        /// state, all conditions are OK
        /// </summary>
        ALL_OK = 0x0000,
        /// <summary>
        /// All conditions are OK, No conditions are currently set to abnormal in this
        /// state.  All conditions are OK.
        /// </summary>
        ALL_OK_1 = 0x0001,
        /// <summary>
        /// The system has detected a fault as an error condition (alarm 1) and 
        /// entered the protection state, bit 2 is set.
        /// </summary>
        ABNORMAL_PROTECT = 0x0002,
        /// <summary>
        /// The system has detected a fault as an error condition (alarm 2) and 
        /// entered the protection state, bit 2 is set and bit 3 indicates 
        /// condition has passed along with the clearance of previously generated 
        /// condition
        /// </summary>
        ABNORMAL_PROTECT_OK = 0x0003,
        /// <summary>
        /// The system has detected a fault as an error condition (power failure) 
        /// therefore, the generator is not working, only bit 4 is set.
        /// </summary>
        ABNORMAL_VOFF = 0x0004,
        /// <summary>
        /// The system detects the power up signal in this state, all parameters 
        /// have been checked and are normal in this state
        /// </summary>
        ABNORMAL_VON = 0x0005,
        /// <summary>
        /// The generator fails to work in this state, the alarm information 
        /// indicates the reason of the failure, the Bit 0 is given "1" to 
        /// indicate the fault
        /// </summary>
        FAIL = 0x0006,
        /// <summary>
        /// The generator is in alarm test mode and only bit 4 is set
        /// </summary>
        ALARM_TEST = 0xFFF0, // Not from original documentation
        /// <summary>
        /// State of generator is unknown
        /// </summary>
        UNKNOWN = 0xFFFF
    }
    /// <summary>
    /// Enumeration of alarm codes as defined in Unit Write Address Register 30
    /// (Address 0x001E) of the Aero Bar Digital Communication Protocol Document
    /// RevC 1-3-2011
    /// </summary>
    public enum AlarmCodes
    {
        /// <summary>
        /// All alarm conditions are OK
        /// </summary>
        All_OK = 0x0000,
        /// <summary>
        /// Transformer feedback voltage too low threshold exceeded
        /// </summary>
        XFRMR_FB_LOW = 0x0001,
        /// <summary>
        /// Transformer feedback voltage too high threshold exceeded
        /// </summary>
        XFRMR_FB_HIGH = 0x0002,
        /// <summary>
        /// Power supply voltage too low threshold exceeded
        /// </summary>
        VSUPPLY_LOW = 0x0004,
        /// <summary>
        /// Power supply voltage too high threshold exceeded
        /// </summary>
        VSUPPLY_HIGH = 0x0008,
        /// <summary>
        /// Power supply current too low threshold exceeded
        /// </summary>
        ISUPPLY_LIMIT = 0x0010,
        /// <summary>
        /// Output voltage too low threshold exceeded
        /// </summary>
        VPUSHER_LOW = 0x0020,
        /// <summary>
        /// Oscillation frequency too low threshold exceeded
        /// </summary>
        OSC_FREQ_LOW = 0x0040,
        /// <summary>
        /// Oscillation frequency too high threshold exceeded
        /// </summary>
        OSC_FREQ_HIGH = 0x0080,
        /// <summary>
        /// Unknown Error
        /// </summary>
        UNKNOWN = 0x0100
    }
}
