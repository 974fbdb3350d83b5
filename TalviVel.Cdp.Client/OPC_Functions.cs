/*
 * Manages a backup configuration file and the related Windows services. It reads section-based cfg
 * files into set descriptions, collects pool drives from each set's ImageRoot, rewrites registry
 * data from those sets, and checks recovered configurations against drive letters and the pools
 * the service reports. RestartServices checks that both named services exist, stops the image
 * manager, then starts the client host. OPC_LogData logs each failure and then throws it, so a
 * call to it always ends the current path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceProcess;
using TalviVel.Cdp.Client.Components;
using TalviVel.Cdp.Service;
using Path = System.IO.Path;

namespace TalviVel.Cdp.Client
{
    /// <summary>
    /// OnPrem_Client Logging stuff for consistency
    /// </summary>
    public class OPC_LogData
    {
        /// <summary>
        /// Always throws after logging, so code after a call runs only when the call is skipped.
        /// </summary>
        public static void Exception(string reason)
        {
            LoggerHelper.LogMessage(string.Format("OPC_LogData error: {0}", reason));
            throw new Exception(reason);
        }
        /// <summary>
        /// Keeps innerE as InnerException on the thrown exception, while the logged message gets
        /// the same prefix as the overload above.
        /// </summary>
        public static void Exception(string reason, Exception innerE)
        {
            LoggerHelper.WriteException(string.Format("OPC_LogData error: {0}", reason), innerE);
            throw new Exception(reason, innerE);
        }
    }

    /// <summary>
    /// OnPrem_Client functions to manage reg files
    /// </summary>
    class OPC_SIMReg
    {
        /// <summary>
        /// Service names must equal the installed ServiceName exactly, because the comparisons
        /// below are case-sensitive.
        /// </summary>
        private static readonly string SBSImageManagerName = "SBSImageManager";
        private static readonly string UIServiceName = "CdpClientServiceHost";

        /// <summary>
        /// Stops the image manager service, waiting up to TIMEOUT minutes, and then starts the
        /// client host service, waiting for Running. Each failure is logged and rethrown as a new
        /// Exception.
        /// </summary>
        public static void RestartServices()
        {
            const int TIMEOUT = 2;  //in minutes
            ServiceController[] sc = ServiceController.GetServices();

            // Checks both services are installed before touching either. A missing one throws, and
            // no service is changed.
            bool bValid = false;
            foreach (ServiceController controller in sc)
            {
                if (controller.ServiceName == SBSImageManagerName) { bValid = true; }
            }
            if (!bValid)
            {
                OPC_LogData.Exception(string.Format("RestartServices can't find service {0}", SBSImageManagerName));
            }

            bValid = false;
            foreach (ServiceController controller in sc)
            {
                if (controller.ServiceName == UIServiceName) { bValid = true; }
            }
            if (!bValid)
            {
                OPC_LogData.Exception(string.Format("RestartServices can't find service {0}", UIServiceName));
            }

            ServiceController cdpMgr = new ServiceController(SBSImageManagerName);
            //stop cdp
            if (!cdpMgr.Status.Equals(ServiceControllerStatus.Stopped))
            {
                // A timeout is rethrown without an inner exception. Any other error, such as
                // access denied, keeps the cause as InnerException.
                try
                {
                    cdpMgr.Stop();
                    cdpMgr.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromMinutes(TIMEOUT));
                }
                catch (System.ServiceProcess.TimeoutException)
                {
                    OPC_LogData.Exception(string.Format("OPC_SIMReg.RestartServices timeout while waiting for {0} to stop", SBSImageManagerName));
                }
                catch (Exception ex)
                {
                    OPC_LogData.Exception(string.Format("OPC_SIMReg.RestartServices timeout while stopping {0}", SBSImageManagerName), ex);
                }
            }

            //start ui
            ServiceController cdpUI;
            // Start is called without checking the current status. Starting a service that is
            // already running throws InvalidOperationException, which the general catch handles.
            try
            {
                cdpUI = new ServiceController(UIServiceName);
                cdpUI.Start();
                cdpUI.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMinutes(TIMEOUT));
            }
            catch (System.ServiceProcess.TimeoutException)
            {
                OPC_LogData.Exception(string.Format("OPC_SIMReg.RestartServices timeout while waiting for {0} to start", UIServiceName));
            }
            catch (Exception ex)
            {
                OPC_LogData.Exception(string.Format("OPC_SIMReg.RestartServices timeout while starting {0}", UIServiceName), ex);
            }
        }

        /// <summary>
        /// Reads the set names from the cfg file at the given path for app section appName. It
        /// returns in poolDrives the drive roots found in those sets' ImageRoot values.
        /// </summary>
        public static List<string> GetSetsFrom(string directory, string appName, out List<string> poolDrives)
        {
            // A fresh instance is used so PoolDrives holds only the drives from this file.
            OPC_SIMReg reg = new OPC_SIMReg();
            List<OPC_SetInfo> setInfo = reg.GetSetsFromDBCfg(directory, appName);
            List<string> sets = new List<string>();
            foreach (OPC_SetInfo si in setInfo)
                sets.Add(si.SetName);
            // There is one entry per set with a readable ImageRoot, so the same drive can appear
            // more than once.
            poolDrives = reg.PoolDrives;
            return sets;
        }

        private List<string> _poolDrives = new List<string>();

        public List<string> PoolDrives
        {
            get { return _poolDrives; }
        }

        /// <summary>
        /// Returns false if the old app registry data could not be deleted, the new data could not
        /// be written, or anything threw. The exception is logged, not rethrown.
        /// </summary>
        public static bool ReplaceRegWithSetsFrom(string directory, string appName)
        {
            bool didComplete = true;
            OPC_SIMReg reg = new OPC_SIMReg();
            try
            {
                List<OPC_SetInfo> setInfo = reg.GetSetsFromDBCfg(directory, appName);
                OPC_AppInfo appInfo = new OPC_AppInfo(appName, setInfo);

                // The assignment stores the delete result, so WriteToRegistry runs only after a
                // successful delete and a failed delete is returned as-is.
                if (didComplete = appInfo.DeleteSbsImageMngrAppFromReg())
                {
                    didComplete = appInfo.WriteToRegistry();
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.WriteException("OPC_SIMReg.OPC_ReplaceRegWithSetsFrom", ex);
                didComplete = false;
            }

            return didComplete;
        }

        /// <summary>
        /// Returns true when the recovered configuration names a set that the service does not
        /// report as active. Separately, allowRecover is set to false when any pool drive differs
        /// from destDrive. If the cfg file cannot be read, it returns false with allowRecover still
        /// true.
        /// </summary>
        public static bool FoundOrphanPoolMismatch(string destDrive, bool silent, ref bool allowRecover)
        {
            bool configReadFailed = false;
            bool result = false;

            // Default allow to true, it gets set to false when there is issue
            allowRecover = true;

            // Get sets (orphaned pools) from recovered cfg file
            List<string> recoverPools = new List<string>();
            List<string> poolsDrive = null;
            try
            {
                // destDrive must end in a separator, such as "E:\", both to build the path and to
                // compare equal to the three-character pool drives.
                string cfgFile = destDrive + @"Continuum.CDP\cdp.root.cfg";
                recoverPools = OPC_SIMReg.GetSetsFrom(cfgFile, "CDP_SCHEMA_1-V1.1", out poolsDrive);
            }
            catch (Exception ex)
            {
                LoggerHelper.LogException("OPC_SIMReg.FoundOrphanPoolMismatch", ex);
                configReadFailed = true;
            }

            if (!configReadFailed)
            {
                // make sure the drive letters are the same as the recover destination drive (new cfg file)
                // if not, prompt the user. If we don't...the next engine cycle breaks
                foreach (string drv in poolsDrive)
                {
                    // Case-sensitive check: with destDrive "E:\" and ImageRoot "D:\Pools\A", the
                    // pool drive "D:\" differs, so recovery is blocked. Only the first mismatch is
                    // reported.
                    if (drv != destDrive)
                    {
                        if (!silent)
                        {
                            RenamedDrive rd = new RenamedDrive(drv);
                            rd.ShowDialog();
                        }
                        allowRecover = false;
                        break;
                    }
                }

                // we still have to check for orphans...supplies lists of both:
                //  -orphan sets on this machine when we came in
                //  -sets in the recovered cfg when we're done
                //
                // if we have inactive sets on the machine that aren't active, we need to lock down recover!
                List<string> activePools = Helpers.GetActivePoolNames();

                // Every recovered set is checked, and one that is not active is enough for true.
                // Errors from the service query are not caught here.
                foreach (string s in recoverPools)
                {
                    if (!activePools.Contains(s))
                    {
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Finds the line exactly equal to category, then collects name=value lines until a line
        /// starting with '['. Lines are not trimmed, so trailing spaces stop a header from
        /// matching. Each call reopens the file and scans from the start.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> GetCategoryData(string filePath, string category)
        {
            System.Collections.Generic.Dictionary<string, string> data =
                new System.Collections.Generic.Dictionary<string, string>();

            try
            {
                string line;
                using (TextReader reader = new StreamReader(filePath))
                {
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (line.CompareTo(category) == 0)
                            break;
                    }

                    // Reaching the end of the file without the header throws, so a missing section
                    // is an error and not an empty result.
                    if (line == null)
                        OPC_LogData.Exception(string.Format("GetCategoryData can't find category {0} in {1}", category, filePath));

                    while ((line = reader.ReadLine()) != null)
                    {
                        // Blank lines within or after a section are skipped.
                        if (line.Length == 0)
                            continue;
                        if (line[0] == '[')
                            break;
                        // Only the first '=' splits the line: "ImageRoot=D:\Pools\A=1" gives name
                        // "ImageRoot" and value "D:\Pools\A=1".
                        int index = line.IndexOf("=");
                        // OPC_LogData.Exception throws, so Substring is never reached with index
                        // -1.
                        if (-1 == index)
                            OPC_LogData.Exception(string.Format("GetCategoryData file corrupt {0} on line with {1}", filePath, line));
                        string name = line.Substring(0, index);
                        string value = line.Substring(index + 1);
                        // A name that appears twice in one section makes Add throw. That exception
                        // is logged and rethrown like any other.
                        data.Add(name, value);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.WriteException("OPC_SIMReg.OPC_GetCategoryData", ex);
                data.Clear();
                throw ex;
            }

            return data;
        }

        /// <summary>
        /// Each key in the app section [$APP$name] is a set name, and that set's values are read
        /// from its own [$SET$name] section. Any failure is logged and rethrown, and no partial
        /// list is returned.
        /// </summary>
        public List<OPC_SetInfo> GetSetsFromDBCfg(string filePath, string AppName)
        {
            List<OPC_SetInfo> setInfoList = new List<OPC_SetInfo>();

            try
            {
                // get all of the keys in the system database named cdp_ schema...only this is valid
                System.Collections.Generic.Dictionary<string, string> appData =
                    GetCategoryData(filePath, string.Format("[$APP${0}]", AppName));

                foreach (System.Collections.Generic.KeyValuePair<string, string> item in appData)
                {
                    System.Collections.Generic.Dictionary<string, string> setData =
                        GetCategoryData(filePath, string.Format("[$SET${0}]", item.Key));
                    try
                    {
                        // Records the first three characters of ImageRoot, such as "D:\". A set
                        // with no ImageRoot, or one shorter than three characters, adds no pool
                        // drive and is still listed.
                        string imageRoot = setData["ImageRoot"];
                        _poolDrives.Add(imageRoot.Substring(0, 3));
                    }
                    catch { } // just catch it...pick it up later if it really matters.

                    OPC_SetInfo setInfo = new OPC_SetInfo(item.Key, setData);
                    setInfoList.Add(setInfo);
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.WriteException("OPC_SIMReg.OPC_GetSetsFromDBCfg", ex);
                setInfoList.Clear();
                throw ex;
            }
            return setInfoList;
        }
    }
}
