/*
 * Tests ProgramOptions.Options keyed by the TestKey enum and stored in a file inside a temporary
 * folder made for each instance. It covers a save and reload that keeps each value's type, loading
 * from a missing or broken file, and the Preferences dialog built from the items, edited through
 * its controls and closed by OK or Cancel. Filled gives six items, and only Version is added with
 * true as the third argument, which is the one control the dialog shows disabled. Dispose checks
 * that the folder exists first, because the missing-file case never creates it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ProgramOptions;
using Xunit;

namespace MPControl.Tests
{
    [Collection("WinForms")]
    public class OptionsTests : IDisposable
    {
        /// <summary>
        /// The key names double as the names of the dialog's controls, which the dialog test finds
        /// with Controls.Find.
        /// </summary>
        public enum TestKey { Version, Flag, Count, Small, Level, Text, Empty }
        public enum TestLevel { None, High, Low }

        private readonly string m_sFolder = Path.Combine(Path.GetTempPath(), "OptionsTests_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(m_sFolder))
                Directory.Delete(m_sFolder, true);
        }

        private Options Filled(string sFile)
        {
            Options pOptions = new Options(typeof(TestKey), sFile);
            pOptions.SetNewItem(TestKey.Version, "14.0", true);
            pOptions.SetNewItem(TestKey.Flag, true, false);
            pOptions.SetNewItem(TestKey.Count, -5, false);
            pOptions.SetNewItem(TestKey.Small, (byte)13, false);
            pOptions.SetNewItem(TestKey.Level, TestLevel.High, false);
            pOptions.SetNewItem(TestKey.Text, "COM1", false);
            return pOptions;
        }

        [Fact]
        public void ValuesComeBackWithTheirTypesAfterAReload()
        {
            // The "sub" folder does not exist yet, so SaveData is expected to create it.
            string sFile = Path.Combine(m_sFolder, "sub", "SystemConfig.ini");
            Options pOptions = Filled(sFile);
            pOptions.SetNewItem(TestKey.Empty, "", false);
            pOptions.SaveData();

            Options pLoaded = new Options(typeof(TestKey), sFile);
            // 7 is every TestKey member, Empty included.
            Assert.Equal(7, pLoaded.LoadData());
            Assert.Equal("", pLoaded.GetItem(TestKey.Empty));
            Assert.Equal("14.0", pLoaded.GetItem(TestKey.Version));
            // GetItem returns object, so Assert.Equal compares boxed values and their types: a
            // byte 13 would not equal an int 13, which proves each type came back.
            Assert.Equal(true, pLoaded.GetItem(TestKey.Flag));
            Assert.Equal(-5, pLoaded.GetItem(TestKey.Count));
            Assert.Equal((byte)13, pLoaded.GetItem(TestKey.Small));
            Assert.Equal(TestLevel.High, pLoaded.GetItem(TestKey.Level));
            pLoaded.UpdateItem(TestKey.Text, "COM3");
            Assert.Equal("COM3", pLoaded.GetItem(TestKey.Text));
        }

        [Theory]
        [InlineData(null)]
        [InlineData("<TestKey><Flag Type=\"System.Boolean, mscorlib\">True</Fl")]
        public void LoadDataWithNothingReadableAnswersNothingStored(string sContent)
        {
            string sFile = Path.Combine(m_sFolder, "SystemConfig.ini");
            if (sContent != null)
            {
                Directory.CreateDirectory(m_sFolder);
                File.WriteAllText(sFile, sContent);
            }
            Options pOptions = new Options(typeof(TestKey), sFile);
            Assert.True(pOptions.LoadData() <= 0);
            Assert.Null(pOptions.GetItem(TestKey.Flag));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void DialogKeepsEditsOnOkAndDropsThemOnCancel(bool bOk)
        {
            Options pOptions = Filled(Path.Combine(m_sFolder, "SystemConfig.ini"));
            Exception pError = null;
            bool bVersionEditable = true;
            // A WinForms Timer ticks on the UI thread inside ShowDialog's modal loop, so it can
            // find the open "Preferences" form and work its controls.
            Timer pTimer = new Timer();
            pTimer.Interval = 100;
            pTimer.Tick += (sender, e) =>
            {
                foreach (Form pForm in Application.OpenForms)
                {
                    if (pForm.Text != "Preferences")
                        continue;
                    // Stopped first so that the edits and the button click happen only once.
                    pTimer.Stop();
                    try
                    {
                        bVersionEditable = pForm.Controls.Find("Version", true)[0].Enabled;
                        ((CheckBox)pForm.Controls.Find("Flag", true)[0]).Checked = false;
                        ((NumericUpDown)pForm.Controls.Find("Count", true)[0]).Value = 42;
                        ((NumericUpDown)pForm.Controls.Find("Small", true)[0]).Value = 200;
                        ((ComboBox)pForm.Controls.Find("Level", true)[0]).SelectedItem = "Low";
                        pForm.Controls.Find("Text", true)[0].Text = "COM7";
                    }
                    catch (Exception pException)
                    {
                        // The error is kept for an assert after the dialog closes; the click below
                        // still runs, so a failed edit cannot leave the modal dialog open.
                        pError = pException;
                    }
                    ((Button)(bOk ? pForm.AcceptButton : pForm.CancelButton)).PerformClick();
                    return;
                }
            };
            pTimer.Start();
            DialogResult eResult = pOptions.ShowDialog();
            // Disposed after ShowDialog has returned, once the modal loop no longer needs it.
            pTimer.Dispose();

            Assert.Null(pError);
            Assert.False(bVersionEditable);
            Assert.Equal(bOk ? DialogResult.OK : DialogResult.Cancel, eResult);
            // After OK the edits stick (Flag false, Count 42, Small 200, Level Low, Text "COM7");
            // after Cancel the filled values remain.
            Assert.Equal(!bOk, pOptions.GetItem(TestKey.Flag));
            Assert.Equal(bOk ? 42 : -5, pOptions.GetItem(TestKey.Count));
            Assert.Equal(bOk ? (byte)200 : (byte)13, pOptions.GetItem(TestKey.Small));
            Assert.Equal(bOk ? TestLevel.Low : TestLevel.High, pOptions.GetItem(TestKey.Level));
            Assert.Equal(bOk ? "COM7" : "COM1", pOptions.GetItem(TestKey.Text));
            // Version keeps "14.0" either way, since its control was disabled and never edited.
            Assert.Equal("14.0", pOptions.GetItem(TestKey.Version));
        }
    }
}
