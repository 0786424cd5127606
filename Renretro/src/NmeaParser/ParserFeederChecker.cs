/*
 * Polls a feeder once a second on a Threader thread. When LastDataAge is over five seconds old, it
 * calls NoData on each tick and Start on every second such tick.
 */
using System;
using AlvaTix.Threading;

namespace NmeaParser
{
	internal class ParserFeederChecker
	{
		private IParserFeeder feeder;
		private Threader thread;
		private int stillNotConnected=0;
		private long timeout = new TimeSpan(0,0,0,5,0).Ticks;
		
		public ParserFeederChecker(IParserFeeder feeder)
		{
			this.feeder = feeder;
			this.thread = new Threader();
			this.thread.Interval = 1000;// each second check the timeout
			this.thread.ThreaderTick+=new ThreaderTickHandler(this.thread_ThreaderTick);
		}

		private void thread_ThreaderTick(object sender)
		{
			if(this.feeder.LastDataAge < DateTime.Now.Ticks - this.timeout)
			{
				// The counter resets only after a reconnect attempt, not when data returns.
				stillNotConnected++;
				if(this.stillNotConnected >= 2)
				{// then try to reconnect
					this.feeder.Start();
					this.stillNotConnected=0;
				}
				this.feeder.NoData();
			}
		}
		public bool Enabled
		{
			get{return thread.Enabled;}
			set{thread.Enabled = value;}
		}
	}
}
