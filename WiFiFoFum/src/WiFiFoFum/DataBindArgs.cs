/*
 * Carries one grid cell's row, column and value to a handler, which may set display text and
 * color.
 */
using System.Drawing;

namespace WiFiFoFum
{
	public class DataBindArgs
	{
		public int row { get { return this._row; } }
		public int col { get { return this._col; } }
		public object value { get { return this._obj; } }
		
		internal int _row;
		internal int _col;
		internal object _obj;

		public string formattedValue;
		public Color foreColor;

		public DataBindArgs()
		{
		}
	}
}
