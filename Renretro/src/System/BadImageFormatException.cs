/*
 * Image-format error derived from SystemException. The parameterless constructor takes its message
 * from MRes, and the others pass theirs straight through.
 */
using System;

namespace System
{
	internal class BadImageFormatException : SystemException
	{
		public BadImageFormatException() : base(MRes.GetString(MRes.Arg_BadImageFormatException))
		{ }
	
		public BadImageFormatException(string message) : base(message) 
		{ }
	
		public BadImageFormatException(string message, Exception innerException) : base(message, innerException) 
		{ }
	}
}
