/*
 * Runs the application's lifetime around a single main window. It may first show a connection
 * dialog, then opens one of two main forms depending on the configured connection type. It ends
 * the message loop when that form closes or the dialog is cancelled. For the power distribution
 * box over a serial port, the serial interface is configured and the GPIO line raised before the
 * form opens, and the GPIO line is lowered when it closes.
 */
using System;
using System.Windows.Forms;

namespace MPControlInterface
{
    /// <summary>
    /// No MainForm is set, so closing a form does not end the loop by itself; every handler either
    /// opens the next form or calls CloseApplication.
    /// </summary>
    internal class MpApplication : ApplicationContext
    {
        private ConnectionMode m_pConnectionFrm;
        private MpPwrDistibutionBxFrm m_pMpPwrDistibutionBxFrm;
        private MPControlFrm m_pMPControlFrm;

        public MpApplication()
        {
            // The stored item must be a Boolean; otherwise the unboxing cast throws.
            if (((Boolean)Program.SystemConfig.GetItem(SysConfig.ShowConnectionsAtStartUp) == true))
            {
                m_pConnectionFrm = new ConnectionMode(false);
                // FormClosing is used so RunApplication is read while the dialog still exists. OK
                // starts the main form; any other result exits.
                m_pConnectionFrm.FormClosing += OnConnectionFrmFormClosing;
                m_pConnectionFrm.Show();
            }
            else
            {
                RunMpApplication();
            }
        }

        private void CloseApplication()
        {
            ExitThread();
            ExitThreadCore();
        }

        private void RunMpApplication()
        {
            try
            {
                if ((ConnectionTypes.PwrDistributionBox == (ConnectionTypes)Program.SystemConfig.GetItem(SysConfig.ConnectionType )))
                {
                    //Make connection to serial port converter interface
                    if ((CommunicationInterface)Program.SystemConfig.GetItem(SysConfig.CommunicationInterface) == CommunicationInterface.SerialComPort)
                    {
                        Program.ConfigureXportSerialInterface();

                        // The GPIO line is raised only after the serial interface is configured.
                        Program.SetXportGPIO(true);
                    }

                    m_pMpPwrDistibutionBxFrm = new MpPwrDistibutionBxFrm();
                    m_pMpPwrDistibutionBxFrm.FormClosed += OnMpPwrDistibutionBxFrmFormClosed;
                    m_pMpPwrDistibutionBxFrm.Show();
                }
                else
                {
                    m_pMPControlFrm = new MPControlFrm();
                    m_pMPControlFrm.FormClosed += OnMPControlFrmFormClosed;
                    m_pMPControlFrm.Show();
                }
            }
            catch
            {
                // From the constructor the message loop does not run yet and would miss
                // ExitThread, so the application is closed once the loop is idle.
                Application.Idle += (sender, e) => CloseApplication();
            }
        }

        private void OnConnectionFrmFormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_pConnectionFrm.RunApplication == DialogResult.OK)
            {
                RunMpApplication();
            }
            else
            {
                CloseApplication();
            }
        }

        private void OnMPControlFrmFormClosed(object sender, FormClosedEventArgs e)
        {
            CloseApplication();
        }

        private void OnMpPwrDistibutionBxFrmFormClosed(object sender, FormClosedEventArgs e)
        {

            // The check uses Program.CommInterface, not the configuration item read at startup.
            if (Program.CommInterface == CommunicationInterface.SerialComPort)
            {
                Program.SetXportGPIO(false);
            }

            CloseApplication();
        }
    }
}
