using sspNativeLib;
using Xunit;

namespace CdpClient.Tests
{
    /// <summary>
    /// sspNativeLib's block-range nodes: a node is source block, block count, storage block (and,
    /// for an index node, increment number), as StoreNative lays them out.
    /// </summary>
    public unsafe class StoreNativeTests
    {
        [Fact]
        public void NodesCopyAllTheirFields_AndKeepBeforeOnlyShortensANodeThatReachesTheOther()
        {
            ulong* original = stackalloc ulong[4];
            ulong* copy = stackalloc ulong[4];
            StoreNative.CIndexNode_Set((CIndexNode*)original, 5, 10, 100, 7);
            StoreNative.CIndexNode_CopyConstruct((CIndexNode*)copy, (CIndexNode*)original);
            Assert.Equal(new ulong[] { 5, 10, 100, 7 }, new[] { copy[0], copy[1], copy[2], copy[3] });

            StoreNative.CCacheNode_Set((CCacheNode*)copy, 1, 2, 3);
            StoreNative.CCacheNode_CopyConstruct((CCacheNode*)copy, (CCacheNode*)original);
            Assert.Equal(new ulong[] { 5, 10, 100 }, new[] { copy[0], copy[1], copy[2] });

            // [5,15) before a node at 20 stays [5,15); before a node at 12 it becomes [5,12).
            ulong* other = stackalloc ulong[3];
            StoreNative.CCacheNode_Set((CCacheNode*)other, 20, 4, 0);
            Assert.Equal(1, StoreNative.CCacheNode_KeepBefore((CCacheNode*)original, (CCacheNode*)other, (CCacheNode*)copy));
            Assert.Equal(10ul, copy[1]);
            StoreNative.CCacheNode_Set((CCacheNode*)other, 12, 4, 0);
            Assert.Equal(1, StoreNative.CCacheNode_KeepBefore((CCacheNode*)original, (CCacheNode*)other, (CCacheNode*)copy));
            Assert.Equal(7ul, copy[1]);
        }
    }
}
