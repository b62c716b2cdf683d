/*
 * Runs the device search dialog against a local Python script that answers discovery, and checks
 * both the answered and the unanswered case. Each test drives the modal dialog from its Shown
 * handler: fill the address, search, record the list count, press OK, and fall back to Cancel when
 * OK leaves it open. Only the first test starts the script, so the second expects no entries.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using XportUtilities;
using Xunit;

namespace MPControl.Tests
{
    /// <summary>XportFindFrm against stubs/xport_stub.py on 127.0.0.1 (discovery port 30718 is fixed).</summary>
    [Collection("WinForms")]
    public class XportFindFrmTests
    {
        // Runs the dialog: asks 127.0.0.1, presses OK (stays open when nothing is selected), then Cancel.
        private static DialogResult RunDialog(out string[] sDevice, out int iFound)
        {
            // -1 shows that the Shown handler never ran, because the handler overwrites it.
            int iCount = -1;
            using (XportFindFrm pForm = new XportFindFrm())
            {
                pForm.Shown += (s, e) =>
                {
                    pForm.Controls["m_pAddressTxtBx"].Text = "127.0.0.1";
                    ((Button)pForm.Controls["m_pSearchBtn"]).PerformClick();
                    iCount = ((ListBox)pForm.Controls["m_pDevicesLstBx"]).Items.Count;
                    ((Button)pForm.Controls["m_pOKBtn"]).PerformClick();
                    // When OK did not close the dialog, Cancel ends ShowDialog so the test cannot
                    // hang.
                    if (pForm.DialogResult != DialogResult.OK)
                    {
                        ((Button)pForm.Controls["m_pCancelBtn"]).PerformClick();
                    }
                };
                // Blocks until the handler's clicks close the form; the handler runs on the UI
                // thread inside this call.
                DialogResult eResult = pForm.ShowDialog();
                sDevice = pForm.SelectedDevice;
                iFound = iCount;
                return eResult;
            }
        }

        [Fact]
        public void FindsStandInAndReturnsAddressAndPort()
        {
            string sDir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(sDir, "stubs", "xport_stub.py")))
            {
                // Trimming the trailing slash makes GetDirectoryName step to the parent, e.g.
                // "/a/b/bin/" gives "/a/b".
                sDir = Path.GetDirectoryName(sDir.TrimEnd('/'));
            }
            ProcessStartInfo pInfo = new ProcessStartInfo("python3", "stubs/xport_stub.py --tcp-port 0")
            {
                WorkingDirectory = sDir, UseShellExecute = false, RedirectStandardOutput = true
            };
            using (Process pStub = new Process { StartInfo = pInfo })
            using (ManualResetEventSlim pReady = new ManualResetEventSlim(false))
            {
                // The script prints "ready" once it is listening, and that line releases the wait
                // below.
                pStub.OutputDataReceived += (s, e) => { if (e.Data == "ready") pReady.Set(); };
                pStub.Start();
                try
                {
                    // Asynchronous reading can only begin after Start.
                    pStub.BeginOutputReadLine();
                    Assert.True(pReady.Wait(10000), "stub did not start on UDP 30718");
                    Assert.Equal(DialogResult.OK, RunDialog(out string[] sDevice, out int iFound));
                    Assert.Equal(1, iFound);
                    Assert.Equal(new[] { "127.0.0.1", "30718" }, sDevice);
                }
                finally
                {
                    // Runs even when an assertion fails, so the script does not outlive the test
                    // and keep its port bound.
                    if (!pStub.HasExited)
                    {
                        pStub.Kill();
                    }
                    pStub.WaitForExit(5000);
                }
            }
        }

        [Fact]
        public void NoAnswerLeavesListEmptyAndOkDoesNotClose()
        {
            Assert.Equal(DialogResult.Cancel, RunDialog(out string[] sDevice, out int iFound));
            Assert.Equal(0, iFound);
            Assert.Null(sDevice);
        }
    }
}
