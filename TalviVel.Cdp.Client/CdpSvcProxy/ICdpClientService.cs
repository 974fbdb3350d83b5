namespace TalviVel.Cdp.Client.CdpSvcProxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.backupvendor.example/Cdp/CdpClientService/2008/2", ConfigurationName="CdpSvcProxy.ICdpClientService")]
    public interface ICdpClientService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/CdpVersion", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/CdpVersionRespons" +
            "e")]
        string CdpVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/GetStatus", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/GetStatusResponse")]
        TalviVel.Cdp.Service.CdpServiceStatus GetStatus();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/GetCurrentImage" +
            "Configuration", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/GetCurrentImageConfigur" +
            "ationResponse")]
        TalviVel.Cdp.Service.CdpImageConfiguration GetCurrentImageConfiguration();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/GetPreviousIma" +
            "geConfiguration", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/GetPreviousImageConfig" +
            "urationResponse")]
        TalviVel.Cdp.Service.CdpImageConfiguration GetPreviousImageConfiguration();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/CreateCdpConfig" +
            "uationImage", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/CreateCdpConfiguationImag" +
            "eResponse")]
        TalviVel.Cdp.Service.OperationStatus CreateCdpConfiguationImage(TalviVel.Cdp.Service.CdpImageConfiguration configuration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/SaveCdpConfigua" +
            "tionImage", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/SaveCdpConfiguationImageRes" +
            "ponse")]
        TalviVel.Cdp.Service.OperationStatus SaveCdpConfiguationImage(TalviVel.Cdp.Service.CdpImageConfiguration configuration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/DeleteCurrentCd" +
            "pConfigurationImage", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/DeleteCurrentCdpCon" +
            "figurationImageResponse")]
        TalviVel.Cdp.Service.OperationStatus DeleteCurrentCdpConfigurationImage();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/CreateIncremen" +
            "t", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/CreateIncrementResponse")]
        TalviVel.Cdp.Service.OperationResult CreateIncrement();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/ListIncrement" +
            "s", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/ListIncrementsResponse")]
        TalviVel.Cdp.Service.InterationInfo[] ListIncrements();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/ListImageSets" +
            "", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/ListImageSetsResponse")]
        TalviVel.Cdp.Service.ImageSet[] ListImageSets();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/ListIncrementsB" +
            "yPage", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/ListIncrementsByPageResponse")]
        TalviVel.Cdp.Service.IterationInfoPage ListIncrementsByPage(int itemsPerPage, int page);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/ListIncrementsB" +
            "yPageAndInterationInfo", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/ListIncrements" +
            "ByPageAndInterationInfoResponse")]
        TalviVel.Cdp.Service.IterationInfoPage ListIncrementsByPageAndInterationInfo(int itemsPerPage, TalviVel.Cdp.Service.InterationInfo info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/GetLastIncreme" +
            "nt", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/GetLastIncrementResponse")]
        TalviVel.Cdp.Service.InterationInfo GetLastIncrement();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/MountDrive", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/MountDriveResponse")]
        TalviVel.Cdp.Service.OperationResult MountDrive(string imageSetName, int imageNumber, string source, string target);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/UnMountDrive" +
            "", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/UnMountDriveResponse")]
        TalviVel.Cdp.Service.OperationResult UnMountDrive(string imageSetName, int imageNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/ListMountedDriv" +
            "es", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/ListMountedDrivesResponse")]
        TalviVel.Cdp.Service.InterationInfo[] ListMountedDrives();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/RestoreDrives" +
            "", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/RestoreDrivesResponse")]
        TalviVel.Cdp.Service.OperationResult RestoreDrives(string imageSetName, int imageNumber, System.Collections.Generic.KeyValuePair<string, string>[] driveList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/RestoreDrive" +
            "", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/RestoreDriveResponse")]
        TalviVel.Cdp.Service.OperationResult RestoreDrive(string imageSetName, int imageNumber, string key, string value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/StartIncrement" +
            "Generation", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/StartIncrementGeneration" +
            "Response")]
        TalviVel.Cdp.Service.OperationResult StartIncrementGeneration(bool delayedStart);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/StopIncrementG" +
            "eneration", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/StopIncrementGenerationRes" +
            "ponse")]
        bool StopIncrementGeneration();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/SuspendIncrem" +
            "entGeneration", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/SuspendIncrementGenerati" +
            "onResponse")]
        bool SuspendIncrementGeneration();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/ResumeIncremen" +
            "tGeneration", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/ResumeIncrementGeneratio" +
            "nResponse")]
        bool ResumeIncrementGeneration();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/Rebaseline", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/RebaselineResponse")]
        TalviVel.Cdp.Service.OperationResult Rebaseline();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/GetCurrentNotif" +
            "icationConfiguration", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/GetCurrentNotific" +
            "ationConfigurationResponse")]
        TalviVel.Cdp.Service.NotificationConfiguration GetCurrentNotificationConfiguration();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/GetDefaultNoti" +
            "ficationConfiguration", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/GetDefaultNotifi" +
            "cationConfigurationResponse")]
        TalviVel.Cdp.Service.NotificationConfiguration GetDefaultNotificationConfiguration();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/CreateNotific" +
            "ationConfiguration", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/CreateNotification" +
            "ConfigurationResponse")]
        void CreateNotificationConfiguration(TalviVel.Cdp.Service.NotificationConfiguration notificationConfiguration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/GetIncrementG" +
            "enerationStatus", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/GetIncrementGeneratio" +
            "nStatusResponse")]
        TalviVel.Cdp.Service.OperationStatus[] GetIncrementGenerationStatus();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/GetRestoreStat" +
            "us", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/GetRestoreStatusResponse")]
        TalviVel.Cdp.Service.OperationStatus[] GetRestoreStatus();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/CancelOperation" +
            "", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/CancelOperationResponse")]
        void CancelOperation(TalviVel.Cdp.Service.OperationType opType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/GetDefaultPerf" +
            "ormanceConfiguration", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/GetDefaultPerforma" +
            "nceConfigurationResponse")]
        TalviVel.Cdp.Service.PerformanceConfiguration GetDefaultPerformanceConfiguration();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/GetCurrentPer" +
            "formanceConfiguration", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/GetCurrentPerfo" +
            "rmanceConfigurationResponse")]
        TalviVel.Cdp.Service.PerformanceConfiguration GetCurrentPerformanceConfiguration();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/CreatePerform" +
            "anceConfiguration", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/CreatePerformanceC" +
            "onfigurationResponse")]
        void CreatePerformanceConfiguration(TalviVel.Cdp.Service.PerformanceConfiguration performanceConfiguration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/GetCdpSeriviceS" +
            "tatusSummary", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/GetCdpSeriviceStatusSum" +
            "maryResponse")]
        TalviVel.Cdp.Service.StatusUpdateData GetCdpSeriviceStatusSummary(int itemsPerPage, int page);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/GetDriveSize", ReplyAction="http://www.backupvendor.example/Cdp/CdpClientService/2008/2/ICdpClientService/GetDriveSizeResponse")]
        long GetDriveSize(string drive);
    }
}
