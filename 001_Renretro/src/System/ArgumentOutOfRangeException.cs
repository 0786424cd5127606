using System;

namespace System
{
	internal class ArgumentOutOfRangeException : ArgumentException
	{
		public ArgumentOutOfRangeException() : base(MRes.GetString(MRes.Arg_ArgumentOutOfRangeException))
		{ }
		public ArgumentOutOfRangeException(string paramName) : base(paramName)
		{ }
		public ArgumentOutOfRangeException(string paramName, string message) : base(message, paramName)
		{ }
	}
}
