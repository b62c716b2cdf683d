using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommunicationDll;
using DataEntryDialog;
using UtilityLib;
using Xunit;

namespace MPControl.Tests
{
	/// <summary>
	/// The library windows on the X display: each dialog is shown modal and driven from its
	/// Shown event through its own controls. A guard timer closes a window that hangs.
	/// </summary>
	[Collection("WinForms")]
	public class DialogTests
	{
		private static DialogResult ShowDialog(Form pForm, Action pOnShown, out bool bGuardClosed)
		{
			bool bGuard = false;
			using (Timer pGuard = new Timer { Interval = 30000 })
			{
				pGuard.Tick += (s, e) => { bGuard = true; pForm.Close(); };
				pForm.Shown += (s, e) => pOnShown();
				pGuard.Start();
				DialogResult eResult = pForm.ShowDialog();
				bGuardClosed = bGuard;
				return eResult;
			}
		}

		private static void Click(Form pForm, string sButton)
		{
			pForm.Controls.OfType<Button>().Single(pButton => pButton.Text == sButton).PerformClick();
		}

		/// <summary>Text typed into the entry dialog comes back with OK; a password is masked.</summary>
		[Theory]
		[InlineData(true, '*')]
		[InlineData(false, '\0')]
		public void DataEntryDialogReturnsTheText(bool bPassword, char cMask)
		{
			using (DataEntryDialogFrm pForm = new DataEntryDialogFrm("Enter Port", bPassword))
			{
				TextBox pText = pForm.Controls.OfType<TextBox>().Single();
				bool bGuard;
				DialogResult eResult = ShowDialog(pForm, () => { pText.Text = "COM7"; Click(pForm, "OK"); }, out bGuard);

				Assert.False(bGuard);
				Assert.Equal(DialogResult.OK, eResult);
				Assert.Equal("COM7", pForm.DataEntered);
				Assert.Equal(cMask, pText.PasswordChar);
				Assert.Equal("Enter Port", pForm.Text);
			}
		}

		/// <summary>The password window gives the typed text with OK and Cancel with Cancel.</summary>
		[Theory]
		[InlineData("OK", DialogResult.OK)]
		[InlineData("Cancel", DialogResult.Cancel)]
		public void PasswordEntryReturnsItsButton(string sButton, DialogResult eExpected)
		{
			using (PasswordEntryFrm pForm = new PasswordEntryFrm())
			{
				bool bGuard;
				DialogResult eResult = ShowDialog(pForm, () =>
				{
					pForm.Controls.OfType<TextBox>().Single().Text = "secret";
					Click(pForm, sButton);
				}, out bGuard);

				Assert.False(bGuard);
				Assert.Equal(eExpected, eResult);
				Assert.Equal("secret", pForm.PasswordEntered);
			}
		}

		/// <summary>
		/// The timed message starts its clock when activated. Xvfb runs no window manager and Mono
		/// raises Activated only on the manager's word, so this raises it when the window shows.
		/// </summary>
		private class ActivatedMessageFrm : MessageOnlyFrm
		{
			public ActivatedMessageFrm(int iShowForMiliSeconds) : base(iShowForMiliSeconds)
			{
				Shown += (s, e) => OnActivated(EventArgs.Empty);
			}
		}

		/// <summary>A timed message closes itself once its time has passed.</summary>
		[Fact]
		public void TimedMessageClosesItself()
		{
			using (MessageOnlyFrm pForm = new ActivatedMessageFrm(300) { Message = "Connecting" })
			{
				bool bGuard;
				Stopwatch pWatch = Stopwatch.StartNew();
				ShowDialog(pForm, () => { }, out bGuard);

				Assert.False(bGuard);
				Assert.InRange(pWatch.ElapsedMilliseconds, 300, 5000);
				// Its timer is done with, not left ticking.
				Timer pTimer = (Timer)typeof(MessageOnlyFrm).GetField("m_pShowWindowTimer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pForm);
				Assert.False(pTimer.Enabled);
			}
		}

		/// <summary>
		/// The terminal window opens over a CommDll; closing it only hides it until
		/// EnableClose is set.
		/// </summary>
		[Fact]
		public void CommTerminalHidesUntilCloseIsEnabled()
		{
			using (CommTerminalFrm pForm = new CommTerminalFrm(new CommDll(), false))
			{
				pForm.Show();
				Application.DoEvents();
				pForm.Close();
				Assert.False(pForm.Visible);
				Assert.False(pForm.IsDisposed);

				pForm.EnableClose = true;
				pForm.Show();
				pForm.Close();
				Assert.True(pForm.IsDisposed);
			}
		}
	}
}
