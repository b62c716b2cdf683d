/*
 * Asks the user for a password in a small dialog whose text box masks the typed characters.
 * Initialize builds the controls, wires the handlers and centers the dialog over its owner or the
 * screen. OK, Cancel or Enter in the text box each set DialogResult and close the dialog. The
 * caller then reads PasswordEntered, which returns the text whatever the result was.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace UtilityLib
	{
	public class PasswordEntryFrm : System.Windows.Forms.Form
		{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox m_pPasswordEntryTxtBx;
		private System.Windows.Forms.Button m_pCancelBtn;
		private System.Windows.Forms.Button m_pOkBtn;

		public PasswordEntryFrm()
			{
      Initialize(null);
			}//end PasswordEntryFrm()

		public PasswordEntryFrm(System.Windows.Forms.Form pOwner)
			{
			Initialize(pOwner);
			}//end PasswordEntryFrm(...)

		private void Initialize(System.Windows.Forms.Form pOwner)
			{
			InitializeComponent();

			// The designer also gives both buttons a DialogResult, so a click sets the result even
			// before these handlers run.
			m_pOkBtn.Click             += new EventHandler(OnOkBtnClick);
			m_pCancelBtn.Click         += new EventHandler(OnCancelBtnClick);
			// No AcceptButton is set, so Enter in the text box is caught here instead.
			m_pPasswordEntryTxtBx.KeyPress += new System.Windows.Forms.KeyPressEventHandler(OnPasswordEntryTxtBxKeyPress);

			if (pOwner != null)
				{
				StartPosition = System.Windows.Forms.FormStartPosition.Manual;
				Location      = new System.Drawing.Point(pOwner.Location.X + (pOwner.Width  - this.Width)/2, 
					pOwner.Location.Y + (pOwner.Height - this.Height)/2);
				}//end if...
			else
				{
				StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
				}//end if...
			}//end Initialize()

    /// <summary>
    /// Returns the typed text even after Cancel, so callers should check DialogResult first.
    /// </summary>
    public string PasswordEntered
      {
      get
        {
        return m_pPasswordEntryTxtBx.Text;
        }//end get
      }//end property PasswordEntered
    
    private void OnCancelBtnClick(object sender, System.EventArgs e)
      {
      DialogResult = System.Windows.Forms.DialogResult.Cancel;
      Close();
      }//end OnCancelBtnClick(...)
    
    private void OnOkBtnClick(object sender, System.EventArgs e)
      {
      DialogResult = System.Windows.Forms.DialogResult.OK;
      Close();
      }//end OnOkBtnClick(...)
    
    private void OnPasswordEntryTxtBxKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs eKey)
      {
      // Character 13 is the carriage return sent by the Enter key.
      if (eKey.KeyChar == 13)
        {
        DialogResult = System.Windows.Forms.DialogResult.OK;
        // Marks the key as handled so the single-line text box does not process the Enter itself.
        eKey.Handled = true;
        
        Close();
        }//end if...
      }//end OnPasswordEntryTxtBxKeyPress(...)
    
		protected override void Dispose( bool disposing )
			{
			if( disposing )
				{
				if (components != null) 
					{
					components.Dispose();
					}//end if...
				}//end if...
      
			base.Dispose(disposing);
			}//end Dispose(...)


		#region Windows Form Designer generated code

		private void InitializeComponent()
			{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PasswordEntryFrm));
			this.m_pPasswordEntryTxtBx = new System.Windows.Forms.TextBox();
			this.m_pCancelBtn = new System.Windows.Forms.Button();
			this.m_pOkBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// m_pPasswordEntryTxtBx
			this.m_pPasswordEntryTxtBx.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_pPasswordEntryTxtBx.Location = new System.Drawing.Point(12, 12);
			this.m_pPasswordEntryTxtBx.Name = "m_pPasswordEntryTxtBx";
			this.m_pPasswordEntryTxtBx.Size = new System.Drawing.Size(211, 29);
			this.m_pPasswordEntryTxtBx.TabIndex = 0;
			this.m_pPasswordEntryTxtBx.UseSystemPasswordChar = true;
			// m_pCancelBtn
			this.m_pCancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_pCancelBtn.Location = new System.Drawing.Point(148, 47);
			this.m_pCancelBtn.Name = "m_pCancelBtn";
			this.m_pCancelBtn.Size = new System.Drawing.Size(75, 23);
			this.m_pCancelBtn.TabIndex = 2;
			this.m_pCancelBtn.Text = "Cancel";
			this.m_pCancelBtn.UseVisualStyleBackColor = true;
			// m_pOkBtn
			this.m_pOkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_pOkBtn.Location = new System.Drawing.Point(67, 47);
			this.m_pOkBtn.Name = "m_pOkBtn";
			this.m_pOkBtn.Size = new System.Drawing.Size(75, 23);
			this.m_pOkBtn.TabIndex = 1;
			this.m_pOkBtn.Text = "OK";
			this.m_pOkBtn.UseVisualStyleBackColor = true;
			// PasswordEntryFrm
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(235, 81);
			this.ControlBox = false;
			this.Controls.Add(this.m_pOkBtn);
			this.Controls.Add(this.m_pCancelBtn);
			this.Controls.Add(this.m_pPasswordEntryTxtBx);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "PasswordEntryFrm";
			this.Text = "Enter Password";
			this.ResumeLayout(false);
			this.PerformLayout();

			}//end InitializeComponent()
		#endregion
      
		}//end public class PasswordEntryFrm...
	}//end namespace UtilityLib...
