/*
 * Draws access points as markers on a radar-style background bitmap, rendering into an offscreen
 * buffer and then copying it to the screen. Update swaps in a new hashtable of scans under a lock
 * and repaints at once. ThreadProc keeps marshalling DrawRadar onto the UI thread until Stop sets
 * closeRequested, then CloseMe lowers numThreads. Paint locks on the control so the list cannot be
 * replaced mid-draw. Each marker's distance from a fixed centre comes from its signal strength,
 * and its angle advances 40 degrees per entry.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Threading;
using System.Windows.Forms;

namespace WiFiFoFum
{
	public partial class APVisualisation : System.Windows.Forms.Control
	{
	
		#region Variables etc
		Hashtable list;
		Font font;
		SolidBrush textBrush;
		Bitmap back;
		Bitmap buffer;
		ScrollBar zoomLevelScrollBar;
		Hashtable radaritems;
		int size; //current zoom that we're at
		public bool ExtendedInfo;
		Rectangle screen; // Rectangle for screen
		Rectangle bufferrect; // Rectangle for buffer
		int highest;
		int lowest;
		double scanangle;
		#endregion
		
		#region Properties
		public int APSize
		{
			get
			{
				return size;
			}
			set
			{
				size = value;
			}
		}

		public SolidBrush TextBrush
		{
			get
			{
				return textBrush;
			}
			set
			{
				textBrush = value;
			}
		}

		#endregion
		#region Public functions
		/// <summary>
		/// Loads the image named s from the directory of the executing assembly's first module; on
		/// any failure it shows a message, falls back to the embedded back.png resource and returns
		/// false.
		/// </summary>
		public bool ChangeBackImage(string s)
		{

			try
			{
				// Get Assembly path - keep radar image in same dir as dll
				back = new Bitmap(System.IO.Path.GetDirectoryName (System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName ) + "\\" + s);
				return true;
			}
			catch(Exception)
			{
				MessageBox.Show("Radar image not found, using default");
				back = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("WiFiFoFum.back.png"));
				return false;
			}

		}

		/// <summary>
		/// Paint takes high minus low as the range for dynamic RSSI scaling.
		/// </summary>
		public void SetMaxAndMin(int high, int low)
		{
			highest = high;
			lowest = low;
		}

		public void Update(Hashtable aplist)
		{
			lock(this)
			{
				list = aplist;
			}
			using(Graphics g = this.CreateGraphics())
				Paint(g);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// ignore all drawing to prevent flickering
		}

		int numThreads;
		bool closeRequested;
		public void Start()
		{
			// A second Start while numThreads is nonzero returns without clearing closeRequested.
			if (numThreads > 0)
				return ;

			numThreads ++;
			closeRequested = false;			
		}
		
		public void Stop()
		{
			closeRequested = true;
		}

		void DrawRadar(object o, EventArgs e)
		{
			using(Graphics g = this.CreateGraphics())
				Paint(g);
		}


		public void ThreadProc()
		{
			EventHandler dr = new EventHandler(DrawRadar);
			do
			{
				// Invoke blocks until DrawRadar has run on the UI thread, so each pass waits for a
				// full repaint.
				this.Invoke(dr);
			} while(!closeRequested);

			// done paint event
			this.Invoke(new EventHandler(CloseMe));
		}

		void CloseMe(object o, EventArgs e)
		{
			numThreads --;
		}
		#endregion
		#region Private variables
		Thread animationThread;
		int count = 0;
		#endregion

		#region Paint
		void Paint (Graphics gg)
		{
			lock (this)
			{
				// Create offscreen drawing area and graphic
				Graphics g = Graphics.FromImage(buffer);

				// wipe it clear
				g.Clear(this.BackColor);

				// draw the background
				g.DrawImage(back,0,0);
				
				if(list!=null)
				{

					// draw ap markers
					float x = 0.0f;
					float y = 0.0f;
					double angle = 0;
					int radius = 40;
					int range = highest - lowest;

					foreach(AccessPointScan ap in list.Values)
					{
						
						//dynamic RSSI scaling
						if(RegistryManager.DynamicRSSI)
						{
							// Example: lowest -90, highest -30, signal -45 gives newval 45 and
							// 45/60*100 = 75 percent, so radius is 25 and stronger signals sit
							// nearer the centre.
							int newval = ap.signalStrength - lowest;
							double newperc = (double)newval / (double)range * 100;
							radius = 100 - (int)newperc;
						}
						else
						{
							// Fixed scaling: an RSSI of -60 gives radius 60.
							radius = ap.SignalStrength*-1;
						}
										
						// fit within boundaries of radar - this will cleverly drop signals below 0%
						if(radius>100)
							radius = 100;
						if(radius<0)
							radius = 0;

						// change radius into cartesian co-ordinates
						// Magic numbers due to radar dimensions ~ 270*270
						double rad = (Math.PI/180.0)*angle;
						// The centre is at (119,150); at angle 0 the marker lies radius pixels to
						// the right of it.
						x = (float)((radius)*Math.Cos(rad) + 119);
						y = (float)((radius)*Math.Sin(rad) + 150);

						Point[] p = this.GetPolygon((int)x,(int)y);
						// Privacy 1 gives a filled marker, anything else an outline.
						if(ap.Privacy == 1)
						{
						
							g.FillPolygon(textBrush,p);
						}
						else
						{
							using(Pen pen = new Pen(textBrush.Color))
								g.DrawPolygon(pen,p);
						}

						// Extended info adds a second line with the raw signal value.
						string s = ExtendedInfo ? ap.SSID + "\n" + ap.signalStrength : ap.SSID;
						g.DrawString(s,font,textBrush,x,y);
						// After nine entries the angle reaches 360, so later markers reuse earlier
						// directions.
						angle+=40;
					}
				}

				
				// copy offscreen buffer onto screen
				
				gg.DrawImage(buffer,screen,bufferrect,GraphicsUnit.Pixel);
				// Only the buffer's graphics is disposed; gg belongs to the caller.
				g.Dispose();
			}
		}
		#endregion

		#region event handlers

		protected override void OnPaint (PaintEventArgs e)
		{
			// The radar is drawn before base.OnPaint, so Paint event handlers draw on top of it.
			Paint(e.Graphics);
			base.OnPaint (e);
		}
		#endregion
	}
}
