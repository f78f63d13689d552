/*
 * Shows the progress of an import run and lets the user cancel it or finish it. The constructor
 * subscribes to MultiThreadHandler's progress event, and FormClosed unsubscribes. Each event
 * passes through Instance_SetProgressEvent, which moves it to the UI thread and calls
 * SetProgressValue. SetProgressValue calls SetProgressBoundaries whenever the total changes, and
 * it limits how often the labels repaint. Load removes the close box and picks which buttons show
 * from ModLoadSub's rollback and simulation flags. Cancel rolls back an open company transaction
 * and sets ModLoadSub.iCancelProgress. Finish closes the dialog, closes the wizard unless this is
 * a simulation, and opens the detailed log for ModLoadSub.logSt.logID.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DTW;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.Compatibility;
using Microsoft.VisualBasic.Compatibility.VB6;
using ADODB;
using SAPbobsCOM;
using System.Threading;

namespace DTW
{
    partial class dlgProgress
    {
        /// <summary>
        /// With MF_BYCOMMAND, RemoveMenu reads its position argument as a menu command ID
        /// (SC_CLOSE), not as an index.
        /// </summary>
        const int MF_BYCOMMAND = 0x0;
        const int SC_CLOSE = 0xF060;

        /// <summary>
        /// MAXSTEPS does two jobs. It scales the percentage, and it sets how many repaints a large
        /// run gets.
        /// </summary>
        const short MAXSTEPS = 100;

        string sLblDetail = string.Empty;
        /// <summary>
        /// Holds sLblDetail with every "%2" replaced by the current maximum. SetProgressBoundaries
        /// rebuilds it each time the range changes.
        /// </summary>
        string sLblDetailPrep = string.Empty;

        /// <summary>
        /// Set by SetProgressBoundaries to Maximum / MAXSTEPS using integer division. For example,
        /// a maximum of 2500 gives 25 and a maximum of 50 gives 0.
        /// </summary>
        int stepSize = 0;

        /// <summary>
        /// Window and menu handles are passed as int here, so the form's IntPtr handle is converted
        /// with ToInt32 before the call.
        /// </summary>
        [DllImport("user32", EntryPoint = "GetSystemMenu", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int GetSystemMenu(int hwnd, int bRevert);

        [DllImport("user32", EntryPoint = "RemoveMenu", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int RemoveMenu(int hMenu, int nPosition, int wFlags);

        /// <summary>
        /// The rollback comes first, so work done in the open transaction is undone before the flag
        /// is set and the form closes. Closing also runs FormClosed, which unsubscribes from
        /// progress events.
        /// </summary>
        void cmdCancelProgress_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            try
            {
                // Roll back if in a transaction
                if (ModMain.vCmp.InTransaction == true)
                {
                    ModMain.vCmp.EndTransaction(BoWfTransOpt.wf_RollBack);
                }
                ModLoadSub.iCancelProgress = 1;
                Hide();
                Close();
            }
            catch (Exception exc)
            {
                ClassExtension.ErrorDealing(exc);
            }
        }

        void cmdFinishProgress_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            try
            {
                Thread.Sleep(50);
                Close();
                if (ModLoadSub.iSimulationFlag == 0)
                {
                    frmWizard.DefInstance.Close();
                }

                // Debug Log
                dlgDetailedLog.DefInstance.currLogId = ModLoadSub.logSt.logID;
                dlgDetailedLog.DefInstance.cmdNext.Visible = false;
                dlgDetailedLog.DefInstance.cmdPrevious.Visible = false;
                dlgDetailedLog.DefInstance.ShowDialog();
            }
            catch (Exception exc)
            {
                ClassExtension.ErrorDealing(exc);
            }
        }

        private void dlgProgress_Load(System.Object eventSender, System.EventArgs eventArgs)
        {
            try
            {
                this.Cursor = Cursors.Default;
                int hmenu = 0;

                System.IntPtr frmhWnd = this.Handle;

                // Removing SC_CLOSE takes Close off the system menu and disables the close box, so
                // the dialog closes only through Cancel or Finish. The system menu is Windows' own:
                // elsewhere the call would throw and skip the rest of this setup.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    hmenu = GetSystemMenu(frmhWnd.ToInt32(), 0);
                    RemoveMenu(hmenu, SC_CLOSE, MF_BYCOMMAND);
                }

                modWizard.LoadResStrings(this);

                cmdFinishProgress.Enabled = false;

                cmdCancelProgress.Visible = false;

                // Cancel shows only when the rollback flag or the simulation flag is 1. In a
                // simulation Finish is also hidden, which leaves Cancel as the only button.
                if (ModLoadSub.iRollbackFlag == 1)
                {
                    cmdCancelProgress.Enabled = true;
                    cmdCancelProgress.Visible = true;
                }
                else
                {
                    cmdCancelProgress.Enabled = false;
                    cmdCancelProgress.Visible = false;
                }

                if (ModLoadSub.iSimulationFlag == 1)
                {
                    cmdCancelProgress.Enabled = true;
                    cmdCancelProgress.Visible = true;
                    cmdFinishProgress.Visible = false;
                }

                Height = (int)Support.TwipsToPixelsY(2960);

                cmdCancelProgress.Top = (int)Support.TwipsToPixelsY(2040);
                cmdFinishProgress.Top = (int)Support.TwipsToPixelsY(2040);

                if (ModLoadSub.iRollbackFlag == 1)
                {
                    cmdCancelProgress.Enabled = true;
                    cmdCancelProgress.Visible = true;
                }
                else
                {
                    cmdCancelProgress.Enabled = false;
                    cmdCancelProgress.Visible = false;
                }

                if (ModLoadSub.iSimulationFlag == 1)
                {
                    cmdCancelProgress.Enabled = true;
                    cmdCancelProgress.Visible = true;
                }

                lblAddSuc.Text = "";
                lblAddFail.Text = "";
                lblUpdateSuc.Text = "";
                lblUpdateFail.Text = "";

                Width = 380;
                Height = 274;

                // Centres the dialog horizontally over MDIMain and places it 900 twips above the
                // vertical centre. At 15 twips per pixel, a 1000-pixel-wide MDIMain and a
                // 380-pixel dialog give x = 500 - 190 = 310 pixels.
                SetBounds((int)Support.TwipsToPixelsX(Support.PixelsToTwipsX(MDIMain.DefInstance.Width) / 2 - Support.PixelsToTwipsX(Width) / 2), (int)Support.TwipsToPixelsY(Support.PixelsToTwipsY(MDIMain.DefInstance.Height) / 2 - Support.PixelsToTwipsY(Height) / 2 - 900), 0, 0, BoundsSpecified.Location);
                CenterToParent();

                this.Cursor = Cursors.Default;
            }
            catch (Exception exc)
            {
                ClassExtension.ErrorDealing(exc);
            }
        }
        public void SetProgressBoundaries(ref int AMin, ref int AMax)
        {

            try
            {
                // Resetting to 0..100 with Value 0 makes the bar start empty again before the new
                // range is applied.
                pbrLoading.Minimum = 0;
                pbrLoading.Maximum = 100;
                pbrLoading.Value = 0;

                pbrLoading.Minimum = AMin;
                pbrLoading.Maximum = AMax;

                // Conversion.Int gets an integer result here, so any range of 100 or less gives a
                // stepSize of 0 or 1.
                stepSize = Conversion.Int(pbrLoading.Maximum / MAXSTEPS);
                sLblDetailPrep = Strings.Replace(sLblDetail, "%2", Convert.ToString(AMax), 1, -1, Constants.vbBinaryCompare);

                Refresh();
            }
            catch (Exception exc)
            {
                ClassExtension.ErrorDealing(exc);
            }
        }

        /// <summary>
        /// Values past the total are dropped. If TValue is 0 and AValue is 0, the guard lets them
        /// through, the percentage division throws, and the catch passes the error to ErrorDealing.
        /// </summary>
        public void SetProgressValue(int AValue, int TValue, int FValue)
        {
            if (AValue > TValue) return ;

            try
            {
                short percentage = 0;

                if (ModLoadSub.iSimulationFlag == 1)
                {
                    lblHeading.Text = "Import Simulation";
                }
                else
                {
                    lblHeading.Text = "Import Process";
                }

                // For example, AValue 37 and TValue 200 give 3700 / 200 = 18, which displays as
                // "18%".
                percentage = (short)((AValue * MAXSTEPS) / TValue);
                
                // The bar is rescaled to 0..TValue on the first event and on any change of total.
                // The local zero exists because a ref argument must be a variable.
                if (pbrLoading.Maximum != TValue) 
                {
                    int zero = 0;        
                    SetProgressBoundaries(ref zero,ref TValue );
                }
                
                // A Maximum above MAXSTEPS makes stepSize at least 1, so the modulo never divides
                // by zero. With TValue 2500 and stepSize 25, only AValue 25, 50, 75 and so on
                // repaint. AValue 2499 leaves "2475 out of 2500" on screen.
                if (pbrLoading.Maximum > MAXSTEPS)
                {
                    if ((AValue % stepSize) == 0)
                    {
                        pbrLoading.Value = AValue;
                        lblNumberProcessed.Text = Convert.ToString(AValue) + " out of " + Convert.ToString(TValue);
                        lblErrorNumberDetected.Text = Convert.ToString(FValue);
                        lblProcessPercentage.Text = Convert.ToString(percentage) + "%";

                        Refresh();
                        // Pumps pending window messages, so the form repaints and a Cancel click
                        // can be handled while the run keeps calling in.
                        Application.DoEvents();
                    }
                }
                else
                {
                    pbrLoading.Value = AValue;
                    lblNumberProcessed.Text = Convert.ToString(AValue) + " out of " + Convert.ToString(TValue);
                    lblErrorNumberDetected.Text = Convert.ToString(FValue);
                    lblProcessPercentage.Text = Convert.ToString(percentage) + "%";

                    Refresh();
                    Application.DoEvents();
                }
            }
            catch (Exception exc)
            {
                ClassExtension.ErrorDealing(exc);
            }
        }

        public delegate void delegateUpdateProgressValue(object sender, ProgressEventArgs args);
        /// <summary>
        /// Invoke is synchronous, so the raising thread waits until the UI has updated. The method
        /// then runs again on the UI thread, where InvokeRequired is false and the update goes
        /// through.
        /// </summary>
        public void Instance_SetProgressEvent(object sender, ProgressEventArgs args)
        {
            try
            {
                if (this.InvokeRequired)
                    this.Invoke(new delegateUpdateProgressValue(Instance_SetProgressEvent), new object[] { sender, args });
                else
                {
                    SetProgressValue(args.AValue, args.TValue, args.FValue);
                }
            }
            catch (Exception exc)
            {
                ClassExtension.ErrorDealing(exc);
            }
        }

        void dlgProgress_FormClosed(object eventSender, System.Windows.Forms.FormClosedEventArgs eventArgs)
        {
            // The next run's dialog gets the progress; this closed one no longer can.
            MultiThreadHandler.Instance.SetProgressEvent -= new EventHandler<ProgressEventArgs>(Instance_SetProgressEvent);
        }
        
        /// <summary>
        /// When the DefInstance getter is building the form, this instance becomes the default one.
        /// Otherwise it becomes the default only if this form's class holds the assembly entry
        /// point. Every instance subscribes to progress events, and each one keeps receiving them
        /// until it is closed.
        /// </summary>
        public dlgProgress()
        {
            
            if (m_vb6FormDefInstance is null)
            {
                if (m_InitializingDefInstance)
                {
                    m_vb6FormDefInstance = this;
                }
                else
                {
                    try
                    {
                        //For the start-up form, the first instance created is the default instance.
                        if (System.Reflection.Assembly.GetExecutingAssembly().EntryPoint.DeclaringType == this.GetType())
                        {
                            m_vb6FormDefInstance = this;
                        }
                    }
                    catch (Exception exc)
                    {
                        ClassExtension.ErrorDealing(exc);
                    }
                }
            }

            InitializeComponent();
            this.MdiParent = MDIMain.DefInstance;

            // event declarations
            MultiThreadHandler.Instance.SetProgressEvent += new EventHandler<ProgressEventArgs>(Instance_SetProgressEvent);

        }
    }
}
