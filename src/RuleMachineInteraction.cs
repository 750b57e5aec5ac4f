/*
 * Records the executable path of an external process and, on stop, kills every running process
 * whose main module is that exact file. StartInterface only stores the path and launches nothing;
 * StopInterface before any start does nothing.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

using TORLATIX.WinCan;
using TORLATIX.WinCan.Data;
using TORLATIX.WinCan.Data.EF;
using System.IO;
using System.Security.Cryptography;

namespace TORLATIX.App.WinCan.VX
{
    public static class RuleMachineInteraction
    {
        static string m_applicationProcess = null;
        static string m_applicationPath = null;

        static RuleMachineInteraction()
        {
            m_applicationPath = Directory.GetCurrentDirectory();
        }

        #region Public methods to manage interface process

        public static void StartInterface(string processPath)
        {
            m_applicationProcess = processPath;
        }

        public static void StopInterface()
        {
            if (m_applicationProcess != null)
            {
                // Reading MainModule throws for processes that cannot be inspected, such as
                // protected system processes, so each check has its own try and failures are
                // skipped. The path must match exactly, letter case included.
                List<Process> processList = new List<Process>(Process.GetProcesses().ToList());
                foreach (Process pr in processList)
                {
                    try
                    {
                        if (pr.MainModule.FileName != string.Empty && pr.MainModule.FileName == m_applicationProcess)
                        {
                            pr.Kill();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        #endregion

        #region IDisposable Members

        public static void Dispose()
        {
        }

        #endregion
    }
}
