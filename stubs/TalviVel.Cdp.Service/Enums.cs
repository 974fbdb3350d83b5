// Stand-in for the CDP agent's shared assembly: the enums its contracts carry.
namespace TalviVel.Cdp.Service
{
    public enum CdpServiceState { Unknown, Unavailable, Idle, Backup, Paused, InvalidConfig }

    public enum CdpServiceStatusType { Undefined, Unknown, Good, Warning, Error }

    public enum CdpResolutionActionType
    {
        Unknown, ConfigureWizard, Start, Stop, Suspend, Resume, Rebaseline, GenerateRecoveryPoint,
        MountWizard, UnMountDrive, RestoreWizard, RecoveryPointsDash, RecoverDash, SettingsDash,
        CancelBaseline, CancelIncrement, CancelRebaseline, CancelRestore,
        ServiceConsoleWizard, LogView, HelpContents, CustomerSupport1, ContactIT, Refresh
    }

    public enum OperationResult
    {
        UnKnown, Unknown, Success, Ok, Started, Fail, Failed, Cancelled, Blocked, TimedOut,
        OperationInProgress, CannotRetryOperationInProgress, FolderNotEmpty,
        GeneralError, CancelNoSpace, FileError, NoSpaceError, CancelError
    }

    public enum OperationType { Baseline, Increment, Restore, JobRestore, CreateNewSet }

    public enum CdpCondition { Error, Failure, Warning, SuccessfulBaseline, SuccessfulCompletion, SuccessfulRestore }
}
