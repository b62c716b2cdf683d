using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using CommunicationDll;
using DataEntryDialog;
using MPControlInterface;
using Xunit;

namespace MPControl.Tests
{
    /// <summary>
    /// The program's windows as Program and MpApplication set them up, on the X display and the device
    /// stand-in. Mono raises Activated only on a window manager's word and Xvfb runs none, so the tests
    /// raise it, as they raise the clicks and keys, through the controls' own On... methods. Each test
    /// runs on a thread of its own: a thread that shows windows gets WinForms' synchronization context,
    /// and pumping messages on one of xunit's threads would run other tests inside this one.
    /// </summary>
    [Collection("WinForms")]
    public class WindowTests
    {
        /// <summary>
        /// The test thread's windows. A timer hands each modal window that opens (message box, password
        /// or file dialog) to Answer once, or closes it, so that none blocks a test, not even one that
        /// Answer opens; Met lists them as "title" or "title: message". Dispose closes the windows the
        /// test left open, then ends the device stand-in.
        /// </summary>
        private sealed class Screen : IDisposable
        {
            private System.Windows.Forms.Timer m_pTimer;
            private DeviceStandIn m_pDevice;
            private readonly HashSet<Form> m_pAnswered = new HashSet<Form>();
            public readonly List<string> Met = new List<string>();
            public Func<Form, bool> Answer = pDialog => false;

            public Screen()
            {
                ProgramFixture.Start();
                Watch();
            }

            /// <summary>Starts the device stand-in (see DeviceStandIn) and returns its port.</summary>
            public string Device(string sArgs)
            {
                m_pDevice = new DeviceStandIn(sArgs);
                return m_pDevice.PortName;
            }

            /// <summary>
            /// A new timer for each round: Mono does not fire a timer again while its Tick runs, and
            /// Answer may open a dialog of its own.
            /// </summary>
            private void Watch()
            {
                m_pTimer = new System.Windows.Forms.Timer { Interval = 100 };
                m_pTimer.Tick += OnTimerTick;
                m_pTimer.Start();
            }

            private void OnTimerTick(object sender, EventArgs e)
            {
                ((System.Windows.Forms.Timer)sender).Dispose();
                Watch();
                foreach (Form pDialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !f.InvokeRequired && m_pAnswered.Add(f)).ToArray())
                {
                    // Mono's message box keeps its text there.
                    FieldInfo pText = pDialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Met.Add(pDialog.Text + (pText == null ? "" : ": " + pText.GetValue(pDialog)));
                    if (!Answer(pDialog))
                    {
                        pDialog.Close();
                    }
                }
            }

            /// <summary>Pumps this thread's messages until bDone (at most 30 s).</summary>
            public void Until(Func<bool> bDone)
            {
                Stopwatch pWatch = Stopwatch.StartNew();
                while (!bDone())
                {
                    Assert.True(pWatch.ElapsedMilliseconds < 30000, "timed out; windows met: " + string.Join(" | ", Met));
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }

            /// <summary>
            /// Opens the single bar window on sPort as MpApplication does and waits until it shows the
            /// bar's values (with bFeedBack those of the feedback models too).
            /// </summary>
            public MPControlFrm OpenBarWindow(string sPort, bool bFeedBack = true)
            {
                Program.SystemConfig.UpdateItem(SysConfig.ComPortName, sPort);
                MPControlFrm pForm = new MPControlFrm();
                pForm.Show();
                Raise(pForm, "OnActivated", EventArgs.Empty);
                string[] sBoxes = { "m_pMPControlOutputTxtBx", "m_pMPControlPusherTxtBx", "m_pMPControlBalanceTxtBx", "m_pMPControlPulserTxtBx", "m_pMPControlInputGainTxBx", "m_pMPControlInputFilterTxBx" };
                Until(() => sBoxes.Take(bFeedBack ? 6 : 4).All(s => Get<TextBox>(pForm, s).Text != "") && Get<ComboBox>(pForm, "m_pMPControlModeComBoBx").SelectedItem != null
                    && Get<ToolStripStatusLabel>(pForm, "m_pStatusStripFirmwareVersionTxBx").Text == "V2.10");
                return pForm;
            }

            /// <summary>
            /// Opens the box window on the stand-in with sArgs as MpApplication does and waits until
            /// the bars on iRows show their output.
            /// </summary>
            public MpPwrDistibutionBxFrm OpenBoxWindow(string sArgs, int[] iRows)
            {
                Program.SystemConfig.UpdateItem(SysConfig.ComPortName, Device(sArgs));
                MpPwrDistibutionBxFrm pForm = new MpPwrDistibutionBxFrm();
                pForm.Show();
                Raise(pForm, "OnActivated", EventArgs.Empty);
                ListView pTable = Get<ListView>(pForm, "m_pAeroBarListView");
                Until(() => iRows.All(i => pTable.Items[i].SubItems[(int)MPAreoBarParameters.Output].Text == "60"));
                return pForm;
            }

            public void Dispose()
            {
                m_pTimer.Dispose();
                foreach (Form pForm in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToArray())
                {
                    pForm.Close();
                }
                if (m_pDevice != null)
                {
                    m_pDevice.Dispose();
                }
            }
        }

        /// <summary>Runs pTest on a thread of its own with a Screen, and gives back its failure.</summary>
        private static void Run(Action<Screen> pTest)
        {
            Exception pError = null;
            Thread pThread = new Thread(() =>
            {
                try
                {
                    using (Screen pScreen = new Screen())
                    {
                        pTest(pScreen);
                    }
                }
                catch (Exception pException)
                {
                    pError = pException;
                }
            }) { IsBackground = true };
            pThread.SetApartmentState(ApartmentState.STA);
            pThread.Start();
            Assert.True(pThread.Join(120000), "the window test hung");
            if (pError != null)
            {
                ExceptionDispatchInfo.Capture(pError).Throw();
            }
        }

        private static T Get<T>(object pObject, string sField)
        {
            return (T)pObject.GetType().GetField(sField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pObject);
        }

        private static void Raise(Control pControl, string sOnEvent, EventArgs e)
        {
            pControl.GetType().GetMethod(sOnEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pControl, new object[] { e });
        }

        private static void Click(Form pForm, string sButton)
        {
            pForm.Controls.OfType<Button>().Single(pButton => pButton.Text.Replace("&", "") == sButton).PerformClick();
        }

        /// <summary>
        /// Answers Mono's file dialog (the one with a drop-down name box) with sFile, or a question
        /// with Yes; false for any other window.
        /// </summary>
        private static bool AnswerWithFile(Form pDialog, string sFile)
        {
            ComboBox pName = pDialog.Controls.OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
            if (pName != null)
            {
                pName.Text = sFile;
            }
            string[] sButtons = pDialog.Controls.OfType<Button>().Select(pButton => pButton.Text.Replace("&", "")).ToArray();
            string sAnswer = new[] { "Open", "Save", "Yes" }.FirstOrDefault(sButtons.Contains);
            if (sAnswer == null)
            {
                return false;
            }
            Click(pDialog, sAnswer);
            return true;
        }

        /// <summary>
        /// The calibration window as MPControlFrm.ShowCalibrationWindow makes it once the password
        /// check has passed (the tests begin behind that check): created, shown and wired to the
        /// form's handlers. Its File menu raises its events on the pool; RaiseFileEvent raises them
        /// on the test thread, which owns the windows.
        /// </summary>
        private static CalibrationFrm OpenCalibrationWindow(MPControlFrm pForm)
        {
            CalibrationFrm pCalibration = new CalibrationFrm(Get<MPAeroBar>(pForm, "m_ptrMPAeroBarThread").BarModel);
            pCalibration.AutoUpdateEnabled = Get<ToolStripMenuItem>(pForm, "m_pMenuSetUpAutoStatusUpdate").Checked;
            pCalibration.Show();
            typeof(MPControlFrm).GetField("m_pCalibrationWindowFrm", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(pForm, pCalibration);
            foreach (string sEvent in new[] { "FormClosed", "CalibrationAutoStatusEnable", "CalibrationRefresh", "CalibrationMPAeroBarCommand", "CalibrationSaveAsToFile", "CalibrationSaveToFile", "CalibrationLoadFromFile" })
            {
                EventInfo pEvent = typeof(CalibrationFrm).GetEvent(sEvent);
                pEvent.AddEventHandler(pCalibration, Delegate.CreateDelegate(pEvent.EventHandlerType, pForm, "OnCalibrationWindowFrm" + sEvent.Replace("Calibration", "")));
            }
            return pCalibration;
        }

        private static void RaiseFileEvent(CalibrationFrm pCalibration, string sEvent)
        {
            ((EventHandler)typeof(CalibrationFrm).GetField(sEvent, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pCalibration))(pCalibration, EventArgs.Empty);
        }

        /// <summary>OK stores the choice and lets the program start; Cancel ends it.</summary>
        [Theory]
        [InlineData("OK", DialogResult.OK, false, CommunicationInterface.SerialComPort)]
        [InlineData("Cancel", DialogResult.Cancel, true, CommunicationInterface.InternetIP)]
        public void ConnectionModeOkStoresTheChoiceCancelEndsTheProgram(string sButton, DialogResult eRun, bool bShowAtStartUp, CommunicationInterface eInterface)
        {
            Run(pScreen =>
            {
                Program.SystemConfig.UpdateItem(SysConfig.ComPortName, "/dev/ttyUSB_chosen");
                Program.SystemConfig.UpdateItem(SysConfig.ShowConnectionsAtStartUp, true);
                Program.SystemConfig.UpdateItem(SysConfig.CommunicationInterface, CommunicationInterface.InternetIP);
                Program.SystemConfig.UpdateItem(SysConfig.ConnectionType, ConnectionTypes.PwrDistributionBox);
                ConnectionMode pForm = new ConnectionMode(false);
                pForm.Show();
                Raise(pForm.Controls["m_pShowAtStartUpChk"], "OnClick", EventArgs.Empty);
                Click(pForm, sButton);

                Assert.True(pForm.IsDisposed);
                Assert.Equal(eRun, pForm.RunApplication);
                ProgramOptions.Options pSaved = new ProgramOptions.Options(typeof(SysConfig), ProgramFixture.ConfigFile);
                pSaved.LoadData();
                Assert.Equal(bShowAtStartUp, pSaved.GetItem(SysConfig.ShowConnectionsAtStartUp));
                Assert.Equal(eInterface, pSaved.GetItem(SysConfig.CommunicationInterface));
                Assert.Equal(ConnectionTypes.SingleAeroBar, pSaved.GetItem(SysConfig.ConnectionType));
                Assert.Equal("/dev/ttyUSB_chosen", pSaved.GetItem(SysConfig.ComPortName));
            });
        }

        /// <summary>A value typed into the bar window goes to the bar on Enter and comes back.</summary>
        [Fact]
        public void ValueTypedIntoTheBarWindowGoesToTheBar()
        {
            Run(pScreen =>
            {
                MPControlFrm pForm = pScreen.OpenBarWindow(pScreen.Device(""));
                TextBox pOutput = Get<TextBox>(pForm, "m_pMPControlOutputTxtBx");
                Assert.Equal("60", pOutput.Text);
                pOutput.Text = "75";
                Raise(pOutput, "OnKeyPress", new KeyPressEventArgs('\r'));
                // Emptied at once: only the bar's reply can fill it again.
                pOutput.Text = "";
                pScreen.Until(() => pOutput.Text != "");

                Assert.Equal("75", pOutput.Text);
            });
        }

        /// <summary>
        /// A cell edited in the box window goes to that port's bar; the other bars keep
        /// their values.
        /// </summary>
        [Fact]
        public void CellEditedInTheBoxWindowGoesToThatPortsBar()
        {
            Run(pScreen =>
            {
                int[] iRows = { 0, 2, 4 };
                MpPwrDistibutionBxFrm pForm = pScreen.OpenBoxWindow("--box 1,3,5", iRows);
                ListView pTable = Get<ListView>(pForm, "m_pAeroBarListView");
                Func<int, ListViewItem.ListViewSubItem> Output = i => pTable.Items[i].SubItems[(int)MPAreoBarParameters.Output];

                Rectangle rCell = Output(2).Bounds;
                Raise(pTable, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, rCell.X + rCell.Width / 2, rCell.Y + rCell.Height / 2, 0));
                TextBox pEditor = Get<TextBox>(pForm, "m_pListViewTextEditorTxBx");
                Assert.True(pEditor.Visible);
                pEditor.Text = "75";
                Raise(pEditor, "OnKeyPress", new KeyPressEventArgs('\r'));
                // Emptied at once: only the bars' replies fill them again, port 3's after the edit,
                // the others' on Refresh Selected.
                foreach (int i in iRows)
                {
                    pTable.Items[i].Checked = i != 2;
                    Output(i).Text = "";
                }
                Get<ToolStripMenuItem>(pForm, "m_pMPControlInterfaceMenuEditRefreshSelected").PerformClick();
                pScreen.Until(() => iRows.All(i => Output(i).Text != ""));

                Assert.Equal(new[] { "60", "75", "60" }, iRows.Select(i => Output(i).Text));
            });
        }

        /// <summary>
        /// A file saved by the box window holds the rows asked for, each with its
        /// Port; Open Selected sends it into the checked row's bar only, Copy from that file into
        /// another port's bar; File Exit closes the window and gives the line back.
        /// </summary>
        [Fact]
        public void ConfigurationSavedByTheBoxWindowGoesBackIntoTheBars()
        {
            Run(pScreen =>
            {
                int[] iRows = { 0, 2, 4 };
                MpPwrDistibutionBxFrm pForm = pScreen.OpenBoxWindow("--box 1,3,5", iRows);
                ListView pTable = Get<ListView>(pForm, "m_pAeroBarListView");
                Func<int, ListViewItem.ListViewSubItem> Output = i => pTable.Items[i].SubItems[(int)MPAreoBarParameters.Output];
                string sFile = Path.Combine(ProgramFixture.Folder, "box.txt");
                Program.SystemConfig.UpdateItem(SysConfig.SaveConfigFileName, sFile);
                pTable.Items[0].Checked = true;
                Get<ToolStripMenuItem>(pForm, "m_pMPControlInterfaceMenuFileSaveSelected").PerformClick();
                Assert.All(File.ReadAllLines(sFile), sLine => Assert.StartsWith("PORT1,", sLine));
                Get<ToolStripButton>(pForm, "m_pSaveConfigBtn").PerformClick();
                string[] sSaved = File.ReadAllLines(sFile);
                Assert.Equal(3 * 12, sSaved.Length);
                Assert.Contains("PORT5,Port,PORT5", sSaved);

                File.WriteAllText(sFile, File.ReadAllText(sFile).Replace("Output,60", "Output,70"));
                pScreen.Answer = pDialog =>
                {
                    if ((pDialog is CopyFromTo) && !Get<Button>(pDialog, "m_pCopyFromToBrowseForFileBtn").Enabled)
                    {
                        // From File, Browse (a file dialog, answered below), then PORT1 of the file to PORT5.
                        Raise(Get<CheckBox>(pDialog, "m_pCopyFromToUseFileCheckBx"), "OnClick", EventArgs.Empty);
                        Click(pDialog, "Browse");
                        Get<ComboBox>(pDialog, "m_pCopyFromToFromComboBx").SelectedItem = MP5601Port.PORT1;
                        Get<ComboBox>(pDialog, "m_pCopyFromToToComboBx").SelectedItem = MP5601Port.PORT5;
                        Click(pDialog, "OK");
                        return true;
                    }
                    return AnswerWithFile(pDialog, sFile);
                };
                Get<ToolStripMenuItem>(pForm, "m_pMPControlInterfaceMenuFileOpenSelected").PerformClick();
                pScreen.Until(() => Output(0).Text == "70");
                Get<ToolStripMenuItem>(pForm, "m_pMPControlInterfaceMenuFileCopy").PerformClick();
                Assert.Contains("Copy Success: MPAeroBar Parameters Copied Successfully", pScreen.Met);
                // OK with no port chosen copies nothing.
                pScreen.Answer = pDialog => { Click(pDialog, "OK"); return true; };
                Get<ToolStripMenuItem>(pForm, "m_pMPControlInterfaceMenuFileCopy").PerformClick();
                foreach (int i in iRows)
                {
                    Output(i).Text = "";
                }
                Get<ToolStripMenuItem>(pForm, "m_pMPControlInterfaceMenuEditRefreshAll").PerformClick();
                pScreen.Until(() => iRows.All(i => Output(i).Text != ""));

                Assert.Equal(new[] { "70", "60", "70" }, iRows.Select(i => Output(i).Text));
                Get<ToolStripMenuItem>(pForm, "m_pMPControlInterfaceMenuFileExit").PerformClick();
                Assert.True(pForm.IsDisposed);
                // A sender left running dies at the program's end (an unhandled exception there).
                Assert.False(Get<Thread>(Get<CommDll>(pForm, "m_pCommPort"), "m_ptrXceiverThreadEntry").IsAlive);
            });
        }

        /// <summary>
        /// The history label at the end of the box window's status strip has a face to click
        /// (a blank image), and its click shows the message history.
        /// </summary>
        [Fact]
        public void HistoryLabelOfTheBoxWindowShowsTheMessageHistory()
        {
            Run(pScreen =>
            {
                MpPwrDistibutionBxFrm pForm = pScreen.OpenBoxWindow("--box 1", new[] { 0 });
                ToolStripStatusLabel pHistory = Get<ToolStripStatusLabel>(pForm, "m_pHistoryStripLbl");
                Rectangle rLabel = pHistory.Bounds;
                Assert.Same(pHistory, pHistory.Owner.GetItemAt(rLabel.X + rLabel.Width / 2, rLabel.Y + rLabel.Height / 2));
                pHistory.PerformClick();

                Assert.True(Get<MessageHistoryFrm>(pForm, "m_pMessageHistory").Visible);
            });
        }

        /// <summary>
        /// File Save writes the bar's values to the comma file; File Load, after the file
        /// dialog and the question listing the values, sends the file's values to the bar.
        /// </summary>
        [Fact]
        public void SavedParametersLoadIntoTheBar()
        {
            Run(pScreen =>
            {
                MPControlFrm pForm = pScreen.OpenBarWindow(pScreen.Device(""));
                string sFile = Path.Combine(ProgramFixture.Folder, "bar.txt");
                Program.SystemConfig.UpdateItem(SysConfig.SaveConfigFileName, sFile);
                Get<ToolStripMenuItem>(pForm, "m_pMenuFileSave").PerformClick();
                Assert.Contains("PORTNONE,Output,60", File.ReadAllLines(sFile));

                File.WriteAllText(sFile, File.ReadAllText(sFile).Replace("PORTNONE,Output,60", "PORTNONE,Output,75"));
                pScreen.Answer = pDialog => AnswerWithFile(pDialog, sFile);
                Get<ToolStripMenuItem>(pForm, "m_pMenuFileLoad").PerformClick();
                TextBox pOutput = Get<TextBox>(pForm, "m_pMPControlOutputTxtBx");
                pOutput.Text = "";
                pScreen.Until(() => pOutput.Text != "");

                Assert.Equal("75", pOutput.Text);
                Assert.Equal(2, pScreen.Met.Count);
                Assert.Contains("\nOutput = 75", pScreen.Met[1]);
            });
        }

        /// <summary>
        /// Before the bar has reported a mode, closing the mode list sends nothing and
        /// File Save writes the mode empty.
        /// </summary>
        [Fact]
        public void BarWindowWithNoModeYetSavesAndSendsNoMode()
        {
            Run(pScreen =>
            {
                Program.SystemConfig.UpdateItem(SysConfig.ComPortName, "/dev/ttyUSB_none");
                MPControlFrm pForm = new MPControlFrm();
                pForm.Show();
                ComboBox pMode = Get<ComboBox>(pForm, "m_pMPControlModeComBoBx");
                Assert.Null(pMode.SelectedItem);
                Raise(pMode, "OnDropDownClosed", EventArgs.Empty);
                Assert.Empty(Get<System.Collections.ArrayList>(Get<MPAeroBar>(pForm, "m_ptrMPAeroBarThread"), "m_pCommandMessageBuffer"));

                string sFile = Path.Combine(ProgramFixture.Folder, "nomode.txt");
                Program.SystemConfig.UpdateItem(SysConfig.SaveConfigFileName, sFile);
                Get<ToolStripMenuItem>(pForm, "m_pMenuFileSave").PerformClick();
                Assert.Contains("PORTNONE,Mode,", File.ReadAllLines(sFile));
            });
        }

        /// <summary>
        /// The Comm Terminal (Ctrl+Alt+F5, no password for an MP563x bar) closes at once and
        /// gives the line back: the bar is read again.
        /// </summary>
        [Fact]
        public void ClosedTerminalGivesTheLineBackToTheBar()
        {
            Run(pScreen =>
            {
                MPControlFrm pForm = pScreen.OpenBarWindow(pScreen.Device("--model MP563x"), false);
                Raise(pForm, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Alt | Keys.F5));
                CommTerminalFrm pTerminal = Get<CommTerminalFrm>(pForm, "m_pCommTerminalWindowFrm");
                Assert.True(pTerminal.Visible);
                TextBox pOutput = Get<TextBox>(pForm, "m_pMPControlOutputTxtBx");
                pOutput.Text = "";
                pTerminal.Close();
                pScreen.Until(() => pOutput.Text != "");

                Assert.Equal("60", pOutput.Text);
                Assert.Null(Get<CommTerminalFrm>(pForm, "m_pCommTerminalWindowFrm"));
            });
        }

        /// <summary>
        /// The calibration window's Save after its Save As writes the chosen file without a
        /// dialog; its Open sends the file's uncalibrated output with the uncalibrated command, so the
        /// bar's output stays the file's Output and the calibration window shows the loaded value.
        /// </summary>
        [Fact]
        public void CalibrationWindowSavesAndLoadsTheUncalibratedOutput()
        {
            Run(pScreen =>
            {
                MPControlFrm pForm = pScreen.OpenBarWindow(pScreen.Device(""));
                CalibrationFrm pCalibration = OpenCalibrationWindow(pForm);
                string sFile = Path.Combine(ProgramFixture.Folder, "calibration.txt");
                pScreen.Answer = pDialog => AnswerWithFile(pDialog, sFile);
                RaiseFileEvent(pCalibration, "CalibrationSaveAsToFile");
                Assert.Equal(new[] { "New Save Aerobar Configuration" }, pScreen.Met);
                File.Delete(sFile);
                RaiseFileEvent(pCalibration, "CalibrationSaveToFile");
                Assert.Single(pScreen.Met);

                string sSaved = File.ReadAllText(sFile);
                Assert.Contains("PORTNONE,Output,60", sSaved);
                File.WriteAllText(sFile, Regex.Replace(sSaved, "PORTNONE,UnCalOutput,.*", "PORTNONE,UnCalOutput,45").Replace("PORTNONE,Output,60", "PORTNONE,Output,65"));
                RaiseFileEvent(pCalibration, "CalibrationLoadFromFile");
                // The uncalibrated output goes last, after the output.
                pScreen.Until(() => pCalibration.OutputLevel == "45");

                Assert.Equal("65", Get<TextBox>(pForm, "m_pMPControlOutputTxtBx").Text);
            });
        }

        /// <summary>A wrong password keeps the calibration window (Ctrl+Alt+F12) closed.</summary>
        [Fact]
        public void WrongPasswordKeepsTheCalibrationWindowClosed()
        {
            Run(pScreen =>
            {
                Program.SystemConfig.UpdateItem(SysConfig.ComPortName, "/dev/ttyUSB_none");
                MPControlFrm pForm = new MPControlFrm();
                pForm.Show();
                pScreen.Answer = pDialog =>
                {
                    if (!(pDialog is DataEntryDialogFrm))
                    {
                        return false;
                    }
                    pDialog.Controls.OfType<TextBox>().Single().Text = "not the password";
                    Click(pDialog, "OK");
                    return true;
                };
                Raise(pForm, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Alt | Keys.F12));

                Assert.Equal(new[] { "Enter Password", "Password Not Valid: A valid password is required to continue" }, pScreen.Met);
                Assert.Null(Get<CalibrationFrm>(pForm, "m_pCalibrationWindowFrm"));
                Assert.Empty(Application.OpenForms.OfType<CalibrationFrm>());
            });
        }
    }
}
