using System;
using System.Collections.Generic;
using TalviVel.Cdp.Service;

namespace TalviVel.Cdp.Client
{
    /// <summary>
    /// Orders recovery points by creation time, oldest first; points made at the same time by
    /// their number.
    /// </summary>
    public class IterationComparer : IComparer<InterationInfo>
    {
        public int Compare(InterationInfo x, InterationInfo y)
        {
            int result = DateTime.Compare(x.CreatedDateTime, y.CreatedDateTime);
            if (result == 0)
                result = x.ImageNumber.CompareTo(y.ImageNumber);
            return result;
        }
    }
}
