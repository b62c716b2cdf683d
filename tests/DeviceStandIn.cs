using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace MPControl.Tests
{
    /// <summary>
    /// Test fixture: the device stand-in stubs/device_stub.py behind a pseudo terminal made by socat.
    /// PortName is a unique /dev/ttyUSB_... link that SerialPort.GetPortNames lists; opening it under
    /// Mono needs LD_PRELOAD=stubs/ptyioctl.so (test.sh sets it). The constructor returns once the stub
    /// reads the line, so the first request is answered at once. Dispose ends socat and the stub.
    /// </summary>
    public sealed class DeviceStandIn : IDisposable
    {
        private static int s_iInstanceCount = 0;
        private static readonly int c_iStartTimeOut = 10000;
        private Process m_pSocat;

        /// <summary>
        /// Starts the stand-in; sArgs are the stub's arguments, e.g. "--box 1,3=MP563x,5".
        /// </summary>
        public DeviceStandIn(string sArgs = "")
        {
            string sRoot = FindProjectRoot();
            PortName = "/dev/ttyUSB_standin" + Process.GetCurrentProcess().Id + "_" + Interlocked.Increment(ref s_iInstanceCount);
            // socat reads ',' and ':' in an address as separators, so they are escaped.
            string sExec = ("python3 -u stubs/device_stub.py " + sArgs).Trim().Replace(",", "\\,").Replace(":", "\\:");
            m_pSocat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + PortName + " \"EXEC:" + sExec + "\"")
            {
                UseShellExecute = false,
                WorkingDirectory = sRoot,
                RedirectStandardError = true,
            });
            // The stub reports on socat's stderr when it reads the line (socat made the link before).
            ManualResetEventSlim pReady = new ManualResetEventSlim(false);
            m_pSocat.ErrorDataReceived += (s, e) => { if (e.Data == "device_stub: ready") pReady.Set(); };
            m_pSocat.BeginErrorReadLine();
            if (!pReady.Wait(c_iStartTimeOut) || !File.Exists(PortName))
            {
                Dispose();
                throw new InvalidOperationException("Device stand-in did not start: socat " + sExec);
            }
        }

        /// <summary>
        /// The serial port name to open, a link to the pseudo terminal.
        /// </summary>
        public string PortName { get; private set; }

        public void Dispose()
        {
            if (m_pSocat != null)
            {
                string sChildren = "/proc/" + m_pSocat.Id + "/task/" + m_pSocat.Id + "/children";
                string sStubIds = File.Exists(sChildren) ? File.ReadAllText(sChildren).Trim() : "";
                if (!m_pSocat.HasExited)
                {
                    // TERM lets socat remove its link; KILL only if it does not end in time.
                    Process.Start(new ProcessStartInfo("kill", "-TERM " + m_pSocat.Id) { UseShellExecute = false }).WaitForExit();
                    if (!m_pSocat.WaitForExit(2000))
                    {
                        m_pSocat.Kill();
                        m_pSocat.WaitForExit();
                    }
                }
                foreach (string sId in sStubIds.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    KillStub(int.Parse(sId));
                }
                m_pSocat.Dispose();
                m_pSocat = null;
            }
            // A socat ended by KILL leaves its link behind; deleting a missing file does nothing.
            File.Delete(PortName);
        }

        private static void KillStub(int iId)
        {
            try
            {
                if (File.ReadAllText("/proc/" + iId + "/cmdline").Contains("device_stub"))
                {
                    Process.GetProcessById(iId).Kill();
                }
            }
            catch (Exception)
            {
                // It has already ended on the end of its input.
            }
        }

        private static string FindProjectRoot()
        {
            DirectoryInfo pDir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (pDir != null && !File.Exists(Path.Combine(pDir.FullName, "stubs", "device_stub.py")))
            {
                pDir = pDir.Parent;
            }
            if (pDir == null)
            {
                throw new FileNotFoundException("stubs/device_stub.py not found above " + AppDomain.CurrentDomain.BaseDirectory);
            }
            return pDir.FullName;
        }
    }
}
