/*
 * Checks whether a network device answers an ICMP echo request and reports the outcome as one
 * comma-separated text line. PingDevice sends a fixed ASCII payload, then reads the reply status,
 * the round-trip time and the echoed bytes. It writes the same report to the console and to its
 * out parameter.
 */
using System;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace CommunicationDll
{
    public class CommDialog
    {

        public CommDialog()
        {
        }

        ~CommDialog()
        {
        }

        /// <summary>
        /// Returns true only when a reply arrives with Success status. A non-success status, a null
        /// reply and a thrown exception all return false. sMessage is assigned on every path, so
        /// callers can always print it.
        /// </summary>
        public static bool PingDevice(string sIPAddress, out string sMessage)
        {
            bool bResponce = false;
            string sData = "DevicePingPayloadTestDataBlock01";
            string sDataEcho = "";
            byte[] SendBuffer;
            Int32 i;

            try
            {
                // ASCII gives one byte per character here, so the Sent count taken from
                // sData.Length matches the payload size on the wire.
                SendBuffer = Encoding.ASCII.GetBytes(sData);

                System.Net.NetworkInformation.Ping pPingSend = new System.Net.NetworkInformation.Ping();
                System.Net.NetworkInformation.PingReply pPingEcho;
                // Sets TTL 64 with don't-fragment on. With Send's 1200 ms timeout, an unanswered
                // request ends as a non-success status such as TimedOut rather than as an
                // exception.
                System.Net.NetworkInformation.PingOptions opt = new System.Net.NetworkInformation.PingOptions(64, true);

                pPingEcho = pPingSend.Send(sIPAddress, 1200, SendBuffer, opt);
                pPingSend.Dispose();

                sMessage = "Ping Response:,";
                sMessage += "Ping Results from Address: " + sIPAddress;

                if (pPingEcho != null)
                {
                    if (pPingEcho.Status == IPStatus.Success)
                    {
                        bResponce = true;
                        sMessage += ", RoundTrip Time: " + pPingEcho.RoundtripTime.ToString() + "mS ";
                        sMessage += ", Sent: " + sData.Length.ToString() + "Bytes";
                        sMessage += ", Data Sent: " + sData;
                        sMessage += ", Rec: " + pPingEcho.Buffer.Length.ToString() + " Bytes";

                        // Each echoed byte becomes one char, so the Data Rec text shows the
                        // payload as the device returned it.
                        for (i = 0; i < pPingEcho.Buffer.Length; i++)
                        {
                            sDataEcho += System.Convert.ToChar(pPingEcho.Buffer[i]);
                        }
                        sMessage += ", Data Rec: " + sDataEcho;

                        Console.WriteLine(sMessage);
                    }
                    else
                    {
                        sMessage += ", Sent: " + sData.Length.ToString() + "Bytes";
                        sMessage += ", Data Sent: " + sData;
                        sMessage += ", Rec: 0 Bytes";
                        sMessage += ", Ping Status: " + pPingEcho.Status.ToString();

                        Console.WriteLine(sMessage);
                    }
                }
                else
                {
                    sMessage += ", Sent: " + sData.Length.ToString() + "Bytes";
                    sMessage += ", Data Sent: " + sData;
                    sMessage += ", Rec: 0 Bytes";
                    sMessage += ", Ping Status: Error";

                    Console.WriteLine(sMessage);
                }
            }
            catch (Exception ex)
            {
                sMessage = "Ping Response:,";
                sMessage += "Ping Results from Address: " + sIPAddress;

                sMessage += ", Sent: " + sData.Length.ToString() + "Bytes";
                sMessage += ", Data Sent: " + sData;
                sMessage += ", Rec: 0 Bytes";
                // Commas inside the exception text become line breaks, so the text adds no extra
                // comma separators to the report.
                sMessage += ", Ping Status: " + ex.ToString().Replace(",", Environment.NewLine);

                Console.WriteLine(sMessage);
                bResponce = false;
            }

            return bResponce;
        }

        private static void OnOpenXportConfigBtnClick(object sender, EventArgs e)
        {
        }
    }
}
