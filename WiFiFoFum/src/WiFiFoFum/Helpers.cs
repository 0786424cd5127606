/*
 * Plays wave files without blocking and keeps the device awake: while PreventDeviceSleep is true,
 * a timer resets the system idle timer at once and then every 30 seconds.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace WiFiFoFum {
	internal class Helpers {
		// sound
		[DllImport("coredll")]
		private static extern bool PlaySound(string szSound, IntPtr hMod, PlaySoundFlags flags);

		private enum PlaySoundFlags
		{
			SND_SYNC = 0x0000,
			SND_ASYNC = 0x0001,
			SND_NODEFAULT = 0x0002,
			SND_MEMORY = 0x0004,
			SND_LOOP = 0x0008,
			SND_NOSTOP = 0x0010,
			SND_NOWAIT = 0x00002000,
			SND_ALIAS = 0x00010000,
			SND_ALIAS_ID = 0x00110000,
			SND_FILENAME = 0x00020000,
			SND_RESOURCE = 0x00040004
		};
		
		public static void PlaySound(string file) {
			// SND_ASYNC returns without waiting for the sound, and the result of PlaySound is
			// discarded.
			PlaySound(file, IntPtr.Zero, PlaySoundFlags.SND_FILENAME | PlaySoundFlags.SND_ASYNC);
		}


		// backlight / sleep
		[DllImport("CoreDll.dll")]
		public static extern void SystemIdleTimerReset();
		
		private static System.Threading.Timer preventSleepTimer;

		public static bool PreventDeviceSleep {
			set {
				// Setting true again keeps the one existing timer; false disposes it and clears
				// the field, so a later true starts a new one.
				if ( value ) {
					if ( preventSleepTimer == null )
						preventSleepTimer = new Timer(new TimerCallback(PokeDeviceToKeepAwake), null, 0, 30000);
				}
				else {
					if ( preventSleepTimer != null ) {
						preventSleepTimer.Dispose();
						preventSleepTimer = null;
					}
				}
			}
		}


		private static void PokeDeviceToKeepAwake(object extra) {
			// Exceptions are swallowed because this runs on a timer thread, where no caller can
			// catch them.
			try {
				SystemIdleTimerReset();
			}catch(Exception) { }
		}
	}
}
