/*
 * Hosts Utilities.Run as a Windows service on its own worker thread. OnStart creates and starts a
 * new thread only when none exists or the previous one is unstarted or stopped, so repeated starts
 * do not add a second worker. OnStop logs and aborts the thread if it is still alive.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceProcess;

namespace Sitecore.PrintStudio.InDesignProcessingService
{
    public class InDesignService : ServiceBase
    {
        /// <summary>
        /// Worker thread shared by OnStart and OnStop; null before the first start.
        /// </summary>
        private System.Threading.Thread runningThread; 
        /// <summary>
        /// The same Utilities instance is reused on every restart, so each new thread runs Run on
        /// one shared object.
        /// </summary>
        private readonly Utilities useUtilities = new Utilities();

        public InDesignService()
        {
            InitializeComponent();
        }

        protected override void OnStart(string[] args)
        {
            EventLog.WriteEntry("InDesignProcessingService: on start");

            // Start thread if not alredy alive and does not have any state that mentiones it is alive
            if (this.runningThread == null || (this.runningThread.ThreadState & (System.Threading.ThreadState.Unstarted | System.Threading.ThreadState.Stopped)) != 0)
            {
                this.runningThread = new System.Threading.Thread(this.useUtilities.Run);
                this.runningThread.Start();
            }
            Logger.FileLogger.Logger.WriteCatchToFile("InDesignProcessingService started");
        }

        protected override void OnStop()
        {
            EventLog.WriteEntry("InDesignProcessingService: on stop");
            Logger.FileLogger.Logger.WriteCatchToFile("InDesignProcessingService stopped");
            if (this.runningThread != null && this.runningThread.IsAlive)
            {
                this.runningThread.Abort();
            }
        }
        
        /// <summary>
        /// InitializeComponent adds nothing here, so this stays null and Dispose only reaches the
        /// base call.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            
            this.ServiceName = "InDesign Processing Service";
        }
    }
}
