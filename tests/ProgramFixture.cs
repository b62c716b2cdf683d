using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using MPControlInterface;

namespace MPControl.Tests
{
    /// <summary>
    /// Program's statics as Program.Main sets them before Application.Run, once per test run: the
    /// preferences in a temporary SystemConfig.ini (never ~/.config/MPControl) filled by Program's own
    /// InitializeSystemConfiguration, and the command tables. ConfigConsole is left out: it would send
    /// the test run's console to the debug file.
    /// </summary>
    internal static class ProgramFixture
    {
        private static readonly object s_pLock = new object();

        /// <summary>The temporary folder of the preferences and of the saved files.</summary>
        public static string Folder { get; private set; }

        public static string ConfigFile
        {
            get { return Path.Combine(Folder, "SystemConfig.ini"); }
        }

        public static void Start()
        {
            lock (s_pLock)
            {
                if (Folder != null)
                {
                    return;
                }
                // One folder per test run; the test host ends without ProcessExit, so a run removes
                // the folders of runs that have ended.
                string sRoot = Path.Combine(Path.GetTempPath(), "MPControl.Tests");
                foreach (string sOld in Directory.Exists(sRoot) ? Directory.GetDirectories(sRoot) : new string[0])
                {
                    if (!Directory.Exists("/proc/" + Path.GetFileName(sOld)))
                    {
                        Directory.Delete(sOld, true);
                    }
                }
                Folder = Path.Combine(sRoot, Process.GetCurrentProcess().Id.ToString());
                Directory.CreateDirectory(Folder);

                // Main's assignments in its order; the build string and the debug file name stand
                // for the executable's date and the log under ~/.config.
                object[] pMain =
                {
                    "m_eMessageLevel", WriteMsgLevel.All, "m_bShowConnectionsAtStartUp", true,
                    "m_bSaveAeroBarConfigAppendDate", true, "m_bSaveAeroBarConfigAppendTime", false,
                    "m_psMPAerbarSaveParameterDataList", new ArrayList(), "m_psMPAerbarLoadParameterDataList", new ArrayList(),
                    "m_bAeroBarAutoRefreshEnable", false, "m_bPwrDistributionBxAutoRefresh", false, "m_sVersionBuild", "20240101",
                    "m_iXPortPackingEnabled", (byte)1, "m_iXPortTrailingChars", (byte)0, "m_iXPortSendChar2ByteSequence", (byte)1,
                    "m_iXPortSendImmeditteAfterSendChar", (byte)1, "m_iXPortEndOfLineChar1", (byte)10, "m_iXPortEndOfLineChar2", (byte)13,
                    "m_iXPortDataBits", (byte)3, "m_iXPortParity", (byte)0, "m_iXPortStopBits", (byte)1,
                    "m_iAeroBarAutoRefreshInterval", 5, "m_iPwrDistributionBxAutoRefreshInterval", 30,
                    "m_eCommunicationInterface", CommunicationInterface.SerialComPort, "m_eConnectionType", ConnectionTypes.SingleAeroBar,
                    "m_sMPApplicationDebugFile", Path.Combine(Folder, "Debug.log"),
                    "m_pSystemConfig", new ProgramOptions.Options(typeof(SysConfig), ConfigFile),
                };
                for (int i = 0; i < pMain.Length; i += 2)
                {
                    typeof(Program).GetField((string)pMain[i], BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, pMain[i + 1]);
                }
                // No file yet: the first-start branch of Main.
                Program.SystemConfig.LoadData();
                foreach (string sName in new[] { "InitializeSystemConfiguration", "InitializeMP5601Commands", "InitializeBarCommands", "InitializeBarStatusFieldsNames", "InitializeMP5601ColumnsHeader" })
                {
                    typeof(Program).GetMethod(sName, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                }
                // The default save folder is ~/MPControl, and the XPort address must stay on this machine.
                Program.SystemConfig.UpdateItem(SysConfig.SaveConfigFilePath, Folder + "/");
                Program.SystemConfig.UpdateItem(SysConfig.IPAddress, "127.0.0.1");
            }
        }
    }
}
