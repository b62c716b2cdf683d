/*
 * Shows the traffic of a CommDll connection in a Windows Forms terminal window. On load it
 * registers a send callback, plus either a receive callback (interactive mode) or a reply callback
 * (view-only mode), and subscribes to ExceptionError. Each handler re-invokes itself on the UI
 * thread before appending text. In interactive mode, pressing Enter queues the typed line as a
 * fire-and-forget message. Closing only hides the window unless EnableClose was set; a real close
 * frees the callback slots, restores the receiver's framing flags and purges queued messages and
 * port data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CommunicationDll
{
  public class CommTerminalFrm : Form
  {
    // Local Variables
    private CommDll m_pComPort;
    /// <summary>
    /// Slot indices returned by CommDll's Add*CalBack methods. -1 means not registered, either
    /// because Load has not run yet or because every slot was taken, and closing frees only slots
    /// that are not -1.
    /// </summary>
    private int m_iTransmitCalBackID;
    private int m_iReceiveCalBackID;
    private int m_iReplyCalBackID;

    /// <summary>
    /// Chooses interactive mode (command box, receive callback, CR/LF framing) over a view that
    /// shows only sent messages and replies.
    /// </summary>
    private bool m_bEnableSend;
    /// <summary>
    /// While false, closing hides the window instead, so the form and its callback registrations
    /// survive for reuse.
    /// </summary>
    private bool m_bEnableCloseWindow;

    /// <summary>
    /// Limit on newline count that OnRecievedData enforces after each append.
    /// </summary>
    private readonly int c_iScollBackBufferSize = 1000;   // Number of lines in display buffer

    // Pointer to the class that called it!
    private Form m_pOwner;

    // Designer components
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TextBox m_pComTerminalTxBx;
    private System.Windows.Forms.TextBox m_pUserCommandTxBx;

    #region Constructors
    public CommTerminalFrm(CommDll pComPort,bool bEnadleSend)
    {
      Initializes(null,pComPort, bEnadleSend);
    }
    public CommTerminalFrm(Form pWindowOwner,CommDll pComPort,bool bEnadleSend)
    {
      Initializes(pWindowOwner,pComPort, bEnadleSend);
    }
    #endregion

    #region Properties
    /// <summary>
    /// Must be set true before Close for the callbacks to be removed and the port state restored;
    /// otherwise closing only hides the form.
    /// </summary>
    public bool EnableClose {set {m_bEnableCloseWindow = value;}}
    #endregion
    
    #region Private Methods
    private void Initializes(Form pWindowOwner,CommDll pComPort, bool bEnableSend)
    {
      // Must run first because the text boxes it creates are used below.
      InitializeComponent();

      // Clear out the Callback!
      m_iTransmitCalBackID = -1;
      m_iReceiveCalBackID = -1;
      m_iReplyCalBackID = -1;
      m_pOwner = pWindowOwner;
      m_pComPort = pComPort;
      m_bEnableSend = bEnableSend;
      m_bEnableCloseWindow = false;

      this.FormClosing += new FormClosingEventHandler(OnTerminalWindowFormClosing);
      this.Load += new EventHandler(OnCommTerminalFrmLoad);

      m_pComTerminalTxBx.ReadOnly = !m_bEnableSend;

      if (m_bEnableSend == true)
      {
        // Setup the event handler for the sending device
        m_pUserCommandTxBx.KeyPress += new KeyPressEventHandler(OnUserCommandTxBxKeyPress);
        this.ActiveControl = m_pUserCommandTxBx;

        // Setup the port defautls!
        m_pComPort.EnableReceiveETX = false;
        // These setters reach only a serial connection's receiver; a socket connection has none,
        // so they have no effect there.
        m_pComPort.EnableReceiveCarriageReturn = true;
        m_pComPort.EnableReceiveLineFeed = true;
      }
      else
      {
        // Hide the User Command TxBx
        m_pUserCommandTxBx.Visible = false;
        m_pUserCommandTxBx.Enabled = false;
      }

      // If owner is known use it as base to placing the Terminal Screen
      if (m_pOwner != null)
      {
        StartPosition = FormStartPosition.Manual;
        // Centers over the owner. Example: owner X 100 and width 800 with a form width of 500
        // gives X = 100 + (800 - 500) / 2 = 250.
        this.Location = new Point(m_pOwner.Location.X + ((m_pOwner.Width - this.Width) / 2), 
                                   m_pOwner.Location.Y + ((m_pOwner.Height - this.Height) / 2));
      }
      else
      {
        StartPosition = FormStartPosition.CenterScreen;
      }

    }
    private void WriteStatusMessage(string sMessage)
    {
      try
      {
        // Output to the scree
        m_pComTerminalTxBx.AppendText(sMessage);
      }
      catch (Exception pEx)
      {
        Console.WriteLine(pEx.TargetSite + ": " + pEx.ToString());
      }
    }
    #endregion

    #region Events
    /// <summary>
    /// Send a user command to the port
    /// </summary>
    private void SendMessage(String sMessage)
    {
       TranceiverBuffer pCommMessage = null;      // communications messages
    
      try
      {
          if(!sMessage.Contains(Environment.NewLine))
         {
            sMessage.Replace(Environment.NewLine, "");
         }

            // Every queued command ends with CR LF.
            sMessage += "\r\n";

            // Create the communications Message
            pCommMessage = new TranceiverBuffer();

         // Set the message
         pCommMessage.Retries = 0;
         // No retries and no wait for a reply, so the message is sent once and only the send
         // callback reports it.
         pCommMessage.TimeOutInterval = 100;

         pCommMessage.WaitForReply = false;
         pCommMessage.SetTxMessage(sMessage);

        // Add message to the Comm Queue
        if (m_pComPort != null)
          {
            // The returned serial number, or -1 on failure, is ignored; exceptions inside CommDll
            // reach this form through ExceptionError instead.
            m_pComPort.AddMesage(pCommMessage);
          }
        else
        {
          WriteStatusMessage("Comport not Open");
        }
 
      }
      catch (Exception pEx)
      {
        WriteStatusMessage(pEx.TargetSite + "; " + pEx.Message);
        Console.WriteLine(pEx.TargetSite + ": " + pEx.ToString());
      }
    }
    /// <summary>
    /// When form closes turn off the callbacks
    /// </summary>
    private void OnTerminalWindowFormClosing(object sender, FormClosingEventArgs e)
    {
      // Is the Close Enabled
      if (m_bEnableCloseWindow == true)
      {
        // Remove the Callbacks
        if (m_iTransmitCalBackID != -1)
        {
          // Only the slots this form took are emptied, so other listeners on the same CommDll keep
          // theirs.
          m_pComPort.RemoveSendCalBack(m_iTransmitCalBackID);
        }
        if (m_iReceiveCalBackID != -1)
        {
          m_pComPort.RemoveReceiveCalBack(m_iReceiveCalBackID);
        }
        if (m_iReplyCalBackID != -1)
        {
          m_pComPort.RemoveReplyCalBack(m_iReplyCalBackID);
        }

        // Restores the framing defaults the terminal changed, then drops queued messages and
        // buffered port data so later users start clean; the ExceptionError handler goes too.
        if (m_pComPort != null)
        {
          // A new delegate instance still unsubscribes, because delegate equality compares target
          // and method.
          m_pComPort.ExceptionError -= new ExceptionErrorDelegateEventHandler(OnComPortExceptionError);
          // The inverse of the interactive defaults set in Initializes: listening off, ETX framing
          // on, CR and LF off.
          m_pComPort.EnableRecListening = false;
          m_pComPort.EnableReceiveETX = true;
          m_pComPort.EnableReceiveCarriageReturn = false;
          m_pComPort.EnableReceiveLineFeed = false;

          // Clean out comm pairals
          m_pComPort.PurgePendingMessages();
          m_pComPort.PurgePortBuffer();
        }
      }
      else
      {
        // Cancelling the close keeps the form and its callbacks alive, so text keeps accumulating
        // while it is hidden.
        this.Hide();

        // Don't close the window!
        e.Cancel = true;
      }
    }

    #endregion

    #region Callbacks
    // Call Back when a reply is received
    private void OnReplyData(TranceiverBuffer pMessage)
    {
      try
      {
        // CommDll raises callbacks with BeginInvoke on pool threads, so the handler calls itself
        // again on the UI thread through Invoke.
        if (this.m_pComTerminalTxBx.InvokeRequired)
        {
          // Set the callback
          this.Invoke(new CommunicationDll.XcieverCallbackDelegateEventHandler(this.OnReplyData), pMessage);
        }
        else
        {
          // Replies are prefixed "<<" and sent messages ">>", to tell the directions apart.
          this.m_pComTerminalTxBx.AppendText("<<" + pMessage.GetRxMessageAsAsciiString() + Environment.NewLine);
        }
      }
      catch (Exception pEx)
      {
        Console.WriteLine(pEx.TargetSite + ": " + pEx.ToString());
      }
    }
    // Call Back when recieving data
    private void OnRecievedData(String sMessage)
    {
      int i = 0;                      // Iteration Counter
      int iLineCount = 0;             // Number of lines count

      try
       {
        if (this.m_pComTerminalTxBx.InvokeRequired)
        {
          // Set the callback
          this.Invoke(new CommunicationDll.ReceiveCallbackDelegateEventHandler(this.OnRecievedData), sMessage);
        }
        else
        {
          // Remove the \n\r since will be using Environment.NewLine
            sMessage = sMessage.Replace("\n\r", Environment.NewLine);

          // After the append, the loop below walks the text backwards counting '\n'.
          this.m_pComTerminalTxBx.AppendText(sMessage);

          // Keep the number of lines dispaly log under control
          for (i = (m_pComTerminalTxBx.Text.Length - 1); i > 0 ; i--)
          {
            // Count lines
            if (m_pComTerminalTxBx.Text[i] == '\n')
            {
              // When the 1000th newline from the end is found at index i, everything before i is
              // removed, so about 1000 lines remain and the oldest go first.
              iLineCount++;
            }

            // Skip position
            if (iLineCount >= c_iScollBackBufferSize)
            {
              // Delete the from zero to the lines count
              m_pComTerminalTxBx.Text = m_pComTerminalTxBx.Text.Remove(0,i);

              // Done so break
              break;
            }
          }
        }
      }  
      catch (Exception pEx)
      {
        Console.WriteLine(pEx.TargetSite + ": " + pEx.ToString());
      }
    }
    // Call Back when sending data
    private void OnTransmitData(TranceiverBuffer pMessage)
    {
      try
      {
        if (this.m_pComTerminalTxBx.InvokeRequired)
        {
          // Set the callback
          this.Invoke(new CommunicationDll.XcieverCallbackDelegateEventHandler(this.OnTransmitData), pMessage);
        }
        else
        {
          this.m_pComTerminalTxBx.AppendText(">>" + pMessage.GetTxMessageAsAsciiString() + Environment.NewLine);
        }
      }
      catch (Exception pEx)
      {
        Console.WriteLine(pEx.TargetSite + ": " + pEx.ToString());
      }
    }

    /// <summary>
    /// Event when the com port reports an exception
    /// </summary>
    /// <param name="pExceptionError"></param>
    private void OnComPortExceptionError(Exception pExceptionError)
    {
      try
      {
        if (this.InvokeRequired)
        {
          // Send the Event
          this.Invoke(new CommunicationDll.ExceptionErrorDelegateEventHandler(this.OnComPortExceptionError), pExceptionError);
          }
        else
        {
          // Runs on the UI thread, because ExceptionError is also raised through BeginInvoke.
          WriteStatusMessage("ComTerminal.OnComPortExceptionError: " + pExceptionError.ToString());
        }
      }
      catch (Exception pEx)
      {
        Console.WriteLine(pEx.TargetSite + ": " + pEx.ToString());
      }
    }

    // Event when Command TaxBx data is typed in
    private void OnUserCommandTxBxKeyPress(object sender, KeyPressEventArgs eKey)
    {
      // Enter sends and clears the box; Handled stops the key from being inserted into the text.
      if (eKey.KeyChar == '\r')
      {
        // Send the message
        SendMessage(m_pUserCommandTxBx.Text);

        // Clear the box
        m_pUserCommandTxBx.Text = "";
        eKey.Handled = true;
      }
      else
      {
        // 0x1B is Escape: it discards the typed line without sending.
        if (eKey.KeyChar == 0x1B)
        {
          // Clear the box
          m_pUserCommandTxBx.Text = "";
          eKey.Handled = true;
        }
      }
    }
    // Event when the form loads
    private void OnCommTerminalFrmLoad(object sender, EventArgs e)
    {
      // Registration waits until Load, so a form that is built but never shown holds no callback
      // slots.
      if (m_pComPort != null)
      {
        // Setup the event callbacks
        m_iTransmitCalBackID = m_pComPort.AddSendCalBack(new CommunicationDll.XcieverCallbackDelegateEventHandler(this.OnTransmitData));
        // Interactive mode takes raw received data and starts the receiver listening.
        if (m_bEnableSend == true)
        {
          m_iReceiveCalBackID = m_pComPort.AddRecieveCalBack(new CommunicationDll.ReceiveCallbackDelegateEventHandler(this.OnRecievedData));
          m_pComPort.EnableRecListening = true;
        }
        else
        {
          // View-only mode shows replies to queued messages instead of raw received data.
          m_iReplyCalBackID = m_pComPort.AddReplyCalBack(new CommunicationDll.XcieverCallbackDelegateEventHandler(this.OnReplyData));
        }

        // Register for Thread Errors Exceptions
        m_pComPort.ExceptionError += new ExceptionErrorDelegateEventHandler(OnComPortExceptionError);
      }
    }

    #endregion


    #region Windows Form Designer Code
    /// <summary>
    /// Only the designer components are released; callback removal happens in the closing handler,
    /// not here.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }


    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommTerminalFrm));
      this.m_pComTerminalTxBx = new System.Windows.Forms.TextBox();
      this.m_pUserCommandTxBx = new System.Windows.Forms.TextBox();
      this.SuspendLayout();
      // 
      // m_pComTerminalTxBx
      // 
      this.m_pComTerminalTxBx.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.m_pComTerminalTxBx.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.m_pComTerminalTxBx.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.m_pComTerminalTxBx.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.m_pComTerminalTxBx.Location = new System.Drawing.Point(8, 5);
      this.m_pComTerminalTxBx.MaxLength = 100;
      this.m_pComTerminalTxBx.Multiline = true;
      this.m_pComTerminalTxBx.Name = "m_pComTerminalTxBx";
      this.m_pComTerminalTxBx.ReadOnly = true;
      this.m_pComTerminalTxBx.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.m_pComTerminalTxBx.Size = new System.Drawing.Size(494, 298);
      this.m_pComTerminalTxBx.TabIndex = 1;
      // 
      // m_pUserCommandTxBx
      // 
      this.m_pUserCommandTxBx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.m_pUserCommandTxBx.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.m_pUserCommandTxBx.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.m_pUserCommandTxBx.Location = new System.Drawing.Point(5, 309);
      this.m_pUserCommandTxBx.Name = "m_pUserCommandTxBx";
      this.m_pUserCommandTxBx.Size = new System.Drawing.Size(497, 26);
      this.m_pUserCommandTxBx.TabIndex = 2;
      this.m_pUserCommandTxBx.WordWrap = false;
      // 
      // CommTerminalFrm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.ClientSize = new System.Drawing.Size(507, 340);
      this.Controls.Add(this.m_pUserCommandTxBx);
      this.Controls.Add(this.m_pComTerminalTxBx);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "CommTerminalFrm";
      this.Padding = new System.Windows.Forms.Padding(5, 2, 5, 5);
      this.ShowIcon = false;
      this.Text = "Comm Terminal";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

  }
}
