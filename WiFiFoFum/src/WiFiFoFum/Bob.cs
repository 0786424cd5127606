/*
 * Exposes one read-only property that always returns the same fixed text.
 */
namespace WiFiFoFum
{
	class Bob
	{
		public string Torsalin
		{
			get {return "torsalin";}
		}
	}

}
