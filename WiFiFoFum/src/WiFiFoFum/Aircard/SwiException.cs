/*
 * Exception whose message joins the failed SWI call's name and its SWI_RCODE as name: Internal
 * error code.
 */
using System;




namespace WiFiFoFum.Aircard
{
    /// <summary>
    /// Exception to be thrown by the SWI class.  Takes the method name
    /// and SWI-returned error code as arguments.
    /// </summary>
	public class SwiException : Exception
	{		
		public SwiException( string methodname, SWI_RCODE code )
			: base( methodname + ": Internal error " + code.ToString() )
		{ }
	}
}
