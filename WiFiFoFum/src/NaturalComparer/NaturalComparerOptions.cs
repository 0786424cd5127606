using System;

namespace NaturalComparer
{
    [Flags]
    public enum NaturalComparerOptions
    {
        None = 0,
        /// <summary>
        /// Do Roman NUmbers
        /// </summary>
        RomanNumbers = 0x01,

        Default = None
    }
}
