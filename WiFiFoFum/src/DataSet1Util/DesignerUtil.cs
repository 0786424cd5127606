/*
 * Reports which runtime is loaded by testing whether the upper-cased full name of the assembly
 * that defines int ends with a fixed string. Each method tests a different string, so both can
 * return false.
 */
namespace DataSet1Util
{
	using System;
	using System.Reflection;

	/// <summary>
	/// DesignerUtil is used to provide utility functions used by DataSets.
	/// </summary>
	public class DesignerUtil
	{
		public static bool IsDesignTime()
		{
			Assembly executingAssembly = typeof(int).Assembly;
			if(executingAssembly != null && executingAssembly.FullName.ToUpper().EndsWith("B77A5C561934E089"))
				return true;
			return false;
		}

		public static bool IsRunTime()
		{
			Assembly executingAssembly = typeof(int).Assembly;
			if(executingAssembly != null && executingAssembly.FullName.ToUpper().EndsWith("969DB8053D3322AC"))
				return true;
			return false;
		}
	}
}
