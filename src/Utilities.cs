/*
 * Polls the job folder once a second and runs the server executable on each XML file, passing its
 * quoted path. It waits for each run to exit, renames the file by exit code and logs the new path;
 * an exception during a pass is logged and polling continues.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Sitecore.PrintStudio.InDesignProcessingService
{
    /// <summary>
    /// Hands each job file in the job folder to the InDesign server until the thread is aborted.
    /// </summary>
    public class Utilities
    {
        public void Run()
        {
            while (true)
            {
                try
                {
                    foreach (string job in Directory.GetFiles(ConfigurationManager.AppSettings["JobFolder"], "*.xml"))
                    {
                        using (Process server = Process.Start(ConfigurationManager.AppSettings["InDesignServer"], "\"" + job + "\""))
                        {
                            server.WaitForExit();
                            // For example, jobs\a.xml becomes jobs\a.xml.done on exit code 0 and
                            // jobs\a.xml.failed on any other code.
                            string result = job + (server.ExitCode == 0 ? ".done" : ".failed");
                            // The renamed file no longer matches *.xml, so later passes skip it.
                            File.Move(job, result);
                            Logger.FileLogger.Logger.WriteCatchToFile(result);
                        }
                    }
                }
                catch (Exception exception)
                {
                    // An exception ends the current pass, and the remaining files wait for the
                    // next one.
                    Logger.FileLogger.Logger.WriteCatchToFile(exception.Message);
                }

                Thread.Sleep(1000);
            }
        }
    }
}
