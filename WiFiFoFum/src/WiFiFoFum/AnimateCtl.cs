/*
 * Plays an animation from one image holding equal frames in a row, or in a column when the
 * direction is vertical. A Windows Forms timer invalidates the control every DelayInterval
 * milliseconds, and each paint moves on one frame and copies that frame's slice of the image.
 * ResizeControl works out the frame count and control size from the image, so it must run after
 * Image is set; StartAnimation and the size setters call it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace WiFiFoFum
{
	/// <summary>
	/// Summary description for AnimateCtl.
	/// </summary>
	public class AnimateCtl : System.Windows.Forms.Control
	{
		private object _tag="";
		private string _name="";
		private System.Windows.Forms.Timer fTimer;
		private System.Drawing.Image _bitmap;
		IntPtr _hWnd=IntPtr.Zero;
		
		int		_frameCount;
		int		_frameWidth;
		int		_frameHeight;
		
		bool		animating;
		int		_currentFrame;
		
		int		_loopCount;
		int		_loopCounter;
		int		_delayInterval;
		private DrawDirection drawDirection;
        
		/// <summary>
		/// Frames default to 30 by 30 pixels and the delay to 25 ms; the timer stays off until
		/// StartAnimation.
		/// </summary>
		public AnimateCtl()
		{
			_frameHeight = 30;
			_frameWidth = 30;
			_delayInterval=25;

			this.fTimer = new System.Windows.Forms.Timer();
			this.fTimer.Tick += new EventHandler(fTimer_Tick);
 		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
				fTimer.Dispose();
			base.Dispose( disposing );
		}

		#region Public Properties
		public DrawDirection AnimDrawDirection
		{
			set
			{
				this.drawDirection=value;
				this.ResizeControl();
			}
			get
			{
				return this.drawDirection;
			}
		}

		public Image Image
		{
			set 
			{
				this._bitmap = value;
				Invalidate();
			}
			get
			{
				return this._bitmap;
			}
		}

		public object Tag
		{
			set 
			{
				this._tag = value;
			}
			get
			{
				return this._tag;
			}
		}

		/// <summary>
		/// Hides the base Height, so only calls made through an AnimateCtl reference record the
		/// frame height; once an image is loaded, ResizeControl replaces that value with the
		/// image's height or width.
		/// </summary>
		public new int Height
		{
			set 
			{
				_frameHeight = value;
				base.Height=value;
				ResizeControl();
				Invalidate();

			}
			get
			{
				return base.Height;
			}
		}

		public new int Width
		{
			set 
			{
				_frameWidth = value;
				base.Width=value;
				ResizeControl();
				Invalidate();

			}
			get
			{
				return base.Width;
			}
		}

		public int FrameWidth
		{
			set 
			{
				_frameWidth = value;
				this.Width=value;
				this.ResizeControl();
				Invalidate();
			}
			get
			{
				return this._frameWidth;
			}
		}

		public int DelayInterval
		{
			set 
			{
				_delayInterval=value;
				fTimer.Interval=this._delayInterval;
			}
			get
			{
				return this._delayInterval;
			}
		}

		/// <summary>
		/// Zero means endless; a positive N stops on the paint after the Nth wrap back to frame 0.
		/// </summary>
		public int LoopCount
		{
			set 
			{
				_loopCount=value;
			}
			get
			{
				return this._loopCount;
			}
		}
		#endregion

		/// <summary>
		/// While animating, the background is not erased, so each frame replaces the last without a
		/// flash.
		/// </summary>
		protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
		{
			if(!animating)
				base.OnPaintBackground(e);
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			
			if (_bitmap != null)
			{
				// infinite loop
				if (_loopCount == 0)
				{
					DrawFrame(e.Graphics);
				}
				else
				{
					// After the last pass the timer stops but animating stays true, so
					// StopAnimation must run before StartAnimation can play again.
					if (_loopCount == _loopCounter)
					{
						fTimer.Enabled = false;
						return;
					}
					else
					{
						DrawFrame(e.Graphics);
					}
				}
			}
			base.OnPaint(e);
			GC.Collect();
		}

		protected override void OnParentChanged(EventArgs e)
		{
			_hWnd=IntPtr.Zero;
			if(this.Parent!=null)
				this.BackColor=this.Parent.BackColor;

			base.OnParentChanged (e);
			this.Invalidate();
		}

		public void StartAnimation()
		{	
			if(!animating)
			{					
				animating=true;
				// Only the pass count resets; playback resumes from the frame last shown.
				_loopCounter=0;
				ResizeControl();
				this.Size=new System.Drawing.Size(this._frameWidth,this._frameHeight);
				fTimer.Interval=this._delayInterval;
				fTimer.Enabled=true;
				this.Visible=true;
				this.BringToFront();
			}
		}

		public void StopAnimation()
		{
			if(animating)
			{			
				fTimer.Enabled=false;
				animating=false;
				this.Visible=false;
			}

		}
		public string Name
		{
			get {return this._name;}
			set 
			{
				if(this._name!=value)
					this._name=value;
			}
		}

		private void fTimer_Tick(object sender, System.EventArgs e)
		{
			Invalidate();
		}

		/// <summary>
		/// Advances before drawing and counts one pass on each wrap. Example: with 4 frames,
		/// successive paints show 1, 2, 3, then 0, and the counter rises to 1.
		/// </summary>
		private void DrawFrame(Graphics g)
		{
			if (_currentFrame < _frameCount-1)
			{
				_currentFrame ++;
			}
			else
			{
				_loopCounter ++;
				_currentFrame = 0;
			}
			// draw the current frame
			Draw(_currentFrame, g);
		}

		private void Draw(int iframe, Graphics g)
		{
			// Frame n starts n frame widths along the strip, so frame 2 of 30-pixel frames starts
			// at 60; the vertical slice swaps the two sizes to match ResizeControl.
			int ifrm = iframe * _frameWidth;
			Rectangle rSrc = Rectangle.Empty;
			if (drawDirection==DrawDirection.Horizontal)
			{
				rSrc = new Rectangle(ifrm, 0, _frameWidth, _frameHeight);
			}
			else
			{
				rSrc = new Rectangle(0, ifrm, _frameHeight, _frameWidth);
			}
			g.DrawImage(_bitmap, 0, 0, rSrc, GraphicsUnit.Pixel); 
		}

		private System.Drawing.Color BackgroundImageColor(System.Drawing.Image image)
		{
			System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(image);
			return bitmap.GetPixel(0,0);
		}

		private void ResizeControl()
		{
			if(this._bitmap!=null)
			{
				if (this.drawDirection==DrawDirection.Horizontal)
				{
					// Integer division drops a partial frame: a 100-pixel strip of 30-pixel frames
					// gives 3.
					_frameCount = this._bitmap.Width/this._frameWidth;
					_frameHeight = this._bitmap.Height;
					this.Size=new System.Drawing.Size(this._frameWidth,this._frameHeight);

				}
				else
				{
					_frameCount = this._bitmap.Height/this._frameWidth;
					_frameHeight = this._bitmap.Width ;
					this.Size=new System.Drawing.Size(this._frameHeight,this._frameWidth);
				}
				// Refresh paints at once, and every paint moves on one frame.
				this.Refresh();
			}
		}
	}
}
