/*
 * Shows a borderless, always-on-top window holding one read-only, centered message, either until
 * the caller closes it or for a set number of milliseconds. Every constructor runs Initialize,
 * which builds the controls, creates a one-shot timer only when the duration is positive, and
 * places the window over its owner or in the middle of the screen. The timer does not run from
 * construction: it starts on the first Activated event, so the countdown begins once the window is
 * actually shown. When it ticks, the window closes itself.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace UtilityLib
	{
	public class MessageOnlyFrm : System.Windows.Forms.Form
		{
      private System.Windows.Forms.Timer m_pShowWindowTimer;

      private bool bWindowActivated;
   
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.TextBox m_pMessageTextBx;

		public MessageOnlyFrm(int iShowForMiliSeconds)
			{
        Initialize(iShowForMiliSeconds, null);
			}//end MessageOnlyFrm(...)
    
		public MessageOnlyFrm(int iShowForMiliSeconds, System.Windows.Forms.Form pOwner)
			{
        Initialize(iShowForMiliSeconds, pOwner);
			}//end MessageOnlyFrm(...)
    
    public MessageOnlyFrm()
      {
      Initialize(-1, null);
      }//end MessageOnlyFrm()
    
    public MessageOnlyFrm(System.Windows.Forms.Form pOwner)
      {
      Initialize(-1, pOwner);
      }//end MessageOnlyFrm(...)

    /// <summary>
    /// A duration of zero or less leaves the timer null, so the window stays open until closed from
    /// outside.
    /// </summary>
    private void Initialize(int iShowForMiliSeconds, 
                            System.Windows.Forms.Form pOwner)
      {
			InitializeComponent();

      Owner = pOwner;
      
      bWindowActivated = false;
      
      if (iShowForMiliSeconds > 0)
        {
			  // The timer stays stopped here and is started only by the first activation.
			  m_pShowWindowTimer          = new System.Windows.Forms.Timer();
			  m_pShowWindowTimer.Interval = iShowForMiliSeconds;
			  m_pShowWindowTimer.Stop();
			  m_pShowWindowTimer.Tick += new System.EventHandler(OnShowWindowTimerTick);
        }//end if...
      else
        {
        m_pShowWindowTimer = null;
        }//end if...SET
      
      Activated += new EventHandler(OnMessageOnlyFrmActivated);
      
      if (Owner != null)
        {
        StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        // Integer centering over the owner: for an owner at X 100 and width 600 with a form width
        // of 278, X is 100 + (600 - 278) / 2 = 261.
        Location      = new System.Drawing.Point(pOwner.Location.X + (pOwner.Width  - this.Width)/2, 
                                                 pOwner.Location.Y + (pOwner.Height - this.Height)/2);
        }//end if...true...
      else
        {
        StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        }//end if...false...
      }//end Initialize()

    private void OnShowWindowTimerTick(object sender, System.EventArgs e) 
		  {
		  // The time is up once: the timer goes before the window closes.
		  m_pShowWindowTimer.Stop();
		  m_pShowWindowTimer.Dispose();
		  Close();		  
		  }//end OnShowWindowTimerTick(...)

    private void OnMessageOnlyFrmActivated(object sender, System.EventArgs e) 
		  {
		  // Activated fires again whenever the window regains focus, so this flag keeps the timer
		  // from being restarted.
		  if (!bWindowActivated)
		    {
        bWindowActivated = true;
        
        // Paints the message right away, before any timed close.
        Update();
        
        if (m_pShowWindowTimer != null) 
          {
          m_pShowWindowTimer.Start();
          }//end if...
        }//end if...
      }//end OnMessageOnlyFrmActivated(...)
    
    public string Message
      { 
      set
        {
        m_pMessageTextBx.Text = value;
        }//end set
      }//end Message...
    
    /// <summary>
    /// Only sets Owner; the window is not moved, because the position was computed once in
    /// Initialize.
    /// </summary>
    public System.Windows.Forms.Form ParentWindow
      {
      set
        {
        Owner = value;
        }//end set
      }//end ParentWindow...
    
   
		protected override void Dispose( bool disposing )
			{
			if( disposing )
				{
				if( components != null )
					{
					components.Dispose();
					}//end if...
				}//end if...
      
			base.Dispose(disposing);
			}//end Dispose(...)

		#region Windows Form Designer generated code

		private void InitializeComponent()
			{
			this.m_pMessageTextBx = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// m_pMessageTextBx
			this.m_pMessageTextBx.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_pMessageTextBx.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.m_pMessageTextBx.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_pMessageTextBx.Cursor = System.Windows.Forms.Cursors.No;
			this.m_pMessageTextBx.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_pMessageTextBx.Location = new System.Drawing.Point(12, 12);
			this.m_pMessageTextBx.Multiline = true;
			this.m_pMessageTextBx.Name = "m_pMessageTextBx";
			this.m_pMessageTextBx.ReadOnly = true;
			this.m_pMessageTextBx.Size = new System.Drawing.Size(254, 83);
			this.m_pMessageTextBx.TabIndex = 1;
			this.m_pMessageTextBx.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// MessageOnlyFrm
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.ClientSize = new System.Drawing.Size(278, 107);
			this.ControlBox = false;
			this.Controls.Add(this.m_pMessageTextBx);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "MessageOnlyFrm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "MessageOnlyFrm";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();

			}//end InitializeComponent()
		#endregion
		}//end public class MessageOnlyFrm...
	}//end namespace UtilityLib...
