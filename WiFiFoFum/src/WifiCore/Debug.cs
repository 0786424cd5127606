/*
 * Sends debug text to the console, or appends it to a file, only when the static debug flag is
 * set.
 */
using System;
using System.IO;

namespace WifiCore
{
	public class Debug
	{
		static bool tofile = false;
		static bool debug = false;

		public static void WriteLine(string s)
		{
			if (debug)
			{
				if (tofile)
				{
					StreamWriter w = new StreamWriter ("\\WiFiFoFumDebug.txt", true);
					w.WriteLine(s);
					w.Close();
				}
				else
				{
					Console.WriteLine(s);
				}
			}
		}


	}
}
