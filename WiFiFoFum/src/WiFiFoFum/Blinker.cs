/*
 * Draws a round indicator with a grey outline that is always shown and a lime-green fill while On
 * is true.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WiFiFoFum
{
	class Blinker : Control
	{
		/// <summary>
		/// Setting this field does not repaint; the caller has to invalidate the control.
		/// </summary>
		public bool On = false;
		private SolidBrush greenBrush = new SolidBrush(Color.LimeGreen);
		private Pen greyPen = new Pen(Color.Gray);
		public Blinker()
		{ }
	
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			
			if(On)
			{
				e.Graphics.FillEllipse(greenBrush, 0, 0, Width-1, Height-1);
			}
			e.Graphics.DrawEllipse(greyPen, 0, 0, Width-1, Height-1);
		}
	}
}
