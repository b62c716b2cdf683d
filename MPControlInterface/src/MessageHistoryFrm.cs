/*
 * Message log window whose entries are stamped with the time and appended in order. A user close,
 * a click on the form or a double-click on the text only hides it, so it can be shown again with
 * its history intact. Only CloseForm really closes it. The caller places it through
 * SetScreenLocation, which works because StartPosition is Manual.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using UtilityLib;

namespace MPControlInterface
{
    public class MessageHistoryFrm : Form
    {
        #region Constructor
        public MessageHistoryFrm()
        {   
            InitializeComponent();

            // Stays false until CloseForm runs, so every other close request is turned into a
            // hide.
            m_bOKtoCloseForm = false;
		    m_pTextWindowData = new ArrayList();
		    StartPosition = FormStartPosition.Manual;

            m_pTextBoxTxt.DoubleClick += new EventHandler(OnTextBoxTxtDoubleClick);
            Click +=new EventHandler(OnMessageHistoryFrmClick);
			FormClosing +=new FormClosingEventHandler(OnMessageHistoryFrmFormClosing);
        }
        #endregion
        #region My Methods
        public void SetScreenLocation(int iX,int iY)
        {
            try
            {
                // A failure here is written to the console with a timestamp rather than thrown.
                Location = new Point(iX,iY);
            }
            catch(Exception x)
            {
                Console.WriteLine(Utilities.GetTimeStamp() + ", Error: MessageHistoryFrm-SetScreenLocation" + x.ToString());
            }
        }
        public void CloseForm()
        {
            // The flag is set first so the FormClosing handler lets this close go through.
            m_bOKtoCloseForm = true;
            Close();
        }

        public void AddMessage( string sMessage)
		{
		    try
            {
                // Example: "Port opened" becomes "(stamp) Port opened" followed by a line break,
                // so each entry sits on its own line.
                sMessage = "(" + Utilities.GetTimeStamp() + ") " + sMessage + Environment.NewLine;
                m_pTextBoxTxt.AppendText(sMessage);
                // Leaves no highlighted text in the box after the append.
                m_pTextBoxTxt.DeselectAll();
            }
            catch (Exception x)
            {
                // A failure is passed to the program's message writer at High level instead of
                // propagating.
                Program.WriteMessage(x, WriteMsgLevel.High);
            }
		}
		private void OnMessageHistoryFrmFormClosing(object sender, FormClosingEventArgs e)
		{
			if (! m_bOKtoCloseForm)
			{
				// Cancelling keeps the form and its text alive, and Hide takes it out of view.
				e.Cancel = true;
				Hide();
			}
		}
		private void OnMessageHistoryFrmClick(object sender, EventArgs e)
		{
			Hide();
		}

		// This event occurs when the user double-clicks on the m_pTextBoxTxt
		public void OnTextBoxTxtDoubleClick(object sender, EventArgs e)
		{
			Hide();
		}
        #endregion

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_pTextBoxTxt = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // m_pTextBoxTxt
            // 
            this.m_pTextBoxTxt.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_pTextBoxTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_pTextBoxTxt.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.m_pTextBoxTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pTextBoxTxt.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_pTextBoxTxt.Location = new System.Drawing.Point(5, 0);
            this.m_pTextBoxTxt.MaxLength = 1000;
            this.m_pTextBoxTxt.Name = "m_pTextBoxTxt";
            this.m_pTextBoxTxt.ReadOnly = true;
            this.m_pTextBoxTxt.Size = new System.Drawing.Size(275, 340);
            this.m_pTextBoxTxt.TabIndex = 0;
            this.m_pTextBoxTxt.Text = "";
            this.m_pTextBoxTxt.WordWrap = false;
            // 
            // MessageHistoryFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(285, 345);
            this.Controls.Add(this.m_pTextBoxTxt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageHistoryFrm";
            this.Padding = new System.Windows.Forms.Padding(5, 0, 5, 5);
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Message History";
            this.ResumeLayout(false);

        }
        #endregion

        #region Members
        private bool m_bOKtoCloseForm;
        private System.Collections.ArrayList m_pTextWindowData;
        private const int c_iTextWindowDataMaximumLines = 100;
        private System.Windows.Forms.RichTextBox m_pTextBoxTxt;

        private System.ComponentModel.IContainer components = null;
        #endregion
    }
}
