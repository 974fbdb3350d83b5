/*
 * Wraps each call to the CDP client service in a method that logs a begin line, forwards the call
 * to a WCF client, logs an end line with a duration, and catches any exception so it does not
 * reach the caller. Every instance shares one static client in m_clientService. The private
 * CdpService property creates that client on first use and replaces it after it faults, so a
 * broken connection is rebuilt on the next call. Query methods use an errorOccurred flag to return
 * filled-in placeholder objects on failure. Command methods fall back to UnKnown, Fail or false,
 * and errors go to WriteLogApiError with the exception message and stack.
 */
using System;
using System.Collections.Generic;

using LoggerSpace;

using System.ServiceModel;
using TalviVel.Cdp.Client.CdpSvcProxy;
using TalviVel.Cdp.Service;

namespace TalviVel.Cdp.Client
{
    /// <summary>
    /// The CdpServiceProxy class provides many operations for the client to call and it will interact with the
    /// CdpClientService to perform the desired operation and return the result back the the client.
    /// </summary>
    public class CdpServiceProxy
    {
        /// <summary>
        /// Component tag passed to every log write made by WriteLogApiMethod and WriteLogApiError,
        /// so all lines from this class carry the same source name.
        /// </summary>
        private static string m_componentName = "CdpServiceProxy";
        /// <summary>
        /// Shared by every CdpServiceProxy instance because it is static, so creating a new proxy
        /// does not create a new connection. It is null until the first CdpService read, and it is
        /// set back to null whenever creating a client throws, so the next read tries again.
        /// </summary>
        static CdpClientServiceClient m_clientService = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public CdpServiceProxy()
        {   
        }

        /// <summary>
        /// Method to get the Cdp service client object.
        /// </summary>
        private CdpClientServiceClient CdpService
        {
            // Every public method reads this property at least twice, once in its null test and
            // again for the actual call, so each read can create or replace the client. It yields
            // null only when constructing a client threw; callers treat null as "no service", log
            // it and return their default value.
            get
            {
                // First use, or the last attempt to build a client failed: try to create one now.
                if (m_clientService == null)
                {
                    WriteLogApiMethod(string.Format("Creating CdpServiceProxy"));
                    // A constructor failure is logged and leaves the field null, so the calling
                    // method takes its "got null for CdpService" branch instead of throwing.
                    try
                    {
                        m_clientService = new CdpClientServiceClient();
                    }
                    catch (Exception ex)
                    {
                        WriteLogApiError("Exception creating service proxy", ex);
                        m_clientService = null;
                    }
                }
                else if (m_clientService.State == CommunicationState.Faulted)
                {
                    // A client in the Faulted state cannot carry further calls. It is swapped for
                    // a fresh one during this same property read, so the caller receives a usable
                    // client without having to retry. In any other state the existing client is
                    // returned unchanged.
                    WriteLogApiError(String.Format("Proxy faulted creating new CdpServiceProxy"), null);
                    try
                    {
                        // A faulted channel can't be closed, only aborted; that releases it.
                        m_clientService.Abort();
                        // The new client replaces the aborted one in the shared static field, so
                        // every other proxy instance picks it up on its next access.
                        m_clientService = new CdpClientServiceClient();
                    }
                    catch (Exception ex)
                    {
                        // If Abort or the new constructor throws, the field becomes null. The next
                        // CdpService read then goes through the first-use branch and tries again
                        // from scratch.
                        WriteLogApiError("Exception creating service proxy after faulted", ex);
                        m_clientService = null;
                    }
                }

                // Either a client that was not faulted at the time of the check, or null after a
                // failed creation.
                return m_clientService;
            }
        }

        /// <summary>
        /// Get the Cdp version string
        /// </summary>
        public String CdpVersion()
        {
            // Captured before the call so the End or Error log line can report how long the round
            // trip took, using DateTimeHelper.CalculateNumberSeconds.
            DateTime startDateTime = DateTime.Now;
            // Returned unchanged as the empty string when the client is missing or the call
            // throws, so callers cannot tell a failure from an empty version apart from the log.
            String versionStr = String.Empty;

            if (CdpService != null)
            {
                try
                {
                    WriteLogApiMethod(String.Format("CdpVersion Begin: {0}", startDateTime));
                    // Only a successful call replaces the empty default. An exception skips the
                    // End line and goes straight to the Error line.
                    versionStr = CdpService.CdpVersion();
                    WriteLogApiMethod(String.Format("CdpVersion End: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)));
                }
                catch (Exception ex)
                {
                    WriteLogApiError(String.Format("CdpVersion Error: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)), ex);
                }
            }
            else
            {
                WriteLogApiError("CdpVersion() got null for CdpService", null);
            }

            return versionStr;
        }
 
        /// <summary>
        /// Get the current status of CDP.
        /// </summary>
        public CdpServiceStatus GetStatus()
        {
            // Pre-allocated so the method never returns null. On the error path the fields of this
            // object, or of whatever the service returned, are overwritten with the "unable to
            // connect" values.
            CdpServiceStatus status = new CdpServiceStatus();
            DateTime startDateTime = DateTime.Now;
            // Set by both failure routes, a thrown call or a null client. It drives the single
            // block below that marks the status as an error.
            bool errorOccurred = false;
            if (CdpService != null)
            {
                try
                {
                    WriteLogApiMethod(String.Format("GetStatus Begin: {0}", startDateTime));
                    // Replaces the pre-allocated object with the one the service sent back; from
                    // here on, status refers to the service's object.
                    status = CdpService.GetStatus();
                    WriteLogApiMethod(String.Format("GetStatus End: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)));

                    // Only the first entry of each list is logged, and only when the list exists
                    // and has at least one entry. This keeps an empty or missing list from
                    // throwing on the [0] index.
                    if ((status.IncrmentGenerationStatusList != null) && (status.IncrmentGenerationStatusList.Count > 0))
                    {
                        WriteLogApiMethod(String.Format("Backup Status: PercentDone = {0}",
                            status.IncrmentGenerationStatusList[0].PercentDone));
                    }

                    // Same guard as the backup list. Without the Count check, an empty restore
                    // list would throw ArgumentOutOfRange here and send the whole call down the
                    // error path.
                    if ((status.RestoreStatusList != null) && (status.RestoreStatusList.Count > 0))
                    {
                        WriteLogApiMethod(String.Format("Restore Status: PercentDone = {0}",
                            status.RestoreStatusList[0].PercentDone));
                    }
                }
                catch (Exception ex)
                {
                    WriteLogApiError(String.Format("GetStatus Error: {0}, Duration: {1}", 
                        DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)), ex);
                    // An exception thrown after the assignment above, for example while logging,
                    // still marks the result as an error even though the service answered.
                    errorOccurred = true;
                }
            }
            else
            {
                WriteLogApiError("GetStatus() got null for CdpService", null);
                errorOccurred = true;
            }

            //check to see if an error occured and populate the
            //status with the approriate error message and state.
            if (errorOccurred)
            {
                // The agent may have answered with no status at all.
                if (status == null)
                    status = new CdpServiceStatus();
                // Overwrites the message, state, type and description in place. A status that came
                // back from the service before a later exception in the try block is therefore
                // still reported as state Unknown and type Error.
                status.StatusMessage = "Unable to connect to the CDP Agent";
                status.CdpServiceState = CdpServiceState.Unknown;
                status.CdpServiceStatusType = CdpServiceStatusType.Error;
                status.StausDescription = "Unable to connect to the CDP Agent....";
            }

            // Never null: either the service's status or an object marked Unknown/Error with the
            // connection message.
            return status;
        }

        /// <summary>
        /// Get the total drive size of a given drive letter.
        /// </summary>
        /// <param name="drive">Drive letter</param>
        /// <returns>Size in bytes</returns>
        public Int64 GetDriveSize(String drive)
        {
            // Zero doubles as the failure value. This method writes no Begin or End trace lines;
            // it logs only on error.
            Int64 driveSize = 0;

            if (CdpService != null)
            {
                try
                {
                    // The drive string is passed through untouched; any check on the drive letter
                    // is left to the service.
                    driveSize = CdpService.GetDriveSize(drive);
                }
                catch (Exception ex)
                {
                    WriteLogApiError("GetDriveSize Error", ex);
                }
            }
            else
            {
                WriteLogApiError("GetDriveSize() got null for CdpService", null);
            }

            return driveSize;
        }

        /// <summary>
        /// Get the list of backed up image sets.
        /// </summary>
        public ImageSet[] GetImageSetList()
        {
            // A zero-length array is the default, so callers can loop over the result without a
            // null check when the client is missing or the call throws.
            ImageSet[] imageSetList = new ImageSet[0];
            DateTime startDateTime = DateTime.Now;
            if (CdpService != null)
            {
                try
                {
                    WriteLogApiMethod(String.Format("GetImageSetList Begin: {0}", startDateTime));
                    // Replaces the empty default with whatever array the service returned.
                    imageSetList = CdpService.ListImageSets();
                    WriteLogApiMethod(String.Format("GetImageSetList End: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)));
                }
                catch (Exception ex)
                {
                    WriteLogApiError(String.Format("GetImageSetList Error: {0}, Duration: {1}",
                        ex, DateTimeHelper.CalculateNumberSeconds(startDateTime)), ex);
                }
            }
            else
            {
                WriteLogApiError("GetImageSetList() got null for CdpService", null);
            }

            return imageSetList;
        }

        /// <summary>
        /// Get the configuation of the current CDP image.
        /// </summary>
        /// <returns>CdpImageConfiguration</returns>
        public CdpImageConfiguration GetCurrentImageConfiguration()
        {
            // Starts null. The error block below always replaces it on failure, and on success it
            // holds the service's object.
            CdpImageConfiguration imageConfiguration = null;
            DateTime startDateTime = DateTime.Now;
            // Set on both failure routes so that one block builds the placeholder configuration.
            bool errorOccured = false;
            if (CdpService != null)
            {
                try
                {
                    WriteLogApiMethod(String.Format("GetCurrentImageConfiguration Begin: {0}", startDateTime));
                    // The service object is returned as is when the call succeeds; no defaults are
                    // applied on this path.
                    imageConfiguration = CdpService.GetCurrentImageConfiguration();
                    WriteLogApiMethod(String.Format("GetCurrentImageConfiguration End: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)));
                }
                catch (Exception ex)
                {
                    WriteLogApiError(String.Format("GetCurrentImageConfiguration Error: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)), ex);
                    errorOccured = true;
                }
            }
            else
            {
                WriteLogApiError("GetCurrentImageConfiguration() got null for CdpService", null);
                errorOccured = true;
            }
            // Only failures reach this block; a successful call keeps the service's configuration
            // even when its fields are empty.
            if (errorOccured)
            {
                // The placeholder uses empty names, a zero interval and empty drive and rebaseline
                // lists, so callers can read every field and iterate both lists without null
                // checks.
                imageConfiguration = new CdpImageConfiguration();
                imageConfiguration.BackupDrive = string.Empty;
                imageConfiguration.ImageSetName = string.Empty;
                imageConfiguration.Interval = 0;
                // Uses the current local time, so each failed call returns a different
                // next-baseline value.
                imageConfiguration.NextBaselineTime = DateTime.Now;
                imageConfiguration.ProtectedDrives = new List<ImageDrive>();
                imageConfiguration.RebaselineTimes = new List<CdpRebaseline>();
            }

            return imageConfiguration;
        }

        /// <summary>
        /// Creates a CDP configuration.
        /// </summary>
        public OperationStatus CreateCdpConfiguationImage (CdpImageConfiguration configuration)
        {
            // Default result. It is returned when the client is null or when anything in the try
            // block throws before the service answers.
            OperationStatus status = new OperationStatus();
            status.OperationResult = OperationResult.UnKnown;
            DateTime startDateTime = DateTime.Now;

            if (CdpService != null)
            {
                try
                {
                    // ToXml is evaluated inside the try, before the service call. If serialising
                    // the configuration throws, the service is never called and the UnKnown status
                    // is returned.
                    WriteLogApiMethod(String.Format("CreateCdpConfiguationImage(configuration: {1}) Begin: {0}",
                        startDateTime, configuration.ToXml()));
                    // The service's status object replaces the local default entirely, including
                    // its OperationResult.
                    status = CdpService.CreateCdpConfiguationImage(configuration);
                    WriteLogApiMethod(String.Format("CreateCdpConfiguationImage End: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)));
                }
                catch (Exception ex)
                {
                    WriteLogApiError(String.Format("CreateCdpConfiguationImage Error: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)), ex);
                }
            }
            else
            {
                WriteLogApiError("CreateCdpConfiguationImage() got null for CdpService", null);
            }

            return status;
        }

        /// <summary>
        /// Save a CDP configuration.
        /// </summary>
        public OperationStatus SaveCdpConfiguationImage(CdpImageConfiguration configuration)
        {
            // Same UnKnown default as the create path, returned for a missing client or a thrown
            // call.
            OperationStatus status = new OperationStatus();
            status.OperationResult = OperationResult.UnKnown;
            DateTime startDateTime = DateTime.Now;

            if (CdpService != null)
            {
                try
                {
                    // The configuration is serialised to XML for the trace before the save. A
                    // failure while serialising skips the save and is caught below.
                    WriteLogApiMethod(String.Format("SaveCdpConfiguationImage(configuration: {1}) Begin: {0}",
                        startDateTime, configuration.ToXml()));
                    // Success or failure of the save is whatever the returned status says; this
                    // method does not check it.
                    status = CdpService.SaveCdpConfiguationImage(configuration);
                    WriteLogApiMethod(String.Format("SaveCdpConfiguationImage End: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)));
                }
                catch (Exception ex)
                {
                    WriteLogApiError(String.Format("SaveCdpConfiguationImage Error: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)), ex);
                }
            }
            else
            {
                WriteLogApiError("SaveCdpConfiguationImage() got null for CdpService", null);
            }

            return status;
        }

        /// <summary>
        /// Create an immediate increment of the image.
        /// </summary>
        public OperationResult CreateIncrement()
        {
            // UnKnown is returned when no client is available or the call throws; otherwise the
            // service's own result comes back.
            OperationResult result = OperationResult.UnKnown;
            DateTime startDateTime = DateTime.Now;

            if (CdpService != null)
            {
                try
                {
                    WriteLogApiMethod(String.Format("CreateIncrement Begin: {0}", startDateTime));

                    // Asks the service for an increment right away; the service reports the
                    // outcome through the returned OperationResult.
                    result = CdpService.CreateIncrement();

                    // Logs the result value separately from the duration line, so both outcome and
                    // timing show up in the debug log.
                    WriteLogApiMethod(String.Format("CreateIncrement Result: {0}, Result: {1}", DateTime.Now, result));
                    WriteLogApiMethod(String.Format("CreateIncrement End: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)));
                }
                catch (Exception ex)
                {
                    WriteLogApiError(String.Format("CreateIncrement Error: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)), ex);
                }
            }
            else
            {
                WriteLogApiError("CreateIncrement() got null for CdpService", null);
            }

            return result;
        }

        /// <summary>
        /// Get the list of current CDP iterations associated with the current configured image.
        /// </summary>
        /// <returns>IterationInfoPage</returns>
        public IterationInfoPage ListIncrements()
        {
            // Built locally rather than fetched, because the unpaged service call returns a bare
            // array. The paging fields are filled here.
            IterationInfoPage iterationInfoPage = new IterationInfoPage();
 
            DateTime startDateTime = DateTime.Now;
            bool errorOccurred = false;
            //set the default item per page to 25.
            iterationInfoPage.ItemsPerPage = 25;
            //set the default page to 1
            iterationInfoPage.Page = 1;

            if (CdpService != null)
            {
                try
                {
                    WriteLogApiMethod(String.Format("ListIncrements Begin: {0}", startDateTime));
                    // Fetches the whole list in one call; the ItemsPerPage and Page values set
                    // above are not sent to the service.
                    iterationInfoPage.IterationInfo = CdpService.ListIncrements();
                    // If the service returns a null array, reading Length throws. The catch then
                    // routes the call to the empty-page result below.
                    iterationInfoPage.TotalNumberItems = iterationInfoPage.IterationInfo.Length;
                    WriteLogApiMethod(String.Format("ListIncrements End: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)));
                }
                catch (Exception ex)
                {

                    WriteLogApiError(String.Format("ListIncrements Error: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)), ex);
                    errorOccurred = true;
                }
            }
            else
            {
                WriteLogApiError("ListIncrements() got null for CdpService", null);
                errorOccurred = true;
            }

            // Any failure replaces the item array with an empty one and zeroes the count, keeping
            // the 25-per-page, page-1 defaults already set.
            if (errorOccurred)
            {
                iterationInfoPage.IterationInfo = new InterationInfo[0];
                iterationInfoPage.TotalNumberItems = 0;
            }

            return iterationInfoPage;
        }

        /// <summary>
        /// Get the list of current CDP iterations associated with the current configured image with paging.
        /// </summary>
        /// <param name="itemsPerPage">The number of items per page.</param>
        /// <param name="page">The specific page to retrieve</param>
        internal IterationInfoPage ListIncrements(int itemsPerPage, int page)
        {
            // This overload is internal and lets the service do the paging. On success the page
            // object comes straight from the service.
            IterationInfoPage iterationInfoPage = null;
            bool errorOccurred = false;
            if (CdpService != null)
            {
                try
                {
                    // Items per page and page number are passed through unchecked; whatever page
                    // object the service builds is returned.
                    iterationInfoPage = CdpService.ListIncrementsByPage(itemsPerPage, page);
                }
                catch (Exception ex)
                {
                    WriteLogApiError("Exception calling ListIncrements(int itemsPerPage, int page)", ex);
                    errorOccurred = true;
                }
            }
            else
            {
                WriteLogApiError("ListIncrements() got null for CdpService", null);
                errorOccurred = true;
            }
            // The error page uses 25 items per page, matching the unpaged overload's default, with
            // an empty item array and a zero total.
            if (errorOccurred)
            {
                iterationInfoPage = new IterationInfoPage();
                iterationInfoPage.ItemsPerPage = 25;
                iterationInfoPage.IterationInfo = new InterationInfo[0];
                iterationInfoPage.TotalNumberItems = 0;
            }

            return iterationInfoPage;
        }

        /// <summary>
        /// Get the list of current CDP iterations associated with the current configured image with paging
        /// and an InterationInfo.
        /// </summary>
        /// <param name="itemsPerPage">The number of items per page.</param>
        /// <param name="info">Iteration information used for paging.</param>
        public IterationInfoPage ListIncrements(int itemsPerPage, InterationInfo info)
        {
            IterationInfoPage iterationInfoPage = null;
            bool errorOccurred = false;
            // Reading CdpService here creates the client or replaces a faulted one before the call
            // below.
            if (CdpService != null)
            {
                try
                {
                    // Uses the field directly. The CdpService read in the condition above has just
                    // created or replaced it, so the field holds the same client that passed the
                    // null test.
                    iterationInfoPage = m_clientService.ListIncrementsByPageAndInterationInfo(itemsPerPage, info);
                }
                catch (Exception ex)
                {
                    WriteLogApiError("Exception calling ListIncrements(int itemsPerPage, InterationInfo info)", ex);
                    errorOccurred = true;
                }
            }
            else
            {
                WriteLogApiError("ListIncrements() got null for CdpService", null);
                errorOccurred = true;
            }
            // Same empty 25-per-page fallback as the page-number overload, so callers of either
            // overload get the same shape on failure.
            if (errorOccurred)
            {
                iterationInfoPage = new IterationInfoPage();
                iterationInfoPage.ItemsPerPage = 25;
                iterationInfoPage.IterationInfo = new InterationInfo[0];
                iterationInfoPage.TotalNumberItems = 0;
            }

            return iterationInfoPage;
        }

        /// <summary>
        /// Get the information on the last increment. 
        /// This includes lists of the drives and mounted drives.
        /// </summary>
        /// <returns>InterationInfo</returns>
        public InterationInfo GetLastIncrement()
        {
            // Starts null and is always replaced, either by the service result or by the disabled
            // placeholder below.
            InterationInfo iterationInfo = null;
            DateTime startDateTime = DateTime.Now;
            bool errorOccurred = false;
            if (CdpService != null)
            {
                try
                {
                    WriteLogApiMethod(String.Format("InterationInfo Begin: {0}", startDateTime));
                    // The log lines for this call are labelled InterationInfo rather than with the
                    // method name.
                    iterationInfo = CdpService.GetLastIncrement();
                    WriteLogApiMethod(String.Format("InterationInfo End: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)));
                }
                catch (Exception ex)
                {

                    WriteLogApiError(String.Format("InterationInfo Error: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)), ex);
                    errorOccurred = true;
                }
            }
            else
            {
                WriteLogApiError("GetLastIncrement() got null for CdpService", null);
                errorOccurred = true;
            }
            // Any failure returns a placeholder instead of null.
            if (errorOccurred)
            {
                // The placeholder is flagged Disabled, with image number 0, zero size, empty drive
                // strings and an empty size dictionary. Created and end times are both set to the
                // current time.
                iterationInfo = new InterationInfo();
                iterationInfo.CreatedDateTime = DateTime.Now;
                iterationInfo.Disabled = true;
                iterationInfo.DriveList = string.Empty;
                iterationInfo.DriveSizeList = new Dictionary<string, long>();
                iterationInfo.EndDateTime = DateTime.Now;
                iterationInfo.ImageNumber = 0;
                iterationInfo.ImageSetName = string.Empty;
                iterationInfo.MountedDrives = string.Empty;
                iterationInfo.Size = 0;
            }
            
            return iterationInfo;
        }

        /// <summary>
        /// Mounts a given drive from a source to a target.
        /// </summary>
        public OperationResult MountDrive(string imageSetName, int imageNumber, String source, String target)
        {
            // UnKnown is returned when no client is available or the call throws.
            OperationResult result = OperationResult.UnKnown;
            DateTime startDateTime = DateTime.Now;

            if (CdpService != null)
            {
                try
                {

                    // The trace records the image number, source and target for the mount request.
                    WriteLogApiMethod(String.Format("MountDrive( imageNumber: {1}, source: {2}, target: {3}) Begin: {0}",
                        startDateTime, imageNumber, source, target));
                    // The mount is carried out by the service; this method only relays the
                    // service's OperationResult.
                    result = CdpService.MountDrive(imageSetName, imageNumber, source, target);
                    WriteLogApiMethod(String.Format("MountDrive End: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)));
                }
                catch (Exception ex)
                {
                    WriteLogApiError(String.Format("MountDrive Error: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)), ex);
                }
            }
            else
            {
                WriteLogApiError("MountDrive() got null for CdpService", null);
            }

            return result;
        }

        /// <summary>
        /// Unmounts a drive.
        /// </summary>
        /// <param name="imageSetName">Image set name</param>
        /// <param name="imageNumber">Iteration number</param>
        public OperationResult UnMountDrive(string imageSetName, int imageNumber)
        {
            // Same UnKnown fallback as MountDrive, returned for a missing client or a thrown call.
            OperationResult result = OperationResult.UnKnown;
            DateTime startDateTime = DateTime.Now;

            if (CdpService != null)
            {
                try
                {
                    WriteLogApiMethod(String.Format("UnMountDrive( imageNumber: {1} ) Begin: {0}",
                        startDateTime, imageNumber));
                    // The image set and number identify which mount to remove; the service's
                    // result is returned unchanged.
                    result = CdpService.UnMountDrive(imageSetName, imageNumber);

                    WriteLogApiMethod(String.Format("UnMountDrive End: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)));
                }
                catch (Exception ex)
                {
                    WriteLogApiError(String.Format("UnMountDrive Error: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)), ex);
                }
            }
            else
            {
                WriteLogApiError("UnMountDrive() got null for CdpService", null);
            }

            return result;
        }

        /// <summary>
        /// Gets the list of mounted drives.
        /// </summary>
        public InterationInfo[] ListMountedDrives()
        {
            // Starts null and is replaced by either the service array or the empty array below, so
            // the method never returns null through the error routes.
            InterationInfo[] mountedDrivesArray = null;
            DateTime startDateTime = DateTime.Now;
            bool errorOccurred = false;
            if (CdpService != null)
            {
                try
                {
                    WriteLogApiMethod(String.Format("ListMountedDrives Begin: {0}", startDateTime));
                    // On success the service array is returned as is.
                    mountedDrivesArray = CdpService.ListMountedDrives();
                    WriteLogApiMethod(String.Format("ListMountedDrives End: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)));
                }
                catch (Exception ex)
                {
                    WriteLogApiError(String.Format("ListMountedDrives Error: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)), ex);
                    errorOccurred = true;
                }
            }
            else
            {
                WriteLogApiError("(ListMountedDrives) got null for CdpService", null);
                errorOccurred = true;
            }
            // Both failure routes share this block.
            if (errorOccurred)
            {
                // A zero-length array lets callers iterate the result safely after a failure.
                mountedDrivesArray = new InterationInfo[0];
            }

            return mountedDrivesArray;
        }

        /// <summary>
        /// A given iteration for a given image continaing multiple drives restore to multiple locations.
        /// </summary>
        /// <param name="imageNumber">Iteration number</param>
        /// <param name="driveList">List of drives with target restore location.</param>
        public OperationResult RestoreDrives(string imageSetName, int imageNumber, KeyValuePair<string, string>[] driveList)
        {
            // UnKnown is the result when the client is missing or the call throws.
            OperationResult result = OperationResult.UnKnown;
            DateTime startDateTime = DateTime.Now;

            if (CdpService != null)
            {
                try
                {

                    WriteLogApiMethod(String.Format("RestoreDrives( iamgeSetName: {1}, imageNumber: {2}, driveList: {3}) Begin: {0}",
                        startDateTime, imageSetName, imageNumber, driveList.ToString()));

                    // Each pair in driveList is passed to the service unchanged; the key/value
                    // meaning is decided by the service.
                    result = CdpService.RestoreDrives(imageSetName, imageNumber, driveList);

                    // Logs the outcome before the duration line, in the same way as
                    // CreateIncrement and Rebaseline.
                    WriteLogApiMethod(String.Format("RestoreDrives Result: {0}, Result: {1}", DateTime.Now, result));
                    WriteLogApiMethod(String.Format("RestoreDrives End: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)));
                }
                catch (Exception ex)
                {
                    WriteLogApiError(String.Format("RestoreDrives Error: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)), ex);
                }
            }
            else
            {
                WriteLogApiError("RestoreDrives() got null for CdpService", null);
            }

            return result;
        }

        /// <summary>
        /// Starts the Cdp scheduler.
        /// </summary>
        public OperationResult StartIncrementGeneration(bool delayedStart)
        {
            // This operation defaults to Fail rather than UnKnown, so a missing client or a thrown
            // call reports an explicit failure.
            OperationResult result = OperationResult.Fail;
            DateTime startDateTime = DateTime.Now;

            if (CdpService != null)
            {
                try
                {
                    WriteLogApiMethod(String.Format("StartIncrementGeneration Begin: {0}", startDateTime));
                    // delayedStart is forwarded unchanged to the service.
                    result = CdpService.StartIncrementGeneration(delayedStart);
                    WriteLogApiMethod(String.Format("StartIncrementGeneration End: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)));
                }
                catch (Exception ex)
                {
                    WriteLogApiError(String.Format("StartIncrementGeneration Error: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)), ex);
                }
            }
            else
            {
                WriteLogApiError("StartIncrementGeneration() got null for CdpService", null);
            }

            return result;
        }

        /// <summary>
        /// Stops the Cdp schduler
        /// </summary>
        public bool StopIncrementGeneration()
        {
            // Stays false when the client is missing or an exception is thrown anywhere in the try
            // block.
            bool result = false;
            DateTime startDateTime = DateTime.Now;

            if (CdpService != null)
            {
                try
                {
                    WriteLogApiMethod(String.Format("StopIncrementGeneration Begin: {0}", startDateTime));

                    // GetStatus makes its own service call and catches its own errors. When it
                    // fails it returns state Unknown, which is not Idle, so the stop request below
                    // is still sent.
                    CdpServiceStatus status = this.GetStatus();

                    // Any state other than Idle, including Unknown from a failed status read,
                    // leads to an actual stop call.
                    if (status.CdpServiceState != CdpServiceState.Idle)
                    {
                        result = CdpService.StopIncrementGeneration();
                    }
                    else
                    {
                        // An Idle service counts as already stopped: true is returned without
                        // calling the service.
                        result = true;
                    }

                    WriteLogApiMethod(String.Format("StopIncrementGeneration End: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)));
                }
                catch (Exception ex)
                {
                    WriteLogApiError(String.Format("StopIncrementGeneration Error: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)), ex);
                }
            }
            else
            {
                WriteLogApiError("StopIncrementGeneration() got null for CdpService", null);
            }

            return result;
        }

        /// <summary>
        /// Suspends the Cdp scheduler.
        /// </summary>
        public bool SuspendIncrementGeneration()
        {
            // False is returned both for a missing client and for a thrown call.
            bool result = false;
            DateTime startDateTime = DateTime.Now;

            if (CdpService != null)
            {
                try
                {
                    WriteLogApiMethod(String.Format("SuspendIncrementGeneration Begin: {0}", startDateTime));
                    // The service's boolean is returned unchanged.
                    result = CdpService.SuspendIncrementGeneration();
                    WriteLogApiMethod(String.Format("SuspendIncrementGeneration End: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)));
                }
                catch (Exception ex)
                {
                    WriteLogApiError(String.Format("SuspendIncrementGeneration Error: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)), ex);
                }
            }
            else
            {
                WriteLogApiError("SuspendIncrementGeneration() got null for CdpService", null);
            }

            return result;
        }

        /// <summary>
        /// Resume the CDP scheduler.
        /// </summary>
        public bool ResumeIncrementGeneration()
        {
            // Same false default as SuspendIncrementGeneration, for the same two failure routes.
            bool result = false;
            DateTime startDateTime = DateTime.Now;
            if (CdpService != null)
            {
                try
                {
                    WriteLogApiMethod(String.Format("ResumeIncrementGeneration Begin: {0}", startDateTime));
                    // The service's boolean is returned unchanged.
                    result = CdpService.ResumeIncrementGeneration();
                    WriteLogApiMethod(String.Format("ResumeIncrementGeneration End: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)));
                }
                catch (Exception ex)
                {
                    WriteLogApiError(String.Format("ResumeIncrementGeneration Error: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)), ex);
                }
            }
            else
            {
                WriteLogApiError("ResumeIncrementGeneration() got null for CdpService", null);
            }

            return result;
        }

        /// <summary>
        /// Perform a rebaseline at the current point in time.
        /// </summary>
        public OperationResult Rebaseline()
        {
            // UnKnown is returned when the client is missing or the call throws.
            OperationResult result = OperationResult.UnKnown;
            DateTime startDateTime = DateTime.Now;

            if (CdpService != null)
            {
                try
                {
                    WriteLogApiMethod(String.Format("Rebaseline Begin: {0}", startDateTime));
                    // The service's result is logged on its own line before the duration line.
                    result = CdpService.Rebaseline();
                    WriteLogApiMethod(String.Format("Rebaseline Result: {0}, Result: {1}", DateTime.Now, result));
                    WriteLogApiMethod(String.Format("Rebaseline End: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)));
                }
                catch (Exception ex)
                {
                    WriteLogApiError(String.Format("Rebaseline Error: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)), ex);
                }
            }
            else
            {
                WriteLogApiError("Rebaseline() got null for CdpService", null);
            }

            return result;
        }

        /// <summary>
        /// Get a summary of the Cdp service status. 
        /// This includes the image configuration, a page of increments, the last increment,
        /// the mounted drives and the service status.
        /// </summary>
        /// <returns>StatusUpdateData</returns>
        public StatusUpdateData GetCdpSeriviceStatusSummary(int itemsPerPage, int page)
        {
            // Starts null and is always replaced, either by the service summary or by the
            // placeholder built below.
            StatusUpdateData statusUpdate = null;
            DateTime startDateTime = DateTime.Now;
            bool errorOccurred = false;
            if (CdpService != null)
            {
                try
                {
                    WriteLogApiMethod(String.Format("GetCdpSeriviceStatusSummary Begin: {0}", startDateTime));
                    // A single service call returns the whole summary; the paging arguments are
                    // passed through unchanged.
                    statusUpdate = CdpService.GetCdpSeriviceStatusSummary(itemsPerPage, page);
                    WriteLogApiMethod(String.Format("GetCdpSeriviceStatusSummary End: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)));
                }
                catch (Exception ex)
                {

                    WriteLogApiError(String.Format("GetCdpSeriviceStatusSummary Error: {0}, Duration: {1}", DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)), ex);
                    errorOccurred = true;
                }
            }
            else
            {
                WriteLogApiError("GetCdpSeriviceStatusSummary() got null for CdpService", null);
                errorOccurred = true;
            }
            // The placeholder combines the same image configuration and last-increment fallbacks
            // used by GetCurrentImageConfiguration and GetLastIncrement, so each part can be read
            // without null checks.
            if (errorOccurred)
            {
                statusUpdate = new StatusUpdateData();
                statusUpdate.ImageConfiguration = new CdpImageConfiguration();
                statusUpdate.ImageConfiguration.BackupDrive = string.Empty;
                statusUpdate.ImageConfiguration.ImageSetName = string.Empty;
                statusUpdate.ImageConfiguration.Interval = 0;
                statusUpdate.ImageConfiguration.NextBaselineTime = DateTime.Now;
                statusUpdate.ImageConfiguration.ProtectedDrives = new List<ImageDrive>();
                statusUpdate.ImageConfiguration.RebaselineTimes = new List<CdpRebaseline>();

                statusUpdate.IncrementList = new IterationInfoPage();
                // Unlike the 25-per-page fallbacks of the ListIncrements overloads, this
                // placeholder uses 1 item per page and page 0.
                statusUpdate.IncrementList.ItemsPerPage = 1;
                statusUpdate.IncrementList.IterationInfo = new InterationInfo[0];
                statusUpdate.IncrementList.Page = 0;
                statusUpdate.IncrementList.TotalNumberItems = 0;

                statusUpdate.LastIncrement = new InterationInfo();
                statusUpdate.LastIncrement.CreatedDateTime = DateTime.Now;
                statusUpdate.LastIncrement.Disabled = true;
                statusUpdate.LastIncrement.DriveList = string.Empty;
                statusUpdate.LastIncrement.DriveSizeList = new Dictionary<string, long>();
                statusUpdate.LastIncrement.EndDateTime = DateTime.Now;
                statusUpdate.LastIncrement.ImageNumber = 0;
                statusUpdate.LastIncrement.ImageSetName = string.Empty;
                statusUpdate.LastIncrement.MountedDrives = string.Empty;
                statusUpdate.LastIncrement.Size = 0;

                statusUpdate.MountedDrives = new InterationInfo[0];

                // The status is built through the four-argument constructor, with state Unknown
                // and type Error.
                statusUpdate.Status = new CdpServiceStatus(CdpServiceState.Unknown, CdpServiceStatusType.Error, "Unknown", "Error");
            }

            return statusUpdate;
        }

        /// <summary>
        /// Writes out a client api method trace
        /// </summary>
        /// <param name="apiMethod"></param>
        private void WriteLogApiMethod(String apiMethod)
        {
            // Trace lines go to both log destinations at debug level.
            LoggerHelper.WriteString(m_componentName, LogDest.MF_BOTH, LogLevel.LANDESK_SERVER_LOG_DEBUG, apiMethod);
        }

        /// <summary>
        /// Writes out an client api error
        /// </summary>
        /// <param name="message"></param>
        /// <param name="ex"></param>
        private void WriteLogApiError(String message, Exception ex)
        {
            // Errors are written only to the file destination, unlike traces, which go to both
            // destinations.
            if (ex == null)
            {
                LoggerHelper.WriteString(m_componentName, LogDest.MF_FILE, LogLevel.LANDESK_SERVER_LOG_ERROR,
                    String.Format("Error Message: {0}", message));
            }
            else
            {
                // The stack line falls back to a fixed text when the exception carries no
                // StackTrace.
                LoggerHelper.WriteString(m_componentName, LogDest.MF_FILE, LogLevel.LANDESK_SERVER_LOG_ERROR,
                    String.Format("Error Message: {0}\nError Exception Message: {1}\nError Exception Stack: {2}",
                        message, ex.Message, ex.StackTrace == null? "No stack :-(":ex.StackTrace));
            }
        }

        /// <summary>
        /// Get the status of a running inrement generation.
        /// </summary>
        public OperationStatus[]  GetIncrementGenerationStatus()
        {
            OperationStatus[] statusList = null;
            DateTime startDateTime = DateTime.Now;
            if (CdpService != null)
            {
                try
                {
                    WriteLogApiMethod(String.Format("GetIncrementGenerationStatus() Begin: {0}", startDateTime));
                    // The service array is passed back as is.
                    statusList = CdpService.GetIncrementGenerationStatus();
                    WriteLogApiMethod(String.Format("GetIncrementGenerationStatus End: {0}, Duration: {1}", 
                        DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)));
                }
                catch (Exception ex)
                {
                    WriteLogApiError(String.Format("GetIncrementGenerationStatus Error: {0}, Duration: {1}",
                        DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)), ex);
                }
            }

            return statusList;
        }

        /// <summary>
        /// Get the status of a running restore
        /// </summary>
        public OperationStatus[] GetRestoreStatus()
        {
            // Replaced by the service array on success, or by an empty array on either failure
            // route.
            OperationStatus[] statusList = null;
            DateTime startDateTime = DateTime.Now;
            bool errorOccurred = false;
            if (CdpService != null)
            {
                try
                {
                    WriteLogApiMethod(String.Format("GetRestoreStatus() Begin: {0}", startDateTime));
                    statusList = CdpService.GetRestoreStatus();
                    WriteLogApiMethod(String.Format("GetRestoreStatus End: {0}, Duration: {1}",
                        DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)));
                }
                catch (Exception ex)
                {
                    WriteLogApiError(String.Format("GetRestoreStatus Error: {0}, Duration: {1}",
                        DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)), ex);
                    errorOccurred = true;
                }
            }
            else
            {
                WriteLogApiError("GetRestoreStatus() got null for CdpService", null);
                errorOccurred = true;
            }
            // Both failure routes end here.
            if (errorOccurred)
            {
                // A zero-length array lets callers loop over the result safely after a failure.
                statusList = new OperationStatus[0];
            }

            return statusList;
        }

        /// <summary>
        /// Cancel operations like: CreateImageSet, CreateIncrement, Restore.
        /// </summary>
        /// <param name="oppType">Operation to cancel</param>
        public void CancelOperation(OperationType oppType)
        {
            // Nothing is returned, so a caller cannot tell whether the cancel worked; failures
            // show up only in the error log.
            DateTime startDateTime = DateTime.Now;

            if (CdpService != null)
            {
                try
                {
                    WriteLogApiMethod(String.Format("CancelOperation() Begin: {0}", startDateTime));
                    // oppType selects which running operation the service should cancel.
                    CdpService.CancelOperation(oppType);
                    WriteLogApiMethod(String.Format("CancelOperation End: {0}, Duration: {1}",
                        DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)));
                }
                catch (Exception ex)
                {
                    WriteLogApiError(String.Format("CancelOperation Error: {0}, Duration: {1}",
                        DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)), ex);
                }
            }
            else
            {
                WriteLogApiError("CancelOperation() got null for CdpService", null);
            }
        }

        /// <summary>
        /// Retrieves the current notification configuration
        /// </summary>
        /// <returns>Notification Configiration</returns>
        public NotificationConfiguration GetCurrentNotificationConfiguration()
        {
            // Starts null. Both the success path and the error path replace it through
            // GetDefaultNotificationConfiguration when needed, so the result is not null.
            NotificationConfiguration notificationConfiguration = null;
            DateTime startDateTime = DateTime.Now;
            bool errorOccurred = false;
            if (CdpService != null)
            {
                try
                {
                    WriteLogApiMethod(String.Format("GetCurrentNotificationConfiguration() Begin: {0}", startDateTime));
                    notificationConfiguration = CdpService.GetCurrentNotificationConfiguration();
                    WriteLogApiMethod(String.Format("GetCurrentNotificationConfiguration End: {0}, Duration: {1}",
                        DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)));
                    // A null answer is not treated as an error. It is replaced by the defaults,
                    // which costs a second service call through
                    // GetDefaultNotificationConfiguration.
                    if (notificationConfiguration == null)
                    {
                        //Create new notification configuration with all defaults set.
                        notificationConfiguration = GetDefaultNotificationConfiguration();
                    }

                }
                catch (Exception ex)
                {
                    WriteLogApiError(String.Format("GetCurrentNotificationConfiguration Error: {0}, Duration: {1}",
                        DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)), ex);
                    errorOccurred = true;
                }
            }
            else
            {
                WriteLogApiError("GetCurrentNotificationConfiguration() got null for CdpService", null);
                errorOccurred = true;
            }

            // On a thrown call or a missing client, GetDefaultNotificationConfiguration runs. It
            // tries the service again and, if that fails too, builds its own placeholder.
            if (errorOccurred)
            {
                //Create new notification configuration with all defaults set.
                notificationConfiguration = GetDefaultNotificationConfiguration();
            }

            return notificationConfiguration;
        }

        /// <summary>
        /// Retrieves the default notification configuration.
        /// </summary>
        public NotificationConfiguration GetDefaultNotificationConfiguration()
        {
            // Starts null; replaced by the service's defaults on success or by the placeholder
            // below on failure.
            NotificationConfiguration notificationConfiguration = null;
            DateTime startDateTime = DateTime.Now;
            bool errorOccurred = false;

            if (CdpService != null)
            {
                try
                {
                    WriteLogApiMethod(String.Format("GetDefaultNotificationConfiguration() Begin: {0}", startDateTime));
                    notificationConfiguration = CdpService.GetDefaultNotificationConfiguration();
                    WriteLogApiMethod(String.Format("GetDefaultNotificationConfiguration End: {0}, Duration: {1}",
                        DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)));

                    // Filling runs only when the service returned a configuration whose dictionary
                    // exists and is empty. A null dictionary is left null, and a non-empty one is
                    // left as the service sent it.
                    if ((notificationConfiguration != null) &&
                        (notificationConfiguration.NotificationDictionary != null)
                        && (notificationConfiguration.NotificationDictionary.Count == 0))
                    {
                        // Adds one item per CdpCondition value, each enabled with email on. For an
                        // enum with three values, the dictionary ends up with three entries keyed
                        // by those values.
                        foreach (CdpCondition cdpCondition in ((CdpCondition[])(Enum.GetValues(typeof(CdpCondition)))))
                        {
                            notificationConfiguration.NotificationDictionary.Add(cdpCondition, new NotificationItem()
                            {
                                Condition = cdpCondition,
                                Enabled = true,
                                SendEmail = true
                            });
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteLogApiError(String.Format("GetDefaultNotificationConfiguration Error: {0}, Duration: {1}",
                        DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)), ex);
                    errorOccurred = true;
                }
            }
            else
            {
                WriteLogApiError("GetDefaultNotificationConfiguration() got null for CdpService", null);
                errorOccurred = true;
            }

            // The error placeholder leaves the dictionary empty and is not filled per condition,
            // unlike the success path above.
            if (errorOccurred)
            {
                //Create new notification configuration with all defaults set.
                notificationConfiguration = new NotificationConfiguration();
                notificationConfiguration.Domain = string.Empty;
                notificationConfiguration.FromAddress = string.Empty;
                notificationConfiguration.NotificationDictionary = new Dictionary<CdpCondition, NotificationItem>();
                notificationConfiguration.NotifyError = false;
                notificationConfiguration.NotifyFailure = false;
                notificationConfiguration.NotifySuccessfulBaseline = false;
                notificationConfiguration.NotifySuccessfulCompletion = false;
                notificationConfiguration.NotifySuccessfulRestore = false;
                notificationConfiguration.NotifyWarning = false;
                notificationConfiguration.OutgoingMailPort = 0;
                notificationConfiguration.OutgoingMailServer = string.Empty;
                notificationConfiguration.Password = string.Empty;
                notificationConfiguration.RecipientAddresses = string.Empty;
                notificationConfiguration.UserName = string.Empty;
            }

            return notificationConfiguration;
        }

        /// <summary>
        /// Creates or updated the notifiction configuration.
        /// </summary>
        /// <param name="notificationConfiguration"></param>
        public void CreateNotificationConfiguration(NotificationConfiguration notificationConfiguration)
        {
            // No result is returned; a failed create or update is visible only in the error log.
            DateTime startDateTime = DateTime.Now;
            if (CdpService != null)
            {
                try
                {
                    WriteLogApiMethod(String.Format("CreateNotificationConfiguration() Begin: {0}", 
                        startDateTime));
                    // The configuration object is passed to the service unchanged; its contents
                    // are not traced here.
                    CdpService.CreateNotificationConfiguration(notificationConfiguration);
                    WriteLogApiMethod(String.Format("CreateNotificationConfiguration End: {0}, Duration: {1}",
                        DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)));
                }
                catch (Exception ex)
                {
                    WriteLogApiError(String.Format("CreateNotificationConfiguration Error: {0}, Duration: {1}",
                        DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)), ex);
                }
            }
            else
            {
                WriteLogApiError("CreateNotificationConfiguration() got null for CdpService", null);
            }
        }

        /// <summary>
        /// Retrieves the current performance configuration
        /// </summary>
        /// <returns>Performance Configuration</returns>
        public PerformanceConfiguration GetCurrentPerformanceConfiguration()
        {
            PerformanceConfiguration performanceConfiguration = null;
            DateTime startDateTime = DateTime.Now;

            // Unlike the other methods, this one has no null test on CdpService before the call;
            // any exception raised inside the try is caught below.
            try
            {
                WriteLogApiMethod(String.Format("GetCurrentPerformanceConfiguration() Begin: {0}", startDateTime));
                performanceConfiguration = CdpService.GetCurrentPerformanceConfiguration();
                WriteLogApiMethod(String.Format("GetCurrentPerformanceConfiguration End: {0}, Duration: {1}",
                    DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)));
                // A null answer is replaced by the defaults, which costs a second service call
                // through GetDefaultPerformanceConfiguration.
                if (performanceConfiguration == null)
                {
                    //Create new performance configuration with all defaults set.
                    performanceConfiguration = this.GetDefaultPerformanceConfiguration();
                }

            }
            catch (Exception ex)
            {
                WriteLogApiError(String.Format("GetCurrentPerformanceConfiguration Error: {0}, Duration: {1}",
                    DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)), ex);
            }

            // Holds the service result, the defaults, or the value it had when an exception was
            // caught.
            return performanceConfiguration;
        }

        /// <summary>
        /// Retrieves the default performance configuration.
        /// </summary>
        public PerformanceConfiguration GetDefaultPerformanceConfiguration()
        {
            // Starts null; replaced by the service's defaults on success or by the placeholder
            // below on failure.
            PerformanceConfiguration performanceConfiguration = null;
            DateTime startDateTime = DateTime.Now;
            bool errorOccurred = false;

            if (CdpService != null)
            {
                try
                {
                    WriteLogApiMethod(String.Format("GetDefaultPerformanceConfiguration() Begin: {0}", startDateTime));
                    performanceConfiguration = CdpService.GetDefaultPerformanceConfiguration();
                    WriteLogApiMethod(String.Format("GetDefaultPerformanceConfiguration End: {0}, Duration: {1}",
                        DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)));
                }
                catch (Exception ex)
                {
                    WriteLogApiError(String.Format("GetDefaultPerformanceConfiguration Error: {0}, Duration: {1}",
                        DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)), ex);
                    errorOccurred = true;
                }
            }
            else
            {
                WriteLogApiError("GetDefaultPerformanceConfiguration() got null for CdpService", null);
                errorOccurred = true;
            }

            // Both failure routes build a placeholder whose WriteInactivityRetry is 0; other
            // fields keep the values the PerformanceConfiguration constructor gives them.
            if (errorOccurred)
            {
                performanceConfiguration = new PerformanceConfiguration();
                performanceConfiguration.WriteInactivityRetry = 0;
            }

            return performanceConfiguration;
        }

        /// <summary>
        /// Creates or updates the performance configuration.
        /// </summary>
        /// <param name="performanceConfiguration"></param>
        public void CreatePerformanceConfiguration(PerformanceConfiguration performanceConfiguration)
        {
            DateTime startDateTime = DateTime.Now;
            if (CdpService != null)
            {
                try
                {
                    // ToXml is evaluated inside the try, before the service call. If serialising
                    // throws, the configuration is never sent and the error is only logged.
                    WriteLogApiMethod(String.Format("CreatePerformanceConfiguration( notificationConfiguration: {1}) Begin: {0}",
                        startDateTime, performanceConfiguration.ToXml()));
                    // No result comes back from the service, so this method has nothing to return.
                    CdpService.CreatePerformanceConfiguration(performanceConfiguration);
                    WriteLogApiMethod(String.Format("CreatePerformanceConfiguration End: {0}, Duration: {1}",
                        DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)));
                }
                catch (Exception ex)
                {
                    WriteLogApiError(String.Format("CreatePerformanceConfiguration Error: {0}, Duration: {1}",
                        DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)), ex);
                }
            }
            else
            {
                WriteLogApiError("CreatePerformanceConfiguration() got null for CdpService", null);
            }
        }

        /// <summary>
        /// Delete the current image configuration.
        /// </summary>
        /// <returns>true if successful, false other wise</returns>
        public bool DeleteCurrentCdpImageConfiguration()
        {
            // Starts true and is set to false on each of the three failure routes: a non-Success
            // status, a thrown call, or a missing client.
            bool result = true;
            DateTime startDateTime = DateTime.Now;
            if (CdpService != null)
            {
                try
                {
                    WriteLogApiMethod(String.Format("DeleteCurrentCdpImageConfiguration() Begin: {0}", startDateTime));

                    // The status object from the service decides the outcome.
                    OperationStatus status = CdpService.DeleteCurrentCdpConfigurationImage();

                    // Any result other than Success, including UnKnown, counts as failure. Its
                    // Description is written through the debug trace rather than the error log.
                    if (status.OperationResult != OperationResult.Success)
                    {
                        WriteLogApiMethod(String.Format("DeleteCurrentCdpImageConfiguration() result failure: {0}", status.Description));
                        result = false;
                    }
                    else
                    {
                        // The End line with duration is written only on success; a failed delete
                        // logs just the failure description.
                        WriteLogApiMethod(String.Format("DeleteCurrentCdpImageConfiguration End: {0}, Duration: {1}",
                            DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)));
                    }
                   
                }
                catch (Exception ex)
                {
                    WriteLogApiError(String.Format("DeleteCurrentCdpImageConfiguration Error: {0}, Duration: {1}",
                        DateTime.Now, DateTimeHelper.CalculateNumberSeconds(startDateTime)), ex);
                    result = false;
                }
            }
            else
            {
                WriteLogApiError("DeleteCurrentCdpImageConfiguration() got null for CdpService", null);
                result = false;
            }

            // True only when the service reported Success.
            return result;
        }       
    }
}
