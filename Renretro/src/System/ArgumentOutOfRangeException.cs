/*
 * Out-of-range argument error whose default message comes from MRes. The two-string constructor
 * reorders its arguments into ArgumentException's message-then-paramName order.
 */
using System;

namespace System
{
	internal class ArgumentOutOfRangeException : ArgumentException
	{
		public ArgumentOutOfRangeException() : base(MRes.GetString(MRes.Arg_ArgumentOutOfRangeException))
		{ }
		public ArgumentOutOfRangeException(string paramName) : base(MRes.GetString(MRes.Arg_ArgumentOutOfRangeException), paramName)
		{ }
		public ArgumentOutOfRangeException(string paramName, string message) : base(message, paramName)
		{ }
	}
}
