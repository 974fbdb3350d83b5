/*
 * Gives managed code raw access to native storage structures that are addressed by fixed byte
 * offsets from untyped pointers, along with the Windows and C runtime imports those structures
 * rely on. Results travel through a CNtStatus, a single int status word that later steps test with
 * CNtStatus_IsSuccess and that failures overwrite; the try/catch wrappers log an exception and
 * store a failure code instead of letting it escape. Pools, pool indexes and device operation
 * managers are allocated with malloc through @new, built by a Construct routine, and released with
 * Destruct followed by delete when a step fails or the object is only needed briefly. Block ranges
 * are kept as ulong arrays that the cache-node helpers order, clip and shift, and the range-sorted
 * tree callbacks use those helpers to compare, merge and trim entries stored in red-black tree
 * nodes whose data follows a 16-byte header. The rest wraps ntdll bitmap routines, file handles,
 * mutex locks and power-of-two arithmetic.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;

namespace sspNativeLib
{
    internal static unsafe partial class StoreNative
    {
        #region Constants
        /// <summary>
        /// These codes have the top bit set, so unchecked is needed to fit them into an int, and
        /// each one is negative; CNtStatus_IsNtSuccess therefore treats all of them as failures,
        /// while zero and positive values pass it.
        /// </summary>
        private const int STATUS_UNSUCCESSFUL = unchecked((int)0xC0000001);
        private const int STATUS_NOT_IMPLEMENTED = unchecked((int)0xC0000002);
        private const int STATUS_INVALID_PARAMETER = unchecked((int)0xC000000D);
        private const int STATUS_INSUFFICIENT_RESOURCES = unchecked((int)0xC000009A);
        private const int STATUS_NOT_SUPPORTED = unchecked((int)0xC00000BB);
        private const int STATUS_INTERNAL_ERROR = unchecked((int)0xC00000E5);
        private const int STATUS_UNHANDLED_EXCEPTION = unchecked((int)0xC0000144);
        private const int STATUS_INVALID_DEVICE_STATE = unchecked((int)0xC0000184);

        // Layout of a cache node (and of an index node, which adds the increment number)
        private const int SOURCE_BLOCK = 0;
        /// <summary>
        /// The indices count ulong slots of 8 bytes, so NUM_BLOCKS sits at byte 8, STORAGE_BLOCK at
        /// byte 16 and INCR_NUMBER at byte 24; a cache node uses only the first three slots, which
        /// lets an index node be cast to a cache node and handled by the same helpers.
        /// </summary>
        private const int NUM_BLOCKS = 1;
        private const int STORAGE_BLOCK = 2;
        private const int INCR_NUMBER = 3;
        #endregion

        #region Native Imports
        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void free(void* p0);

        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void* malloc(uint p0);

        /// <summary>
        /// The RTL bitmap routines act on an _RTL_BITMAP header that points at a caller-owned uint
        /// buffer; RtlInitializeBitMap must set that header up before any other bitmap call reads
        /// it.
        /// </summary>
        [DllImport("ntdll.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern byte RtlAreBitsClear(NT._RTL_BITMAP* p0, uint p1, uint p2);

        /// <summary>
        /// RtlFindClearBits and RtlFindSetBits return uint.MaxValue when no run of the requested
        /// length exists, and when nothing is found from the hint index onward they wrap around and
        /// search from bit 0, which the forward-run helpers below must allow for.
        /// </summary>
        [DllImport("ntdll.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint RtlFindClearBits(NT._RTL_BITMAP* p0, uint p1, uint p2);

        [DllImport("ntdll.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern void RtlInitializeBitMap(NT._RTL_BITMAP* p0, uint* p1, uint p2);

        [DllImport("ntdll.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern void RtlSetBits(NT._RTL_BITMAP* p0, uint p1, uint p2);

        [DllImport("ntdll.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint RtlFindSetBits(NT._RTL_BITMAP* p0, uint p1, uint p2);

        [DllImport("ntdll.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern void RtlClearBits(NT._RTL_BITMAP* p0, uint p1, uint p2);

        [DllImport("ntdll.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern void RtlClearAllBits(NT._RTL_BITMAP* p0);

        [DllImport("ntdll.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern byte RtlAreBitsSet(NT._RTL_BITMAP* p0, uint p1, uint p2);

        [DllImport("ntdll.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint RtlNumberOfSetBits(NT._RTL_BITMAP* p0);

        [DllImport("kernel32.dll", SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern int CloseHandle(void* p0);

        [DllImport("kernel32.dll", SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint GetLastError();

        [DllImport("kernel32.dll", SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void Sleep(uint p0);

        /// <summary>
        /// WaitForSingleObject returns 0 when the object is acquired and uint.MaxValue when the
        /// wait itself fails; with uint.MaxValue as the timeout it waits without limit, which the
        /// lock helpers rely on.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint WaitForSingleObject(void* p0, uint p1);

        /// <summary>
        /// The Zw and Rtl file routines return NTSTATUS values, which fit directly into a CNtStatus
        /// without translation, unlike the kernel32 calls that report errors through GetLastError.
        /// </summary>
        [DllImport("ntdll.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern int ZwCreateFile(void** p0, uint p1, NT._OBJECT_ATTRIBUTES* p2, NT._IO_STATUS_BLOCK* p3, NT._LARGE_INTEGER* p4, uint p5, uint p6, uint p7, uint p8, void* p9, uint p10);

        [DllImport("ntdll.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern int ZwWaitForSingleObject(void* p0, byte p1, NT._LARGE_INTEGER* p2);

        [DllImport("ntdll.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern int ZwSetInformationFile(void* p0, NT._IO_STATUS_BLOCK* p1, void* p2, uint p3, NT._FILE_INFORMATION_CLASS p4);

        [DllImport("ntdll.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern int ZwDeleteFile(NT._OBJECT_ATTRIBUTES* p0);

        [DllImport("ntdll.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern int ZwFlushBuffersFile(void* p0, NT._IO_STATUS_BLOCK* p1);

        [DllImport("ntdll.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern int ZwQueryVolumeInformationFile(void* p0, NT._IO_STATUS_BLOCK* p1, void* p2, uint p3, NT._FSINFOCLASS p4);

        [DllImport("ntdll.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern int ZwQueryInformationFile(void* p0, NT._IO_STATUS_BLOCK* p1, void* p2, uint p3, NT._FILE_INFORMATION_CLASS p4);

        [DllImport("ntdll.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern int ZwClose(void* p0);

        [DllImport("ntdll.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern int ZwOpenFile(void** p0, uint p1, NT._OBJECT_ATTRIBUTES* p2, NT._IO_STATUS_BLOCK* p3, uint p4, uint p5);

        [DllImport("ntdll.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern void RtlInitUnicodeString(NT._UNICODE_STRING* p0, char* p1);

        /// <summary>
        /// The size arguments of wcscpy_s and wcscat_s count wide characters, not bytes, and
        /// include room for the terminating null.
        /// </summary>
        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern int wcscpy_s(char* p0, uint p1, char* p2);

        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern int wcscat_s(char* p0, uint p1, char* p2);

        /// <summary>
        /// Compares at most p2 wide characters without regard to case, returning zero when they
        /// match.
        /// </summary>
        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        public static extern int _wcsnicmp(char* p0, char* p1, uint p2);

        [DllImport("kernel32.dll", SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern int SetEndOfFile(void* p0);

        [DllImport("kernel32.dll", SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint SetFilePointer(void* p0, int p1, int* p2, uint p3);

        [DllImport("kernel32.dll", SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern int ReleaseMutex(void* p0);

        [DllImport("kernel32.dll", SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void* CreateMutexW(_SECURITY_ATTRIBUTES* p0, int p1, char* p2);

        [DllImport("kernel32.dll", SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void* VirtualAllocEx(void* p0, void* p1, uint p2, uint p3, uint p4);

        [DllImport("kernel32.dll", SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern int VirtualFreeEx(void* p0, void* p1, uint p2, uint p3);

        [DllImport("shell32.dll", SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern int SHFileOperationW(_SHFILEOPSTRUCTW* p0);
        #endregion

        #region Memory
        /// <summary>
        /// The @ prefix is needed because new is a C# keyword; the result is null when malloc
        /// fails, which the construction wrappers below check before running any Construct routine.
        /// </summary>
        internal static void* @new(uint stAllocateBlock)
        {
            return malloc(stAllocateBlock);
        }

        /// <summary>
        /// Passing null is harmless because the C runtime free ignores a null pointer.
        /// </summary>
        internal static void delete(void* ptr)
        {
            free(ptr);
        }
        #endregion

        #region Status
        /// <summary>
        /// Stricter than CNtStatus_IsNtSuccess: only exactly 0 counts, so a status of 1 passes
        /// IsNtSuccess but fails here, and the open wrappers tear their object down on it.
        /// </summary>
        internal static bool CNtStatus_IsSuccess(CNtStatus* e)
        {
            return *(int*)e == 0;
        }

        internal static bool CNtStatus_IsNtSuccess(CNtStatus* e)
        {
            return *(int*)e >= 0;
        }

        internal static int CNtStatus_Get(CNtStatus* e)
        {
            return *(int*)e;
        }

        internal static void CNtStatus_Clear(CNtStatus* e)
        {
            *(int*)e = 0;
        }

        /// <summary>
        /// Stores the code and hands back the same pointer so construction can be written as an
        /// expression; CNtStatus_Set instead returns the code itself.
        /// </summary>
        internal static CNtStatus* CNtStatus_Construct(CNtStatus* e, int status)
        {
            *(int*)e = status;
            return e;
        }

        internal static int CNtStatus_Set(CNtStatus* e, int status)
        {
            *(int*)e = status;
            return status;
        }
        #endregion

        #region Trans File
        internal static void TransFile_Write(TransFile* e, byte* buf, uint bufSize, CNtStatus* ntStatus)
        {
            TransFile_Write(e, buf, bufSize, 1, ntStatus);
        }

        internal static byte TransFile_HasPendingData(TransFile* e)
        {
            // Compares two 64-bit counters at bytes 24 and 16 and returns 1 only when the one at
            // 24 is larger, so 4096 against 0 gives 1 while equal values give 0.
            return (byte)(*(ulong*)((byte*)e + 24) > *(ulong*)((byte*)e + 16) ? 1 : 0);
        }
        #endregion

        #region Pool Index
        /// <summary>
        /// The base pool index answers 0 to both questions; ReadImagePoolIndex_IsReadOnly and
        /// RWTempPoolIndex_IsTemporary are the versions that answer 1.
        /// </summary>
        internal static byte PoolIndex_IsReadOnly(PoolIndex* e)
        {
            return 0;
        }

        internal static byte PoolIndex_IsTemporary(PoolIndex* e)
        {
            return 0;
        }

        /// <summary>
        /// Copies the 64-bit count stored at byte 24 of the index without any check on the index
        /// state.
        /// </summary>
        internal static void PoolIndex_GetBytesLeft(PoolIndex* e, ulong* bytesLeft)
        {
            *bytesLeft = *(ulong*)((byte*)e + 24);
        }

        /// <summary>
        /// *poolIndex receives the constructed object even when the constructor left a failure code
        /// in ntStatus, so a caller has to check the status and also release a non-null index on
        /// failure.
        /// </summary>
        internal static void PoolIndex_OpenAddImage(char* poolIndexPath, ulong* incID, PoolIndex** poolIndex, CNtStatus* ntStatus)
        {
            try
            {
                // 96 bytes is the full object size; AddImagePoolIndex_GetIncId reads the last 8 of
                // them at byte 88.
                AddImagePoolIndex* memory = (AddImagePoolIndex*)@new(96u);
                AddImagePoolIndex* index;
                bool constructed = false;
                try
                {
                    index = memory != null ? AddImagePoolIndex_Construct(memory, poolIndexPath, incID, ntStatus) : null;
                    constructed = true;
                }
                finally
                {
                    // constructed stays false only when the constructor threw, and then the raw
                    // block is freed here before the exception reaches the catch; once
                    // construction returns, the block belongs to the index and must not be freed.
                    if (!constructed)
                    {
                        delete(memory);
                    }
                }
                *poolIndex = (PoolIndex*)index;
                if (index == null)
                {
                    CNtStatus_Set(ntStatus, STATUS_INSUFFICIENT_RESOURCES);
                }
            }
            catch (Exception ex)
            {
                Log_Exception(ex);
                CNtStatus_Set(ntStatus, STATUS_INTERNAL_ERROR);
            }
        }

        /// <summary>
        /// Resizes two files in turn, the handle at byte 36 to the size at byte 56 and the handle
        /// at byte 40 to the size at byte 72; the second resize runs only if the first left a zero
        /// status, and neither runs if ntStatus already held a failure on entry.
        /// </summary>
        internal static void AddImagePoolIndex_SetFileSizes(AddImagePoolIndex* e, CNtStatus* ntStatus)
        {
            if (CNtStatus_IsSuccess(ntStatus))
            {
                CNtStatus_Set(ntStatus, File_SetFileSize(*(void**)((byte*)e + 36), *(ulong*)((byte*)e + 56)));
            }
            if (CNtStatus_IsSuccess(ntStatus))
            {
                CNtStatus_Set(ntStatus, File_SetFileSize(*(void**)((byte*)e + 40), *(ulong*)((byte*)e + 72)));
            }
        }

        internal static void AddImagePoolIndex_FindHole(AddImagePoolIndex* e, ulong holeSize, PoolIndex_Range_t* matchingHole, CNtStatus* ntStatus)
        {
        }

        internal static void AddImagePoolIndex_ClaimHole(AddImagePoolIndex* e, ulong incID, PoolIndex_Range_t* matchingHole, CNtStatus* ntStatus)
        {
            CNtStatus_Set(ntStatus, STATUS_NOT_IMPLEMENTED);
        }

        /// <summary>
        /// The increment id occupies the last 8 bytes of the 96-byte object allocated in
        /// PoolIndex_OpenAddImage.
        /// </summary>
        internal static ulong AddImagePoolIndex_GetIncId(AddImagePoolIndex* e)
        {
            return *(ulong*)((byte*)e + 88);
        }

        internal static byte RWPoolIndexAbstract_IsReadOnly(RWPoolIndexAbstract* e)
        {
            return 0;
        }

        internal static byte RWPoolIndexAbstract_IsTemporary(RWPoolIndexAbstract* e)
        {
            return 0;
        }

        internal static byte ReadImagePoolIndex_IsReadOnly(ReadImagePoolIndex* e)
        {
            return 1;
        }

        /// <summary>
        /// Reads 24 bytes into range from the file handle at byte 40, starting at the file offset
        /// *piOffset; piOffset is only read, so a caller walking the file must advance it by 24
        /// itself.
        /// </summary>
        internal static void ReadImagePoolIndex_ReadRange(ReadImagePoolIndex* e, PoolIndex_Range_t* range, ulong* piOffset, CNtStatus* ntStatus)
        {
            CNtStatus_Set(ntStatus, File_ReadFile(*(void**)((byte*)e + 40), range, *piOffset, 24u));
        }

        internal static byte RWTempPoolIndex_IsTemporary(RWTempPoolIndex* e)
        {
            return 1;
        }

        internal static byte RWTempPoolIndex_IsWritable(RWTempPoolIndex* e)
        {
            return 1;
        }
        #endregion

        #region Bitmaps
        /// <summary>
        /// The Sbs functions pass their arguments straight to ntdll, so callers get the ntdll
        /// behaviour unchanged, including uint.MaxValue from the find calls when no match exists.
        /// </summary>
        internal static uint SbsRtlFindClearBits(NT._RTL_BITMAP* BitMapHeader, uint NumberToFind, uint HintIndex)
        {
            return RtlFindClearBits(BitMapHeader, NumberToFind, HintIndex);
        }

        internal static uint SbsRtlFindSetBits(NT._RTL_BITMAP* BitMapHeader, uint NumberToFind, uint HintIndex)
        {
            return RtlFindSetBits(BitMapHeader, NumberToFind, HintIndex);
        }

        internal static uint SbsRtlNumberOfSetBits(NT._RTL_BITMAP* BitMapHeader)
        {
            return RtlNumberOfSetBits(BitMapHeader);
        }

        internal static void SbsRtlClearBits(NT._RTL_BITMAP* BitMapHeader, uint StartingIndex, uint NumberToClear)
        {
            RtlClearBits(BitMapHeader, StartingIndex, NumberToClear);
        }

        internal static byte SbsRtlAreBitsSet(NT._RTL_BITMAP* BitMapHeader, uint StartingIndex, uint Length)
        {
            return RtlAreBitsSet(BitMapHeader, StartingIndex, Length);
        }

        internal static byte SbsRtlAreBitsClear(NT._RTL_BITMAP* BitMapHeader, uint StartingIndex, uint Length)
        {
            return RtlAreBitsClear(BitMapHeader, StartingIndex, Length);
        }

        internal static void SbsRtlInitializeBitMap(NT._RTL_BITMAP* BitMapHeader, uint* BitMapBuffer, uint SizeOfBitMap)
        {
            RtlInitializeBitMap(BitMapHeader, BitMapBuffer, SizeOfBitMap);
        }

        internal static void SbsRtlClearAllBits(NT._RTL_BITMAP* BitMapHeader)
        {
            RtlClearAllBits(BitMapHeader);
        }

        internal static void SbsRtlSetBits(NT._RTL_BITMAP* BitMapHeader, uint StartingIndex, uint NumberToSet)
        {
            RtlSetBits(BitMapHeader, StartingIndex, NumberToSet);
        }

        /// <summary>
        /// The first uint of the header is the bitmap size in bits. A clear bit found before
        /// FromIndex means the search wrapped, so start &gt;= FromIndex rejects it; a set bit at or
        /// before start likewise means the second search wrapped, so the run reaches the last bit.
        /// With 16 bits where bits 4 to 9 are clear and FromIndex 2, start is 4, end is 10 and the
        /// run length is 6. *StartingRunIndex is written whenever FromIndex is in range, even if 0
        /// is returned.
        /// </summary>
        internal static uint SbsRtlFindNextForwardRunClear(NT._RTL_BITMAP* BitMapHeader, uint FromIndex, uint* StartingRunIndex)
        {
            uint runLength = 0u;
            uint sizeOfBitMap = *(uint*)BitMapHeader;
            if (FromIndex < sizeOfBitMap)
            {
                // Searching for one clear bit finds the start of the next clear run; its length is
                // found by the separate search for the next set bit.
                uint start = RtlFindClearBits(BitMapHeader, 1u, FromIndex);
                *StartingRunIndex = start;
                if (start != uint.MaxValue && start >= FromIndex)
                {
                    uint end = RtlFindSetBits(BitMapHeader, 1u, start);
                    if (end != uint.MaxValue && end > start)
                    {
                        runLength = end - start;
                    }
                    else
                    {
                        // The run reaches the end of the bitmap
                        runLength = sizeOfBitMap - start;
                    }
                }
            }
            return runLength;
        }

        /// <summary>
        /// Mirror of SbsRtlFindNextForwardRunClear with the roles of set and clear bits swapped;
        /// with bits 3 to 7 set and FromIndex 0 it stores 3 and returns 5, and it returns 0 when
        /// FromIndex is past the end or no set bit lies at or after it.
        /// </summary>
        internal static uint SbsRtlFindNextForwardRunSet(NT._RTL_BITMAP* BitMapHeader, uint FromIndex, uint* StartingRunIndex)
        {
            uint runLength = 0u;
            uint sizeOfBitMap = *(uint*)BitMapHeader;
            if (FromIndex < sizeOfBitMap)
            {
                uint start = RtlFindSetBits(BitMapHeader, 1u, FromIndex);
                *StartingRunIndex = start;
                if (start != uint.MaxValue && start >= FromIndex)
                {
                    uint end = RtlFindClearBits(BitMapHeader, 1u, start);
                    if (end != uint.MaxValue && end > start)
                    {
                        runLength = end - start;
                    }
                    else
                    {
                        // The run reaches the end of the bitmap
                        runLength = sizeOfBitMap - start;
                    }
                }
            }
            return runLength;
        }
        #endregion

        #region Cache Nodes
        internal static ulong CCacheNode_GetSourceBlock(CCacheNode* e)
        {
            return ((ulong*)e)[SOURCE_BLOCK];
        }

        internal static ulong CCacheNode_GetNumBlocks(CCacheNode* e)
        {
            return ((ulong*)e)[NUM_BLOCKS];
        }

        internal static ulong CCacheNode_GetStorageBlock(CCacheNode* e)
        {
            return ((ulong*)e)[STORAGE_BLOCK];
        }

        /// <summary>
        /// The end is exclusive: source 100 with 8 blocks gives 108, the first block the node does
        /// not cover. An invalidated node gives ulong.MaxValue + 0, so no overflow occurs there.
        /// </summary>
        internal static ulong CCacheNode_GetSourceEnd(CCacheNode* e)
        {
            return ((ulong*)e)[SOURCE_BLOCK] + ((ulong*)e)[NUM_BLOCKS];
        }

        internal static ulong CCacheNode_GetStorageEnd(CCacheNode* e)
        {
            return ((ulong*)e)[STORAGE_BLOCK] + ((ulong*)e)[NUM_BLOCKS];
        }

        internal static void CCacheNode_SetStorageBlock(CCacheNode* e, ulong Block)
        {
            ((ulong*)e)[STORAGE_BLOCK] = Block;
        }

        internal static void CCacheNode_SetNumBlocks(CCacheNode* e, ulong numblocks)
        {
            ((ulong*)e)[NUM_BLOCKS] = numblocks;
        }

        internal static void CCacheNode_SetSourceBlock(CCacheNode* e, ulong sourceblock)
        {
            ((ulong*)e)[SOURCE_BLOCK] = sourceblock;
        }

        internal static CCacheNode* CCacheNode_CopyConstruct(CCacheNode* e, CCacheNode* Node)
        {
            return CCacheNode_Assign(e, Node);
        }

        /// <summary>
        /// ulong.MaxValue in both block fields with a count of 0 is the empty marker that
        /// CCacheNode_Invalidate also writes, and the Keep functions report such a node by
        /// returning 0.
        /// </summary>
        internal static CCacheNode* CCacheNode_Construct(CCacheNode* e)
        {
            CCacheNode_Set(e, ulong.MaxValue, 0ul, ulong.MaxValue);
            return e;
        }

        internal static CCacheNode* CCacheNode_Construct(CCacheNode* e, ulong SourceBlock, ulong NumBlocks, ulong StorageBlock)
        {
            CCacheNode_Set(e, SourceBlock, NumBlocks, StorageBlock);
            return e;
        }

        internal static void CCacheNode_Invalidate(CCacheNode* e)
        {
            CCacheNode_Set(e, ulong.MaxValue, 0ul, ulong.MaxValue);
        }

        internal static void CCacheNode_Set(CCacheNode* e, ulong SourceBlock, ulong NumBlocks, ulong StorageBlock)
        {
            ulong* node = (ulong*)e;
            node[SOURCE_BLOCK] = SourceBlock;
            node[NUM_BLOCKS] = NumBlocks;
            node[STORAGE_BLOCK] = StorageBlock;
        }

        /// <summary>
        /// Result receives a copy of e before the two-argument Intersect runs on it, so e is left
        /// unchanged; the three-argument KeepBefore, KeepAfter and Merge below work the same way.
        /// </summary>
        internal static byte CCacheNode_Intersect(CCacheNode* e, CCacheNode* Node2, CCacheNode* Result)
        {
            CCacheNode_Assign(Result, e);
            return CCacheNode_Intersect(Result, Node2);
        }

        /// <summary>
        /// Keeps the part of the node that lies before Node2 starts
        /// </summary>
        internal static byte CCacheNode_KeepBefore(CCacheNode* e, CCacheNode* Node2)
        {
            ulong* node = (ulong*)e;
            ulong otherStart = ((ulong*)Node2)[SOURCE_BLOCK];
            // Only the tail is cut, so the source and storage starts stay where they were; with e
            // at source 100 for 10 blocks and Node2 starting at 105, the count becomes 5 and e
            // covers 100 to 104.
            if (node[SOURCE_BLOCK] < otherStart)
            {
                // A node that ends before Node2 starts keeps its count.
                if (node[SOURCE_BLOCK] + node[NUM_BLOCKS] > otherStart)
                {
                    node[NUM_BLOCKS] = otherStart - node[SOURCE_BLOCK];
                }
            }
            else
            {
                // A node that starts at or after Node2's start has nothing before it, so it is
                // turned into the empty marker and 0 is returned.
                CCacheNode_Invalidate(e);
            }
            return (byte)(node[NUM_BLOCKS] > 0ul ? 1 : 0);
        }

        internal static byte CCacheNode_KeepBefore(CCacheNode* e, CCacheNode* Node2, CCacheNode* Result)
        {
            CCacheNode_Assign(Result, e);
            return CCacheNode_KeepBefore(Result, Node2);
        }

        /// <summary>
        /// Keeps the part of the node that lies after Node2 ends
        /// </summary>
        internal static byte CCacheNode_KeepAfter(CCacheNode* e, CCacheNode* Node2)
        {
            // Cutting from the front moves both starts: with e at source 100, storage 500 for 10
            // blocks and Node2 covering 95 to 102 (end 103), skip is 3, so e becomes source 103,
            // storage 503 for 7 blocks.
            ulong* node = (ulong*)e;
            ulong* other = (ulong*)Node2;
            ulong otherEnd = other[SOURCE_BLOCK] + other[NUM_BLOCKS];
            // A node that ends at or before Node2's end has no part after it and is emptied; a
            // node that already starts at or after Node2's end is kept whole.
            if (node[SOURCE_BLOCK] + node[NUM_BLOCKS] > otherEnd)
            {
                if (node[SOURCE_BLOCK] < otherEnd)
                {
                    ulong skip = otherEnd - node[SOURCE_BLOCK];
                    CCacheNode_Advance(e, skip);
                    node[NUM_BLOCKS] -= skip;
                }
            }
            else
            {
                CCacheNode_Invalidate(e);
            }
            return (byte)(node[NUM_BLOCKS] > 0ul ? 1 : 0);
        }

        internal static byte CCacheNode_KeepAfter(CCacheNode* e, CCacheNode* Node2, CCacheNode* Result)
        {
            CCacheNode_Assign(Result, e);
            return CCacheNode_KeepAfter(Result, Node2);
        }

        internal static byte CCacheNode_Merge(CCacheNode* e, CCacheNode* Node2, CCacheNode* Result)
        {
            CCacheNode_Assign(Result, e);
            return CCacheNode_Merge(Result, Node2);
        }

        /// <summary>
        /// Only the three cache-node slots are copied; the increment number at slot 3 is left
        /// alone, which is why CIndexNode_Assign copies it separately.
        /// </summary>
        internal static CCacheNode* CCacheNode_Assign(CCacheNode* e, CCacheNode* Node2)
        {
            ulong* node = (ulong*)e;
            ulong* other = (ulong*)Node2;
            node[SOURCE_BLOCK] = other[SOURCE_BLOCK];
            node[NUM_BLOCKS] = other[NUM_BLOCKS];
            node[STORAGE_BLOCK] = other[STORAGE_BLOCK];
            return e;
        }

        /// <summary>
        /// Touching ranges count as ordered: a node covering 100 to 107 ends at 108, which is &lt;=
        /// a Node2 start of 108, so the result is 1.
        /// </summary>
        internal static byte CCacheNode_IsBefore(CCacheNode* e, CCacheNode* Node2)
        {
            ulong* node = (ulong*)e;
            return (byte)(node[SOURCE_BLOCK] + node[NUM_BLOCKS] <= ((ulong*)Node2)[SOURCE_BLOCK] ? 1 : 0);
        }

        /// <summary>
        /// True when e starts at or beyond Node2's exclusive end, so a node starting at 108 is
        /// after one covering 100 to 107.
        /// </summary>
        internal static byte CCacheNode_IsAfter(CCacheNode* e, CCacheNode* Node2)
        {
            ulong* other = (ulong*)Node2;
            return (byte)(((ulong*)e)[SOURCE_BLOCK] >= other[SOURCE_BLOCK] + other[NUM_BLOCKS] ? 1 : 0);
        }

        /// <summary>
        /// The count is not changed here, so callers that move the front must shrink NUM_BLOCKS
        /// themselves, as CCacheNode_KeepAfter does; a storage block of ulong.MaxValue is left as
        /// it is so the empty marker survives.
        /// </summary>
        internal static void CCacheNode_Advance(CCacheNode* e, ulong Distance)
        {
            ulong* node = (ulong*)e;
            node[SOURCE_BLOCK] += Distance;
            if (node[STORAGE_BLOCK] != ulong.MaxValue)
            {
                node[STORAGE_BLOCK] += Distance;
            }
        }

        /// <summary>
        /// Multiplies each field by 2 to the power Bits, so Bits 3 turns source 2 with 3 blocks
        /// into source 16 with 24 blocks; bits shifted past the top are lost without notice.
        /// </summary>
        internal static void CCacheNode_ShiftLeft(CCacheNode* e, int Bits)
        {
            ulong* node = (ulong*)e;
            node[SOURCE_BLOCK] <<= Bits;
            node[NUM_BLOCKS] <<= Bits;
            if (node[STORAGE_BLOCK] != ulong.MaxValue)
            {
                node[STORAGE_BLOCK] <<= Bits;
            }
        }

        /// <summary>
        /// Divides by 2 to the power Bits and drops the remainder, so a count of 5 shifted by 1
        /// becomes 2 and partial units are discarded.
        /// </summary>
        internal static void CCacheNode_ShiftRight(CCacheNode* e, int Bits)
        {
            ulong* node = (ulong*)e;
            node[SOURCE_BLOCK] >>= Bits;
            node[NUM_BLOCKS] >>= Bits;
            if (node[STORAGE_BLOCK] != ulong.MaxValue)
            {
                node[STORAGE_BLOCK] >>= Bits;
            }
        }

        /// <summary>
        /// The increment number lives in slot 3, right after the three cache-node slots, so a
        /// CIndexNode pointer can be cast to CCacheNode* for the shared helpers.
        /// </summary>
        internal static ulong CIndexNode_GetIncrNumber(CIndexNode* e)
        {
            return ((ulong*)e)[INCR_NUMBER];
        }

        internal static void CIndexNode_SetIncrNumber(CIndexNode* e, ulong IncrNumber)
        {
            ((ulong*)e)[INCR_NUMBER] = IncrNumber;
        }

        internal static CIndexNode* CIndexNode_CopyConstruct(CIndexNode* e, CIndexNode* Node)
        {
            return CIndexNode_Assign(e, Node);
        }

        internal static void CIndexNode_Set(CIndexNode* e, ulong SourceBlock, ulong NumBlocks, ulong StorageBlock, ulong IncrNumber)
        {
            CCacheNode_Set((CCacheNode*)e, SourceBlock, NumBlocks, StorageBlock);
            ((ulong*)e)[INCR_NUMBER] = IncrNumber;
        }

        internal static CIndexNode* CIndexNode_Assign(CIndexNode* e, CIndexNode* Node2)
        {
            CCacheNode_Assign((CCacheNode*)e, (CCacheNode*)Node2);
            ((ulong*)e)[INCR_NUMBER] = ((ulong*)Node2)[INCR_NUMBER];
            return e;
        }

        /// <summary>
        /// Nodes from different increments never merge, whatever their ranges; only when the
        /// increment numbers match is the range test in CCacheNode_CanMerge consulted.
        /// </summary>
        internal static byte CIndexNode_CanMerge(CIndexNode* e, CIndexNode* Node2)
        {
            if (((ulong*)Node2)[INCR_NUMBER] == ((ulong*)e)[INCR_NUMBER])
            {
                return CCacheNode_CanMerge((CCacheNode*)e, (CCacheNode*)Node2);
            }
            return 0;
        }
        #endregion

        #region Range Sorted Tree
        /// <summary>
        /// Disjoint ranges sort by position, while overlapping ranges compare Equal unless
        /// ExactMatch is set, so a probe covering a single block finds whichever stored node
        /// contains it. For 100 to 109 against 105, neither is before the other: without ExactMatch
        /// the result is Equal, with it LessThan, because 100 &lt; 105.
        /// </summary>
        internal static TreeCompareResult_t RangeSortedTreeCompareData(void* Data1, void* Data2, byte ExactMatch)
        {
            if (CCacheNode_IsBefore((CCacheNode*)Data1, (CCacheNode*)Data2) != 0)
            {
                return TreeCompareResult_t.TreeCompare_LessThan;
            }
            if (CCacheNode_IsAfter((CCacheNode*)Data1, (CCacheNode*)Data2) != 0)
            {
                return TreeCompareResult_t.TreeCompare_GreaterThan;
            }
            if (ExactMatch == 0)
            {
                return TreeCompareResult_t.TreeCompare_Equal;
            }
            ulong first = ((ulong*)Data1)[SOURCE_BLOCK];
            ulong second = ((ulong*)Data2)[SOURCE_BLOCK];
            if (first < second)
            {
                return TreeCompareResult_t.TreeCompare_LessThan;
            }
            if (first > second)
            {
                return TreeCompareResult_t.TreeCompare_GreaterThan;
            }
            return TreeCompareResult_t.TreeCompare_Equal;
        }

        /// <summary>
        /// Data2 is passed as the receiver and Data1 as the other node; the increment test is
        /// symmetric, but the cache-node merge test receives them in that order.
        /// </summary>
        internal static byte RangeSortedTreeCanMergeData(void* Data1, void* Data2)
        {
            return CIndexNode_CanMerge((CIndexNode*)Data2, (CIndexNode*)Data1);
        }

        internal static void RangeSortedTreeCopyData(void* Dest, void* Source)
        {
            CIndexNode_Assign((CIndexNode*)Dest, (CIndexNode*)Source);
        }

        /// <summary>
        /// When Source is not fully inside Dest, flag 1 trims the front of Source and flag 2 trims
        /// its tail, each only when Source's increment is not newer than Dest's; flag 1 is tested
        /// first, so if both bits are set only its branch runs. Stop is only ever set to 1, never
        /// cleared, so the caller must start it at 0.
        /// </summary>
        internal static byte RangeSortedTreeCompleteContainData(void* Dest, void* Source, uint Flags, byte* Stop)
        {
            byte contained = CIndexNode_Contains((CIndexNode*)Dest, (CIndexNode*)Source);
            if (contained == 0)
            {
                ulong* dest = (ulong*)Dest;
                ulong* source = (ulong*)Source;
                ulong destStart = dest[SOURCE_BLOCK];
                ulong destEnd = dest[NUM_BLOCKS] + destStart;
                ulong sourceCount = source[NUM_BLOCKS];
                ulong sourceStart = source[SOURCE_BLOCK];
                ulong sourceEnd = sourceStart + sourceCount;
                if ((Flags & 1u) != 0u)
                {
                    // Trim the start of the source that overlaps the end of the destination
                    if (sourceStart < destEnd && sourceStart > destStart && source[INCR_NUMBER] <= dest[INCR_NUMBER])
                    {
                        ulong overlap = destEnd - sourceStart;
                        source[NUM_BLOCKS] = sourceCount - overlap;
                        source[SOURCE_BLOCK] = destEnd;
                        source[STORAGE_BLOCK] += overlap;
                    }
                    else if (sourceStart > destEnd)
                    {
                        *Stop = 1;
                    }
                }
                else if ((Flags & 2u) != 0u)
                {
                    // Trim the end of the source that overlaps the start of the destination
                    if (sourceEnd > destStart && sourceEnd < destEnd && source[INCR_NUMBER] <= dest[INCR_NUMBER])
                    {
                        source[NUM_BLOCKS] = sourceCount - (sourceEnd - destStart);
                    }
                    else if (sourceEnd < destStart)
                    {
                        *Stop = 1;
                    }
                }
            }
            return contained;
        }
        #endregion

        #region Red Black Tree
        // Node layout: parent at 0, left at 4, right at 8, data at 16.
        // Table layout: root at 0, nil sentinel at 4, node count at 8.
        internal static _RBTREE_NODE* RbTree_pTreeSuccessor(_RBTREE_TABLE* Table, _RBTREE_NODE* x)
        {
            // Follows the standard in-order successor walk with nil as the sentinel: with a right
            // subtree, the answer is that subtree's leftmost node; otherwise it climbs while x is
            // a right child.
            _RBTREE_NODE* root = *(_RBTREE_NODE**)Table;
            _RBTREE_NODE* nil = *(_RBTREE_NODE**)((byte*)Table + 4);
            _RBTREE_NODE* successor = nil;
            _RBTREE_NODE* y = *(_RBTREE_NODE**)((byte*)x + 8);
            if (y != nil)
            {
                while (*(_RBTREE_NODE**)((byte*)y + 4) != nil)
                {
                    y = *(_RBTREE_NODE**)((byte*)y + 4);
                }
                successor = y;
            }
            else
            {
                y = *(_RBTREE_NODE**)x;
                while (x == *(_RBTREE_NODE**)((byte*)y + 8))
                {
                    x = y;
                    y = *(_RBTREE_NODE**)y;
                }
                // A climb that ends at the node stored at offset 0 of the table yields nil instead
                // of that node.
                if (y != root)
                {
                    successor = y;
                }
            }
            return successor;
        }

        /// <summary>
        /// Mirror of the successor walk: the rightmost node of the left subtree, or else a climb
        /// while x is a left child, returning nil as soon as the climb reaches the node stored at
        /// offset 0 of the table.
        /// </summary>
        internal static _RBTREE_NODE* RbTree_pTreePredecessor(_RBTREE_TABLE* Table, _RBTREE_NODE* x)
        {
            _RBTREE_NODE* root = *(_RBTREE_NODE**)Table;
            _RBTREE_NODE* nil = *(_RBTREE_NODE**)((byte*)Table + 4);
            _RBTREE_NODE* y = *(_RBTREE_NODE**)((byte*)x + 4);
            if (y != nil)
            {
                while (*(_RBTREE_NODE**)((byte*)y + 8) != nil)
                {
                    y = *(_RBTREE_NODE**)((byte*)y + 8);
                }
            }
            else
            {
                y = *(_RBTREE_NODE**)x;
                while (x == *(_RBTREE_NODE**)((byte*)y + 4))
                {
                    if (y == root)
                    {
                        return nil;
                    }
                    x = y;
                    y = *(_RBTREE_NODE**)y;
                }
            }
            return y;
        }

        /// <summary>
        /// Every node carries a 16-byte header before its data, which matches the data offset used
        /// in RbTree_GetNextSortedNode; 32 bytes of data need a 48-byte node.
        /// </summary>
        internal static uint RbTree_GetNodeSize(uint DataSize)
        {
            return DataSize + 16u;
        }

        internal static uint RbTree_NumberNodes(void* ThisTable)
        {
            return *(uint*)((byte*)ThisTable + 8);
        }

        internal static int RbTree_TreeDepth(void* ThisTable)
        {
            return -1;
        }

        /// <summary>
        /// The anchor must already point at a node, because a null anchor returns null rather than
        /// the first node. Each call moves the anchor to the successor and returns that node's data
        /// at byte 16; at the end both the result and the anchor become null, so further calls keep
        /// returning null.
        /// </summary>
        internal static void* RbTree_GetNextSortedNode(void* ThisTable, void** AnchorKey)
        {
            void* data = null;
            _RBTREE_NODE* anchor = (_RBTREE_NODE*)*AnchorKey;
            if (anchor == null)
            {
                *AnchorKey = null;
            }
            else
            {
                _RBTREE_NODE* next = RbTree_pTreeSuccessor((_RBTREE_TABLE*)ThisTable, anchor);
                if (next != *(_RBTREE_NODE**)((byte*)ThisTable + 4))
                {
                    *AnchorKey = next;
                    data = (byte*)next + 16;
                }
                else
                {
                    *AnchorKey = null;
                }
            }
            return data;
        }

        /// <summary>
        /// A null table is reported as empty, so callers need no separate null check.
        /// </summary>
        internal static byte TreeIsEmpty(void* ThisTable)
        {
            if (ThisTable == null)
            {
                return 1;
            }
            return RbTree_IsTableEmpty(ThisTable);
        }

        internal static int TreeTraverseBegin(void* ThisTable, void* NodeData, ulong* Anchor)
        {
            return 0;
        }

        internal static int TreeTraverseNext(void* ThisTable, void* NodeData, ulong* Anchor)
        {
            return 0;
        }

        internal static int TreeTraverseEnd(void* ThisTable)
        {
            return 0;
        }
        #endregion

        #region Device Operation Manager
        /// <summary>
        /// The manager is built only for what its construction does; it is destroyed and freed
        /// before returning whether construction succeeded or not, and the outcome is reported
        /// through ntStatus alone.
        /// </summary>
        internal static void DevOpMngr_Create(char* dir, char* devPath, char* firstPoolFilePath, ulong poolSize, uint userDataSize, void* userData, CNtStatus* ntStatus)
        {
            DevOpMngr* manager = null;
            try
            {
                DevOpMngr* memory = (DevOpMngr*)@new(80u);
                bool constructed = false;
                try
                {
                    manager = memory != null ? DevOpMngr_Construct(memory, dir, devPath, firstPoolFilePath, poolSize, userDataSize, userData, ntStatus) : null;
                    constructed = true;
                }
                finally
                {
                    if (!constructed)
                    {
                        delete(memory);
                    }
                }
                if (manager == null)
                {
                    CNtStatus_Set(ntStatus, STATUS_INSUFFICIENT_RESOURCES);
                }
            }
            catch (Exception ex)
            {
                Log_Exception(ex);
                CNtStatus_Set(ntStatus, STATUS_INTERNAL_ERROR);
            }
            if (manager != null)
            {
                DevOpMngr_Destruct(manager);
                delete(manager);
            }
        }

        /// <summary>
        /// *openedDOM is cleared first so it is null on every failing path, and any status other
        /// than exactly 0 after construction destroys and frees the manager, so a caller never has
        /// to release a half-built one.
        /// </summary>
        internal static void DevOpMngr_Open(char* dir, DevOpMngr** openedDOM, DevOpMngr_ConstrEnum reasonForOpen, CNtStatus* ntStatus)
        {
            *openedDOM = null;
            try
            {
                DevOpMngr* memory = (DevOpMngr*)@new(80u);
                DevOpMngr* manager;
                bool constructed = false;
                try
                {
                    manager = memory != null ? DevOpMngr_Construct(memory, dir, reasonForOpen, ntStatus) : null;
                    constructed = true;
                }
                finally
                {
                    if (!constructed)
                    {
                        delete(memory);
                    }
                }
                *openedDOM = manager;
            }
            catch (Exception ex)
            {
                Log_Exception(ex);
                CNtStatus_Set(ntStatus, STATUS_INTERNAL_ERROR);
            }
            if (!CNtStatus_IsSuccess(ntStatus))
            {
                DevOpMngr* opened = *openedDOM;
                if (opened != null)
                {
                    DevOpMngr_Destruct(opened);
                    delete(opened);
                    *openedDOM = null;
                }
            }
        }

        /// <summary>
        /// Same ownership rules as the three-argument overload; this constructor also receives a
        /// new pool file path and incID.
        /// </summary>
        internal static void DevOpMngr_Open(char* dir, char* newPoolFileFullPath, DevOpMngr** openedDOM, DevOpMngr_ConstrEnum reasonForOpen, ulong* incID, CNtStatus* ntStatus)
        {
            *openedDOM = null;
            try
            {
                DevOpMngr* memory = (DevOpMngr*)@new(80u);
                DevOpMngr* manager;
                bool constructed = false;
                try
                {
                    manager = memory != null ? DevOpMngr_Construct(memory, dir, newPoolFileFullPath, reasonForOpen, incID, ntStatus) : null;
                    constructed = true;
                }
                finally
                {
                    if (!constructed)
                    {
                        delete(memory);
                    }
                }
                *openedDOM = manager;
            }
            catch (Exception ex)
            {
                Log_Exception(ex);
                CNtStatus_Set(ntStatus, STATUS_INTERNAL_ERROR);
            }
            if (!CNtStatus_IsSuccess(ntStatus))
            {
                DevOpMngr* opened = *openedDOM;
                if (opened != null)
                {
                    DevOpMngr_Destruct(opened);
                    delete(opened);
                    *openedDOM = null;
                }
            }
        }

        internal static void DevOpMngr_GetDevBitmapRanges(DevOpMngr* e, SortedDictionary<ulong, LinkedList<ulong>> devBitmapRanges, CNtStatus* status)
        {
        }

        internal static void DevOpMngr_GetUsedRanges(DevOpMngr* e, void* collection, CNtStatus* status)
        {
        }

        /// <summary>
        /// The pool index pointer lives at byte 68 of the manager; while it is null, the request
        /// fails with STATUS_INVALID_DEVICE_STATE instead of dereferencing it.
        /// </summary>
        internal static void DevOpMngr_GetIncId(DevOpMngr* e, ulong* incID, CNtStatus* ntStatus)
        {
            try
            {
                PoolIndex* poolIndex = *(PoolIndex**)((byte*)e + 68);
                if (poolIndex == null)
                {
                    CNtStatus_Set(ntStatus, STATUS_INVALID_DEVICE_STATE);
                }
                else
                {
                    PoolIndex_GetIncId(poolIndex, incID, ntStatus);
                }
            }
            catch (Exception ex)
            {
                Log_Exception(ex);
                CNtStatus_Set(ntStatus, STATUS_INTERNAL_ERROR);
            }
        }

        internal static void DevOpMngr_GetDevSize(DevOpMngr* e, ulong* devSize, CNtStatus* ntStatus)
        {
            // The device info is embedded at byte 8 of the manager, so its address is passed
            // instead of a pointer read from that spot.
            DevInfo_GetDevSize((DevInfo*)((byte*)e + 8), devSize, ntStatus);
        }
        #endregion

        #region Text File
        /// <summary>
        /// Zeroes the int at byte 0 and the 64-bit field at byte 8.
        /// </summary>
        internal static CTextFile* CTextFile_Construct(CTextFile* e)
        {
            *(int*)e = 0;
            *(long*)((byte*)e + 8) = 0L;
            return e;
        }

        /// <summary>
        /// After closing, both fields are zeroed again, putting the object back into the state
        /// CTextFile_Construct leaves.
        /// </summary>
        internal static void CTextFile_Destruct(CTextFile* e)
        {
            CTextFile_Close(e);
            *(int*)e = 0;
            *(long*)((byte*)e + 8) = 0L;
        }

        internal static int CTextFile_Open(CTextFile* e, char* FileName)
        {
            return CTextFile_Open(e, FileName, 3u);
        }
        #endregion

        #region Files
        internal static int File_GetDevHandle(char* caller, char* Name, uint additionalFlags, void** devHandle)
        {
            // Read, write and synchronize access; share read, write and delete
            return File_GetDevHandle(caller, Name, 0xC0100000u, 7u, additionalFlags, devHandle);
        }

        /// <summary>
        /// The node size is read from byte 16 of the heap manager.
        /// </summary>
        internal static uint HeapManager_GetNodeSize(_HEAPMGR* HeapMgr)
        {
            return *(uint*)((byte*)HeapMgr + 16);
        }
        #endregion

        #region Pool
        /// <summary>
        /// Construct with the Create reason writes the settings file, then the pool file is
        /// created. If any step fails, the settings file is deleted when construction had
        /// succeeded, so a failed create does not leave settings behind; the Pool object itself is
        /// destroyed and freed in every case, while the files stay on success.
        /// </summary>
        internal static void Pool_Create(char* poolSettings, char* filePath, ulong fileSize, CNtStatus* ntStatus)
        {
            Pool* pool = null;
            bool settingsCreated = false;
            bool fileCreated = false;
            try
            {
                // A Pool is 16 bytes: the settings path pointer at 0, a uint file count at 4, the
                // file info pointer at 8 and the construction reason at 12.
                Pool* memory = (Pool*)@new(16u);
                bool constructed = false;
                try
                {
                    pool = memory != null ? Pool_Construct(memory, poolSettings, Pool_ReasonForConstruction.Create, null, ntStatus) : null;
                    constructed = true;
                }
                finally
                {
                    if (!constructed)
                    {
                        delete(memory);
                    }
                }
                if (pool == null)
                {
                    CNtStatus_Set(ntStatus, STATUS_INSUFFICIENT_RESOURCES);
                }
                if (CNtStatus_IsSuccess(ntStatus))
                {
                    settingsCreated = true;
                    Pool_CreatePoolFile(pool, filePath, fileSize, ntStatus);
                    fileCreated = CNtStatus_IsSuccess(ntStatus);
                }
            }
            catch (Exception ex)
            {
                Log_Exception(ex);
                CNtStatus_Set(ntStatus, STATUS_INTERNAL_ERROR);
            }
            if (!CNtStatus_IsSuccess(ntStatus))
            {
                if (settingsCreated)
                {
                    File_DeleteFile(poolSettings);
                }
                if (fileCreated)
                {
                    File_DeleteFile(filePath);
                }
            }
            if (pool != null)
            {
                Pool_Destruct(pool);
                delete(pool);
            }
        }

        /// <summary>
        /// Same ownership pattern as DevOpMngr_Open: *newPool starts as null, and any status other
        /// than 0 after construction destroys and frees the pool before returning.
        /// </summary>
        internal static void Pool_Open(char* poolSettings, char* newPoolFilePath, Pool_ReasonForConstruction reason, Pool** newPool, CNtStatus* ntStatus)
        {
            *newPool = null;
            try
            {
                Pool* memory = (Pool*)@new(16u);
                Pool* pool;
                bool constructed = false;
                try
                {
                    pool = memory != null ? Pool_Construct(memory, poolSettings, reason, newPoolFilePath, ntStatus) : null;
                    constructed = true;
                }
                finally
                {
                    if (!constructed)
                    {
                        delete(memory);
                    }
                }
                *newPool = pool;
            }
            catch (Exception ex)
            {
                Log_Exception(ex);
                CNtStatus_Set(ntStatus, STATUS_INTERNAL_ERROR);
            }
            if (!CNtStatus_IsSuccess(ntStatus))
            {
                Pool* opened = *newPool;
                if (opened != null)
                {
                    Pool_Destruct(opened);
                    delete(opened);
                    *newPool = null;
                }
            }
        }

        /// <summary>
        /// Initialization must succeed before the reason is stored at byte 12. Create writes fresh
        /// settings; Open and OpenReadOnly only read them and open no pool files; the append and
        /// consolidate reasons read settings, add newPoolFilePath when it is given and at least one
        /// file exists, then open the files. Any other reason yields STATUS_INVALID_PARAMETER. e is
        /// returned even on failure, so callers must check ntStatus.
        /// </summary>
        internal static Pool* Pool_Construct(Pool* e, char* poolSettingsPath, Pool_ReasonForConstruction reason, char* newPoolFilePath, CNtStatus* ntStatus)
        {
            Pool_Initialize(e, poolSettingsPath, ntStatus);
            if (CNtStatus_IsSuccess(ntStatus))
            {
                *(int*)((byte*)e + 12) = (int)reason;
                switch (reason)
                {
                    case Pool_ReasonForConstruction.Create:
                        Pool_CreateSettings(e, ntStatus);
                        break;
                    case Pool_ReasonForConstruction.Open:
                    case Pool_ReasonForConstruction.OpenReadOnly:
                        Pool_ReadSettings(e, *(char**)e, ntStatus);
                        break;
                    case Pool_ReasonForConstruction.AppendFile:
                    case Pool_ReasonForConstruction.AppendImage:
                    case Pool_ReasonForConstruction.Consolidate:
                        Pool_ReadSettings(e, *(char**)e, ntStatus);
                        // The file count at byte 4 is read again after reading the settings, so
                        // adding and opening files only happens when the settings list at least
                        // one file.
                        if (CNtStatus_IsSuccess(ntStatus) && newPoolFilePath != null && *(uint*)((byte*)e + 4) > 0u)
                        {
                            Pool_AddPoolFile(e, *(PoolFileInfo_t**)((byte*)e + 8), newPoolFilePath, ntStatus);
                        }
                        if (CNtStatus_IsSuccess(ntStatus) && *(uint*)((byte*)e + 4) > 0u)
                        {
                            Pool_OpenPoolFiles(e, *(PoolFileInfo_t**)((byte*)e + 8), reason, ntStatus);
                        }
                        break;
                    default:
                        CNtStatus_Set(ntStatus, STATUS_INVALID_PARAMETER);
                        break;
                }
            }
            return e;
        }

        /// <summary>
        /// The file info list is released before the settings path; the path at byte 0 is released
        /// with free, so whatever stores it there must allocate it from the C runtime heap.
        /// </summary>
        internal static void Pool_Destruct(Pool* e)
        {
            Pool_FreeFileInfo(e, (PoolFileInfo_t**)((byte*)e + 8));
            void* settingsPath = *(void**)e;
            if (settingsPath != null)
            {
                free(settingsPath);
            }
        }

        internal static void Pool_CreateSettings(Pool* e, CNtStatus* ntStatus)
        {
            try
            {
                Pool_WriteSettings(e, *(char**)e, 1, ntStatus);
            }
            catch (Exception ex)
            {
                Log_Exception(ex);
                CNtStatus_Set(ntStatus, STATUS_INTERNAL_ERROR);
            }
        }

        internal static void Pool_Save(Pool* e, CNtStatus* ntStatus)
        {
            try
            {
                Pool_SaveSettings(e, null, ntStatus);
            }
            catch (Exception ex)
            {
                Log_Exception(ex);
                CNtStatus_Set(ntStatus, STATUS_INTERNAL_ERROR);
            }
        }
        #endregion

        #region Store Locks
        /// <summary>
        /// The mutex handle is at byte 8 of the store; the wait has no time limit, and its result
        /// goes to VerifyLockResult.
        /// </summary>
        internal static void LockStore(CS_Store* Store)
        {
            VerifyLockResult(WaitForSingleObject(*(void**)((byte*)Store + 8), uint.MaxValue));
        }

        /// <summary>
        /// Waits on the same mutex as LockStore, so shared callers exclude each other as well as
        /// exclusive ones.
        /// </summary>
        internal static void LockStoreShared(CS_Store* Store)
        {
            VerifyLockResult(WaitForSingleObject(*(void**)((byte*)Store + 8), uint.MaxValue));
        }

        /// <summary>
        /// A Windows mutex counts recursive acquisitions by its owning thread, so each lock needs a
        /// matching unlock from that same thread.
        /// </summary>
        internal static void UnlockStore(CS_Store* Store)
        {
            VerifyReleaseResult(ReleaseMutex(*(void**)((byte*)Store + 8)));
        }
        #endregion

        #region Write Operations
        /// <summary>
        /// WriteOps keeps the pool pointer at byte 36, the block size at 56, the mutex at 4, the
        /// stop flag at 44, the in-progress count at 16, the operation list head at 24 and the
        /// operation count at 12.
        /// </summary>
        internal static Pool* WriteOps_GetPool(WriteOps* e)
        {
            return *(Pool**)((byte*)e + 36);
        }

        internal static uint WriteOps_GetBlockSize(WriteOps* e)
        {
            return *(uint*)((byte*)e + 56);
        }

        /// <summary>
        /// Any incoming status is left alone on success. A failed wait stores the raw GetLastError
        /// value, a positive Win32 code that fails CNtStatus_IsSuccess though CNtStatus_IsNtSuccess
        /// would accept it; every other non-zero wait result becomes STATUS_UNSUCCESSFUL.
        /// </summary>
        internal static void WriteOps_Lock(WriteOps* e, CNtStatus* ntStatus)
        {
            uint result = WaitForSingleObject(*(void**)((byte*)e + 4), uint.MaxValue);
            if (result != 0u)
            {
                if (result != uint.MaxValue)
                {
                    CNtStatus_Set(ntStatus, STATUS_UNSUCCESSFUL);
                }
                else
                {
                    CNtStatus_Set(ntStatus, (int)GetLastError());
                }
            }
        }

        internal static void WriteOps_Unlock(WriteOps* e)
        {
            ReleaseMutex(*(void**)((byte*)e + 4));
        }

        /// <summary>
        /// The stop flag at byte 44 is set only when the lock was acquired.
        /// </summary>
        internal static void WriteOps_SetStopRequested(WriteOps* e, CNtStatus* ntStatus)
        {
            WriteOps_Lock(e, ntStatus);
            if (CNtStatus_IsSuccess(ntStatus))
            {
                *(int*)((byte*)e + 44) = 1;
            }
            WriteOps_Unlock(e);
        }

        /// <summary>
        /// The in-progress count at byte 16 is read while the mutex is held, so a concurrent writer
        /// cannot change it mid-read.
        /// </summary>
        internal static void WriteOps_GetWritesInProgress(WriteOps* e, uint* writesInProgress, CNtStatus* ntStatus)
        {
            WriteOps_Lock(e, ntStatus);
            *writesInProgress = *(uint*)((byte*)e + 16);
            WriteOps_Unlock(e);
        }

        /// <summary>
        /// Pushes op onto the front of a singly linked list: op's next pointer at byte 16 takes the
        /// old head, op becomes the head and the count at byte 12 goes up by one. Adding A then B
        /// leaves B first, then A. An exception here is reported as STATUS_UNHANDLED_EXCEPTION,
        /// unlike the other wrappers.
        /// </summary>
        internal static void WriteOps_AddOp(WriteOps* e, _WriteOpInfo* op, CNtStatus* ntStatus)
        {
            try
            {
                WriteOps_Lock(e, ntStatus);
                if (CNtStatus_IsSuccess(ntStatus))
                {
                    *(_WriteOpInfo**)((byte*)op + 16) = *(_WriteOpInfo**)((byte*)e + 24);
                    *(_WriteOpInfo**)((byte*)e + 24) = op;
                    *(int*)((byte*)e + 12) += 1;
                }
            }
            catch (Exception ex)
            {
                Log_Exception(ex);
                CNtStatus_Set(ntStatus, STATUS_UNHANDLED_EXCEPTION);
            }
            WriteOps_Unlock(e);
        }
        #endregion

        #region Trans File Driver
        internal static void TransFileDriver_CreateDirectory(TransFileDriver* e, char* path, CNtStatus* ntStatus)
        {
            CNtStatus_Set(ntStatus, STATUS_NOT_SUPPORTED);
        }

        internal static void TransFileDriver_DeleteDirectory(TransFileDriver* e, char* path, CNtStatus* ntStatus)
        {
            CNtStatus_Set(ntStatus, STATUS_NOT_SUPPORTED);
        }

        /// <summary>
        /// The new handle goes to byte 40, the slot that Write, Flush, GetFileSize and Close all
        /// use, and the path comes from byte 8 of the driver.
        /// </summary>
        internal static void TransFileDriver_Create(TransFileDriver* e, CNtStatus* ntStatus)
        {
            // Write access, always create
            CNtStatus_Set(ntStatus, File_CreateFile(*(char**)((byte*)e + 8), 0x40000000u, 2u, (void**)((byte*)e + 40), 2048u));
        }

        /// <summary>
        /// The path argument is opened, not the stored path at byte 8, but the handle still lands
        /// in the shared slot at byte 40.
        /// </summary>
        internal static void TransFileDriver_Open(TransFileDriver* e, char* path, CNtStatus* ntStatus)
        {
            // Read access
            CNtStatus_Set(ntStatus, File_OpenFile(path, 0x80000000u, (void**)((byte*)e + 40), 2048u));
        }

        /// <summary>
        /// A handle of -1 marks the slot as closed, so a second Close does nothing; the slot is
        /// reset only after a successful close, so a failed close keeps the handle for another try.
        /// </summary>
        internal static void TransFileDriver_Close(TransFileDriver* e, CNtStatus* ntStatus)
        {
            void* handle = *(void**)((byte*)e + 40);
            if (handle != (void*)(-1))
            {
                CNtStatus_Set(ntStatus, File_CloseFile(handle));
                if (CNtStatus_IsSuccess(ntStatus))
                {
                    *(void**)((byte*)e + 40) = (void*)(-1);
                }
            }
        }

        internal static void TransFileDriver_Write(TransFileDriver* e, ulong offset, byte* buf, uint bufSize, CNtStatus* ntStatus)
        {
            CNtStatus_Set(ntStatus, File_WriteFile(*(void**)((byte*)e + 40), buf, offset, bufSize));
        }

        /// <summary>
        /// Reads through the handle passed as fh, not the one stored at byte 40, so reading does
        /// not depend on which file the driver currently holds open.
        /// </summary>
        internal static void TransFileDriver_Read(TransFileDriver* e, void* fh, ulong offset, byte* buf, uint bufSize, CNtStatus* ntStatus)
        {
            CNtStatus_Set(ntStatus, File_ReadFile(fh, buf, offset, bufSize));
        }

        internal static void TransFileDriver_Flush(TransFileDriver* e, CNtStatus* ntStatus)
        {
            CNtStatus_Set(ntStatus, File_FlushFile(*(void**)((byte*)e + 40)));
        }

        /// <summary>
        /// Deletes by path and leaves the stored handle untouched.
        /// </summary>
        internal static void TransFileDriver_Delete(TransFileDriver* e, char* path, CNtStatus* ntStatus)
        {
            CNtStatus_Set(ntStatus, File_DeleteFile(path));
        }

        internal static void TransFileDriver_GetFileSize(TransFileDriver* e, ulong* fileSize, CNtStatus* ntStatus)
        {
            CNtStatus_Set(ntStatus, File_GetFileSize(*(void**)((byte*)e + 40), fileSize));
        }
        #endregion

        #region Utility
        /// <summary>
        /// Strips trailing zero bits and checks that exactly 1 remains: 4096 reaches 1 after 12
        /// shifts and gives 1, while 12 (binary 1100) stops at 3 and gives 0. Zero is rejected
        /// first because the loop would never end on it.
        /// </summary>
        internal static byte Utility_IsPowerOf2(ulong blockSize)
        {
            if (blockSize == 0ul)
            {
                return 0;
            }
            while ((blockSize & 1ul) == 0ul)
            {
                blockSize = blockSize >> 1;
            }
            return (byte)(blockSize == 1ul ? 1 : 0);
        }

        /// <summary>
        /// Returns the rounded-up base-2 logarithm by counting the bits of Value - 1: 4096 gives 12
        /// because 4095 has 12 bits, 4097 gives 13, and both 1 and 0 give 0.
        /// </summary>
        internal static byte Utility_log2(uint Value)
        {
            byte result = 0;
            if (Value > 0u)
            {
                Value = Value - 1u;
                while (Value != 0u)
                {
                    Value = Value >> 1;
                    result = (byte)(result + 1);
                }
            }
            return result;
        }

        /// <summary>
        /// C# masks a uint shift count to its low 5 bits, so Value 32 yields 1 rather than 0.
        /// Combined with Utility_log2 it rounds up to a power of two: 3000 gives 12, then 4096.
        /// </summary>
        internal static uint Utility_exp2(uint Value)
        {
            return 1u << (int)Value;
        }
        #endregion
    } // StoreNative
} // sspNativeLib
