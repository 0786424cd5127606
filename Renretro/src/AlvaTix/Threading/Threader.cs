using System.Threading;

namespace AlvaTix.Threading
{
	// delegate type that represents this event
	public delegate void ThreaderTickHandler(object sender);

	public class Threader
	{
		public event ThreaderTickHandler ThreaderTick;

		private bool workerThreadDone = true;
		private AutoResetEvent workerThreadTerminated;
		private int interval;

		public Threader()
		{
			workerThreadTerminated = new AutoResetEvent(false);
		}

		public int Interval
		{
			get{return interval;}
			set{interval=value;}
		}
		public bool Enabled
		{
			get{return !workerThreadDone;}
			set
			{
				if(value) // then it's checked for enabled
				{
					// start the workerThread
					workerThreadDone = false;

					Thread thread = new Thread(new ThreadStart(MyWorkerThread));
					thread.Start();
				}
				else if(!workerThreadDone) // then start the stopping sequence; with no worker running there is nothing to wait for
				{
					workerThreadDone = true;
					workerThreadTerminated.WaitOne();
				}
			}
		}
		private void MyWorkerThread()
		{
			// wait a second at a time for the interval
			// that way it responds faster to a work done flag
			while(!workerThreadDone)
			{
				if(interval > 1000)
				{
					for(int i = 0;i<interval;i+=1000)
					{
						Thread.Sleep(1000);
						if(workerThreadDone)
						{
							break;
						}
					}
				}
				else
				{
					Thread.Sleep(interval);
				}
				if(workerThreadDone)
				{
					break;
				}
				if(ThreaderTick != null)
				{
					ThreaderTick(this);
				}
			}

			// set the event that signals the thread is finished
			workerThreadTerminated.Set();

		}
	}
}
