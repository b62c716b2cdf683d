/*
 * Fixed-size modal dialog that shows the caller's text read-only, with a vertical scroll bar, and
 * one OK button that closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MPControlInterface
{
    /// <summary>
    /// Help About: shows the given multi-line text, read-only, with an OK button.
    /// </summary>
    public class AboutBox : Form
    {
        private TextBox m_pAboutTxtBx;
        private Button m_pOKBtn;

        public AboutBox(string sText)
        {
            m_pAboutTxtBx = new TextBox();
            m_pOKBtn = new Button();
            SuspendLayout();

            m_pAboutTxtBx.Multiline = true;
            // Read-only text can still be selected and copied.
            m_pAboutTxtBx.ReadOnly = true;
            m_pAboutTxtBx.ScrollBars = ScrollBars.Vertical;
            m_pAboutTxtBx.SetBounds(12, 12, 360, 160);
            m_pAboutTxtBx.Text = sText;
            m_pOKBtn.Text = "OK";
            m_pOKBtn.SetBounds(297, 182, 75, 24);
            m_pOKBtn.DialogResult = DialogResult.OK;

            AcceptButton = m_pOKBtn;
            // OK is both the accept and the cancel button, so Enter and Escape both close the
            // dialog with DialogResult.OK.
            CancelButton = m_pOKBtn;
            ClientSize = new Size(384, 218);
            Controls.AddRange(new Control[] { m_pAboutTxtBx, m_pOKBtn });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "About";
            // Focus starts on OK rather than in the text box, so Enter closes the dialog at once.
            ActiveControl = m_pOKBtn;
            ResumeLayout(false);
        }
    }
}
