/*
 * Runs the main window that watches one power distribution box and the bars on its eight ports
 * over a single shared serial line. The constructor opens a CommDll port and builds an
 * MP5601InterfaceBox worker. That worker's thread starts at first activation, when RefreshWindow
 * queues the box queries. Box replies come back as events marshalled to the UI thread, and an
 * attached-bars reply creates or removes one MPAeroBar worker per port, each with its own thread
 * on the same port. A new bar's model reply triggers the per-bar reads that fill its list-view
 * row, while cell clicks, menus and the copy dialog turn edits and saved files into bar commands.
 * Closing the form clears alarm tests, ends every worker and then disconnects the line.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

using CommunicationDll;
using ListViewEx;
using MPControlInterface;
using UtilityLib;
namespace MPControlInterface {
  /// <summary>
  /// This is the main MPControlInterface program.
  /// </summary>
  public class MpPwrDistibutionBxFrm: Form {
    #region Atributes
    /// <summary>
    /// This class name.
    /// </summary>
    private static readonly string         c_sThisCLass               = "MpPwrDistibutionBxFrm";

    /// <summary>
    /// Prefix for each request announced by RefreshWindow and FindAttacedBars, for example "Update
    /// Request READ BARS IN ALARM" once underscores become spaces.
    /// </summary>
    private static readonly string         c_sUserMessageRequest      = "Update Request ";
    /// <summary>
    /// Cell text for a value the bar's model lacks; RefreshMPAeroBar writes it, and both copy
    /// routines skip any value equal to it.
    /// </summary>
    private static readonly string         c_sMPAeroBarDataNotAvailableTxt
                                                                      = "NA";
    /// <summary>
    /// Cell text shown while a newly found bar's values are awaited; the copy routines skip it so a
    /// pending cell is never sent to another bar.
    /// </summary>
    private static readonly string         c_sMPAeroBarUpDatingTxt    = "...";
    /// <summary>
    /// Blank cell text given to every new sub-item and to rows whose bar is removed;
    /// UpdateMPAeroBarData refuses it as a reply.
    /// </summary>
    private static readonly string         c_sEmptyString             = " ";
    private static readonly string         c_sVoltageStatusUnits      = "V";
    private static readonly string         c_sStandByStatusText       = "Sby:";
    private static readonly string         c_sAlarmStatusText         = "Alm:";
    /// <summary>
    /// Handed to the interface box as its TimeOutInterval in the constructor.
    /// </summary>
    private static readonly int            c_iCommReceiveTimeout      = 1000;

    /// <summary>
    /// Context menu to show Status Alarm Code.
    /// </summary>
    private ContextMenuStrip               m_pStatusAlarmCodeContextMenu;

    /// <summary>
    /// Context menu to show MP AeroBar Modes.
    /// </summary>
    private ContextMenuStrip               m_pMPAeroBarModesContextMenu;

    /// <summary>
    /// Message History.
    /// </summary>
    private MessageHistoryFrm              m_pMessageHistory;

    /// <summary>
    /// Box-level worker: it shares m_pCommPort with every bar worker and raises
    /// MP5601NewDataMessage for replies.
    /// </summary>
    private MP5601InterfaceBox m_ptrMP5601InterfaceThread;

    /// <summary>
    /// Runs the box worker's SendNextCommand; it is created in the constructor but started only on
    /// the first Activated event.
    /// </summary>
    private Thread m_ptrMP5601InterfaceThreadEntry;

    /// <summary>
    /// The one line shared with the box worker, every bar worker and the terminal window.
    /// </summary>
    private CommDll m_pCommPort;

    /// <summary>
    /// One slot per MP5601Port value, indexed by (int)port; a slot is non-null while a bar worker
    /// exists for that port, and most handlers test this before sending anything.
    /// </summary>
    private MPAeroBar[] m_ptrMPAeroBarThreadArray;

    /// <summary>
    /// Threads running each bar's SendNextCommand, kept parallel to the bar array.
    /// </summary>
    private Thread[]                       m_ptrMPAeroBarThreadEntryArray;

    /// <summary>
    /// Clear Message Timer.
    /// </summary>
    private System.Windows.Forms.Timer     m_pClearMessageTimer;

    /// <summary>
    /// Did Form Activated Once.
    /// </summary>
    private bool                           m_bFormActivated;

    /// <summary>
    /// Communication   Window form.
    /// </summary>
    private CommTerminalFrm                m_pCommTerminalWindowFrm;

    /// <summary>
    /// Designer container, released in Dispose.
    /// </summary>
    private IContainer                     components = null;
    private StatusStrip                    m_pMPControlInterfaceStatus;
    private MenuStrip                      m_pMPControlInterfaceMenu;
    private ToolStrip                      m_pMPControlInterfaceTool;
    private ToolStripMenuItem              m_pMPControlInterfaceMenuFile;
    private ToolStripMenuItem              m_pMPControlInterfaceMenuEdit;
    private ToolStripMenuItem              m_pMPControlInterfaceMenuSetUp;
    private ToolStripMenuItem              m_pMPControlInterfaceMenuHelp;
    private ToolStripMenuItem              m_pMPControlInterfaceMenuHelpAbout;
    private ToolStripMenuItem              m_pMPControlInterfaceMenuHelpHelp;
    private ToolStripMenuItem              m_pMPControlInterfaceMenuFileSave;
    private ToolStripSeparator             toolStripSeparator1;
    private ToolStripMenuItem              m_pMPControlInterfaceMenuFileExit;
    private ToolStripMenuItem              m_pMPControlInterfaceMenuSetUpConnection;
    private ToolStripMenuItem              m_pMPControlInterfaceMenuSetUpAutoUpdate;
    private ToolStripMenuItem              m_pMPControlInterfaceMenuEditRefresh;
    private ToolStripMenuItem              m_pMPControlInterfaceMenuEditAlarmTest;
    private ToolStripStatusLabel           m_pComportStripLbl;
    private ToolStripStatusLabel           m_pPort1_4VoltageStripLbl;
    private ToolStripStatusLabel           m_pPort5_8VoltageStripLbl;
    private TextBox                        m_pListViewTextEditorTxBx;
    private ToolStripButton                m_pFindAttacedBarsBtn;
    private ToolStripButton                m_pOpenConfigBtn;
    private ToolStripButton                m_pRefreshWindowBtn;
    private ToolStripButton                m_pSaveConfigBtn;
    private ToolStripMenuItem              m_pMenuSetUpFind;
    private ToolStripMenuItem              m_pMPControlInterfaceMenuFileOpen;
    private ToolStripMenuItem              m_pMPControlInterfaceMenuFileSaveAs;
    private ToolStripMenuItem              m_pMPControlInterfaceMenuEditRefreshAll;
    private ToolStripMenuItem              m_pMPControlInterfaceMenuEditPreferences;
    private ToolStripStatusLabel           m_pBarsInAlarmStatusLbl;
    private ToolStripStatusLabel           m_pBarsInStandByStatusLbl;
    private ToolStripTextBox               m_pMenuPowerDistributionBxInfoTxt;
    private ToolStripMenuItem              m_pMPControlInterfaceMenuEditAlarmTestTest;
    private ToolStripMenuItem              m_pMPControlInterfaceMenuEditAlarmTestTestAll;
    private ToolStripMenuItem              m_pMPControlInterfaceMenuEditAlarmTestClear;
    private ToolStripMenuItem              m_pMPControlInterfaceMenuEditAlarmTestClearAll;
    private ToolStripMenuItem              m_pMPControlInterfaceMenuEditAlarmTestTestSelected;
    private ToolStripMenuItem              m_pMPControlInterfaceMenuEditAlarmTestClearSelected;
    private ToolStripMenuItem              m_pMPControlInterfaceMenuEditRefreshSelected;
    private ColumnHeader                   columnHeader1;
    private ToolStripMenuItem              m_pMPControlInterfaceMenuHelpShowDebugData;
    private ToolStripStatusLabel           m_pHistoryStripLbl;
    private ToolStripStatusLabel           m_pStatusMessageTxtBx;
    private ToolStripMenuItem              m_pMPControlInterfaceMenuFileOpenAll;
    private ToolStripMenuItem              m_pMPControlInterfaceMenuFileOpenSelected;
    private ToolStripMenuItem              m_pMPControlInterfaceMenuFileSaveAll;
    private ToolStripMenuItem              m_pMPControlInterfaceMenuFileSaveSelected;
    private ToolStripMenuItem              m_pMPControlInterfaceMenuFileSaveAsAll;
    private ToolStripMenuItem              m_pMPControlInterfaceMenuFileSaveAsSelected;
    private ListViewEx.ListViewEx          m_pAeroBarListView;
    private ToolStripMenuItem              m_pMPControlInterfaceMenuFileCopy;
    private ComboBox                       m_pListViewTextEditorModeCombBx;
    #endregion

    #region Methods
    #region Public Methods
    /// <summary>
    /// Constructor.
    /// </summary>
    public MpPwrDistibutionBxFrm() {
      // Initialize the components.
      InitializeComponent();

      // Initialize.
      m_pCommTerminalWindowFrm   = null;
      // Starts false so OnMPControlInterfaceFormActivated starts the box thread and runs the first
      // refresh only once.
      m_bFormActivated           = false;

      // Setup Communication dll.
      m_pCommPort                = new CommDll();
      // Configures the shared line with the port name from the system configuration and the listed
      // settings; it is opened only by the Connect call at the end of the constructor.
      m_pCommPort.Connection(
          (string)Program.SystemConfig.GetItem(SysConfig.ComPortName),
          BaudRate.BR19200,
          DataBits.DB8,
          Parity.None,
          StopBits.One,
          Handshake.None);
      m_pCommPort.EnableRecListening      = false;
      m_pCommPort.EnableReceiveETX        = false;

      // Placeholder texts replace the designer's sample texts until the box reports real values.
      m_pBarsInStandByStatusLbl.Text = c_sStandByStatusText + "?,?";
      m_pBarsInAlarmStatusLbl.Text   = c_sAlarmStatusText + "?,?";
      m_pPort5_8VoltageStripLbl.Text = " 0.0" + c_sVoltageStatusUnits;
      m_pPort1_4VoltageStripLbl.Text = " 0.0" + c_sVoltageStatusUnits;
      m_pComportStripLbl.Text        = "???.???.???.???";

      // Create the Objects.
      m_pMessageHistory                  = new MessageHistoryFrm();
      m_pStatusAlarmCodeContextMenu      = new ContextMenuStrip();
      m_pMPAeroBarModesContextMenu       = new ContextMenuStrip();
      // The box worker gets the shared port by ref; its thread is created next but not started
      // here.
      m_ptrMP5601InterfaceThread         = new MP5601InterfaceBox( ref m_pCommPort );
      m_ptrMP5601InterfaceThread.TimeOutInterval 
                                         = c_iCommReceiveTimeout;
      m_ptrMP5601InterfaceThreadEntry    = 
          new Thread( m_ptrMP5601InterfaceThread.SendNextCommand );
      // Both arrays are sized by the count of all MP5601Port values rather than by the eight table
      // rows.
      m_ptrMPAeroBarThreadArray          
          = new MPAeroBar[Enum.GetValues(typeof(MP5601Port)).Length];
      m_ptrMPAeroBarThreadEntryArray     
          = new Thread[Enum.GetValues(typeof(MP5601Port)).Length];
      // Status clear timer: ShowStatusMessage starts it and OnClearMessageTimerTick stops it
      // again.
      m_pClearMessageTimer               = new System.Windows.Forms.Timer();
      m_pClearMessageTimer.Enabled         = false;
      m_pClearMessageTimer.Stop();
      // Every slot begins empty; bars are created only when the box reports them attached.
      foreach( MP5601Port ePort in Enum.GetValues( typeof( MP5601Port ) ) ) {
        m_ptrMPAeroBarThreadArray     [(int)ePort] = null;
        m_ptrMPAeroBarThreadEntryArray[(int)ePort] = null;
      }

      // Initialize events.
      InitializeEvents();

      // Initialize the Table.
      InitializeTable();
      // Must follow InitializeTable, which clears the designer's rows; the row Tags and sub-item
      // Tags set here are what every later handler reads.
      InitializeTableItems();

      // Open Connection.
      m_pCommPort.Connect();
      // The label shows the port name once the line has been opened by the Connect call above;
      // WriteComPortinUse later rewrites it without the "Port: " prefix.
      m_pComportStripLbl.Text        = "Port: " + m_pCommPort.PortName;

    } // End MpPwrDistibutionBxFrm().

    /// <summary>
    /// Only the designer container is released here; the workers and the line are shut down in
    /// OnMPControlInterfaceFormClosing.
    /// </summary>
    protected override void Dispose( bool disposing ) {
      if ( disposing && ( components != null ) ) {
        components.Dispose();
      }
      base.Dispose( disposing );
    }
    #endregion

    #region Private Methods
    /// <summary>
    /// Shows a message in the status strip for a short time and adds it to the history window. Each
    /// call sets the timer to 1500 ms and starts it, and OnClearMessageTimerTick blanks the text,
    /// so when several messages come close together only the last one stays visible while the
    /// history keeps them all.
    /// </summary>
    private void ShowStatusMessage( string sMessage ) {
      m_pStatusMessageTxtBx.Text       = sMessage;
      m_pClearMessageTimer.Interval    = 1500;
      m_pClearMessageTimer.Enabled     = true;
      m_pClearMessageTimer.Start();
      if ( m_pMessageHistory != null ) {
        m_pMessageHistory.AddMessage( sMessage );
      }
    }

    /// <summary>
    /// Stops the bar worker on a port: pending commands are purged before EndThread, then the slot
    /// is emptied. Returns true only when a bar existed and none of the steps threw. The thread
    /// slot is left as it is and is replaced by the next CreateMPAeroBarOnPort for that port.
    /// </summary>
    private bool RemoveMPAeroBarFromPort( MP5601Port ePort ) {
      bool bResults = false;

      try {
        if ( m_ptrMPAeroBarThreadArray[(int)ePort] != null ) {
          m_ptrMPAeroBarThreadArray     [(int)ePort].PurgePendingMessages();
          m_ptrMPAeroBarThreadArray     [(int)ePort].EndThread();
          m_ptrMPAeroBarThreadArray     [(int)ePort]  = null;
          bResults = true;
        }
      }
      catch( Exception e ) {
        Program.WriteMessage( e, WriteMsgLevel.High );
        bResults = false;
      }

      return bResults;
    } // End RemoveMPAeroBarFromPort().

    /// <summary>
    /// Creates a bar worker for an empty port slot, wires its data event, starts its sending thread
    /// and queues GET_BAR_MODEL. The model reply reaches OnMPAeroBarNewDataMessage, which calls
    /// RefreshMPAeroBar to request the rest of the row, so this single request starts the whole
    /// fill. Returns false when the slot is already taken or a step throws.
    /// </summary>
    private bool CreateMPAeroBarOnPort( MP5601Port ePort ) {
      bool bResults = false;

      try {
        // A taken slot is left alone, so a repeated attach report cannot start a second worker for
        // the same port.
        if ( m_ptrMPAeroBarThreadArray[(int)ePort] == null ) {
          m_ptrMPAeroBarThreadArray     [(int)ePort]      
              = new MPAeroBar( ref m_pCommPort );
          // Port must be set before any reply arrives, because the event handler uses
          // pMPAeroBar.Port to pick the list-view row.
          m_ptrMPAeroBarThreadArray     [(int)ePort].Port = ePort;
          m_ptrMPAeroBarThreadArray     [(int)ePort]
              .AeroBarNewDataMessage 
              += new MPAeroBar.AeroBarNewDataMessageEventHandler( 
                  OnMPAeroBarNewDataMessage );
          m_ptrMPAeroBarThreadEntryArray[(int)ePort]      
              = new Thread( m_ptrMPAeroBarThreadArray[(int)ePort].SendNextCommand );
          m_ptrMPAeroBarThreadEntryArray[(int)ePort].Start();
          m_ptrMPAeroBarThreadArray     [(int)ePort]
              .SendMpAeroBarMessage( BarCommands.GET_BAR_MODEL, "" );
          bResults = true;
        }
      }
      catch( Exception e ) {
        Program.WriteMessage( e, WriteMsgLevel.High );
        bResults = false;
      }

      return bResults;
    } // End CreateMPAeroBarOnPort().

    #region Debug Windows Section.
    private void ShowAlarmCodeContextWindow( MP5601Port ePort, string sAlarmCode ) {
    } // End ShowAlarmCodeContextWindow().
    #endregion

    /// <summary>
    /// Queues identification, standby, alarm and input-power queries to the box, then the
    /// attached-bars query. Replies arrive later through OnMP5601NewDataMessage, and the
    /// attached-bars reply is what creates or removes bar workers. The commands are handed to the
    /// box worker, whose thread is started in OnMPControlInterfaceFormActivated.
    /// </summary>
    private void RefreshWindow() {
      WriteComPortinUse( m_pCommPort.PortName );
      m_ptrMP5601InterfaceThread.SendMp5601Message(
        MP5601Commands.IDENTIFICATION, MP5601Port.PORTNONE, "" );
      // The identification name is shown unchanged; the later requests swap underscores for
      // spaces, so READ_POWER_INPUT appears as "Update Request READ POWER INPUT".
      ShowStatusMessage( c_sUserMessageRequest 
                         + MP5601Commands.IDENTIFICATION.ToString() );
      m_ptrMP5601InterfaceThread.SendMp5601Message(
        MP5601Commands.READ_BARS_IN_STANDBY, MP5601Port.PORTNONE, "" );
      ShowStatusMessage( c_sUserMessageRequest 
                         + MP5601Commands.READ_BARS_IN_STANDBY
                             .ToString().Replace( "_", " " ) );
      m_ptrMP5601InterfaceThread.SendMp5601Message(
        MP5601Commands.READ_BARS_IN_ALARM, MP5601Port.PORTNONE, "" );
      ShowStatusMessage( c_sUserMessageRequest 
                         + MP5601Commands.READ_BARS_IN_ALARM
                             .ToString().Replace( "_", " " ) );
      m_ptrMP5601InterfaceThread.SendMp5601Message(
        MP5601Commands.READ_POWER_INPUT, MP5601Port.PORTNONE, "" );
      ShowStatusMessage( c_sUserMessageRequest 
                         + MP5601Commands.READ_POWER_INPUT
                             .ToString().Replace( "_", " " ) );
      FindAttacedBars();
    } // End refreshWindow().

    /// <summary>
    /// Asks the box which ports have bars; its BarsAttachedChg reply drives UpdateAttachedBars.
    /// </summary>
    private void FindAttacedBars() {
      m_ptrMP5601InterfaceThread.SendMp5601Message(
        MP5601Commands.READ_BARS_IN_ATTACHED, MP5601Port.PORTNONE, "" );
      ShowStatusMessage( c_sUserMessageRequest 
                         + MP5601Commands.READ_BARS_IN_ATTACHED
                             .ToString().Replace( "_", " " ) );
    } // End FindAttacedBars().

    /// <summary>
    /// Copies one row's shown values to the bar on another port. It walks the parameters from Port
    /// up to, but not including, UnCalOutput and sends each cell that holds a real value. The
    /// result is the AND of all sends, so one failed send or any exception makes the whole copy
    /// false. Cells are indexed by (int)parameter, so the table's column order must match the enum.
    /// </summary>
    private bool SetMPAeroBarParametersFromPort( MP5601Port eFromPort, 
      MP5601Port eToPort ) {
      bool bResults                     = true;
      MPAreoBarParameters  eParameter   = MPAreoBarParameters.Port;
      string               sData        = "";

      try {
        for ( eParameter = MPAreoBarParameters.Port; 
              eParameter < MPAreoBarParameters.UnCalOutput; 
              eParameter++ ) {
          sData = m_pAeroBarListView.Items[(int)eFromPort].SubItems[(int)eParameter].Text;
          // Blank, "NA" and "..." cells are skipped, so a value the source model lacks or has not
          // yet reported never reaches the target bar.
          if ( !sData.Equals( "" ) 
               && !sData.Equals( c_sEmptyString )
               && !sData.Equals( c_sMPAeroBarDataNotAvailableTxt )
               && !sData.Equals( c_sMPAeroBarUpDatingTxt )
               && !sData.Equals( c_sEmptyString ) ) {
            // Frequency and balance travel as one command, so either column sends the source row's
            // Pusher text, Program.Delimiter and its Balance text. For example, cells 30 and 50
            // give "30", the delimiter, then "50". Both columns are visited, so the pair is sent
            // once for each.
            if ( eParameter == MPAreoBarParameters.Balance
                 || eParameter == MPAreoBarParameters.Pusher ) {
              sData = m_pAeroBarListView.Items[(int)eFromPort].SubItems[(int)MPAreoBarParameters.Pusher].Text 
                      + Program.Delimiter 
                      + m_pAeroBarListView.Items[(int)eFromPort].SubItems[(int)MPAreoBarParameters.Balance].Text;
              bResults &= SendMPAeroBarMessage( m_ptrMPAeroBarThreadArray[(int)eToPort],
                MPAreoBarParameters.Balance, sData );
            }
            else if ( eParameter == MPAreoBarParameters.Mode ) {
              // Copying StandBy asks the user first; answering No skips only the mode, and the
              // loop goes on with the next parameter.
              if ( sData.Equals( BarModes.StandBy.ToString() ) ) {
                if ( MessageBox.Show( "Put MPAeroBar in Standby?", "Standby", 
                       MessageBoxButtons.YesNo, MessageBoxIcon.Question ) 
                     != DialogResult.Yes ) {
                  continue;
                }
                bResults &= SendMPAeroBarMessage( m_ptrMPAeroBarThreadArray[(int)eToPort],
                  eParameter, sData );
              }
              else {
                bResults &= SendMPAeroBarMessage( m_ptrMPAeroBarThreadArray[(int)eToPort],
                  eParameter, sData );
              }
            }
            else {
              // Port and Model reach SendMPAeroBarMessage, which sends nothing for them; Status
              // and Version send read requests to the target rather than copying values.
              bResults &= SendMPAeroBarMessage( m_ptrMPAeroBarThreadArray[(int)eToPort],
                eParameter, sData );
            }
          }
        }
      }
      catch( Exception e ) {
        bResults                                   = false;
        Program.WriteMessage( e, WriteMsgLevel.High );
      }

      return bResults;
    }  // End SetMPAeroBarParametersFromPort().

    /// <summary>
    /// Same walk as SetMPAeroBarParametersFromPort, but the values come from the parameter store
    /// that Program fills from a file, looked up by the source port. The copy dialog passes a file
    /// name, so the file is loaded by that caller and again here.
    /// </summary>
    private bool SetMPAeroBarParametersFromFile( MP5601Port eFromPort, 
      MP5601Port eToPort, string sFilename ) {
      bool bResults                     = true;
      MPAreoBarParameters  eParameter   = MPAreoBarParameters.Port;
      string               sData        = "";

      try {
        // When the file cannot be loaded, nothing is sent and the method still returns true. A
        // null file name sends from the file loaded last.
        if ( sFilename == null || Program.LoadAerobarParametersFromFile( sFilename ) ) {
          for ( eParameter = MPAreoBarParameters.Port; 
                eParameter < MPAreoBarParameters.UnCalOutput; 
                eParameter++ ) {
            // Values are read by port and parameter from Program's store, not from the table, so
            // the target row's shown cells play no part.
            sData = Program.GetAerobarParameterValue( eFromPort, eParameter );
            if ( !sData.Equals( "" ) 
                 && !sData.Equals( c_sEmptyString )
                 && !sData.Equals( c_sMPAeroBarDataNotAvailableTxt )
                 && !sData.Equals( c_sMPAeroBarUpDatingTxt )
                 && !sData.Equals( c_sEmptyString ) ) {
              if ( eParameter == MPAreoBarParameters.Balance
                   || eParameter == MPAreoBarParameters.Pusher ) {
                // Same pairing as the table copy: pusher, Program.Delimiter, balance, sent as one
                // SET_FREQUENCY_AND_BALANCE.
                sData = Program.GetAerobarParameterValue( 
                          eFromPort, MPAreoBarParameters.Pusher )
                        + Program.Delimiter 
                        + Program.GetAerobarParameterValue( 
                            eFromPort, MPAreoBarParameters.Balance );
                bResults &= SendMPAeroBarMessage( m_ptrMPAeroBarThreadArray[(int)eToPort],
                  MPAreoBarParameters.Balance, sData );
              }
              else if ( eParameter == MPAreoBarParameters.Mode ) {
                // StandBy read from a file also needs a Yes; answering No skips only that
                // parameter.
                if ( sData.Equals( BarModes.StandBy.ToString() ) ) {
                  if ( MessageBox.Show( "Put MPAeroBar in Standby?", "Standby", 
                         MessageBoxButtons.YesNo, MessageBoxIcon.Question ) 
                       != DialogResult.Yes ) {
                    continue;
                  }
                  bResults &= SendMPAeroBarMessage( m_ptrMPAeroBarThreadArray[(int)eToPort],
                    eParameter, sData );
                }
                else {
                  bResults &= SendMPAeroBarMessage( m_ptrMPAeroBarThreadArray[(int)eToPort],
                    eParameter, sData );
                }
              }
              else {
                bResults &= SendMPAeroBarMessage( m_ptrMPAeroBarThreadArray[(int)eToPort],
                  eParameter, sData );
              }
            }
          }
        }
      }
      catch( Exception e ) {
        bResults                                   = false;
        Program.WriteMessage( e, WriteMsgLevel.High );
      }

      return bResults;
    }  // End SetMPAeroBarParametersFromFile().


    /// <summary>
    /// Turns one parameter value into bar commands, choosing the command by parameter and, for
    /// several parameters, by the bar's model. Returns false only for a null bar or an unrecognised
    /// mode text, and logs those at Medium. Model-gated parameters on a model that lacks them send
    /// nothing and still return true.
    /// </summary>
    private bool SendMPAeroBarMessage( MPAeroBar pMPAeroBar, 
      MPAreoBarParameters eParameters, string Value ) {
      bool         bResults      = true;
      string       sError        = "";
      BarModels    eBarModel     = BarModels.UNKNOWN;

      if ( pMPAeroBar != null ) {
        // The model is read once here and used for every model check below.
        eBarModel                    = pMPAeroBar.BarModel;
        switch ( eParameters ) {
          case MPAreoBarParameters.Port :
          case MPAreoBarParameters.Model :
            break;
          // Status cannot be written; a debug-data read is sent instead, and its reply refreshes
          // the Status cell.
          case MPAreoBarParameters.Status :
              pMPAeroBar.SendMpAeroBarMessage(
                BarCommands.GET_DEBUG_DATA, "" );
            break;
          case MPAreoBarParameters.Mode :
            // Mode text is compared with the BarModes names, so Value must equal StandBy,
            // StandAlone or FeedBack exactly as ToString gives them.
            if ( Value == BarModes.StandBy.ToString() ) {
              pMPAeroBar.SendMpAeroBarMessage(
                BarCommands.SET_ENTER_EXIT_STANDBY, true.ToString() );
              // On the two MP5645 models, entering standby also turns feedback off.
              if ( eBarModel == BarModels.MP5645_A
                   || eBarModel == BarModels.MP5645_N ) {
                pMPAeroBar.SendMpAeroBarMessage(
                  BarCommands.SET_FEEDBACK_ENABLE, false.ToString() );
              }
            }
            else if ( Value == BarModes.StandAlone.ToString() ) {
              pMPAeroBar.SendMpAeroBarMessage(
                BarCommands.SET_ENTER_EXIT_STANDBY, false.ToString() );
              if ( eBarModel == BarModels.MP5645_A
                   || eBarModel == BarModels.MP5645_N ) {
                pMPAeroBar.SendMpAeroBarMessage(
                  BarCommands.SET_FEEDBACK_ENABLE, false.ToString() );
              }
            }
            else if ( Value == BarModes.FeedBack.ToString() ) {
              // Feedback exists only on MP5645_A and MP5645_N and needs a Yes. Answering No takes
              // the bar out of standby with feedback off, the same as StandAlone. Other models are
              // only taken out of standby.
              if ( eBarModel == BarModels.MP5645_A
                   || eBarModel == BarModels.MP5645_N ) {
                if ( MessageBox.Show( "Turn Feedback On?", "FeedBack", 
                                      MessageBoxButtons.YesNo, 
                                      MessageBoxIcon.Question ) 
                     == DialogResult.Yes ) {
                  pMPAeroBar.SendMpAeroBarMessage(
                    BarCommands.SET_ENTER_EXIT_STANDBY, false.ToString() );
                  pMPAeroBar.SendMpAeroBarMessage(
                    BarCommands.SET_FEEDBACK_ENABLE, true.ToString() );
                }
                else {
                  pMPAeroBar.SendMpAeroBarMessage(
                    BarCommands.SET_ENTER_EXIT_STANDBY, false.ToString() );
                  if ( eBarModel == BarModels.MP5645_A
                       || eBarModel == BarModels.MP5645_N ) {
                    pMPAeroBar.SendMpAeroBarMessage(
                      BarCommands.SET_FEEDBACK_ENABLE, false.ToString() );
                  }
                }
              }
              else {
                pMPAeroBar.SendMpAeroBarMessage(
                  BarCommands.SET_ENTER_EXIT_STANDBY, false.ToString() );
              }
            }
            else {
              bResults = false;
              sError = "UnKnown Mode";
            }
            break;
          // Output, Balance and Pulser pass Value unchanged; for Balance the callers build the
          // combined pusher, delimiter and balance text.
          case MPAreoBarParameters.Output :
            pMPAeroBar.SendMpAeroBarMessage(
              BarCommands.SET_REMOTE_PWM_CALIBRATED, Value );
            break;
          case MPAreoBarParameters.Balance :
            pMPAeroBar.SendMpAeroBarMessage(
              BarCommands.SET_FREQUENCY_AND_BALANCE, Value );
            break;
          case MPAreoBarParameters.Pulser :
            pMPAeroBar.SendMpAeroBarMessage(
              BarCommands.SET_PULSER_DUTY_CYCLE, Value );
            break;
          case MPAreoBarParameters.SetPoint :
            // The setpoint is sent only to MP5645_A; gain and filter go to either MP5645 model.
            if ( eBarModel == BarModels.MP5645_A ) {
              pMPAeroBar.SendMpAeroBarMessage(
                BarCommands.SET_FEEDBACK_SETPOINT, Value );
            }
            break;
          case MPAreoBarParameters.Gain :
            if ( eBarModel == BarModels.MP5645_A 
                 || eBarModel == BarModels.MP5645_N ) {
              pMPAeroBar.SendMpAeroBarMessage(
                BarCommands.SET_SENSOR_INPUT_GAIN, Value );
            }
            break;
          case MPAreoBarParameters.Filter :
            if ( eBarModel == BarModels.MP5645_A 
                 || eBarModel == BarModels.MP5645_N ) {
              pMPAeroBar.SendMpAeroBarMessage(
                BarCommands.SET_SENSOR_INPUT_FILTER, Value );
            }
            break;
          // Version is read-only, so a firmware read is sent instead.
          case MPAreoBarParameters.Version :
            pMPAeroBar.SendMpAeroBarMessage(
              BarCommands.GET_FIMWARE_VERSION, "" );
            break;
          default:
            break;
        }
      }
      else {
        bResults = false;
        sError = "MPAeroBar Not Valid";
      }

      if ( !bResults ) {
        Program.WriteMessage( 
          ThisClassMsg( "SendMPAeroBarMessage" ) + sError, 
          WriteMsgLevel.Medium );
      }
      return bResults;
    }


    /// <summary>
    /// Queues the reads that fill a bar's row: debug data, standby, output, frequency and balance,
    /// and pulser, then the model-specific feedback reads and finally the firmware version. It does
    /// nothing for a port without a bar. Every model reply calls it, so a model change refreshes
    /// the whole row.
    /// </summary>
    private void RefreshMPAeroBar( MP5601Port ePort ) {
      if ( m_ptrMPAeroBarThreadArray[(int)ePort] != null ) {
        ShowStatusMessage( "Updating MPAerobar on " + ePort.ToString() );
        m_ptrMPAeroBarThreadArray[(int)ePort].SendMpAeroBarMessage(
          BarCommands.GET_DEBUG_DATA, "" );
        m_ptrMPAeroBarThreadArray[(int)ePort].SendMpAeroBarMessage(
          BarCommands.GET_STATUS_STANDBY, "" );
        m_ptrMPAeroBarThreadArray[(int)ePort].SendMpAeroBarMessage(
          BarCommands.GET_REMOTE_PWM_CALIBRATED, "" );
        m_ptrMPAeroBarThreadArray[(int)ePort].SendMpAeroBarMessage(
          BarCommands.GET_FREQUENCY_AND_BALANCE, "" );
        m_ptrMPAeroBarThreadArray[(int)ePort].SendMpAeroBarMessage(
          BarCommands.GET_PULSER_DUTY_CYCLE, "" );
        // Uses the model the worker already holds. Models without feedback get "NA" in their Gain,
        // Filter and SetPoint cells at once, since no reply will fill those cells.
        switch( m_ptrMPAeroBarThreadArray[(int)ePort].BarModel ) {
          // Models that have no Closed Loop Feedback.
          case BarModels.MP5645_:
          case BarModels.MP563x : 
          case BarModels.MP5320A : 
            m_pAeroBarListView.Items[(int)ePort].SubItems[(int)MPAreoBarParameters.Gain]
              .Text 
              = c_sMPAeroBarDataNotAvailableTxt;
            m_pAeroBarListView.Items[(int)ePort].SubItems[(int)MPAreoBarParameters.Filter]
              .Text 
              = c_sMPAeroBarDataNotAvailableTxt;
            m_pAeroBarListView.Items[(int)ePort].SubItems[(int)MPAreoBarParameters.SetPoint]
              .Text 
              = c_sMPAeroBarDataNotAvailableTxt;
            break;

          // Models that have Closed Loop Feedback.
          case BarModels.MP5645_N : 
            m_ptrMPAeroBarThreadArray[(int)ePort].SendMpAeroBarMessage(
              BarCommands.GET_FEEDBACK_ENABLE, "" );
            m_ptrMPAeroBarThreadArray[(int)ePort].SendMpAeroBarMessage(
              BarCommands.GET_SENSOR_INPUT_GAIN, "" );
            m_ptrMPAeroBarThreadArray[(int)ePort].SendMpAeroBarMessage(
              BarCommands.GET_SENSOR_INPUT_FILTER, "" );
            m_ptrMPAeroBarThreadArray[(int)ePort].SendMpAeroBarMessage(
              BarCommands.GET_SENSOR_INPUT, "" );
            m_pAeroBarListView.Items[(int)ePort].SubItems[(int)MPAreoBarParameters.SetPoint]
              .Text 
              = c_sMPAeroBarDataNotAvailableTxt;
            break;
          // MP5645_A reads every feedback value including the setpoint; a model not listed falls
          // to default and gets only the common reads and the version.
          case BarModels.MP5645_A : 
            m_ptrMPAeroBarThreadArray[(int)ePort].SendMpAeroBarMessage(
              BarCommands.GET_FEEDBACK_ENABLE, "" );
            m_ptrMPAeroBarThreadArray[(int)ePort].SendMpAeroBarMessage(
              BarCommands.GET_FEEDBACK_SETPOINT, "" );
            m_ptrMPAeroBarThreadArray[(int)ePort].SendMpAeroBarMessage(
              BarCommands.GET_SENSOR_INPUT_GAIN, "" );
            m_ptrMPAeroBarThreadArray[(int)ePort].SendMpAeroBarMessage(
              BarCommands.GET_SENSOR_INPUT_FILTER, "" );
            m_ptrMPAeroBarThreadArray[(int)ePort].SendMpAeroBarMessage(
              BarCommands.GET_SENSOR_INPUT, "" );
            break;
          default : 
            break;
        }
        m_ptrMPAeroBarThreadArray[(int)ePort].SendMpAeroBarMessage(
             BarCommands.GET_FIMWARE_VERSION, "" );
      }
    } // End RefreshMPAeroBar().
    
    private string GetAeroBarListViewData( 
      MP5601Port eBar, MPAreoBarParameters eTableColunm ) {
      string       sData = "";

      try {
        sData = m_pAeroBarListView
                  .Items[(int)eBar]
                    .SubItems[(int)eTableColunm - 1].Text;
      }
      catch( Exception e ) {
        Program.WriteMessage( e, WriteMsgLevel.High );
        sData = "";
      }
      return sData;
    } // End GetAeroBarListViewData().

    /// <summary>
    /// Writes the port name to the status label and calls Update so the label repaints at once
    /// instead of at the next paint message. Exceptions are logged, not thrown.
    /// </summary>
    private void WriteComPortinUse( string sPortName ) {
      try {
        m_pComportStripLbl.Text = sPortName;
        Update();
      }
      catch( Exception e ) {
        Program.WriteMessage( e, WriteMsgLevel.High );
      }

    } // End WriteComPortinUse().

    /// <summary>
    /// Wires the form, menu, list-view, editor, box-worker and timer events. Several menu items and
    /// toolbar buttons are wired in InitializeComponent instead, and a handler added in both places
    /// would run twice per click.
    /// </summary>
    private void InitializeEvents() {
      this.FormClosing                               += 
        new FormClosingEventHandler( 
            OnMPControlInterfaceFormClosing );
      this.KeyDown 
        += new KeyEventHandler( 
            OnMPControlInterfaceKeyDown );
      m_pMenuSetUpFind.Click                         +=
        new EventHandler( 
            OnMPControlInterfaceFindAttachedBarsBtnClick );
      this.Activated                                 += 
        new EventHandler( 
            OnMPControlInterfaceFormActivated );
      m_pMPControlInterfaceMenuSetUpConnection.Click += 
        new EventHandler( 
            OnMPControlInterfaceMenuSetUpConnectionClick );
      m_pMPControlInterfaceMenuSetUpAutoUpdate.Click += 
        new EventHandler( 
            OnMPControlInterfaceMenuSetUpAutoUpdateClick );
      m_pMPControlInterfaceMenuFileExit.Click        += 
        new EventHandler( 
            OnMPControlInterfaceMenuFileExitClick );

      // A click on a cell starts editing there; the mode combo's handler is not wired here but is
      // added on each Mode click in OnAeroBarListViewSubItemClicked.
      m_pAeroBarListView.SubItemClicked 
        += new SubItemEventHandler(
            OnAeroBarListViewSubItemClicked);
      // The list view gets the same key handler as the form, so the Ctrl+Alt shortcut also works
      // while the list has focus.
      m_pAeroBarListView.KeyDown 
        += new KeyEventHandler( 
            OnMPControlInterfaceKeyDown);

      m_pHistoryStripLbl.Click                       += 
        new EventHandler( OnHistoryStripLblClick );

      // Wired to KeyPress because the handler tests KeyChar for Enter (13) and Escape (27).
      m_pListViewTextEditorTxBx.KeyPress += 
        new KeyPressEventHandler( OnListViewEditorKeyDown );

      // Box replies can arrive on the worker's thread; the handler marshals itself to the UI
      // thread.
      m_ptrMP5601InterfaceThread.MP5601NewDataMessage  += new 
        MP5601InterfaceBox.MP5601NewDataMessageEventHandler( 
            OnMP5601NewDataMessage );

      m_pClearMessageTimer.Tick += 
        new EventHandler( OnClearMessageTimerTick );

      m_pMPControlInterfaceMenuFileOpenAll.Click += 
        new EventHandler( 
            OnMPControlInterfaceMenuFileOpenAllClick );
      m_pMPControlInterfaceMenuFileOpenSelected.Click += 
        new EventHandler( 
            OnMPControlInterfaceMenuFileOpenSelectedClick );
      m_pMPControlInterfaceMenuFileSaveAll.Click += 
        new EventHandler( 
            OnMPControlInterfaceMenuFileSaveAllClick );
      m_pMPControlInterfaceMenuFileSaveSelected.Click += 
        new EventHandler( 
            OnMPControlInterfaceMenuFileSaveSelectedClick );
      m_pMPControlInterfaceMenuFileSaveAsAll.Click += 
        new EventHandler( 
            OnMPControlInterfaceMenuFileSaveAsAllClick );
      m_pMPControlInterfaceMenuFileSaveAsSelected.Click += 
        new EventHandler( 
            OnMPControlInterfaceMenuFileSaveAsSelectedClick );
      m_pMPControlInterfaceMenuFileCopy.Click += 
        new EventHandler( 
            OnMPControlInterfaceMenuFileCopyClick );
    } // End InitializeEvents().

    /// <summary>
    /// Rebuilds the columns in enum order, Port through Version, after clearing the designer's rows
    /// and its single column. Other methods index cells by (int)MPAreoBarParameters, so a column
    /// added, removed or moved here must stay in step with the enum. Port is 35 wide, Version 80
    /// and the rest 90.
    /// </summary>
    private void InitializeTable() {
      try {
        m_pAeroBarListView.Items.Clear();
        m_pAeroBarListView.Columns.Clear();
        m_pAeroBarListView.CheckBoxes = true;
        m_pAeroBarListView.GridLines = true;
        m_pAeroBarListView.FullRowSelect = true;

        m_pAeroBarListView.Columns.Add( Program.MP5601ColNames[(int)MPAreoBarParameters.Port], 
          35, HorizontalAlignment.Center );
        m_pAeroBarListView.Columns.Add( Program.MP5601ColNames[(int)MPAreoBarParameters.Model],
          90, HorizontalAlignment.Center );
        m_pAeroBarListView.Columns.Add( Program.MP5601ColNames[(int)MPAreoBarParameters.Status], 
          90, HorizontalAlignment.Center );
        m_pAeroBarListView.Columns.Add( Program.MP5601ColNames[(int)MPAreoBarParameters.Mode], 
          90, HorizontalAlignment.Center );
        m_pAeroBarListView.Columns.Add( Program.MP5601ColNames[(int)MPAreoBarParameters.Output], 
          90, HorizontalAlignment.Center );
        m_pAeroBarListView.Columns.Add( Program.MP5601ColNames[(int)MPAreoBarParameters.Pusher], 
          90, HorizontalAlignment.Center );
        m_pAeroBarListView.Columns.Add( Program.MP5601ColNames[(int)MPAreoBarParameters.Balance], 
          90, HorizontalAlignment.Center );
        m_pAeroBarListView.Columns.Add( Program.MP5601ColNames[(int)MPAreoBarParameters.Pulser], 
          90, HorizontalAlignment.Center );
        m_pAeroBarListView.Columns.Add( Program.MP5601ColNames[(int)MPAreoBarParameters.SetPoint], 
          90, HorizontalAlignment.Center );
        m_pAeroBarListView.Columns.Add( Program.MP5601ColNames[(int)MPAreoBarParameters.Gain], 
          90, HorizontalAlignment.Center );
        m_pAeroBarListView.Columns.Add( Program.MP5601ColNames[(int)MPAreoBarParameters.Filter], 
          90, HorizontalAlignment.Center );
        m_pAeroBarListView.Columns.Add( Program.MP5601ColNames[(int)MPAreoBarParameters.Version], 
          80, HorizontalAlignment.Center );
      }
      catch( Exception e ) {
        Program.WriteMessage( e, WriteMsgLevel.High );
      }
    } // End InitializeTable().

    /// <summary>
    /// Adds one row for each port from PORT1 to PORT8. A row's text is the port's value plus one
    /// and its Tag is the port. Each sub-item from Model to Version gets its parameter as Tag and "
    /// " as text. Column 0 has no sub-item Tag, and SaveMPAeroBarData and
    /// OnAeroBarListViewSubItemClicked rely on that. Rows are added in port order, and other
    /// methods look a row up as Items[(int)port].
    /// </summary>
    private void InitializeTableItems() {
      ListViewItem         pNewItem      = null;
      MP5601Port           eItem         = MP5601Port.PORTNONE;
      MPAreoBarParameters  eParameter    = MPAreoBarParameters.UnCalOutput;

      try {
        for ( eItem = MP5601Port.PORT1; 
              eItem <= MP5601Port.PORT8; eItem++ ) {
          pNewItem = m_pAeroBarListView.Items.Add( ((int)eItem + 1).ToString() );
          pNewItem.UseItemStyleForSubItems = true;
          pNewItem.Checked                 = false;
          pNewItem.Tag                     = eItem;
          for ( eParameter = MPAreoBarParameters.Model; 
                eParameter <= MPAreoBarParameters.Version; 
                eParameter++ ) {
            pNewItem.SubItems.Add(c_sEmptyString).Tag = eParameter;
          }
        }
      } catch ( Exception e ) {
        Program.WriteMessage( e, WriteMsgLevel.High );
      }      
    } // End InitializeTableItems().

    private void ShowStatus( MP5601Port eBar, string sData ) {
    }  // End ShowStatus().


    /// <param name="bConnectBars">
    /// List of Bars that are connected to an MP5601.
    /// </param>
    private void UpdateAttachedBars( bool[] bConnectBars ) {
      // Compares the box's attached flags with the bar slots for each of the eight ports. A newly
      // attached port gets a worker and its cells show "..."; a port no longer attached loses its
      // worker and its cells go blank; a port still attached is asked for its model again. A port
      // that is neither attached nor holding a bar is left alone. bConnectBars is indexed by
      // (int)port, so it needs an entry for each row.
      MP5601Port       eItem          = MP5601Port.PORTNONE;
      ListViewItem     pAeroBarRow    = null;
      int              iParameter     = 0;

      // BeginUpdate holds repainting while up to eight rows change; EndUpdate sits after the catch
      // so it runs even when a step throws.
      m_pAeroBarListView.BeginUpdate();
      try {
        for ( eItem = MP5601Port.PORT1; 
              eItem <= MP5601Port.PORT8; eItem++ ) {
          pAeroBarRow = m_pAeroBarListView.Items[(int)eItem];
          if ( bConnectBars[(int)eItem] 
               && m_ptrMPAeroBarThreadArray[(int)eItem] 
                    == null ) {
            CreateMPAeroBarOnPort( eItem );
            // Starts at 1, which leaves the port number in column 0 untouched.
            for ( iParameter = 1; iParameter < pAeroBarRow.SubItems.Count;
                  iParameter++ ) {
              pAeroBarRow.SubItems[iParameter].Text
                = c_sMPAeroBarUpDatingTxt;
            }
          }
          else if ( !bConnectBars[(int)eItem] 
                    && m_ptrMPAeroBarThreadArray[(int)eItem] 
                         != null ) {
            RemoveMPAeroBarFromPort( eItem );
            for ( iParameter = 1; iParameter < pAeroBarRow.SubItems.Count;
                  iParameter++ ) {
              pAeroBarRow.SubItems[iParameter].Text
                = c_sEmptyString;
            }
          }
          else if ( bConnectBars[(int)eItem] 
                    && m_ptrMPAeroBarThreadArray[(int)eItem] 
                         != null ) {
            // The model reply from this read runs RefreshMPAeroBar, so a bar that is still
            // attached has its row refreshed.
            m_ptrMPAeroBarThreadArray[(int)eItem].SendMpAeroBarMessage( 
              BarCommands.GET_BAR_MODEL, "", false );
          }
        } // End for( eItem.
      }
      catch( Exception e ) {
        Program.WriteMessage( e, WriteMsgLevel.High );
      }
      m_pAeroBarListView.EndUpdate();
    } // End UpdateAttachedBars().


    /// <summary>
    /// Checks a reply before writing it to the bar's cell and returns false when the reply is
    /// refused; callers then queue the matching read again. Blank and " " are refused for every
    /// parameter, Model also refuses "UNKNOWN" and "0", and Status and Mode refuse "0". Refusals
    /// are logged at Medium. Example: a ModelChg with "0" returns false and GET_BAR_MODEL is
    /// queued, so a bar that keeps answering "0" keeps being asked.
    /// </summary>
    private bool UpdateMPAeroBarData( MP5601Port ePort, 
      MPAreoBarParameters eParameter, string sData ) {
      bool bResults = true;
      
      try {
        if ( sData.Equals( " " ) || sData.Equals( "" ) ) {
          bResults = false;
        }
        else {
          switch( eParameter ) {
            case MPAreoBarParameters.Output : 
            case MPAreoBarParameters.Pusher : 
            case MPAreoBarParameters.Balance : 
            case MPAreoBarParameters.Pulser : 
            case MPAreoBarParameters.SetPoint : 
            case MPAreoBarParameters.Gain : 
            case MPAreoBarParameters.Filter : 
            case MPAreoBarParameters.Version :
              break;
            case MPAreoBarParameters.Model : 
              // The caller has already turned underscores into spaces before this comparison with
              // the BarModels.UNKNOWN name.
              if ( sData.Equals( BarModels.UNKNOWN.ToString() )
                   || sData.Equals( "0" ) ) {
                bResults = false;
              }
              break;
            case MPAreoBarParameters.Status : 
            case MPAreoBarParameters.Mode : 
              if ( sData.Equals( "0" ) ) {
                bResults = false;
              }
              break;
          }
        }
        if ( bResults ) {
          m_pAeroBarListView.Items[(int)ePort]
            .SubItems[(int)eParameter]
            .Text = sData;
        }
        else {
          Program.WriteMessage( ThisClassMsg( "UpdateMPAeroBarData" )
            + " MPAeroBarData " + ePort + " not Valid for "
            + eParameter + "= " + sData,
            WriteMsgLevel.Medium );
        }
      }
      catch( Exception e ) {
        bResults = false;
        Program.WriteMessage( e, WriteMsgLevel.High );
      }
      return bResults;
    } // End UpdateMPAeroBarData().

    /// <summary>
    /// Copies the shown cells of the chosen rows into Program's parameter store, keyed by port and
    /// by each sub-item's parameter Tag. It then writes the store to sFilename and returns that
    /// result. Cells are stored as the text shown, so "NA" or "..." is kept as is; the copy
    /// routines skip such values when they are sent later.
    /// </summary>
    private bool SaveMPAeroBarData( string sFilename, bool bAll ) {
      MP5601Port  ePort       = MP5601Port.PORTALL;
      // The saved list is emptied first, so the file holds only the rows asked for now.
      Program.ClearAerobarSavedParameterList();
      foreach( ListViewItem pAeroBarRow in m_pAeroBarListView.Items ) {
        ePort = (MP5601Port)pAeroBarRow.Tag;
        // Only checked rows are saved, or all rows when bAll is set. Rows without a live bar are
        // skipped, and so is column 0 because it has no Tag: its Port entry is written instead.
        // If no barmodel, not setup.
        if ( ( pAeroBarRow.Checked || bAll ) 
             && m_ptrMPAeroBarThreadArray[(int)ePort] != null ) {
          // The Port entry is written directly, since the loop below skips column 0.
          Program.SetAerobarParameterValue( ePort, MPAreoBarParameters.Port, ePort.ToString() );
          foreach( ListViewItem.ListViewSubItem subItem in pAeroBarRow.SubItems ) {
            if ( subItem.Tag != null ) {
              Program.SetAerobarParameterValue( ePort, 
                (MPAreoBarParameters)subItem.Tag, 
                subItem.Text );
            }
          }
        }
      }
      return Program.SaveAerobarParameterToFile( sFilename );
    } // End SaveMPAeroBarData().


    /// <summary>
    /// Opens a saved configuration file and sends each row's saved values to the bar on its port,
    /// for the checked rows, or every row that has a bar when bAll is set.
    /// </summary>
    private void OpenMPAeroBarData( bool bAll ) {
      // Loads without a file name, and nothing is sent when loading fails. Each chosen row's bar
      // then receives its own port's saved values.
      if ( Program.LoadAerobarParametersFromFile() ) {
        foreach( ListViewItem pAeroBarRow in m_pAeroBarListView.Items ) {
          if ( ( pAeroBarRow.Checked || bAll ) 
               && m_ptrMPAeroBarThreadArray[(int)pAeroBarRow.Tag] != null ) {
            LoadSavedMPAeroBarData( (MP5601Port)pAeroBarRow.Tag );
          }
        }
      }
    } // End OpenMPAeroBarData().

    private void LoadSavedMPAeroBarData( MP5601Port ePort ) {
      // The file is loaded already: the port's own saved values go to its bar.
      SetMPAeroBarParametersFromFile( ePort, ePort, null );
    } // End LoadSavedMPAeroBarData().
    


    /// <summary>
    /// Builds the log prefix; ThisClassMsg("SendMPAeroBarMessage") gives
    /// "(MpPwrDistibutionBxFrm.SendMPAeroBarMessage); ".
    /// </summary>
    private static string ThisClassMsg( string sFunctionCall ) {
      return '(' + c_sThisCLass + '.' + sFunctionCall + ')' + "; ";
    } // End ThisClassMsg().
    #endregion

    #region Event Handlers
    /// <summary>
    /// Save As passes an empty name and leaves the choice of file to
    /// Program.SaveAerobarParameterToFile.
    /// </summary>
    private void OnMPControlInterfaceMenuFileSaveAsSelectedClick( object sender, EventArgs e ) {
      SaveMPAeroBarData( "", false );
    } // End OnMPControlInterfaceMenuFileSaveAsSelectedClick().

    private void OnMPControlInterfaceMenuFileSaveAsAllClick( object sender, EventArgs e ) {
      SaveMPAeroBarData( "", true );
    } // End OnMPControlInterfaceMenuFileSaveAsAllClick().

    /// <summary>
    /// Plain Save writes to the file named by SaveConfigFileName in the system configuration.
    /// </summary>
    private void OnMPControlInterfaceMenuFileSaveSelectedClick( object sender, EventArgs e ) {
      SaveMPAeroBarData(
        (string)Program.SystemConfig
          .GetItem( SysConfig.SaveConfigFileName ), 
        false );
    } // End OnMPControlInterfaceMenuFileSaveSelectedClick().

    private void OnMPControlInterfaceMenuFileSaveAllClick( object sender, EventArgs e ) {
      SaveMPAeroBarData(
        (string)Program.SystemConfig
          .GetItem( SysConfig.SaveConfigFileName ), 
        true );
    } // End OnMPControlInterfaceMenuFileSaveAllClick().

    private void OnMPControlInterfaceMenuFileOpenSelectedClick( object sender, EventArgs e ) {
      OpenMPAeroBarData( false );
    } // End OnMPControlInterfaceMenuFileOpenSelectedClick().

    private void OnMPControlInterfaceMenuFileOpenAllClick( object sender, EventArgs e ) {
      OpenMPAeroBarData( true );
    } // End OnMPControlInterfaceMenuFileOpenAllClick().

    /// <summary>
    /// Offers the ports that have bars to the copy dialog, then copies either from a file entry or
    /// from one row to another. A port-to-port copy needs bars on both ports and two different
    /// ports; otherwise nothing happens and no message is shown. Results are reported in a message
    /// box, and failures are also logged at Medium.
    /// </summary>
    private void OnMPControlInterfaceMenuFileCopyClick( object sender, EventArgs e ) {
      CopyFromTo pCopyFromToDlg = new CopyFromTo();
      foreach ( MPAeroBar pMPAeroBar in m_ptrMPAeroBarThreadArray ) {
        if ( pMPAeroBar != null ) {
          pCopyFromToDlg.AddActivePort( pMPAeroBar.Port );
        }
      }
      if ( pCopyFromToDlg.ShowDialog() == DialogResult.OK ) {
        if ( pCopyFromToDlg.FromFile ) {
          // The file is loaded here so that a load error can be reported; because the name is
          // passed on, SetMPAeroBarParametersFromFile loads it again.
          if ( Program.LoadAerobarParametersFromFile( 
                 pCopyFromToDlg.FromFileName ) ) {
            if ( SetMPAeroBarParametersFromFile( 
                   pCopyFromToDlg.FromPort, 
                   pCopyFromToDlg.ToPort,
                   pCopyFromToDlg.FromFileName ) ) {
              MessageBox.Show( "MPAeroBar Parameters Copied Successfully",
                "Copy Success", MessageBoxButtons.OK, 
                MessageBoxIcon.Information );
            }
            else {
              MessageBox.Show( "Unable to Copy from " + pCopyFromToDlg.FromPort
                + " to " + pCopyFromToDlg.ToPort, 
                "Copy Error", MessageBoxButtons.OK, 
                MessageBoxIcon.Error );
              Program.WriteMessage(
                ThisClassMsg( "OnMPControlInterfaceMenuFileCopyClick" )
                + "Unable to Copy from " + pCopyFromToDlg.FromPort
                + " to " + pCopyFromToDlg.ToPort,
                WriteMsgLevel.Medium );
            }
          }
          else {
            MessageBox.Show( "Error Loading File: " + Environment.NewLine 
              + pCopyFromToDlg.FromFileName, 
              "File Error", MessageBoxButtons.OK, 
              MessageBoxIcon.Error );
            Program.WriteMessage(
              ThisClassMsg( "OnMPControlInterfaceMenuFileCopyClick" )
              + "Error Loading File: " + pCopyFromToDlg.FromFileName,
              WriteMsgLevel.Medium );
          }
        }
        else {
          // Copy Port to Port.
          if ( m_ptrMPAeroBarThreadArray[(int)pCopyFromToDlg.FromPort]
                 != null
               && m_ptrMPAeroBarThreadArray[(int)pCopyFromToDlg.ToPort]
                    != null 
               && pCopyFromToDlg.FromPort != pCopyFromToDlg.ToPort ) {
            if ( SetMPAeroBarParametersFromPort(
                   pCopyFromToDlg.FromPort, pCopyFromToDlg.ToPort ) ) {
              MessageBox.Show( "MPAeroBar Parameters Copied Successfully",
                "Copy Success", MessageBoxButtons.OK, 
                MessageBoxIcon.Information );
            }
            else {
              MessageBox.Show( "Unable to Copy from " + pCopyFromToDlg.FromPort
                + " to " + pCopyFromToDlg.ToPort, 
                "Copy Error", MessageBoxButtons.OK, 
                MessageBoxIcon.Error );
              Program.WriteMessage(
                ThisClassMsg( "OnMPControlInterfaceMenuFileCopyClick" )
                + "Unable to Copy from " + pCopyFromToDlg.FromPort
                + " to " + pCopyFromToDlg.ToPort,
                WriteMsgLevel.Medium );
            }
          }
        }
      }
    } // End OnMPControlInterfaceMenuFileCopyClick().


    /// <summary>
    /// The first activation starts the box thread and queues the first refresh. m_bFormActivated
    /// keeps later activations from calling Start a second time, which a Thread refuses with an
    /// exception.
    /// </summary>
    private void OnMPControlInterfaceFormActivated( object sender, EventArgs e ) {
      if ( !m_bFormActivated ) {
        m_bFormActivated     = true;
        m_ptrMP5601InterfaceThreadEntry.Start();
        RefreshWindow();
      }
    }  // End OnMPControlInterfaceFormActivated().
   
    /// <summary>
    /// Runs when the user picks a mode in the combo that OnAeroBarListViewSubItemClicked opened.
    /// The combo's Tag holds the clicked cell's SubItemEventArgs, which gives the port and the
    /// parameter, and the chosen BarModes item's name goes to SendMPAeroBarMessage. On success and
    /// on failure alike, the handler detaches itself, clears the Tag and ends editing, so the next
    /// Mode click starts with a single subscription.
    /// </summary>
    private void OnListViewTextEditorModeCombBxSelectedIndexChanged( object sender, EventArgs e ) {
      try {
        SubItemEventArgs            pClickCell    = (SubItemEventArgs)m_pListViewTextEditorModeCombBx.Tag;
        MP5601Port                  ePort         = (MP5601Port)pClickCell.Item.Tag;
        MPAreoBarParameters         eCell         = (MPAreoBarParameters)m_pAeroBarListView.Items[(int)pClickCell.Item.Tag].SubItems[pClickCell.SubItem].Tag;
        MPAeroBar                   pMPAeroBar    = m_ptrMPAeroBarThreadArray[(int)ePort];

        SendMPAeroBarMessage( pMPAeroBar, eCell, m_pListViewTextEditorModeCombBx.SelectedItem.ToString() );

        // Removing a new delegate for the same method and target removes the one that was added on
        // the click.
        m_pListViewTextEditorModeCombBx.SelectedIndexChanged 
          -= new EventHandler( OnListViewTextEditorModeCombBxSelectedIndexChanged );
        m_pListViewTextEditorModeCombBx.Tag = null;
        m_pAeroBarListView.EndEditing( true ); 
      }  
      catch( Exception pExcept ) {
        Program.WriteMessage( pExcept, WriteMsgLevel.High );
        m_pListViewTextEditorModeCombBx.SelectedIndexChanged 
          -= new EventHandler( OnListViewTextEditorModeCombBxSelectedIndexChanged );
        m_pListViewTextEditorModeCombBx.Tag = null;
        m_pAeroBarListView.EndEditing( true ); 
      }
    } // End OnListViewTextEditorModeCombBxSelectedIndexChanged().


    /// <summary>
    /// Handles keys typed in the cell editor. Enter sends the text to the bar for the edited
    /// column, which it finds from the click stored in the editor's Tag, and Escape cancels the
    /// edit. Port, Model, Status, Mode and Version send nothing from here.
    /// </summary>
    private void OnListViewEditorKeyDown( Object sender, KeyPressEventArgs eKey ) {
      try{
        string                      sData = "";

        SubItemEventArgs            pClickCell    = (SubItemEventArgs)m_pListViewTextEditorTxBx.Tag;
        MP5601Port                  ePort         = (MP5601Port)pClickCell.Item.Tag;
        MPAreoBarParameters         eCell         = (MPAreoBarParameters)m_pAeroBarListView.Items[(int)pClickCell.Item.Tag].SubItems[pClickCell.SubItem].Tag;
        MPAeroBar                   pMPAeroBar    = m_ptrMPAeroBarThreadArray[(int)ePort];

        // Keys other than Enter and Escape are left unhandled and reach the text box as typed.
        if( eKey.KeyChar == (char)13 ) {
          eKey.Handled = true;
          if ( pMPAeroBar != null ) {
            switch( eCell ) {
              case MPAreoBarParameters.Port : 
              case MPAreoBarParameters.Model : 
              case MPAreoBarParameters.Status : 
              case MPAreoBarParameters.Mode : 
              case MPAreoBarParameters.Version : 
                break;
              case MPAreoBarParameters.Output: 
                pMPAeroBar.SendMpAeroBarMessage( 
                  BarCommands.SET_REMOTE_PWM_CALIBRATED, 
                  m_pListViewTextEditorTxBx.Text );
                break;
              // Pusher and balance go to the bar as one command, so the typed value is joined with
              // the other column's shown value. Typing 30 in Pusher while Balance shows 50 sends
              // "30", Program.Delimiter, "50"; typing 50 in Balance while Pusher shows 30 sends
              // the same text.
              case MPAreoBarParameters.Pusher: 
                sData = m_pListViewTextEditorTxBx.Text; 
                sData += Program.Delimiter;
                sData += m_pAeroBarListView
                           .Items[(int)pClickCell.Item.Tag]
                             .SubItems[(int)MPAreoBarParameters.Balance]
                               .Text;
                pMPAeroBar.SendMpAeroBarMessage( 
                  BarCommands.SET_FREQUENCY_AND_BALANCE, sData );
                break;
              case MPAreoBarParameters.Balance: 
                sData = m_pAeroBarListView
                         .Items[(int)pClickCell.Item.Tag]
                           .SubItems[(int)MPAreoBarParameters.Pusher]
                             .Text;
                sData += Program.Delimiter;
                sData += m_pListViewTextEditorTxBx.Text; 
                pMPAeroBar.SendMpAeroBarMessage( 
                  BarCommands.SET_FREQUENCY_AND_BALANCE, sData );
                break;
              case MPAreoBarParameters.Pulser: 
                pMPAeroBar.SendMpAeroBarMessage( 
                  BarCommands.SET_PULSER_DUTY_CYCLE, 
                  m_pListViewTextEditorTxBx.Text );
                break;
              // As in SendMPAeroBarMessage, the setpoint goes only to MP5645_A, and gain and
              // filter go only to the two MP5645 models; for other models Enter sends nothing.
              case MPAreoBarParameters.SetPoint: 
                if ( pMPAeroBar.BarModel == BarModels.MP5645_A ) {
                  pMPAeroBar.SendMpAeroBarMessage( 
                    BarCommands.SET_FEEDBACK_SETPOINT, 
                    m_pListViewTextEditorTxBx.Text );
                }
                break;
              case MPAreoBarParameters.Filter : 
                if ( pMPAeroBar.BarModel == BarModels.MP5645_A 
                     || pMPAeroBar.BarModel == BarModels.MP5645_N ) {
                  pMPAeroBar.SendMpAeroBarMessage( 
                    BarCommands.SET_SENSOR_INPUT_FILTER, 
                    m_pListViewTextEditorTxBx.Text );
                }
                break;
              case MPAreoBarParameters.Gain : 
                if ( pMPAeroBar.BarModel == BarModels.MP5645_A 
                     || pMPAeroBar.BarModel == BarModels.MP5645_N ) {
                  pMPAeroBar.SendMpAeroBarMessage( 
                    BarCommands.SET_SENSOR_INPUT_GAIN, 
                    m_pListViewTextEditorTxBx.Text );
                }
                break;
            } // End switch().
          }
          // The Tag is cleared after Enter; this method calls EndEditing only for Escape or an
          // exception.
          m_pListViewTextEditorTxBx.Tag = null;
        }
        else if( eKey.KeyChar == (char)27 ) {
          eKey.Handled = true;
          m_pListViewTextEditorTxBx.Tag = null;
          m_pAeroBarListView.EndEditing( true ); 
        }
      }  
      catch( Exception pExcept ) {
        Program.WriteMessage( pExcept, WriteMsgLevel.High );
        m_pListViewTextEditorTxBx.Tag = null;
        m_pAeroBarListView.EndEditing( true ); 
      }
    } // End OnListViewEditorKeyDown ( Object^, KeyPressEventArgs^ eKey ).


    /// <summary>
    /// Starts editing, or shows details, for a clicked cell. Numeric fields open the yellow text
    /// editor, Mode opens the combo with the modes the model offers, Status pops up the alarm
    /// breakdown, and read-only fields do nothing. Nothing happens for a port without a bar.
    /// </summary>
    private void OnAeroBarListViewSubItemClicked( Object o, SubItemEventArgs eKey ) {
      try {
        MPAeroBar          pMPAeroBar  = null;
        MP5601Port         eItem       = (MP5601Port)eKey.Item.Tag;
        MPAreoBarParameters  eSubItem       = MPAreoBarParameters.Port;
        int                iStatus     = 0;
        int                iBit        = 0x01;
        // Only data columns carry a Tag; a click on column 0 leaves pMPAeroBar null, so the switch
        // below is skipped and only the click is logged.
        if ( m_pAeroBarListView.Items[(int)eKey.Item.Tag].SubItems[eKey.SubItem].Tag != null) {
          eSubItem    = (MPAreoBarParameters)m_pAeroBarListView.Items[(int)eKey.Item.Tag].SubItems[eKey.SubItem].Tag;
          pMPAeroBar  = m_ptrMPAeroBarThreadArray[(int)eItem];
        }
        else {
          eSubItem = MPAreoBarParameters.Port;
        }
        Program.WriteMessage( ThisClassMsg( "OnAeroBarListViewSubItemClicked" )
          + " Item = " + eSubItem + ", Port = " + eItem, WriteMsgLevel.Low );

        if ( pMPAeroBar != null ) {
          switch( eSubItem ) {
            // These are Read Only.
            case MPAreoBarParameters.Port : 
            case MPAreoBarParameters.Model : 
            case MPAreoBarParameters.Version : 
            case MPAreoBarParameters.UnCalOutput : 
              break;

            // Changeable Field.
            case MPAreoBarParameters.Output : 
            case MPAreoBarParameters.Pusher : 
            case MPAreoBarParameters.Balance : 
            case MPAreoBarParameters.Pulser : 
              // The editor's Tag keeps the click so OnListViewEditorKeyDown knows which port and
              // column the typed value belongs to.
              m_pListViewTextEditorTxBx.Tag = eKey;
              m_pAeroBarListView.StartEditing( m_pListViewTextEditorTxBx, eKey.Item, eKey.SubItem );
              break;
            case MPAreoBarParameters.SetPoint : 
              if ( pMPAeroBar.BarModel == BarModels.MP5645_A ) {
                m_pListViewTextEditorTxBx.Tag = eKey;
                m_pAeroBarListView.StartEditing( m_pListViewTextEditorTxBx, eKey.Item, eKey.SubItem );
              }
              break;
            // Changeable Field.
            case MPAreoBarParameters.Gain : 
            case MPAreoBarParameters.Filter : 
              // Gain and filter open for every model other than MP563x.
              if ( pMPAeroBar.BarModel != BarModels.MP563x ) {
                m_pListViewTextEditorTxBx.Tag = eKey;
                m_pAeroBarListView.StartEditing( m_pListViewTextEditorTxBx, eKey.Item, eKey.SubItem );
              }
              break;
            // FeedBack is offered only when the model is not MP563x. The handler is added after
            // StartEditing and removed again in
            // OnListViewTextEditorModeCombBxSelectedIndexChanged.
            case MPAreoBarParameters.Mode : 
              m_pListViewTextEditorModeCombBx.Tag = eKey;
              m_pListViewTextEditorModeCombBx.Items.Clear();
              m_pListViewTextEditorModeCombBx.Items.Add( BarModes.StandBy );
              m_pListViewTextEditorModeCombBx.Items.Add( BarModes.StandAlone );
              if ( m_ptrMPAeroBarThreadArray[(int)eItem].BarModel != BarModels.MP563x ) {
                m_pListViewTextEditorModeCombBx.Items.Add( BarModes.FeedBack );
              }
              m_pAeroBarListView.StartEditing( m_pListViewTextEditorModeCombBx, eKey.Item, eKey.SubItem );
              m_pListViewTextEditorModeCombBx.SelectedIndexChanged 
                += new EventHandler( OnListViewTextEditorModeCombBxSelectedIndexChanged );
              break;
            // Lists the alarm state, then each set bit among the low eight bits of the alarm code.
            // Bits are named by AlarmCodes for MP563x and by AlternateAlarmCodes5645 for other
            // models. For example, a code of 0x05 lists the names for bits 0x01 and 0x04.
            case MPAreoBarParameters.Status : 
              m_pStatusAlarmCodeContextMenu.Items.Clear();
              iStatus = m_ptrMPAeroBarThreadArray[(int)eItem].AlarmCode;
              m_pStatusAlarmCodeContextMenu.Items.Add( "Alarm State: " 
                + m_ptrMPAeroBarThreadArray[(int)eItem].AlarmState.ToString().Replace( "_", " " ) );
              if ( m_ptrMPAeroBarThreadArray[(int)eItem].BarModel == BarModels.MP563x ) {
                // iBit doubles each pass through 0x01, 0x02 and so on up to 0x80, and 0x100 ends
                // the loop.
                for ( iBit = 0x01; iBit < 0x100;
                      iBit <<= 1 ) {
                  if ( ( iStatus & iBit ) == iBit ) {
                    m_pStatusAlarmCodeContextMenu.Items.Add( "  -- " + ((AlarmCodes)iBit).ToString().Replace( "_", " " ) );
                  } 
                }
              }
              else {
                for ( iBit = 0x01; iBit < 0x100;
                      iBit <<= 1 ) {
                  if ( ( iStatus & iBit ) == iBit ) {
                    m_pStatusAlarmCodeContextMenu.Items.Add( "  -- " + ((AlternateAlarmCodes5645)iBit).ToString().Replace( "_", " " ) );
                  } 
                }
              }
              m_pStatusAlarmCodeContextMenu.Show( Cursor.Position );
              break;
            default:
              Program.WriteMessage( ThisClassMsg( "OnAeroBarListViewSubItemClicked" )
                +  "Error, Unknown Data Field Clicked", WriteMsgLevel.Medium );
              break;
          } // End switch( )
        } // End if( pMPAeroBar != null ).
      }
      catch( Exception e ) {
        Program.WriteMessage( e, WriteMsgLevel.High );
      }
    } // End OnAeroBarListViewSubItemClicked().


    private void OnMPControlInterfaceMenuFileExitClick( object sender, EventArgs e ) {
      this.Close();
    } // End OnMPControlInterfaceMenuFileExitClick().
    

    /// <summary>
    /// Flips the menu check and sets AutoStatusUpdateEnable on each existing bar to match it; bars
    /// created later are not set here.
    /// </summary>
    private void OnMPControlInterfaceMenuSetUpAutoUpdateClick( object sender, EventArgs e ) {
      ToolStripMenuItem  pMenu    = (ToolStripMenuItem)sender;
      bool        bOn     = false;
      pMenu.Checked       = !pMenu.Checked;
      bOn                 = pMenu.Checked;
      foreach ( MPAeroBar pMPAeroBar in m_ptrMPAeroBarThreadArray ) {
        if ( pMPAeroBar != null ) {
          pMPAeroBar.AutoStatusUpdateEnable = bOn;
        }
      }
    } // End OnMPControlInterfaceMenuSetUpAutoUpdateClick().


    /// <summary>
    /// Shows the connection dialog; its result is not read here, and the line that is already open
    /// is not reconfigured by this method.
    /// </summary>
    private void OnMPControlInterfaceMenuSetUpConnectionClick( object sender, EventArgs e ) {
      ConnectionMode pConmMode = new ConnectionMode( true );
      pConmMode.ShowDialog();
    } // End OnMPControlInterfaceMenuSetUpConnectionClick()
    

    /// <summary>
    /// Shuts down in a fixed order: show the wait message, save the system configuration, close the
    /// history, then stop the box worker. Next it queues SET_ALARM_TEST false to every bar and
    /// pauses, then stops every bar worker, and finally disconnects the shared line. The box worker
    /// is purged and ended before the bars are told to clear their alarm tests.
    /// </summary>
    private void OnMPControlInterfaceFormClosing( object sender, FormClosingEventArgs eFormEvent) {
      MessageOnlyFrm  shutDownMessageFrm
                          = new MessageOnlyFrm( 2000 );
      shutDownMessageFrm.ParentWindow 
                          = this;
      shutDownMessageFrm.Message 
                          = "Application is Shutting Down"
                            + Environment.NewLine + "Please Wait";
      shutDownMessageFrm.Show();
      Program.SystemConfig.SaveData();
      if ( m_pMessageHistory != null ) {
        m_pMessageHistory.CloseForm();
      }
      m_ptrMP5601InterfaceThread.PurgePendingMessages();
      m_ptrMP5601InterfaceThread.EndThread();
      m_ptrMP5601InterfaceThread      = null;
      foreach ( MPAeroBar pMPAeroBar in m_ptrMPAeroBarThreadArray ) {
        if ( pMPAeroBar != null ) {
          pMPAeroBar.SendMpAeroBarMessage(
            BarCommands.SET_ALARM_TEST, false.ToString() );
        }
      }
      // The Program.MiliSecDelay(1000) pause lets the queued alarm-test clears go out, since
      // PurgePendingMessages follows for each bar.
      Program.MiliSecDelay( 1000 );
      foreach ( MPAeroBar pMPAeroBar in m_ptrMPAeroBarThreadArray ) {
        if ( pMPAeroBar != null ) {
          pMPAeroBar.PurgePendingMessages();
          pMPAeroBar.EndThread();
        }
      }
      // The line is given back once the bars have ended, as MPControlFrm does.
      m_pCommPort.Disconnect();
    } // End OnMPControlInterfaceFormClosing().

    
    /// <summary>
    /// Ctrl+Alt plus Program.ShowCommunicationCtrlAltKey shows the terminal window, either reusing
    /// the open one or creating a new one. Only one exists at a time, and
    /// OnCommTerminalWindowFrmFormClosed resets the field so the next shortcut creates a fresh
    /// window.
    /// </summary>
    private void OnMPControlInterfaceKeyDown( object sender, KeyEventArgs eKey ) {
      if ( eKey.KeyCode == Program.ShowCommunicationCtrlAltKey   
           && eKey.Control && eKey.Alt) {
        if ( m_pCommTerminalWindowFrm != null ) {
          m_pCommTerminalWindowFrm.Visible = true;
          m_pCommTerminalWindowFrm.BringToFront();
	      }
	      else {
          // The terminal receives this form and the shared port, so it uses the same line as the
          // workers.
          m_pCommTerminalWindowFrm       
            = new CommTerminalFrm( this, m_pCommPort, false );
          m_pCommTerminalWindowFrm.FormClosed
            += new FormClosedEventHandler( 
              OnCommTerminalWindowFrmFormClosed );
          m_pCommTerminalWindowFrm.Show();
        }
      }
    } // End OnMPControlInterfaceKeyDown().
    
    /// <summary>
    /// Same as Edit, Refresh, All, except that exceptions are logged here.
    /// </summary>
    private void OnRefreshWindowBtnClick( object sender, EventArgs e ) {
      try {
        RefreshWindow();
      }
      catch( Exception eExcept ) {
        Program.WriteMessage( eExcept, WriteMsgLevel.High );
      }
    } // End OnRefreshWindowBtnClick()
    
    private void OnMPControlInterfaceFindAttachedBarsBtnClick(object sender, EventArgs e) {
      FindAttacedBars();
    } // End OnMPControlInterfaceFindAttachedBarsBtnClick()

    /// <summary>
    /// The toolbar Open and Save buttons act as the All menu items, so they cover every row that
    /// has a bar whatever its checkbox.
    /// </summary>
    private void OnOpenConfigBtnClick( object sender, EventArgs e ) {
      OnMPControlInterfaceMenuFileOpenAllClick( sender, e );
    } // End OnOpenConfigBtnClick().

    private void OnSaveConfigBtnClick( object sender, EventArgs e ) {
      OnMPControlInterfaceMenuFileSaveAllClick( sender, e );
    } // End OnSaveConfigBtnClick().
    

    /// <summary>
    /// Refreshes only checked rows that have a bar; unchecked rows and empty ports are skipped.
    /// </summary>
    private void OnMPControlInterfaceMenuEditRefreshSelectedClick( object sender, EventArgs e ) {
      foreach ( ListViewItem pAeroBarRow in m_pAeroBarListView.Items ) {
        if ( pAeroBarRow.Checked 
             && m_ptrMPAeroBarThreadArray[(int)pAeroBarRow.Tag]
                  != null ) {
          RefreshMPAeroBar( (MP5601Port)pAeroBarRow.Tag );
        }
      }
    }  // End OnMPControlInterfaceMenuEditRefreshSelectedClick().


    /// <summary>
    /// Re-queries the box and re-finds the bars rather than refreshing each row directly. When the
    /// box answers with an attached-bars event, bars still attached are asked for their model, and
    /// that reply refreshes their rows.
    /// </summary>
    private void OnMPControlInterfaceMenuEditRefreshAllClick( object sender, EventArgs e ) {
      RefreshWindow();
    } // End OnMPControlInterfaceMenuEditRefreshAllClick().

    private void OnMPControlInterfaceMenuEditPreferencesClick( object sender, EventArgs e ) {
      Program.ShowPreferences();
    } // End OnMPControlInterfaceMenuEditPreferencesClick().


    /// <summary>
    /// Sends SET_ALARM_TEST true to every existing bar. The Selected variant does the same for
    /// checked rows that have a bar, and the Clear variants send false.
    /// </summary>
    private void OnMPControlInterfaceMenuEditAlarmTestTestAllClick( object sender, EventArgs e ) {
      foreach ( MPAeroBar pMPAeroBar in m_ptrMPAeroBarThreadArray ) {
        if ( pMPAeroBar != null ) {
          pMPAeroBar.SendMpAeroBarMessage( BarCommands.SET_ALARM_TEST, 
              true.ToString() );
        }
      }
    } // End OnMPControlInterfaceMenuEditAlarmTestTestAllClick().


    private void OnMPControlInterfaceMenuEditAlarmTestTestSelectedClick( object sender, EventArgs e ) {
      foreach ( ListViewItem pAeroBarRow in m_pAeroBarListView.Items ) {
        if ( pAeroBarRow.Checked 
             && m_ptrMPAeroBarThreadArray[(int)pAeroBarRow.Tag]
                  != null ) {
          m_ptrMPAeroBarThreadArray[(int)pAeroBarRow.Tag].SendMpAeroBarMessage(
            BarCommands.SET_ALARM_TEST, true.ToString() );
        }
      }
    } // End OnMPControlInterfaceMenuEditAlarmTestTestSelectedClick().


    private void OnMPControlInterfaceMenuEditAlarmTestClearAllClick( object sender, EventArgs e ) {
      foreach ( MPAeroBar pMPAeroBar in m_ptrMPAeroBarThreadArray ) {
        if ( pMPAeroBar != null ) {
          pMPAeroBar.SendMpAeroBarMessage( 
            BarCommands.SET_ALARM_TEST, false.ToString() );
        }
      }
    } // End OnMPControlInterfaceMenuEditAlarmTestClearAllClick().


    private void OnMPControlInterfaceMenuEditAlarmTestClearSelectedClick( object sender, EventArgs e ) {
      foreach ( ListViewItem pAeroBarRow in m_pAeroBarListView.Items ) {
        if ( pAeroBarRow.Checked 
             && m_ptrMPAeroBarThreadArray[(int)pAeroBarRow.Tag]
                  != null ) {
          m_ptrMPAeroBarThreadArray[(int)pAeroBarRow.Tag].SendMpAeroBarMessage(
            BarCommands.SET_ALARM_TEST, false.ToString() );
        }
      }
    } // End OnMPControlInterfaceMenuEditAlarmTestClearSelectedClick().


    /// <summary>
    /// Opens the message history at the cursor; the history form is created once in the constructor
    /// and reused.
    /// </summary>
    private void OnHistoryStripLblClick( object sender, EventArgs e ) {
      if ( m_pMessageHistory != null ) {
        m_pMessageHistory.SetScreenLocation( Cursor.Position.X, Cursor.Position.Y );
        m_pMessageHistory.Show();
      }
    } // End OnHistoryStripLblClick().

    private void OnMPControlInterfaceMenuHelpAboutClick(object sender, EventArgs e) {
      Program.ShowAbout( "" );
    } // End OnMPControlInterfaceMenuHelpAboutClick().

    private void OnMPControlInterfaceMenuHelpHelpClick( object sender, EventArgs e ) {
      Program.ShowHelp();
    } // End OnMPControlInterfaceMenuHelpHelpClick().

    private void OnMPControlInterfaceMenuHelpShowDebugDataClick( object sender, EventArgs e ) {
      Program.ShowDebugFileData();
    } // End OnMPControlInterfaceMenuHelpShowDebugDataClick().
    
    
    /// <summary>
    /// Context Menu to either Standby/Standalone/Feedback.
    /// </summary>
    private void OnMPAeroBarModesContextMenuItemClick( object sender, EventArgs e ) {
      // The clicked item's Tag must hold the cell's SubItemEventArgs, whose row Tag gives the
      // port.
      ToolStripItem clickedItem     = (ToolStripItem)sender;
      MP5601Port    ePort           
        = (MP5601Port)((SubItemEventArgs)clickedItem.Tag).Item.Tag;
      BarModes      eSelectedMode   = BarModes.UNKNOWN;

      if ( m_ptrMPAeroBarThreadArray[(int)ePort] != null ) {
        // Matches the item text against the BarModes names; text with no match leaves UNKNOWN, and
        // nothing is sent. Unlike SendMPAeroBarMessage, every mode here sends the feedback command
        // whatever the model.
        foreach( BarModes eMode in 
                 Enum.GetValues( typeof( BarModes ) ) ) {
          if( eMode.ToString().Equals( clickedItem.Text ) ) {
            eSelectedMode = eMode;
            break;
          }
        }
        switch( eSelectedMode ) {
          case BarModes.UNKNOWN :
            break;
          case BarModes.StandBy :
            m_ptrMPAeroBarThreadArray[(int)ePort].SendMpAeroBarMessage( 
              BarCommands.SET_ENTER_EXIT_STANDBY, true.ToString() );
            m_ptrMPAeroBarThreadArray[(int)ePort].SendMpAeroBarMessage( 
              BarCommands.SET_FEEDBACK_ENABLE, false.ToString() );
            break;
          case BarModes.StandAlone :
            m_ptrMPAeroBarThreadArray[(int)ePort].SendMpAeroBarMessage( 
              BarCommands.SET_ENTER_EXIT_STANDBY, false.ToString() );
            m_ptrMPAeroBarThreadArray[(int)ePort].SendMpAeroBarMessage( 
              BarCommands.SET_FEEDBACK_ENABLE, false.ToString() );
            break;
          case BarModes.FeedBack :
            m_ptrMPAeroBarThreadArray[(int)ePort].SendMpAeroBarMessage( 
              BarCommands.SET_ENTER_EXIT_STANDBY, false.ToString() );
            m_ptrMPAeroBarThreadArray[(int)ePort].SendMpAeroBarMessage( 
              BarCommands.SET_FEEDBACK_ENABLE, true.ToString() );
            break;
        } // End switch(). 
      } // End if().
    } // End OnMPAeroBarModesContextMenuItemClick().
    

    /// <summary>
    /// Blanks the status text and stops the timer, so each message stays up for one interval.
    /// </summary>
    private void OnClearMessageTimerTick( object sender, EventArgs e ) {
      m_pStatusMessageTxtBx.Text     = "";
      m_pClearMessageTimer.Enabled     = false;
      m_pClearMessageTimer.Stop();
    } // End OnClearMessageTimerTick().


    #region MP5601InterfaceBox Events.
    /// <summary>
    /// Box events can come from the worker thread, so the handler re-posts itself with BeginInvoke
    /// and does its work only on the UI thread. Each event updates at most one status item.
    /// </summary>
    private void OnMP5601NewDataMessage( Object sender, 
      MP5601Events eMP5601Event, 
      string sMP5601EventData ) {
      if ( InvokeRequired ) {
        BeginInvoke(
          new MP5601InterfaceBox.MP5601NewDataMessageEventHandler( OnMP5601NewDataMessage ),
          new object[] { sender, eMP5601Event, sMP5601EventData } );
      }
      else {
        string[]            sData          = null;
        string              sStatus        
          = "MP5601 New Data " + eMP5601Event + ": " + sMP5601EventData;

        MP5601InterfaceBox  pMP5601bx 
          = (MP5601InterfaceBox)sender;

        switch( eMP5601Event ) {
          case MP5601Events.BarsInStandbyChg :
            // The box's standby text is shown after "Sby:"; the tooltip reads it as ports 5-8,
            // then ports 1-4.
            m_pBarsInStandByStatusLbl.Text   = c_sStandByStatusText + sMP5601EventData;
            break;
          case MP5601Events.BarsInAlarmChg : 
            m_pBarsInAlarmStatusLbl.Text     = c_sAlarmStatusText + sMP5601EventData;
            break;
          case MP5601Events.BarsAttachedChg : 
            // The flags come from the box's ConnectedPorts, not from the event text.
            UpdateAttachedBars( pMP5601bx.ConnectedPorts );
            break;
          case MP5601Events.InputPowerChg : 
            // Input power arrives as two values split by Program.Delimiters. The first is shown
            // for ports 1-4 and the second for ports 5-8, each followed by "V".
            sData = sMP5601EventData.Split( Program.Delimiters );
            m_pPort1_4VoltageStripLbl.Text   = sData[0] + c_sVoltageStatusUnits;
            m_pPort5_8VoltageStripLbl.Text   = sData[1] + c_sVoltageStatusUnits;
            break;
          case MP5601Events.Identification : 
            m_pMenuPowerDistributionBxInfoTxt.Text = sMP5601EventData;
            break;
          case MP5601Events.FWVersion :
            break;
          case MP5601Events.UnsolicitedMessage :
            break;
          case MP5601Events.None : 
            break;
          case MP5601Events.Error : 
            break;
        }
        // The status text built before the switch is shown for every event, including the ones the
        // switch ignores.
        ShowStatusMessage( sStatus );
      } // End else().
    } // End OnMP5601NewDataMessage().
    #endregion


    #region MPAeroBar Events.
    /// <summary>
    /// Bar events are marshalled to the UI thread the same way. Each event writes one cell through
    /// UpdateMPAeroBarData, and a refused reply queues the matching read again. Every event ends
    /// with a status message naming the port, the event and the data.
    /// </summary>
    private void OnMPAeroBarNewDataMessage( Object sender, 
      MPAeroBarEvents eMPAeroBarEvent, 
      string sMPAeroBarEventData ) {
      if ( InvokeRequired ) {
        BeginInvoke(
          new MPAeroBar.AeroBarNewDataMessageEventHandler( OnMPAeroBarNewDataMessage ),
          new object[] { sender, eMPAeroBarEvent, sMPAeroBarEventData } );
      }
      else {
        MPAeroBar pMPAeroBar = (MPAeroBar)sender;
        string sMessage = pMPAeroBar.Port + ": "
          + eMPAeroBarEvent + "= " + sMPAeroBarEventData;
        switch( eMPAeroBarEvent ) {
          case MPAeroBarEvents.ModelChg : 
            // The model is shown with spaces in place of underscores. RefreshMPAeroBar runs
            // whether or not the text was accepted, using the model the worker already holds.
            sMPAeroBarEventData = sMPAeroBarEventData.Replace( "_", " ");
            if ( !UpdateMPAeroBarData( 
               pMPAeroBar.Port, MPAreoBarParameters.Model, 
               sMPAeroBarEventData ) ) {
              pMPAeroBar.SendMpAeroBarMessage( 
                BarCommands.GET_BAR_MODEL, "" );
            }
            RefreshMPAeroBar( pMPAeroBar.Port );
            break;
          case MPAeroBarEvents.AlrmStateChg : 
            sMPAeroBarEventData = sMPAeroBarEventData.Replace( "_", " ");
            if ( !UpdateMPAeroBarData( 
               pMPAeroBar.Port, MPAreoBarParameters.Status, 
               sMPAeroBarEventData ) ) {
              pMPAeroBar.SendMpAeroBarMessage( 
                BarCommands.GET_DEBUG_DATA, "" );
            }
            break;
          // Standby, mode and feedback-state changes all write the Mode cell. A refused reply
          // re-reads standby, and also the feedback state on the two MP5645 models.
          case MPAeroBarEvents.StandByChg :
          case MPAeroBarEvents.ModeChg : 
          case MPAeroBarEvents.FBStateChg :
            Console.WriteLine( "OnMPAeroBarNewDataMessage->MPAerobar " 
              + pMPAeroBar.Port + ", " 
              + sMPAeroBarEventData );
            if ( !UpdateMPAeroBarData( 
               pMPAeroBar.Port, MPAreoBarParameters.Mode, 
               sMPAeroBarEventData ) ) {
              pMPAeroBar.SendMpAeroBarMessage( 
                BarCommands.GET_STATUS_STANDBY, "" );
              if ( pMPAeroBar.BarModel == BarModels.MP5645_A 
                   || pMPAeroBar.BarModel == BarModels.MP5645_N ) {
                pMPAeroBar.SendMpAeroBarMessage( 
                  BarCommands.GET_FEEDBACK_ENABLE, "" );
              }
            }
            break;
          case MPAeroBarEvents.OutputChg : 
            if ( !UpdateMPAeroBarData( pMPAeroBar.Port, 
                     MPAreoBarParameters.Output, 
                     sMPAeroBarEventData ) ) {
              pMPAeroBar.SendMpAeroBarMessage( 
                BarCommands.GET_REMOTE_PWM_CALIBRATED, "" );
            }
            break;
          // Pusher and balance are both re-read with GET_FREQUENCY_AND_BALANCE.
          case MPAeroBarEvents.PusherFreqChg : 
            if ( !UpdateMPAeroBarData( pMPAeroBar.Port, 
                   MPAreoBarParameters.Pusher, sMPAeroBarEventData ) ) {
              pMPAeroBar.SendMpAeroBarMessage( 
                BarCommands.GET_FREQUENCY_AND_BALANCE, "" );
            }
            break;
          case MPAeroBarEvents.BalChg : 
            if ( !UpdateMPAeroBarData( pMPAeroBar.Port, 
                   MPAreoBarParameters.Balance, sMPAeroBarEventData ) ) {
              pMPAeroBar.SendMpAeroBarMessage( 
                BarCommands.GET_FREQUENCY_AND_BALANCE, "" );
            }
            break;
          case MPAeroBarEvents.PulserChg : 
            if ( !UpdateMPAeroBarData( pMPAeroBar.Port, 
                   MPAreoBarParameters.Pulser, sMPAeroBarEventData ) ) {
              pMPAeroBar.SendMpAeroBarMessage( 
                BarCommands.GET_PULSER_DUTY_CYCLE, "" );
            }
            break;
          case MPAeroBarEvents.GainChg : 
            if ( !UpdateMPAeroBarData( pMPAeroBar.Port, 
                   MPAreoBarParameters.Gain, sMPAeroBarEventData ) ) {
              pMPAeroBar.SendMpAeroBarMessage( 
                BarCommands.GET_SENSOR_INPUT_GAIN, "" );
            }
            break;
          case MPAeroBarEvents.FilterChg : 
            if ( !UpdateMPAeroBarData( pMPAeroBar.Port, 
                   MPAreoBarParameters.Filter, sMPAeroBarEventData ) ) {
              pMPAeroBar.SendMpAeroBarMessage( 
                BarCommands.GET_SENSOR_INPUT_FILTER, "" );
            }
            break;
          case MPAeroBarEvents.SetPointChg : 
            if ( !UpdateMPAeroBarData( pMPAeroBar.Port, 
                   MPAreoBarParameters.SetPoint, sMPAeroBarEventData ) ) {
              pMPAeroBar.SendMpAeroBarMessage( 
                BarCommands.GET_FEEDBACK_SETPOINT, "" );
            }
            break;
          case MPAeroBarEvents.FWVersion : 
            if ( !UpdateMPAeroBarData( pMPAeroBar.Port, 
                     MPAreoBarParameters.Version, 
                     sMPAeroBarEventData ) ) {
              pMPAeroBar.SendMpAeroBarMessage( 
                BarCommands.GET_FIMWARE_VERSION, "" );
            }
            break;
          // Unsolicited, empty and error events are only logged at Medium and change no cell.
          case MPAeroBarEvents.UnsolicitedMessage :
          case MPAeroBarEvents.None : 
          case MPAeroBarEvents.Error :
            Program.WriteMessage( ThisClassMsg( "OnMPAeroBarNewDataMessage" )
                                  + eMPAeroBarEvent 
                                  + ": " + sMPAeroBarEventData,
                                  WriteMsgLevel.Medium );
            break;
        }
        ShowStatusMessage( sMessage );
      } // End else().
    } // End OnMPAeroBarNewDataMessage().
    #endregion


    private void OnCommTerminalWindowFrmFormClosed( Object sender, FormClosedEventArgs e ) {
      // The Communication Terminal Window belongs to the UI, so we call back
      // into the UI entity for deleting the Communication terminal window.
      if ( InvokeRequired ) {
        BeginInvoke(
          new FormClosedEventHandler( OnCommTerminalWindowFrmFormClosed ),
          new object[] { sender, e } );
      }
      else {
	      m_pCommTerminalWindowFrm = null;
      }
    } // End OnCommTerminalWindowFrmFormClosed().
    #endregion

    #region Windows Form Designer generated code
    /// <summary>
    /// Designer-made layout. The eight "PORT" rows and the single column added here are cleared by
    /// InitializeTable, and the sample label texts are overwritten in the constructor. Some Click
    /// handlers are wired here rather than in InitializeEvents.
    /// </summary>
    private void InitializeComponent() {
      ComponentResourceManager resources = new ComponentResourceManager( typeof( MpPwrDistibutionBxFrm ) );
      ListViewItem listViewItem1 = new ListViewItem( new string[] { "PORT", "" }, -1 );
      ListViewItem listViewItem2 = new ListViewItem( new string[] { "PORT", "" }, -1 );
      ListViewItem listViewItem3 = new ListViewItem( "PORT" );
      ListViewItem listViewItem4 = new ListViewItem( "PORT" );
      ListViewItem listViewItem5 = new ListViewItem( "PORT" );
      ListViewItem listViewItem6 = new ListViewItem( "PORT" );
      ListViewItem listViewItem7 = new ListViewItem( "PORT" );
      ListViewItem listViewItem8 = new ListViewItem( "PORT" );
      this.m_pMPControlInterfaceStatus = new StatusStrip();
      this.m_pStatusMessageTxtBx = new ToolStripStatusLabel();
      this.m_pBarsInAlarmStatusLbl = new ToolStripStatusLabel();
      this.m_pBarsInStandByStatusLbl = new ToolStripStatusLabel();
      this.m_pPort1_4VoltageStripLbl = new ToolStripStatusLabel();
      this.m_pPort5_8VoltageStripLbl = new ToolStripStatusLabel();
      this.m_pComportStripLbl = new ToolStripStatusLabel();
      this.m_pHistoryStripLbl = new ToolStripStatusLabel();
      this.m_pMPControlInterfaceMenu = new MenuStrip();
      this.m_pMPControlInterfaceMenuFile = new ToolStripMenuItem();
      this.m_pMPControlInterfaceMenuFileOpen = new ToolStripMenuItem();
      this.m_pMPControlInterfaceMenuFileOpenAll = new ToolStripMenuItem();
      this.m_pMPControlInterfaceMenuFileOpenSelected = new ToolStripMenuItem();
      this.m_pMPControlInterfaceMenuFileSave = new ToolStripMenuItem();
      this.m_pMPControlInterfaceMenuFileSaveAll = new ToolStripMenuItem();
      this.m_pMPControlInterfaceMenuFileSaveSelected = new ToolStripMenuItem();
      this.m_pMPControlInterfaceMenuFileSaveAs = new ToolStripMenuItem();
      this.m_pMPControlInterfaceMenuFileSaveAsAll = new ToolStripMenuItem();
      this.m_pMPControlInterfaceMenuFileSaveAsSelected = new ToolStripMenuItem();
      this.m_pMPControlInterfaceMenuFileCopy = new ToolStripMenuItem();
      this.toolStripSeparator1 = new ToolStripSeparator();
      this.m_pMPControlInterfaceMenuFileExit = new ToolStripMenuItem();
      this.m_pMPControlInterfaceMenuEdit = new ToolStripMenuItem();
      this.m_pMPControlInterfaceMenuEditRefresh = new ToolStripMenuItem();
      this.m_pMPControlInterfaceMenuEditRefreshAll = new ToolStripMenuItem();
      this.m_pMPControlInterfaceMenuEditRefreshSelected = new ToolStripMenuItem();
      this.m_pMPControlInterfaceMenuEditAlarmTest = new ToolStripMenuItem();
      this.m_pMPControlInterfaceMenuEditAlarmTestTest = new ToolStripMenuItem();
      this.m_pMPControlInterfaceMenuEditAlarmTestTestAll = new ToolStripMenuItem();
      this.m_pMPControlInterfaceMenuEditAlarmTestTestSelected = new ToolStripMenuItem();
      this.m_pMPControlInterfaceMenuEditAlarmTestClear = new ToolStripMenuItem();
      this.m_pMPControlInterfaceMenuEditAlarmTestClearAll = new ToolStripMenuItem();
      this.m_pMPControlInterfaceMenuEditAlarmTestClearSelected = new ToolStripMenuItem();
      this.m_pMPControlInterfaceMenuEditPreferences = new ToolStripMenuItem();
      this.m_pMPControlInterfaceMenuSetUp = new ToolStripMenuItem();
      this.m_pMPControlInterfaceMenuSetUpConnection = new ToolStripMenuItem();
      this.m_pMPControlInterfaceMenuSetUpAutoUpdate = new ToolStripMenuItem();
      this.m_pMenuSetUpFind = new ToolStripMenuItem();
      this.m_pMPControlInterfaceMenuHelp = new ToolStripMenuItem();
      this.m_pMPControlInterfaceMenuHelpAbout = new ToolStripMenuItem();
      this.m_pMPControlInterfaceMenuHelpHelp = new ToolStripMenuItem();
      this.m_pMPControlInterfaceMenuHelpShowDebugData = new ToolStripMenuItem();
      this.m_pMenuPowerDistributionBxInfoTxt = new ToolStripTextBox();
      this.m_pMPControlInterfaceTool = new ToolStrip();
      this.m_pSaveConfigBtn = new ToolStripButton();
      this.m_pOpenConfigBtn = new ToolStripButton();
      this.m_pFindAttacedBarsBtn = new ToolStripButton();
      this.m_pRefreshWindowBtn = new ToolStripButton();
      this.m_pAeroBarListView = new ListViewEx.ListViewEx();
      this.columnHeader1 = new ColumnHeader();
      this.m_pListViewTextEditorTxBx = new TextBox();
      this.m_pListViewTextEditorModeCombBx = new ComboBox();
      this.m_pMPControlInterfaceStatus.SuspendLayout();
      this.m_pMPControlInterfaceMenu.SuspendLayout();
      this.m_pMPControlInterfaceTool.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_pMPControlInterfaceStatus
      // 
      this.m_pMPControlInterfaceStatus.BackColor = SystemColors.Window;
      this.m_pMPControlInterfaceStatus.Items.AddRange( new ToolStripItem[] {
        this.m_pStatusMessageTxtBx,
        this.m_pBarsInAlarmStatusLbl,
        this.m_pBarsInStandByStatusLbl,
        this.m_pPort1_4VoltageStripLbl,
        this.m_pPort5_8VoltageStripLbl,
        this.m_pComportStripLbl,
        this.m_pHistoryStripLbl } );
      this.m_pMPControlInterfaceStatus.Location = new Point( 0, 241 );
      this.m_pMPControlInterfaceStatus.Name = "m_pMPControlInterfaceStatus";
      this.m_pMPControlInterfaceStatus.Size = new Size( 1020, 22 );
      this.m_pMPControlInterfaceStatus.TabIndex = 0;
      this.m_pMPControlInterfaceStatus.Text = "statusStrip1";
      // 
      // m_pStatusMessageTxtBx
      // 
      this.m_pStatusMessageTxtBx.Name = "m_pStatusMessageTxtBx";
      this.m_pStatusMessageTxtBx.Size = new Size( 724, 17 );
      this.m_pStatusMessageTxtBx.Spring = true;
      this.m_pStatusMessageTxtBx.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // m_pBarsInAlarmStatusLbl
      // 
      this.m_pBarsInAlarmStatusLbl.AutoSize = false;
      this.m_pBarsInAlarmStatusLbl.AutoToolTip = true;
      this.m_pBarsInAlarmStatusLbl.BorderSides = ToolStripStatusLabelBorderSides.All;
      this.m_pBarsInAlarmStatusLbl.BorderStyle = Border3DStyle.SunkenOuter;
      this.m_pBarsInAlarmStatusLbl.Name = "m_pBarsInAlarmStatusLbl";
      this.m_pBarsInAlarmStatusLbl.Size = new Size( 48, 17 );
      this.m_pBarsInAlarmStatusLbl.Text = "Alm: y,y";
      this.m_pBarsInAlarmStatusLbl.ToolTipText = "Alarm State 5-8, 1-4";
      // 
      // m_pBarsInStandByStatusLbl
      // 
      this.m_pBarsInStandByStatusLbl.AutoSize = false;
      this.m_pBarsInStandByStatusLbl.AutoToolTip = true;
      this.m_pBarsInStandByStatusLbl.BorderSides = ToolStripStatusLabelBorderSides.All;
      this.m_pBarsInStandByStatusLbl.BorderStyle = Border3DStyle.SunkenOuter;
      this.m_pBarsInStandByStatusLbl.Name = "m_pBarsInStandByStatusLbl";
      this.m_pBarsInStandByStatusLbl.Size = new Size( 49, 17 );
      this.m_pBarsInStandByStatusLbl.Text = "Sby: x,x";
      this.m_pBarsInStandByStatusLbl.ToolTipText = "StandBy State 5-8, 1-4";
      // 
      // m_pPort1_4VoltageStripLbl
      // 
      this.m_pPort1_4VoltageStripLbl.AutoSize = false;
      this.m_pPort1_4VoltageStripLbl.AutoToolTip = true;
      this.m_pPort1_4VoltageStripLbl.BorderSides = ToolStripStatusLabelBorderSides.All;
      this.m_pPort1_4VoltageStripLbl.BorderStyle = Border3DStyle.SunkenOuter;
      this.m_pPort1_4VoltageStripLbl.Name = "m_pPort1_4VoltageStripLbl";
      this.m_pPort1_4VoltageStripLbl.Size = new Size( 39, 17 );
      this.m_pPort1_4VoltageStripLbl.Text = "99.9V";
      this.m_pPort1_4VoltageStripLbl.ToolTipText = "Voltage Reading of Ports 1-4";
      // 
      // m_pPort5_8VoltageStripLbl
      // 
      this.m_pPort5_8VoltageStripLbl.AutoSize = false;
      this.m_pPort5_8VoltageStripLbl.AutoToolTip = true;
      this.m_pPort5_8VoltageStripLbl.BorderSides = ToolStripStatusLabelBorderSides.All;
      this.m_pPort5_8VoltageStripLbl.BorderStyle = Border3DStyle.SunkenOuter;
      this.m_pPort5_8VoltageStripLbl.Name = "m_pPort5_8VoltageStripLbl";
      this.m_pPort5_8VoltageStripLbl.Size = new Size( 39, 17 );
      this.m_pPort5_8VoltageStripLbl.Text = "99.9V";
      this.m_pPort5_8VoltageStripLbl.ToolTipText = "Voltage Reading Of Ports 5-8";
      // 
      // m_pComportStripLbl
      // 
      this.m_pComportStripLbl.AutoSize = false;
      this.m_pComportStripLbl.AutoToolTip = true;
      this.m_pComportStripLbl.BorderSides = ToolStripStatusLabelBorderSides.All;
      this.m_pComportStripLbl.BorderStyle = Border3DStyle.SunkenOuter;
      this.m_pComportStripLbl.Name = "m_pComportStripLbl";
      this.m_pComportStripLbl.Size = new Size( 90, 17 );
      this.m_pComportStripLbl.Text = "999.999.999.999";
      this.m_pComportStripLbl.ToolTipText = "Communication Method";
      // 
      // m_pHistoryStripLbl
      // 
      this.m_pHistoryStripLbl.Image = (Image)resources.GetObject( "m_pHistoryStripLbl.Image" );
      this.m_pHistoryStripLbl.Name = "m_pHistoryStripLbl";
      this.m_pHistoryStripLbl.Size = new Size( 16, 17 );
      // 
      // m_pMPControlInterfaceMenu
      // 
      this.m_pMPControlInterfaceMenu.BackColor = SystemColors.Window;
      this.m_pMPControlInterfaceMenu.Items.AddRange( new ToolStripItem[] {
        this.m_pMPControlInterfaceMenuFile,
        this.m_pMPControlInterfaceMenuEdit,
        this.m_pMPControlInterfaceMenuSetUp,
        this.m_pMPControlInterfaceMenuHelp,
        this.m_pMenuPowerDistributionBxInfoTxt } );
      this.m_pMPControlInterfaceMenu.Location = new Point( 0, 0 );
      this.m_pMPControlInterfaceMenu.Name = "m_pMPControlInterfaceMenu";
      this.m_pMPControlInterfaceMenu.Padding = new Padding( 6, 2, 2, 2 );
      this.m_pMPControlInterfaceMenu.Size = new Size( 1020, 27 );
      this.m_pMPControlInterfaceMenu.TabIndex = 1;
      this.m_pMPControlInterfaceMenu.Text = "menuStrip1";
      // 
      // m_pMPControlInterfaceMenuFile
      // 
      this.m_pMPControlInterfaceMenuFile.DropDownItems.AddRange( new ToolStripItem[] {
        this.m_pMPControlInterfaceMenuFileOpen,
        this.m_pMPControlInterfaceMenuFileSave,
        this.m_pMPControlInterfaceMenuFileSaveAs,
        this.m_pMPControlInterfaceMenuFileCopy,
        this.toolStripSeparator1,
        this.m_pMPControlInterfaceMenuFileExit } );
      this.m_pMPControlInterfaceMenuFile.Name = "m_pMPControlInterfaceMenuFile";
      this.m_pMPControlInterfaceMenuFile.Size = new Size( 37, 23 );
      this.m_pMPControlInterfaceMenuFile.Text = "File";
      // 
      // m_pMPControlInterfaceMenuFileOpen
      // 
      this.m_pMPControlInterfaceMenuFileOpen.DropDownItems.AddRange( new ToolStripItem[] {
        this.m_pMPControlInterfaceMenuFileOpenAll,
        this.m_pMPControlInterfaceMenuFileOpenSelected } );
      this.m_pMPControlInterfaceMenuFileOpen.Name = "m_pMPControlInterfaceMenuFileOpen";
      this.m_pMPControlInterfaceMenuFileOpen.Size = new Size( 111, 22 );
      this.m_pMPControlInterfaceMenuFileOpen.Text = "Open";
      // 
      // m_pMPControlInterfaceMenuFileOpenAll
      // 
      this.m_pMPControlInterfaceMenuFileOpenAll.Name = "m_pMPControlInterfaceMenuFileOpenAll";
      this.m_pMPControlInterfaceMenuFileOpenAll.Size = new Size( 118, 22 );
      this.m_pMPControlInterfaceMenuFileOpenAll.Text = "All";
      // 
      // m_pMPControlInterfaceMenuFileOpenSelected
      // 
      this.m_pMPControlInterfaceMenuFileOpenSelected.Name = "m_pMPControlInterfaceMenuFileOpenSelected";
      this.m_pMPControlInterfaceMenuFileOpenSelected.Size = new Size( 118, 22 );
      this.m_pMPControlInterfaceMenuFileOpenSelected.Text = "Selected";
      // 
      // m_pMPControlInterfaceMenuFileSave
      // 
      this.m_pMPControlInterfaceMenuFileSave.DropDownItems.AddRange( new ToolStripItem[] {
        this.m_pMPControlInterfaceMenuFileSaveAll,
        this.m_pMPControlInterfaceMenuFileSaveSelected } );
      this.m_pMPControlInterfaceMenuFileSave.Name = "m_pMPControlInterfaceMenuFileSave";
      this.m_pMPControlInterfaceMenuFileSave.Size = new Size( 111, 22 );
      this.m_pMPControlInterfaceMenuFileSave.Text = "Save";
      // 
      // m_pMPControlInterfaceMenuFileSaveAll
      // 
      this.m_pMPControlInterfaceMenuFileSaveAll.Name = "m_pMPControlInterfaceMenuFileSaveAll";
      this.m_pMPControlInterfaceMenuFileSaveAll.Size = new Size( 118, 22 );
      this.m_pMPControlInterfaceMenuFileSaveAll.Text = "All";
      // 
      // m_pMPControlInterfaceMenuFileSaveSelected
      // 
      this.m_pMPControlInterfaceMenuFileSaveSelected.Name = "m_pMPControlInterfaceMenuFileSaveSelected";
      this.m_pMPControlInterfaceMenuFileSaveSelected.Size = new Size( 118, 22 );
      this.m_pMPControlInterfaceMenuFileSaveSelected.Text = "Selected";
      // 
      // m_pMPControlInterfaceMenuFileSaveAs
      // 
      this.m_pMPControlInterfaceMenuFileSaveAs.DropDownItems.AddRange( new ToolStripItem[] {
        this.m_pMPControlInterfaceMenuFileSaveAsAll,
        this.m_pMPControlInterfaceMenuFileSaveAsSelected } );
      this.m_pMPControlInterfaceMenuFileSaveAs.Name = "m_pMPControlInterfaceMenuFileSaveAs";
      this.m_pMPControlInterfaceMenuFileSaveAs.Size = new Size( 111, 22 );
      this.m_pMPControlInterfaceMenuFileSaveAs.Text = "SaveAs";
      // 
      // m_pMPControlInterfaceMenuFileSaveAsAll
      // 
      this.m_pMPControlInterfaceMenuFileSaveAsAll.Name = "m_pMPControlInterfaceMenuFileSaveAsAll";
      this.m_pMPControlInterfaceMenuFileSaveAsAll.Size = new Size( 118, 22 );
      this.m_pMPControlInterfaceMenuFileSaveAsAll.Text = "All";
      // 
      // m_pMPControlInterfaceMenuFileSaveAsSelected
      // 
      this.m_pMPControlInterfaceMenuFileSaveAsSelected.Name = "m_pMPControlInterfaceMenuFileSaveAsSelected";
      this.m_pMPControlInterfaceMenuFileSaveAsSelected.Size = new Size( 118, 22 );
      this.m_pMPControlInterfaceMenuFileSaveAsSelected.Text = "Selected";
      // 
      // m_pMPControlInterfaceMenuFileCopy
      // 
      this.m_pMPControlInterfaceMenuFileCopy.Name = "m_pMPControlInterfaceMenuFileCopy";
      this.m_pMPControlInterfaceMenuFileCopy.Size = new Size( 111, 22 );
      this.m_pMPControlInterfaceMenuFileCopy.Text = "Copy";
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new Size( 108, 6 );
      // 
      // m_pMPControlInterfaceMenuFileExit
      // 
      this.m_pMPControlInterfaceMenuFileExit.Name = "m_pMPControlInterfaceMenuFileExit";
      this.m_pMPControlInterfaceMenuFileExit.Size = new Size( 111, 22 );
      this.m_pMPControlInterfaceMenuFileExit.Text = "Exit";
      // 
      // m_pMPControlInterfaceMenuEdit
      // 
      this.m_pMPControlInterfaceMenuEdit.DropDownItems.AddRange( new ToolStripItem[] {
        this.m_pMPControlInterfaceMenuEditRefresh,
        this.m_pMPControlInterfaceMenuEditAlarmTest,
        this.m_pMPControlInterfaceMenuEditPreferences } );
      this.m_pMPControlInterfaceMenuEdit.Name = "m_pMPControlInterfaceMenuEdit";
      this.m_pMPControlInterfaceMenuEdit.Size = new Size( 39, 23 );
      this.m_pMPControlInterfaceMenuEdit.Text = "Edit";
      // 
      // m_pMPControlInterfaceMenuEditRefresh
      // 
      this.m_pMPControlInterfaceMenuEditRefresh.DropDownItems.AddRange( new ToolStripItem[] {
        this.m_pMPControlInterfaceMenuEditRefreshAll,
        this.m_pMPControlInterfaceMenuEditRefreshSelected } );
      this.m_pMPControlInterfaceMenuEditRefresh.Name = "m_pMPControlInterfaceMenuEditRefresh";
      this.m_pMPControlInterfaceMenuEditRefresh.Size = new Size( 135, 22 );
      this.m_pMPControlInterfaceMenuEditRefresh.Text = "Refresh";
      // 
      // m_pMPControlInterfaceMenuEditRefreshAll
      // 
      this.m_pMPControlInterfaceMenuEditRefreshAll.Name = "m_pMPControlInterfaceMenuEditRefreshAll";
      this.m_pMPControlInterfaceMenuEditRefreshAll.Size = new Size( 118, 22 );
      this.m_pMPControlInterfaceMenuEditRefreshAll.Text = "All";
      this.m_pMPControlInterfaceMenuEditRefreshAll.Click += new EventHandler( this.OnMPControlInterfaceMenuEditRefreshAllClick );
      // 
      // m_pMPControlInterfaceMenuEditRefreshSelected
      // 
      this.m_pMPControlInterfaceMenuEditRefreshSelected.Name = "m_pMPControlInterfaceMenuEditRefreshSelected";
      this.m_pMPControlInterfaceMenuEditRefreshSelected.Size = new Size( 118, 22 );
      this.m_pMPControlInterfaceMenuEditRefreshSelected.Text = "Selected";
      this.m_pMPControlInterfaceMenuEditRefreshSelected.Click += new EventHandler( this.OnMPControlInterfaceMenuEditRefreshSelectedClick );
      // 
      // m_pMPControlInterfaceMenuEditAlarmTest
      // 
      this.m_pMPControlInterfaceMenuEditAlarmTest.DropDownItems.AddRange( new ToolStripItem[] {
        this.m_pMPControlInterfaceMenuEditAlarmTestTest,
        this.m_pMPControlInterfaceMenuEditAlarmTestClear } );
      this.m_pMPControlInterfaceMenuEditAlarmTest.Name = "m_pMPControlInterfaceMenuEditAlarmTest";
      this.m_pMPControlInterfaceMenuEditAlarmTest.Size = new Size( 135, 22 );
      this.m_pMPControlInterfaceMenuEditAlarmTest.Text = "Alarm Test";
      // 
      // m_pMPControlInterfaceMenuEditAlarmTestTest
      // 
      this.m_pMPControlInterfaceMenuEditAlarmTestTest.DropDownItems.AddRange( new ToolStripItem[] {
        this.m_pMPControlInterfaceMenuEditAlarmTestTestAll,
        this.m_pMPControlInterfaceMenuEditAlarmTestTestSelected } );
      this.m_pMPControlInterfaceMenuEditAlarmTestTest.Name = "m_pMPControlInterfaceMenuEditAlarmTestTest";
      this.m_pMPControlInterfaceMenuEditAlarmTestTest.Size = new Size( 101, 22 );
      this.m_pMPControlInterfaceMenuEditAlarmTestTest.Text = "Test";
      // 
      // m_pMPControlInterfaceMenuEditAlarmTestTestAll
      // 
      this.m_pMPControlInterfaceMenuEditAlarmTestTestAll.Name = "m_pMPControlInterfaceMenuEditAlarmTestTestAll";
      this.m_pMPControlInterfaceMenuEditAlarmTestTestAll.Size = new Size( 118, 22 );
      this.m_pMPControlInterfaceMenuEditAlarmTestTestAll.Text = "All";
      this.m_pMPControlInterfaceMenuEditAlarmTestTestAll.Click += new EventHandler( this.OnMPControlInterfaceMenuEditAlarmTestTestAllClick );
      // 
      // m_pMPControlInterfaceMenuEditAlarmTestTestSelected
      // 
      this.m_pMPControlInterfaceMenuEditAlarmTestTestSelected.Name = "m_pMPControlInterfaceMenuEditAlarmTestTestSelected";
      this.m_pMPControlInterfaceMenuEditAlarmTestTestSelected.Size = new Size( 118, 22 );
      this.m_pMPControlInterfaceMenuEditAlarmTestTestSelected.Text = "Selected";
      this.m_pMPControlInterfaceMenuEditAlarmTestTestSelected.Click += new EventHandler( this.OnMPControlInterfaceMenuEditAlarmTestTestSelectedClick );
      // 
      // m_pMPControlInterfaceMenuEditAlarmTestClear
      // 
      this.m_pMPControlInterfaceMenuEditAlarmTestClear.DropDownItems.AddRange( new ToolStripItem[] {
        this.m_pMPControlInterfaceMenuEditAlarmTestClearAll,
        this.m_pMPControlInterfaceMenuEditAlarmTestClearSelected } );
      this.m_pMPControlInterfaceMenuEditAlarmTestClear.Name = "m_pMPControlInterfaceMenuEditAlarmTestClear";
      this.m_pMPControlInterfaceMenuEditAlarmTestClear.Size = new Size( 101, 22 );
      this.m_pMPControlInterfaceMenuEditAlarmTestClear.Text = "Clear";
      // 
      // m_pMPControlInterfaceMenuEditAlarmTestClearAll
      // 
      this.m_pMPControlInterfaceMenuEditAlarmTestClearAll.Name = "m_pMPControlInterfaceMenuEditAlarmTestClearAll";
      this.m_pMPControlInterfaceMenuEditAlarmTestClearAll.Size = new Size( 118, 22 );
      this.m_pMPControlInterfaceMenuEditAlarmTestClearAll.Text = "All";
      this.m_pMPControlInterfaceMenuEditAlarmTestClearAll.Click += new EventHandler( this.OnMPControlInterfaceMenuEditAlarmTestClearAllClick );
      // 
      // m_pMPControlInterfaceMenuEditAlarmTestClearSelected
      // 
      this.m_pMPControlInterfaceMenuEditAlarmTestClearSelected.Name = "m_pMPControlInterfaceMenuEditAlarmTestClearSelected";
      this.m_pMPControlInterfaceMenuEditAlarmTestClearSelected.Size = new Size( 118, 22 );
      this.m_pMPControlInterfaceMenuEditAlarmTestClearSelected.Text = "Selected";
      this.m_pMPControlInterfaceMenuEditAlarmTestClearSelected.Click += new EventHandler( this.OnMPControlInterfaceMenuEditAlarmTestClearSelectedClick );
      // 
      // m_pMPControlInterfaceMenuEditPreferences
      // 
      this.m_pMPControlInterfaceMenuEditPreferences.Name = "m_pMPControlInterfaceMenuEditPreferences";
      this.m_pMPControlInterfaceMenuEditPreferences.Size = new Size( 135, 22 );
      this.m_pMPControlInterfaceMenuEditPreferences.Text = "Preferences";
      this.m_pMPControlInterfaceMenuEditPreferences.Click += new EventHandler( this.OnMPControlInterfaceMenuEditPreferencesClick );
      // 
      // m_pMPControlInterfaceMenuSetUp
      // 
      this.m_pMPControlInterfaceMenuSetUp.DropDownItems.AddRange( new ToolStripItem[] {
        this.m_pMPControlInterfaceMenuSetUpConnection,
        this.m_pMPControlInterfaceMenuSetUpAutoUpdate,
        this.m_pMenuSetUpFind } );
      this.m_pMPControlInterfaceMenuSetUp.Name = "m_pMPControlInterfaceMenuSetUp";
      this.m_pMPControlInterfaceMenuSetUp.Size = new Size( 50, 23 );
      this.m_pMPControlInterfaceMenuSetUp.Text = "SetUp";
      // 
      // m_pMPControlInterfaceMenuSetUpConnection
      // 
      this.m_pMPControlInterfaceMenuSetUpConnection.Name = "m_pMPControlInterfaceMenuSetUpConnection";
      this.m_pMPControlInterfaceMenuSetUpConnection.Size = new Size( 138, 22 );
      this.m_pMPControlInterfaceMenuSetUpConnection.Text = "Connection";
      // 
      // m_pMPControlInterfaceMenuSetUpAutoUpdate
      // 
      this.m_pMPControlInterfaceMenuSetUpAutoUpdate.Name = "m_pMPControlInterfaceMenuSetUpAutoUpdate";
      this.m_pMPControlInterfaceMenuSetUpAutoUpdate.Size = new Size( 138, 22 );
      this.m_pMPControlInterfaceMenuSetUpAutoUpdate.Text = "AutoUpdate";
      // 
      // m_pMenuSetUpFind
      // 
      this.m_pMenuSetUpFind.BackColor = SystemColors.Control;
      this.m_pMenuSetUpFind.Name = "m_pMenuSetUpFind";
      this.m_pMenuSetUpFind.Size = new Size( 138, 22 );
      this.m_pMenuSetUpFind.Text = "Find";
      // 
      // m_pMPControlInterfaceMenuHelp
      // 
      this.m_pMPControlInterfaceMenuHelp.DropDownItems.AddRange( new ToolStripItem[] {
        this.m_pMPControlInterfaceMenuHelpAbout,
        this.m_pMPControlInterfaceMenuHelpHelp,
        this.m_pMPControlInterfaceMenuHelpShowDebugData } );
      this.m_pMPControlInterfaceMenuHelp.Name = "m_pMPControlInterfaceMenuHelp";
      this.m_pMPControlInterfaceMenuHelp.Size = new Size( 44, 23 );
      this.m_pMPControlInterfaceMenuHelp.Text = "Help";
      // 
      // m_pMPControlInterfaceMenuHelpAbout
      // 
      this.m_pMPControlInterfaceMenuHelpAbout.Name = "m_pMPControlInterfaceMenuHelpAbout";
      this.m_pMPControlInterfaceMenuHelpAbout.Size = new Size( 168, 22 );
      this.m_pMPControlInterfaceMenuHelpAbout.Text = "About";
      this.m_pMPControlInterfaceMenuHelpAbout.Click += new EventHandler( this.OnMPControlInterfaceMenuHelpAboutClick );
      // 
      // m_pMPControlInterfaceMenuHelpHelp
      // 
      this.m_pMPControlInterfaceMenuHelpHelp.Name = "m_pMPControlInterfaceMenuHelpHelp";
      this.m_pMPControlInterfaceMenuHelpHelp.Size = new Size( 168, 22 );
      this.m_pMPControlInterfaceMenuHelpHelp.Text = "Help";
      this.m_pMPControlInterfaceMenuHelpHelp.Click += new EventHandler( this.OnMPControlInterfaceMenuHelpHelpClick );
      // 
      // m_pMPControlInterfaceMenuHelpShowDebugData
      // 
      this.m_pMPControlInterfaceMenuHelpShowDebugData.Name = "m_pMPControlInterfaceMenuHelpShowDebugData";
      this.m_pMPControlInterfaceMenuHelpShowDebugData.Size = new Size( 168, 22 );
      this.m_pMPControlInterfaceMenuHelpShowDebugData.Text = "Show Debug Data";
      this.m_pMPControlInterfaceMenuHelpShowDebugData.Click += new EventHandler( this.OnMPControlInterfaceMenuHelpShowDebugDataClick );
      // 
      // m_pMenuPowerDistributionBxInfoTxt
      // 
      this.m_pMenuPowerDistributionBxInfoTxt.Alignment = ToolStripItemAlignment.Right;
      this.m_pMenuPowerDistributionBxInfoTxt.AutoSize = false;
      this.m_pMenuPowerDistributionBxInfoTxt.BackColor = SystemColors.Window;
      this.m_pMenuPowerDistributionBxInfoTxt.BorderStyle = BorderStyle.None;
      this.m_pMenuPowerDistributionBxInfoTxt.Name = "m_pMenuPowerDistributionBxInfoTxt";
      this.m_pMenuPowerDistributionBxInfoTxt.Size = new Size( 300, 23 );
      this.m_pMenuPowerDistributionBxInfoTxt.TextBoxTextAlign = HorizontalAlignment.Right;
      // 
      // m_pMPControlInterfaceTool
      // 
      this.m_pMPControlInterfaceTool.BackColor = SystemColors.Window;
      this.m_pMPControlInterfaceTool.Items.AddRange( new ToolStripItem[] {
        this.m_pSaveConfigBtn,
        this.m_pOpenConfigBtn,
        this.m_pFindAttacedBarsBtn,
        this.m_pRefreshWindowBtn } );
      this.m_pMPControlInterfaceTool.Location = new Point( 0, 27 );
      this.m_pMPControlInterfaceTool.Name = "m_pMPControlInterfaceTool";
      this.m_pMPControlInterfaceTool.Size = new Size( 1020, 25 );
      this.m_pMPControlInterfaceTool.TabIndex = 2;
      this.m_pMPControlInterfaceTool.Text = "toolStrip1";
      // 
      // m_pSaveConfigBtn
      // 
      this.m_pSaveConfigBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.m_pSaveConfigBtn.Image = (Image)resources.GetObject( "m_pSaveConfigBtn.Image" );
      this.m_pSaveConfigBtn.ImageTransparentColor = Color.Magenta;
      this.m_pSaveConfigBtn.Name = "m_pSaveConfigBtn";
      this.m_pSaveConfigBtn.Size = new Size( 23, 22 );
      this.m_pSaveConfigBtn.Text = "Save Config";
      this.m_pSaveConfigBtn.ToolTipText = "SaveConfig";
      this.m_pSaveConfigBtn.Click += new EventHandler( this.OnSaveConfigBtnClick );
      // 
      // m_pOpenConfigBtn
      // 
      this.m_pOpenConfigBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.m_pOpenConfigBtn.Image = (Image)resources.GetObject( "m_pOpenConfigBtn.Image" );
      this.m_pOpenConfigBtn.ImageTransparentColor = Color.Magenta;
      this.m_pOpenConfigBtn.Name = "m_pOpenConfigBtn";
      this.m_pOpenConfigBtn.Size = new Size( 23, 22 );
      this.m_pOpenConfigBtn.Text = "Open Configuration";
      this.m_pOpenConfigBtn.Click += new EventHandler( this.OnOpenConfigBtnClick );
      // 
      // m_pFindAttacedBarsBtn
      // 
      this.m_pFindAttacedBarsBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.m_pFindAttacedBarsBtn.Image = (Image)resources.GetObject( "m_pFindAttacedBarsBtn.Image" );
      this.m_pFindAttacedBarsBtn.ImageTransparentColor = Color.Magenta;
      this.m_pFindAttacedBarsBtn.Name = "m_pFindAttacedBarsBtn";
      this.m_pFindAttacedBarsBtn.Size = new Size( 23, 22 );
      this.m_pFindAttacedBarsBtn.Text = "toolStripButton1";
      this.m_pFindAttacedBarsBtn.ToolTipText = "Search for Attached Bars";
      this.m_pFindAttacedBarsBtn.Click += new EventHandler( this.OnMPControlInterfaceFindAttachedBarsBtnClick );
      // 
      // m_pRefreshWindowBtn
      // 
      this.m_pRefreshWindowBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.m_pRefreshWindowBtn.Image = (Image)resources.GetObject( "m_pRefreshWindowBtn.Image" );
      this.m_pRefreshWindowBtn.ImageTransparentColor = Color.Magenta;
      this.m_pRefreshWindowBtn.Name = "m_pRefreshWindowBtn";
      this.m_pRefreshWindowBtn.Size = new Size( 23, 22 );
      this.m_pRefreshWindowBtn.Text = "Resfresh Window";
      this.m_pRefreshWindowBtn.Click += new EventHandler( this.OnRefreshWindowBtnClick );
      // 
      // m_pAeroBarListView
      // 
      this.m_pAeroBarListView.AllowColumnReorder = true;
      this.m_pAeroBarListView.BackColor = SystemColors.Window;
      this.m_pAeroBarListView.BorderStyle = BorderStyle.None;
      this.m_pAeroBarListView.CheckBoxes = true;
      this.m_pAeroBarListView.Columns.AddRange( new ColumnHeader[] {
        this.columnHeader1 } );
      this.m_pAeroBarListView.Dock = DockStyle.Fill;
      this.m_pAeroBarListView.DoubleClickActivation = false;
      this.m_pAeroBarListView.Font = new Font( "Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)) );
      this.m_pAeroBarListView.FullRowSelect = true;
      this.m_pAeroBarListView.GridLines = true;
      this.m_pAeroBarListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
      this.m_pAeroBarListView.HideSelection = false;
      listViewItem1.StateImageIndex = 0;
      listViewItem2.StateImageIndex = 0;
      listViewItem3.StateImageIndex = 0;
      listViewItem4.StateImageIndex = 0;
      listViewItem5.StateImageIndex = 0;
      listViewItem6.StateImageIndex = 0;
      listViewItem7.StateImageIndex = 0;
      listViewItem8.StateImageIndex = 0;
      this.m_pAeroBarListView.Items.AddRange( new ListViewItem[] {
        listViewItem1,
        listViewItem2,
        listViewItem3,
        listViewItem4,
        listViewItem5,
        listViewItem6,
        listViewItem7,
        listViewItem8 } );
      this.m_pAeroBarListView.Location = new Point( 0, 52 );
      this.m_pAeroBarListView.MultiSelect = false;
      this.m_pAeroBarListView.Name = "m_pAeroBarListView";
      this.m_pAeroBarListView.Size = new Size( 1020, 189 );
      this.m_pAeroBarListView.TabIndex = 8;
      this.m_pAeroBarListView.UseCompatibleStateImageBehavior = false;
      this.m_pAeroBarListView.View = View.Details;
      // 
      // columnHeader1
      // 
      this.columnHeader1.Width = 113;
      // 
      // m_pListViewTextEditorTxBx
      // 
      this.m_pListViewTextEditorTxBx.AcceptsReturn = true;
      this.m_pListViewTextEditorTxBx.AccessibleName = "ListViewEditor";
      this.m_pListViewTextEditorTxBx.AccessibleRole = AccessibleRole.None;
      this.m_pListViewTextEditorTxBx.BackColor = Color.Yellow;
      this.m_pListViewTextEditorTxBx.Font = new Font( "Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)) );
      this.m_pListViewTextEditorTxBx.ForeColor = SystemColors.WindowText;
      this.m_pListViewTextEditorTxBx.Location = new Point( 422, 161 );
      this.m_pListViewTextEditorTxBx.Name = "m_pListViewTextEditorTxBx";
      this.m_pListViewTextEditorTxBx.Size = new Size( 100, 22 );
      this.m_pListViewTextEditorTxBx.TabIndex = 9;
      this.m_pListViewTextEditorTxBx.TextAlign = HorizontalAlignment.Center;
      this.m_pListViewTextEditorTxBx.Visible = false;
      this.m_pListViewTextEditorTxBx.WordWrap = false;
      // 
      // m_pListViewTextEditorModeCombBx
      // 
      this.m_pListViewTextEditorModeCombBx.BackColor = Color.Yellow;
      this.m_pListViewTextEditorModeCombBx.FormattingEnabled = true;
      this.m_pListViewTextEditorModeCombBx.Location = new Point( 422, 134 );
      this.m_pListViewTextEditorModeCombBx.Name = "m_pListViewTextEditorModeCombBx";
      this.m_pListViewTextEditorModeCombBx.Size = new Size( 100, 21 );
      this.m_pListViewTextEditorModeCombBx.TabIndex = 10;
      this.m_pListViewTextEditorModeCombBx.Visible = false;
      // 
      // MpPwrDistibutionBxFrm
      // 
      this.AutoScaleDimensions = new SizeF( 6F, 13F );
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size( 1020, 263 );
      this.Controls.Add( this.m_pListViewTextEditorModeCombBx );
      this.Controls.Add( this.m_pListViewTextEditorTxBx );
      this.Controls.Add( this.m_pAeroBarListView );
      this.Controls.Add( this.m_pMPControlInterfaceTool );
      this.Controls.Add( this.m_pMPControlInterfaceStatus );
      this.Controls.Add( this.m_pMPControlInterfaceMenu );
      this.Icon = (Icon)resources.GetObject( "$this.Icon" );
      this.MainMenuStrip = this.m_pMPControlInterfaceMenu;
      this.MaximizeBox = false;
      this.Name = "MpPwrDistibutionBxFrm";
      this.SizeGripStyle = SizeGripStyle.Hide;
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "MPControl";
      this.m_pMPControlInterfaceStatus.ResumeLayout( false );
      this.m_pMPControlInterfaceStatus.PerformLayout();
      this.m_pMPControlInterfaceMenu.ResumeLayout( false );
      this.m_pMPControlInterfaceMenu.PerformLayout();
      this.m_pMPControlInterfaceTool.ResumeLayout( false );
      this.m_pMPControlInterfaceTool.PerformLayout();
      this.ResumeLayout( false );
      this.PerformLayout();
    } // End InitializeComponent().
    #endregion
    #endregion
  } // End class MpPwrDistibutionBxFrm.
}
