/*
 * Checks where APVisualisation draws an access point marker by rendering the control into a bitmap
 * and testing single pixels for lime. One builds a one-entry table holding an AccessPointScan with
 * a given RSSI and privacy. Update hands that table to the radar, and Pixel captures the whole 240
 * by 300 control. DynamicRSSI is a shared setting, so Dispose sets it back to true.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using WiFiFoFum;
using Xunit;

namespace Tests.WiFiFoFum
{
	/// <summary>The radar view draws the access points it is given, as Form1 hands them on.</summary>
	[Collection("Serial")]
	public class RadarTests : IDisposable
	{
		Form form = new Form();
		APVisualisation radar = new APVisualisation();

		public RadarTests()
		{
			radar.Size = new Size(240, 300);
			// The pixel positions checked below assume this marker size and this control size.
			radar.APSize = 6;
			form.Controls.Add(radar);
		}

		public void Dispose()
		{
			RegistryManager.DynamicRSSI = true;
			form.Dispose();
		}

		static Hashtable One(int rssi, int privacy)
		{
			Hashtable list = new Hashtable();
			list["00:1a:2b:3c:4d:5e"] = new AccessPointScan(new MacAddress(), rssi,
				NDIS_802_11_NETWORK_INFRASTRUCTURE.Ndis802_11Infrastructure, "Cafe", privacy, 6, new Rates(), 100);
			return list;
		}

		Color Pixel(int x, int y)
		{
			Bitmap shot = new Bitmap(240, 300);
			radar.DrawToBitmap(shot, new Rectangle(0, 0, 240, 300));
			return shot.GetPixel(x, y);
		}

		static bool Marked(Color c)
		{
			// Colours are compared by ARGB value because Color equality also compares names, and a
			// colour read from a bitmap has none.
			return c.ToArgb() == Color.Lime.ToArgb();
		}

		[Fact]
		public void MarkersSitByRssiFilledForWEPOutlinedForOpen()
		{
			RegistryManager.DynamicRSSI = false;
			Assert.False(Marked(Pixel(167, 150)));

			// -50 dBm: 50 pixels right of the centre (119, 150)
			radar.Update(One(-50, 1));
			Assert.True(Marked(Pixel(167, 150)));

			// With privacy 0 the marker is only an outline, so (167, 150) stays clear while (163,
			// 150) is lit.
			radar.Update(One(-50, 0));
			Assert.False(Marked(Pixel(167, 150)));
			Assert.True(Marked(Pixel(163, 150)));
		}

		[Fact]
		public void DynamicRssiPutsTheStrongestInTheCentre()
		{
			RegistryManager.DynamicRSSI = true;
			// With DynamicRSSI on and -50 as the maximum, the marker lands near the centre at
			// (117, 150) instead of 50 pixels out.
			radar.SetMaxAndMin(-50, -90);
			radar.Update(One(-50, 1));
			Assert.True(Marked(Pixel(117, 150)));
			Assert.False(Marked(Pixel(167, 150)));
		}
	}
}
