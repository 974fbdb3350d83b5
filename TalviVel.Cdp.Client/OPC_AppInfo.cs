using System.Collections.Generic;
using TalviVel.Cdp.Service;
using Microsoft.Win32;

namespace TalviVel.Cdp.Client
{
    /// <summary>
    /// Holds information read in from the OPC file for an Application
    /// Builds the registry data from that information
    /// Has a static method for cleaning up the registry.
    /// </summary>
    class OPC_AppInfo
    {
        /// <summary>
        /// Parent key for every application; both the delete and write methods open it with write
        /// access, so they need rights to change HKLM.
        /// </summary>
        private static readonly string SbsImageManagerKeyName = @"SYSTEM\CurrentControlSet\Services\SBSImageManager";
        private readonly List<OPC_SetInfo> _setList;
        private string _appName = string.Empty;

        /// <summary>
        /// Create a ApplicationInfo instance of an App element scanned from the OPC file.
        /// </summary>
        /// <param name="AppName">App Name read from the OPC</param>
        /// <param name="newSetList">List of the Sets within this Application</param>
        public OPC_AppInfo(string AppName, List<OPC_SetInfo> newSetList)
        {
            this._appName = AppName;
            this._setList = newSetList;
        }

        /// <summary>
        /// Before we write the new application info to the registry,
        /// Delete the entire tree.
        /// </summary>
        public bool DeleteSbsImageMngrAppFromReg()
        {
            bool returnStatus = true;

            try
            {
                RegistryKey sbsImgMngrKey = Registry.LocalMachine.OpenSubKey(SbsImageManagerKeyName, true);
                // Opened only to test whether the application key exists; it is closed before the
                // tree is deleted.
                RegistryKey appKey = sbsImgMngrKey.OpenSubKey(_appName);
                if (null != appKey)
                {
                    appKey.Close();
                    sbsImgMngrKey.DeleteSubKeyTree(_appName);
                }
                sbsImgMngrKey.Close();
            }
            catch (System.Exception ex)
            {
                LoggerHelper.WriteException("OPC_AppInfo.DeleteSbsImageMngrAppFromReg", ex);
                returnStatus = false;
            }

            return returnStatus;
        }

        /// <summary>
        /// Removes every pool under appName whose ImagePath starts with the same drive letter as
        /// destDrive, ignoring case. If the application key is missing, nothing is done and true is
        /// returned.
        /// </summary>
        public static bool DeleteSbsImageMngrPoolsOnDestDriveFromReg(string destDrive, string appName)
        {
            bool returnStatus = true;

            try
            {
                RegistryKey imageManagerKey = Registry.LocalMachine.OpenSubKey(SbsImageManagerKeyName, true);
                // Opened writable because pool subkeys are deleted through this key.
                RegistryKey appKey = imageManagerKey.OpenSubKey(appName, true);
                if (null != appKey)
                {
                    // All the SetNames/DestPoolNames are Subkeys of the App
                    string[] destPoolNames = appKey.GetSubKeyNames();
                    foreach (string destPool in destPoolNames)
                    {
                        // Does this pool have ImagePath on destDrive?
                        bool needsRemoved = false;
                        // A pool without an ImagePath value gives null here, and the Substring
                        // below throws; the catch then logs it and returns false, leaving the
                        // pools not yet checked in place.
                        RegistryKey destPoolKey = appKey.OpenSubKey(destPool);
                        // This will always be a string type, not Multi-String, since we wrote it with SetValue.
                        string destImagePath = (string)destPoolKey.GetValue("ImagePath");
                        // Only the first character is compared, so "d:\" matches an ImagePath of
                        // "D:\Images\App". An empty destDrive or ImagePath throws.
                        if (destDrive.Substring(0, 1).ToUpper().CompareTo(destImagePath.Substring(0, 1).ToUpper()) == 0)
                        {
                            needsRemoved = true;
                        }

                        // Closed before deletion, while the key is still open under appKey.
                        destPoolKey.Close();

                        // If so, remove it.
                        if (needsRemoved)
                        {
                            // DeleteSubKey fails if the pool has subkeys of its own; only its
                            // values are expected.
                            appKey.DeleteSubKey(destPool);
                        }
                    } // Check each Data Pool

                    appKey.Close();
                }
                imageManagerKey.Close();
            }
            catch (System.Exception ex)
            {
                LoggerHelper.WriteException("OPC_AppInfo.DeleteSbsImageMngrPoolsOnDestDriveFromReg", ex);
                returnStatus = false;
            }

            return returnStatus;

        }

        /// <summary>
        /// After the old application information has been removed from the tree,
        /// add our new application information to that tree.
        /// </summary>
        public bool WriteToRegistry()
        {
            bool returnStatus = true;

            try
            {
                RegistryKey sbsImgMngrKey = Registry.LocalMachine.OpenSubKey(SbsImageManagerKeyName, true);
                string oldImagePath = (string)sbsImgMngrKey.GetValue("ImagePath");
                // ImagePath of the service, e.g. "C:\Svc\SBSImageManager.exe", gives
                // "C:\Svc\ImageData\AppName" below.
                int lastBackslash = oldImagePath.LastIndexOf('\\');
                if (-1 == lastBackslash)
                {
                    // The problem is only logged; with -1 the Substring on the next line throws,
                    // and the catch returns false.
                    OPC_LogData.Exception(string.Format("WriteAppToRegistry ImagePath of SbsImageManager {0} looks wrong.", oldImagePath));
                }
                string newImagePath = string.Format("{0}\\ImageData\\{1}", oldImagePath.Substring(0, lastBackslash), _appName);

                // CreateSubKey also opens an existing key, so data left in place by an earlier run
                // is overwritten value by value rather than cleared.
                RegistryKey appKey = sbsImgMngrKey.CreateSubKey(this._appName);
                appKey.SetValue("ImagePath", newImagePath);

                foreach (OPC_SetInfo setInfo in this._setList)
                {
                    // Sets already written stay in the registry when a later one fails.
                    if (!setInfo.WriteToRegistry(appKey))
                    {
                        // Stop, because registry writing failed.
                        returnStatus = false;
                        break;
                    }
                }

                appKey.Close();
                sbsImgMngrKey.Close();
            }
            catch (System.Exception ex)
            {
                LoggerHelper.WriteException("OPC_AppInfo.WriteToRegistry", ex);
                returnStatus = false;
            }

            return returnStatus;
        }
    }
}
