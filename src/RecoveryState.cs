/*
 * Lists the named stages of a recovery sequence, numbered from 0 in declaration order, with Done
 * set apart at 0xFF.
 */
namespace ZalveVio
{
    ///----------------------------------
    /// Recovery state.
    ///----------------------------------
    enum RecoveryState
    {
        PrepareToDetectHidDevice = 0,
        DetectHidDevice,
        LoadingRecoveryOS,
        WaitLoadingRecoveryOS,
        PrepareMassStorageDetection,
        UsbMassStorageDetection,
        ChkDsk,
        RunningChkDsk,
        BackupData,
        FormatUsbStorage,
        RunningFormat,
        CopyData,
        CheckCopy,
        RestartDevice,
        Done = 0xFF,
}
}
