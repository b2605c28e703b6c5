/*
 * Values combine by bitwise OR into named groups of conditions.
 */
using System;

namespace SourceCode.MelneLin.Common
{
    [Flags]
    public enum RestartManagerConditions
    {
        Always = 0,

        NoCrash = 1,

        NoHang = 2,

        NoPatch = 4,

        NoReboot = 8,

        NoError = NoCrash | NoHang,

        NoPower = NoPatch | NoReboot,

        /// <summary>
        /// Never is 3 | 12 = 15, all four bits set; Always is 0.
        /// </summary>
        Never = NoError | NoPower,
    }
}
