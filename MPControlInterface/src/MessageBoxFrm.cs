/*
 * Borderless, centred status window that shows read-only text, which callers set or extend through
 * write-only properties. Each change and the Load event call Update to force an immediate repaint,
 * so the text appears even while the caller keeps the UI thread busy.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MPControlInterface
{
    public class MessageBoxFrm : Form
    {
        #region Constructor
        public MessageBoxFrm()
        {
            
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            Load +=new EventHandler(OnMessageBoxFrmLoad);
        }

        private void OnMessageBoxFrmLoad(object sender,EventArgs e)
        {
            Update();
        }
        #endregion
        #region Properties
        public string Message
        {
            set
            {
                m_pMessageBoxTextTxtBx.Text = value; 
                // Without this, the new text would wait for the message loop to paint.
                Update();
            }
        }
        public string AppendMessage
        {
            set
            {
                // Appends without clearing, so repeated sets build up the shown text.
                m_pMessageBoxTextTxtBx.AppendText(value);
                Update();
            }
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
				if(components != null)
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
            this.m_pMessageBoxTextTxtBx = new System.Windows.Forms.TextBox();
            this.SuspendLayout(); 
            // 
            // m_pMessageBoxTextTxtBx
            // 
            this.m_pMessageBoxTextTxtBx.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pMessageBoxTextTxtBx.Location = new System.Drawing.Point(12, 12);
            this.m_pMessageBoxTextTxtBx.Multiline = true;
            this.m_pMessageBoxTextTxtBx.Name = "m_pMessageBoxTextTxtBx";
            this.m_pMessageBoxTextTxtBx.ReadOnly = true;
            this.m_pMessageBoxTextTxtBx.Size = new System.Drawing.Size(248, 101);
            this.m_pMessageBoxTextTxtBx.TabIndex = 0;
            this.m_pMessageBoxTextTxtBx.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // MessageBoxFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(272, 125);
            this.ControlBox = false;
            this.Controls.Add(this.m_pMessageBoxTextTxtBx);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MessageBoxFrm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MessageBoxFrm";
            this.ResumeLayout(false);
            this.PerformLayout(); 
		}
		#endregion

		#region Members
		private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox m_pMessageBoxTextTxtBx;
        #endregion
	}
}
