using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace MPControl.Tests
{
    /// <summary>
    /// The program itself started under Mono, with its preferences in a folder of the test's own
    /// (XDG_CONFIG_HOME is where Mono puts ApplicationData).
    /// </summary>
    public class ProgramStartTests : IDisposable
    {
        private readonly string m_sConfigHome = Path.Combine(Path.GetTempPath(), "ProgramStartTests_" + Guid.NewGuid().ToString("N"));
        private string IniFile { get { return Path.Combine(m_sConfigHome, "MPControl", "SystemConfig.ini"); } }

        public void Dispose()
        {
            Directory.Delete(m_sConfigHome, true);
        }

        /// <summary>
        /// Runs the program until bDone holds (or 15 s), then ends it; true when it had ended by
        /// itself.
        /// </summary>
        private bool RunProgramUntil(Func<bool> bDone)
        {
            ProcessStartInfo pStart = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MPControlInterface.exe"))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            pStart.EnvironmentVariables["XDG_CONFIG_HOME"] = m_sConfigHome;
            pStart.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process pProgram = Process.Start(pStart))
            {
                Stopwatch pWatch = Stopwatch.StartNew();
                while (!bDone() && !pProgram.HasExited && pWatch.ElapsedMilliseconds < 15000)
                {
                    Thread.Sleep(100);
                }
                bool bEnded = pProgram.HasExited;
                if (!bEnded)
                {
                    pProgram.Kill();
                }
                pProgram.WaitForExit();
                return bEnded;
            }
        }

        private string Setting(string sName)
        {
            return Regex.Match(File.ReadAllText(IniFile), "<" + sName + " [^>]*>([^<]*)<").Groups[1].Value;
        }

        private void ChangeSetting(string sName, string sValue)
        {
            File.WriteAllText(IniFile, Regex.Replace(File.ReadAllText(IniFile), "(<" + sName + " [^>]*>)[^<]*<", "${1}" + sValue + "<"));
        }

        [Fact]
        public void PreferencesAreKeptUntilTheVersionChanges()
        {
            // First start: the defaults are written.
            RunProgramUntil(() => File.Exists(IniFile) && Setting("ProgramVersion") == "14.0");
            Assert.Equal("5", Setting("AeroBarAutoRefreshInterval"));

            // The same version and build keep what is stored; the debug log opens before the
            // preferences load, so some time after it the program is past them.
            ChangeSetting("AeroBarAutoRefreshInterval", "9");
            string sLog = Path.Combine(m_sConfigHome, "MPControl");
            Stopwatch pSinceLog = null;
            RunProgramUntil(() =>
            {
                if (pSinceLog == null && Directory.GetFiles(sLog, "*.log").Length > 0)
                    pSinceLog = Stopwatch.StartNew();
                return pSinceLog != null && pSinceLog.ElapsedMilliseconds > 3000;
            });
            Assert.Equal("9", Setting("AeroBarAutoRefreshInterval"));

            // Preferences of another version are replaced by the defaults.
            ChangeSetting("ProgramVersion", "13.0");
            RunProgramUntil(() => Setting("ProgramVersion") == "14.0");
            Assert.Equal("5", Setting("AeroBarAutoRefreshInterval"));
        }

        /// <summary>
        /// When the window cannot be made (here the stored port is a number, not a name),
        /// the program ends instead of running on with no window.
        /// </summary>
        [Fact]
        public void ProgramEndsWhenItsWindowCannotBeMade()
        {
            RunProgramUntil(() => File.Exists(IniFile) && Setting("ProgramVersion") == "14.0");
            ChangeSetting("ShowConnectionsAtStartUp", "False");
            File.WriteAllText(IniFile, Regex.Replace(File.ReadAllText(IniFile), "<ComPortName [^>]*>[^<]*<", "<ComPortName Type=\"System.Int32, mscorlib\">1<"));

            Assert.True(RunProgramUntil(() => false));
        }
    }
}
