/*
 * Exception for NaturalComparer errors; its message goes straight to the base Exception.
 */
using System;

namespace NaturalComparer
{
    public class NaturalComparerException : Exception
    {
        public NaturalComparerException(string msg) : base(msg)
        {

        }
    }

}
