using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace sspNativeLib
{
    internal static unsafe partial class StoreNative
    {
        #region Cache Nodes
        /// <summary>
        /// Clips the node in place to the source range it shares with Node2, moving the storage
        /// block along. A node with nothing in common is invalidated. Returns 1 if anything is left.
        /// </summary>
        internal static byte CCacheNode_Intersect(CCacheNode* e, CCacheNode* Node2)
        {
            ulong* node = (ulong*)e;
            ulong start = Math.Max(node[SOURCE_BLOCK], ((ulong*)Node2)[SOURCE_BLOCK]);
            ulong end = Math.Min(CCacheNode_GetSourceEnd(e), CCacheNode_GetSourceEnd(Node2));
            if (start < end)
            {
                CCacheNode_Advance(e, start - node[SOURCE_BLOCK]);
                node[NUM_BLOCKS] = end - start;
                return 1;
            }
            CCacheNode_Invalidate(e);
            return 0;
        }

        /// <summary>
        /// Extends the node in place to cover Node2 when the two can merge. Returns 1 if merged.
        /// </summary>
        internal static byte CCacheNode_Merge(CCacheNode* e, CCacheNode* Node2)
        {
            if (CCacheNode_CanMerge(e, Node2) == 0)
            {
                return 0;
            }
            ulong* node = (ulong*)e;
            ulong* other = (ulong*)Node2;
            ulong end = Math.Max(CCacheNode_GetSourceEnd(e), CCacheNode_GetSourceEnd(Node2));
            if (other[SOURCE_BLOCK] < node[SOURCE_BLOCK])
            {
                node[SOURCE_BLOCK] = other[SOURCE_BLOCK];
                node[STORAGE_BLOCK] = other[STORAGE_BLOCK];
            }
            node[NUM_BLOCKS] = end - node[SOURCE_BLOCK];
            return 1;
        }

        /// <summary>
        /// Two valid nodes can merge when their source ranges overlap or touch and they map the
        /// source to storage with the same offset (or are both unmapped).
        /// </summary>
        internal static byte CCacheNode_CanMerge(CCacheNode* e, CCacheNode* Node2)
        {
            ulong* node = (ulong*)e;
            ulong* other = (ulong*)Node2;
            if (node[NUM_BLOCKS] == 0ul || other[NUM_BLOCKS] == 0ul)
            {
                return 0;
            }
            if (node[SOURCE_BLOCK] > CCacheNode_GetSourceEnd(Node2) || other[SOURCE_BLOCK] > CCacheNode_GetSourceEnd(e))
            {
                return 0;
            }
            if (node[STORAGE_BLOCK] == ulong.MaxValue || other[STORAGE_BLOCK] == ulong.MaxValue)
            {
                return (byte)(node[STORAGE_BLOCK] == other[STORAGE_BLOCK] ? 1 : 0);
            }
            return (byte)(unchecked(node[STORAGE_BLOCK] - node[SOURCE_BLOCK]) == unchecked(other[STORAGE_BLOCK] - other[SOURCE_BLOCK]) ? 1 : 0);
        }

        /// <summary>
        /// Returns 1 when the source range of src lies completely inside that of dest.
        /// </summary>
        internal static byte CIndexNode_Contains(CIndexNode* dest, CIndexNode* src)
        {
            ulong* d = (ulong*)dest;
            ulong* s = (ulong*)src;
            return (byte)(s[SOURCE_BLOCK] >= d[SOURCE_BLOCK]
                && s[SOURCE_BLOCK] + s[NUM_BLOCKS] <= d[SOURCE_BLOCK] + d[NUM_BLOCKS] ? 1 : 0);
        }
        #endregion

        #region Red Black Tree
        internal static byte RbTree_IsTableEmpty(void* ThisTable)
        {
            return (byte)(RbTree_NumberNodes(ThisTable) == 0u ? 1 : 0);
        }
        #endregion

        #region Errors
        /// <summary>
        /// Reports an exception to the debugger output; never throws.
        /// </summary>
        internal static void Log_Exception(Exception ex)
        {
            try
            {
                Trace.WriteLine("sspNativeLib: Exception: " + ex);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The store lock is held only after WAIT_OBJECT_0; any other wait result (abandoned,
        /// timeout, WAIT_FAILED) is an error the caller cannot go on from.
        /// </summary>
        internal static void VerifyLockResult(uint waitResult)
        {
            if (waitResult != 0u)
            {
                throw new InvalidOperationException(string.Format(
                    "Store lock failed: wait result 0x{0:X}, error {1}", waitResult, Marshal.GetLastWin32Error()));
            }
        }

        internal static void VerifyReleaseResult(int ok)
        {
            if (ok == 0)
            {
                throw new InvalidOperationException(string.Format(
                    "Store unlock failed: error {0}", Marshal.GetLastWin32Error()));
            }
        }
        #endregion
    }
}
