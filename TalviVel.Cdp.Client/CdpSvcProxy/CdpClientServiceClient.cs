namespace TalviVel.Cdp.Client.CdpSvcProxy {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public class CdpClientServiceClient : System.ServiceModel.ClientBase<ICdpClientService>, ICdpClientService {
        
        public CdpClientServiceClient() {
        }
        
        public CdpClientServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CdpClientServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CdpClientServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CdpClientServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public string CdpVersion() {
            return base.Channel.CdpVersion();
        }

        public TalviVel.Cdp.Service.CdpServiceStatus GetStatus() {
            return base.Channel.GetStatus();
        }

        public TalviVel.Cdp.Service.CdpImageConfiguration GetCurrentImageConfiguration() {
            return base.Channel.GetCurrentImageConfiguration();
        }

        public TalviVel.Cdp.Service.CdpImageConfiguration GetPreviousImageConfiguration() {
            return base.Channel.GetPreviousImageConfiguration();
        }

        public TalviVel.Cdp.Service.OperationStatus CreateCdpConfiguationImage(TalviVel.Cdp.Service.CdpImageConfiguration configuration) {
            return base.Channel.CreateCdpConfiguationImage(configuration);
        }

        public TalviVel.Cdp.Service.OperationStatus SaveCdpConfiguationImage(TalviVel.Cdp.Service.CdpImageConfiguration configuration) {
            return base.Channel.SaveCdpConfiguationImage(configuration);
        }

        public TalviVel.Cdp.Service.OperationStatus DeleteCurrentCdpConfigurationImage() {
            return base.Channel.DeleteCurrentCdpConfigurationImage();
        }

        public TalviVel.Cdp.Service.OperationResult CreateIncrement() {
            return base.Channel.CreateIncrement();
        }

        public TalviVel.Cdp.Service.InterationInfo[] ListIncrements() {
            return base.Channel.ListIncrements();
        }

        public TalviVel.Cdp.Service.ImageSet[] ListImageSets() {
            return base.Channel.ListImageSets();
        }

        public TalviVel.Cdp.Service.IterationInfoPage ListIncrementsByPage(int itemsPerPage, int page) {
            return base.Channel.ListIncrementsByPage(itemsPerPage, page);
        }

        public TalviVel.Cdp.Service.IterationInfoPage ListIncrementsByPageAndInterationInfo(int itemsPerPage, TalviVel.Cdp.Service.InterationInfo info) {
            return base.Channel.ListIncrementsByPageAndInterationInfo(itemsPerPage, info);
        }

        public TalviVel.Cdp.Service.InterationInfo GetLastIncrement() {
            return base.Channel.GetLastIncrement();
        }

        public TalviVel.Cdp.Service.OperationResult MountDrive(string imageSetName, int imageNumber, string source, string target) {
            return base.Channel.MountDrive(imageSetName, imageNumber, source, target);
        }

        public TalviVel.Cdp.Service.OperationResult UnMountDrive(string imageSetName, int imageNumber) {
            return base.Channel.UnMountDrive(imageSetName, imageNumber);
        }

        public TalviVel.Cdp.Service.InterationInfo[] ListMountedDrives() {
            return base.Channel.ListMountedDrives();
        }

        public TalviVel.Cdp.Service.OperationResult RestoreDrives(string imageSetName, int imageNumber, System.Collections.Generic.KeyValuePair<string, string>[] driveList) {
            return base.Channel.RestoreDrives(imageSetName, imageNumber, driveList);
        }

        public TalviVel.Cdp.Service.OperationResult RestoreDrive(string imageSetName, int imageNumber, string key, string value) {
            return base.Channel.RestoreDrive(imageSetName, imageNumber, key, value);
        }

        public TalviVel.Cdp.Service.OperationResult StartIncrementGeneration(bool delayedStart) {
            return base.Channel.StartIncrementGeneration(delayedStart);
        }

        public bool StopIncrementGeneration() {
            return base.Channel.StopIncrementGeneration();
        }

        public bool SuspendIncrementGeneration() {
            return base.Channel.SuspendIncrementGeneration();
        }

        public bool ResumeIncrementGeneration() {
            return base.Channel.ResumeIncrementGeneration();
        }

        public TalviVel.Cdp.Service.OperationResult Rebaseline() {
            return base.Channel.Rebaseline();
        }

        public TalviVel.Cdp.Service.NotificationConfiguration GetCurrentNotificationConfiguration() {
            return base.Channel.GetCurrentNotificationConfiguration();
        }

        public TalviVel.Cdp.Service.NotificationConfiguration GetDefaultNotificationConfiguration() {
            return base.Channel.GetDefaultNotificationConfiguration();
        }

        public void CreateNotificationConfiguration(TalviVel.Cdp.Service.NotificationConfiguration notificationConfiguration) {
            base.Channel.CreateNotificationConfiguration(notificationConfiguration);
        }

        public TalviVel.Cdp.Service.OperationStatus[] GetIncrementGenerationStatus() {
            return base.Channel.GetIncrementGenerationStatus();
        }

        public TalviVel.Cdp.Service.OperationStatus[] GetRestoreStatus() {
            return base.Channel.GetRestoreStatus();
        }

        public void CancelOperation(TalviVel.Cdp.Service.OperationType opType) {
            base.Channel.CancelOperation(opType);
        }

        public TalviVel.Cdp.Service.PerformanceConfiguration GetDefaultPerformanceConfiguration() {
            return base.Channel.GetDefaultPerformanceConfiguration();
        }

        public TalviVel.Cdp.Service.PerformanceConfiguration GetCurrentPerformanceConfiguration() {
            return base.Channel.GetCurrentPerformanceConfiguration();
        }

        public void CreatePerformanceConfiguration(TalviVel.Cdp.Service.PerformanceConfiguration performanceConfiguration) {
            base.Channel.CreatePerformanceConfiguration(performanceConfiguration);
        }

        public TalviVel.Cdp.Service.StatusUpdateData GetCdpSeriviceStatusSummary(int itemsPerPage, int page) {
            return base.Channel.GetCdpSeriviceStatusSummary(itemsPerPage, page);
        }

        public long GetDriveSize(string drive) {
            return base.Channel.GetDriveSize(drive);
        }
    }
}
