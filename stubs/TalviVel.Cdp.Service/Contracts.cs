// Stand-in for the CDP agent's shared assembly: the data contracts client and agent exchange over WCF.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace TalviVel.Cdp.Service
{
    [DataContract]
    public class CdpServiceStatus
    {
        public CdpServiceStatus() { }

        public CdpServiceStatus(CdpServiceState state, CdpServiceStatusType statusType, string message, string description)
        {
            CdpServiceState = state;
            CdpServiceStatusType = statusType;
            StatusMessage = message;
            StausDescription = description;
        }

        [DataMember] public CdpServiceState CdpServiceState { get; set; }
        [DataMember] public CdpServiceStatusType CdpServiceStatusType { get; set; }
        [DataMember] public string StatusMessage { get; set; }
        [DataMember] public string StausDescription { get; set; }
        [DataMember] public List<CdpResolutionActionType> ResolutionActions { get; set; } = new List<CdpResolutionActionType>();
        [DataMember] public List<OperationStatus> IncrmentGenerationStatusList { get; set; } = new List<OperationStatus>();
        [DataMember] public List<OperationStatus> RestoreStatusList { get; set; } = new List<OperationStatus>();
    }

    [DataContract]
    public class ImageDrive
    {
        [DataMember] public string Drive { get; set; }
        [DataMember] public long PoolSize { get; set; }
        [DataMember] public long ClusterSize { get; set; }
        [DataMember] public string PoolLocation { get; set; }
    }

    [DataContract]
    public class CdpRebaseline
    {
        public CdpRebaseline(DayOfWeek day, DateTime time)
        {
            Day = day;
            Time = time;
        }

        [DataMember] public DayOfWeek Day { get; set; }
        [DataMember] public DateTime Time { get; set; }
    }

    [DataContract]
    public class CdpImageConfiguration
    {
        [DataMember] public string BackupDrive { get; set; }
        [DataMember] public string ImageSetName { get; set; }
        [DataMember] public int Interval { get; set; }
        [DataMember] public DateTime NextBaselineTime { get; set; }
        [DataMember] public List<ImageDrive> ProtectedDrives { get; set; } = new List<ImageDrive>();
        [DataMember] public List<CdpRebaseline> RebaselineTimes { get; set; } = new List<CdpRebaseline>();

        public bool IsConfigured
        {
            get { return !string.IsNullOrEmpty(BackupDrive) && ProtectedDrives != null && ProtectedDrives.Count > 0; }
        }

        public string ToXml() { return ContractXml.ToXml(this); }
    }

    [DataContract]
    public class InterationInfo
    {
        [DataMember] public DateTime CreatedDateTime { get; set; }
        [DataMember] public DateTime EndDateTime { get; set; }
        [DataMember] public bool Disabled { get; set; }
        [DataMember] public string DriveList { get; set; }
        [DataMember] public Dictionary<string, long> DriveSizeList { get; set; } = new Dictionary<string, long>();
        [DataMember] public Dictionary<string, long> RemainingPoolSizeList { get; set; } = new Dictionary<string, long>();
        [DataMember] public int ImageNumber { get; set; }
        [DataMember] public string ImageSetName { get; set; }
        [DataMember] public string MountedDrives { get; set; }
        [DataMember] public long Size { get; set; }
    }

    [DataContract]
    public class IterationInfoPage
    {
        [DataMember] public InterationInfo[] IterationInfo { get; set; } = new InterationInfo[0];
        [DataMember] public int ItemsPerPage { get; set; }
        [DataMember] public int Page { get; set; }
        [DataMember] public int TotalNumberItems { get; set; }

        public int NumberPages
        {
            get { return ItemsPerPage > 0 ? (TotalNumberItems + ItemsPerPage - 1) / ItemsPerPage : 0; }
        }
    }

    [DataContract]
    public class ImageSet
    {
        [DataMember] public string Name { get; set; }
    }

    [DataContract]
    public class OperationStatus
    {
        [DataMember] public OperationResult OperationResult { get; set; }
        [DataMember] public string Message { get; set; }
        [DataMember] public string Description { get; set; }
        [DataMember] public int PercentDone { get; set; }
        [DataMember] public int Stage { get; set; }
        [DataMember] public string DevicePath { get; set; }
    }

    [DataContract]
    public class StatusUpdateData
    {
        [DataMember] public CdpServiceStatus Status { get; set; }
        [DataMember] public InterationInfo LastIncrement { get; set; }
        [DataMember] public CdpImageConfiguration ImageConfiguration { get; set; }
        [DataMember] public InterationInfo[] MountedDrives { get; set; } = new InterationInfo[0];
        [DataMember] public IterationInfoPage IncrementList { get; set; } = new IterationInfoPage();
    }

    [DataContract]
    public class NotificationItem
    {
        [DataMember] public CdpCondition Condition { get; set; }
        [DataMember] public bool Enabled { get; set; }
        [DataMember] public bool SendEmail { get; set; }
    }

    [DataContract]
    public class NotificationConfiguration
    {
        [DataMember] public string Domain { get; set; }
        [DataMember] public string FromAddress { get; set; }
        [DataMember] public string OutgoingMailServer { get; set; }
        [DataMember] public int OutgoingMailPort { get; set; }
        [DataMember] public string Password { get; set; }
        [DataMember] public string RecipientAddresses { get; set; }
        [DataMember] public string UserName { get; set; }
        [DataMember] public bool NotifyError { get; set; }
        [DataMember] public bool NotifyFailure { get; set; }
        [DataMember] public bool NotifySuccessfulBaseline { get; set; }
        [DataMember] public bool NotifySuccessfulCompletion { get; set; }
        [DataMember] public bool NotifySuccessfulRestore { get; set; }
        [DataMember] public bool NotifyWarning { get; set; }
        [DataMember] public Dictionary<CdpCondition, NotificationItem> NotificationDictionary { get; set; } = new Dictionary<CdpCondition, NotificationItem>();
    }

    [DataContract]
    public class PerformanceConfiguration
    {
        [DataMember] public int WriteInactivityRetry { get; set; }

        public string ToXml() { return ContractXml.ToXml(this); }
    }

    internal static class ContractXml
    {
        // The data contract's own XML form, as the agent stores and traces it.
        internal static string ToXml(object contract)
        {
            StringWriter text = new StringWriter();
            using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                new DataContractSerializer(contract.GetType()).WriteObject(writer, contract);
            }
            return text.ToString();
        }
    }
}
