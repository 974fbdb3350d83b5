// STAND-IN for the Windows native store engine (the C++ file, pool, index and device
// layers that StoreNative was translated against) and for its opaque engine and NT types.
// The types only reserve the x86 sizes StoreNative reaches through raw offsets. Every
// function answers STATUS_NOT_IMPLEMENTED; construct/initialize functions leave the object
// in a state its destructor accepts. Nothing in the program calls sspNativeLib.
using System.Runtime.InteropServices;

namespace sspNativeLib
{
    internal static unsafe partial class StoreNative
    {
        #region Trans File
        internal static void TransFile_Write(TransFile* e, byte* buf, uint bufSize, byte flush, CNtStatus* ntStatus)
        {
            CNtStatus_Set(ntStatus, STATUS_NOT_IMPLEMENTED);
        }
        #endregion

        #region Pool Index
        internal static AddImagePoolIndex* AddImagePoolIndex_Construct(AddImagePoolIndex* e, char* poolIndexPath, ulong* incID, CNtStatus* ntStatus)
        {
            CNtStatus_Set(ntStatus, STATUS_NOT_IMPLEMENTED);
            return e;
        }

        internal static void PoolIndex_GetIncId(PoolIndex* e, ulong* incID, CNtStatus* ntStatus)
        {
            CNtStatus_Set(ntStatus, STATUS_NOT_IMPLEMENTED);
        }
        #endregion

        #region Device Operation Manager
        internal static DevOpMngr* DevOpMngr_Construct(DevOpMngr* e, char* dir, char* devPath, char* firstPoolFilePath, ulong poolSize, uint userDataSize, void* userData, CNtStatus* ntStatus)
        {
            CNtStatus_Set(ntStatus, STATUS_NOT_IMPLEMENTED);
            return e;
        }

        internal static DevOpMngr* DevOpMngr_Construct(DevOpMngr* e, char* dir, DevOpMngr_ConstrEnum reasonForOpen, CNtStatus* ntStatus)
        {
            CNtStatus_Set(ntStatus, STATUS_NOT_IMPLEMENTED);
            return e;
        }

        internal static DevOpMngr* DevOpMngr_Construct(DevOpMngr* e, char* dir, char* newPoolFileFullPath, DevOpMngr_ConstrEnum reasonForOpen, ulong* incID, CNtStatus* ntStatus)
        {
            CNtStatus_Set(ntStatus, STATUS_NOT_IMPLEMENTED);
            return e;
        }

        internal static void DevOpMngr_Destruct(DevOpMngr* e)
        {
        }

        internal static void DevInfo_GetDevSize(DevInfo* e, ulong* devSize, CNtStatus* ntStatus)
        {
            CNtStatus_Set(ntStatus, STATUS_NOT_IMPLEMENTED);
        }
        #endregion

        #region Text File
        internal static int CTextFile_Open(CTextFile* e, char* FileName, uint mode)
        {
            return STATUS_NOT_IMPLEMENTED;
        }

        internal static int CTextFile_Close(CTextFile* e)
        {
            return STATUS_NOT_IMPLEMENTED;
        }
        #endregion

        #region Pool
        internal static void Pool_Initialize(Pool* e, char* poolSettingsPath, CNtStatus* ntStatus)
        {
            // Settings path, file count and file list empty, so Pool_Destruct frees nothing.
            *(void**)e = null;
            *(uint*)((byte*)e + 4) = 0u;
            *(void**)((byte*)e + 8) = null;
            CNtStatus_Set(ntStatus, STATUS_NOT_IMPLEMENTED);
        }

        internal static void Pool_ReadSettings(Pool* e, char* path, CNtStatus* ntStatus)
        {
            CNtStatus_Set(ntStatus, STATUS_NOT_IMPLEMENTED);
        }

        internal static void Pool_WriteSettings(Pool* e, char* path, byte create, CNtStatus* ntStatus)
        {
            CNtStatus_Set(ntStatus, STATUS_NOT_IMPLEMENTED);
        }

        internal static void Pool_SaveSettings(Pool* e, char* path, CNtStatus* ntStatus)
        {
            CNtStatus_Set(ntStatus, STATUS_NOT_IMPLEMENTED);
        }

        internal static void Pool_CreatePoolFile(Pool* e, char* path, ulong size, CNtStatus* ntStatus)
        {
            CNtStatus_Set(ntStatus, STATUS_NOT_IMPLEMENTED);
        }

        internal static void Pool_AddPoolFile(Pool* e, PoolFileInfo_t* fileList, char* newPath, CNtStatus* ntStatus)
        {
            CNtStatus_Set(ntStatus, STATUS_NOT_IMPLEMENTED);
        }

        internal static void Pool_OpenPoolFiles(Pool* e, PoolFileInfo_t* fileList, Pool_ReasonForConstruction reason, CNtStatus* ntStatus)
        {
            CNtStatus_Set(ntStatus, STATUS_NOT_IMPLEMENTED);
        }

        internal static void Pool_FreeFileInfo(Pool* e, PoolFileInfo_t** fileList)
        {
            *fileList = null;
        }
        #endregion

        #region Files
        internal static int File_CreateFile(char* path, uint access, uint disposition, void** handle, uint flags)
        {
            return STATUS_NOT_IMPLEMENTED;
        }

        internal static int File_OpenFile(char* path, uint access, void** handle, uint flags)
        {
            return STATUS_NOT_IMPLEMENTED;
        }

        internal static int File_GetDevHandle(char* caller, char* Name, uint access, uint share, uint additionalFlags, void** devHandle)
        {
            return STATUS_NOT_IMPLEMENTED;
        }

        internal static int File_CloseFile(void* handle)
        {
            return STATUS_NOT_IMPLEMENTED;
        }

        internal static int File_ReadFile(void* handle, void* buf, ulong offset, uint size)
        {
            return STATUS_NOT_IMPLEMENTED;
        }

        internal static int File_WriteFile(void* handle, void* buf, ulong offset, uint size)
        {
            return STATUS_NOT_IMPLEMENTED;
        }

        internal static int File_FlushFile(void* handle)
        {
            return STATUS_NOT_IMPLEMENTED;
        }

        internal static int File_GetFileSize(void* handle, ulong* size)
        {
            return STATUS_NOT_IMPLEMENTED;
        }

        internal static int File_SetFileSize(void* handle, ulong size)
        {
            return STATUS_NOT_IMPLEMENTED;
        }

        internal static int File_DeleteFile(char* path)
        {
            return STATUS_NOT_IMPLEMENTED;
        }
        #endregion
    }

    // Opaque engine types, sized as the raw offsets in StoreNative imply (x86).
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CNtStatus { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CCacheNode { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct CIndexNode { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct PoolIndex_Range_t { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct TransFile { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct PoolIndex { }
    [StructLayout(LayoutKind.Sequential, Size = 96)] internal struct AddImagePoolIndex { }
    [StructLayout(LayoutKind.Sequential, Size = 44)] internal struct ReadImagePoolIndex { }
    internal struct RWPoolIndexAbstract { }
    internal struct RWTempPoolIndex { }
    [StructLayout(LayoutKind.Sequential, Size = 80)] internal struct DevOpMngr { }
    internal struct DevInfo { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct Pool { }
    internal struct PoolFileInfo_t { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CTextFile { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CS_Store { }
    [StructLayout(LayoutKind.Sequential, Size = 60)] internal struct WriteOps { }
    [StructLayout(LayoutKind.Sequential, Size = 20)] internal struct _WriteOpInfo { }
    [StructLayout(LayoutKind.Sequential, Size = 44)] internal struct TransFileDriver { }
    [StructLayout(LayoutKind.Sequential, Size = 20)] internal struct _HEAPMGR { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct _RBTREE_NODE { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _RBTREE_TABLE { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _SECURITY_ATTRIBUTES { }
    [StructLayout(LayoutKind.Sequential, Size = 30)] internal struct _SHFILEOPSTRUCTW { }

    internal enum TreeCompareResult_t
    {
        TreeCompare_LessThan,
        TreeCompare_GreaterThan,
        TreeCompare_Equal,
    }

    internal enum Pool_ReasonForConstruction
    {
        Create,
        Open,
        OpenReadOnly,
        AppendFile,
        AppendImage,
        Consolidate,
    }

    internal enum DevOpMngr_ConstrEnum { }

    // NT kernel types of the Zw*/Rtl* imports.
    internal static class NT
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _RTL_BITMAP { }
        [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct _OBJECT_ATTRIBUTES { }
        [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _IO_STATUS_BLOCK { }
        [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _LARGE_INTEGER { }
        [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _UNICODE_STRING { }
        internal enum _FILE_INFORMATION_CLASS { }
        internal enum _FSINFOCLASS { }
    }
}
