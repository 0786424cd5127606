using System;
using System.Drawing;
using System.Windows.Forms;

namespace WiFiFoFum
{
	public partial class APVisualisation
	{
		public APVisualisation()
		{
			font = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Regular);
			textBrush = new SolidBrush(Color.Lime);

			// radar image is kept in the assembly
			back = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("WiFiFoFum.back.png"));

			// offscreen buffer the size of the radar, copied 1:1 onto the control
			buffer = new Bitmap(back.Width, back.Height);
			bufferrect = new Rectangle(0, 0, back.Width, back.Height);
			screen = new Rectangle(0, 0, back.Width, back.Height);
			this.BackColor = Color.Black;
		}

		// diamond shaped marker of an access point, APSize pixels from its centre to each corner
		Point[] GetPolygon(int x, int y)
		{
			return new Point[] {
				new Point(x, y - size),
				new Point(x + size, y),
				new Point(x, y + size),
				new Point(x - size, y)
			};
		}
	}
}
