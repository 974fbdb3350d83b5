using System;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Diagnostics;
using Wizard.UI;

namespace TalviVel.Cdp.Client
{
    /// <summary>
    /// Represents the entry class of the WinForms CDPClient.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            bool mutexGlobalCreated;
            // Owning the Global mutex marks the one instance across all sessions; the Local mutex
            // is per session, so together they tell a same-session duplicate from one in another
            // session.
            Mutex mutexApplicationGlobal = new Mutex(true, "Global\\CdpClientUIMutex", out mutexGlobalCreated);

            bool mutexLocalCreated;
            Mutex mutexApplicationLocal = new Mutex(true, "Local\\CdpClientUIMutex", out mutexLocalCreated);

            // shows a message and exists the application if the global mutex was already created
            if (!mutexGlobalCreated)
            {
                // Stays false when the other instance is woken through remoting, so no warning is
                // shown in that case.
                bool showErrMessage = false;

                // catch Admin user scenario
                if (mutexLocalCreated)
                {
                    // this instance is being run under an admin account
                    showErrMessage = true;
                }
                else
                {
                    // get the list of all processes by current running application name - UI.vshost is generated during debugging
                    Process[] appProcesses = System.Diagnostics.Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName);

                    // if Admin is not running a second app AND if user launches a second instance as a non-Admin then bring up existing instance
                    if (appProcesses != null && appProcesses.Length > 1)
                    {
                        // Only the first other process decides the outcome, because every path
                        // inside breaks out of the loop.
                        foreach (System.Diagnostics.Process appProcess in appProcesses)
                        {
                            // check to see if it is the current windowed process
                            if (appProcess.Id != Process.GetCurrentProcess().Id)
                            {
                                // check if process is running under the same security context
                                if (appProcess.SessionId == Process.GetCurrentProcess().SessionId)
                                {
                                    try
                                    {
                                        // use remoting to communicate to the running sessions
                                        IpcClientChannel channel = new IpcClientChannel();
                                        // Registering a second channel of the same name in one
                                        // AppDomain throws, which the catch below turns into the
                                        // warning.
                                        ChannelServices.RegisterChannel(channel, false);

                                        // This call only builds a proxy; connection failures
                                        // surface on the MaximizeApp call and fall into the catch.
                                        IpcCallbackObject remote = (IpcCallbackObject)Activator.GetObject(typeof(IpcCallbackObject), "ipc://CdpClientUIIpcCallBack/MaximizeApp");
                                        if (!remote.Equals(null))
                                        {
                                            remote.MaximizeApp();
                                        }
                                    }

                                    catch (Exception)
                                    {
                                        // in case unable to bring app up through remoting just display message to launch existing app
                                        showErrMessage = true;
                                    }
                                    break;
                                }
                                else
                                {
                                    // A copy in another session cannot be reached over this IPC
                                    // port name, so only the warning is possible.
                                    showErrMessage = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                if (showErrMessage)
                {
                    // The Guid is passed so the message box can throttle repeated displays of this
                    // warning.
                    DsaMessageBox.Show(Properties.Resources.SingleInstance, "CDP", MessageBoxButtons.OK, MessageBoxIcon.Warning, SingleInstanceGuid, DialogResult.OK);
                }

                // Exits without running the UI whether or not a warning was shown.
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new TalviVel.Cdp.Client.Main(args));

            // Keeps both mutexes reachable until the message loop ends; otherwise the GC could
            // collect them while the UI runs and a second launch would no longer see the name as
            // taken.
            GC.KeepAlive(mutexApplicationGlobal);
            GC.KeepAlive(mutexApplicationLocal);
        }

        private static int CountOfApplicationInstances()
        {
            // Starts at -1 so the current process, which matches itself, brings the count to zero
            // when it is the only instance.
            int instanceCount = -1;
            Process currentProcess = Process.GetCurrentProcess();
            Process[] appProcesses = System.Diagnostics.Process.GetProcessesByName(currentProcess.ProcessName);

            string appLocation = string.Empty;

            foreach (Process appProcess in appProcesses)
            {
                appLocation = System.Reflection.Assembly.GetExecutingAssembly().Location;
                appLocation = appLocation.Replace("/", "\\");

                // Removing "vshost." lets a debugger-hosted executable compare equal to the
                // installed path.
                if (string.Compare(appLocation, appProcess.MainModule.FileName.Replace("vshost.", string.Empty), true) == 0)
                {
                    instanceCount = instanceCount + 1;
                }
            }

            return instanceCount;
        }

        //bugfix GUID to throttle showing MessageBox
        private static Guid SingleInstanceGuid = new Guid("B74A8D74-92E1-45fa-B1D5-33C346B4FD6A");
    }

    public sealed class IpcCallbackObject : MarshalByRefObject
    {
        public delegate void IpcCallback();

        /// <summary>
        /// Static, so a remote call on any server-side instance reaches the same handlers; with no
        /// subscriber MaximizeApp does nothing.
        /// </summary>
        public static event IpcCallback IpcCallbackEvent = null;

        public IpcCallbackObject()
        {
        }

        public void MaximizeApp()
        {
            if (IpcCallbackEvent != null)
            {
                IpcCallbackEvent();
            }
        }
    }
}
