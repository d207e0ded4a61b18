using System;
using System.Reflection;
using System.Diagnostics;
using System.Threading;
using System.Runtime.InteropServices;

namespace FuzzyDupes
{
    internal sealed class modPrevInstance
    {
        private const int SW_SHOWNORMAL = 1;
        private const int SW_SHOW = 5;
        private const int SW_RESTORE = 9;
        private static System.Threading.Mutex mutex;

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        private static extern bool IsIconic(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool IsWindowVisible(IntPtr hWnd);

        public static bool IsProcessAlreadyRunning()
        {

            // leave the mutex global so it
            // is not disposed by the runtime

            // NOTE: its ok to lock portions of the unmanaged
            // environment from managed memory - just ensure
            // the GC does not dispose of the object while
            // an unmanaged thread has a lock - that is the
            // 'lock'
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            // "Local\" limits the mutex to the current session, so copies running in other user
            // sessions are not detected. The name follows the assembly name, not the process name.
            string mutexName = "Local\\" + myAssembly.GetName().Name;
            bool createdNew;

            // The mutex does not need to be owned. Holding an open handle to the named mutex is
            // enough to make later copies see createdNew as false.
            mutex = new Mutex(false, mutexName, out createdNew);
            return (!createdNew);
        }

        /// <summary>
        /// Used to iterate the running processes looking for a process
        /// named the same as the current assemblies name, if one is
        /// found that is not itself we are going to attempt to send
        /// it a message to pop into focus
        /// </summary>
        public static void RaiseOtherProcess()
        {
            // get all the processes named the same as me
            Process current = Process.GetCurrentProcess();
            // This matches processes by assembly name, so it only finds the other copy while its
            // executable file name equals the assembly name.
            string currentName = Assembly.GetExecutingAssembly().GetName().Name;

            foreach (Process process in Process.GetProcessesByName(currentName))
            {
                if (current.Id != process.Id)
                {
                    // found a process that is not me, raise it

                    IntPtr hWnd = process.MainWindowHandle;

                    // Only the first other copy found is tried. If it has no main window, the
                    // search stops and no copy is raised.
                    if (hWnd == IntPtr.Zero)
                    {
                        // process has no main window - stop searching
                        break;
                    }


                    // force the window visible and raise it
                    if (!IsWindowVisible(hWnd))
                    {
                        // ShowWindowAsync posts the request without waiting, so a hung copy cannot
                        // block this process.
                        ShowWindowAsync(hWnd, SW_SHOW);
                    }

                    // A minimised window is restored first, because bringing it to the front alone
                    // would leave it minimised.
                    if (IsIconic(hWnd))
                    {
                        ShowWindowAsync(hWnd, SW_RESTORE);
                    }

                    // Windows may refuse the foreground change, and the result is ignored.
                    SetForegroundWindow(hWnd);

                    break;
                }
            }
        }
    }
}
