/*
 * Plays one audio file at a time through Windows MCI commands, all sent to one fixed alias.
 * Opening a new file therefore stops and closes the previous one first. Play starts a half-second
 * WinForms timer that polls the device mode. Once the mode reads stopped, the timer closes the
 * device and calls the end-of-playback callback with the player as its argument.
 */
namespace FileInfoViews
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    public class AudioPlayer
    {
        private readonly Timer timer = new Timer();
        private Action<object> playbackEnded;

        [DllImport("winmm.dll", EntryPoint = "mciSendString", CharSet = CharSet.Auto)]
        private static extern int mciSendString(string command, StringBuilder returnString, int returnLength, IntPtr hwndCallback);

        public AudioPlayer()
        {
            // As a Forms timer, Tick runs on the UI thread's message loop, so the callback runs
            // there too.
            this.timer.Interval = 500;
            this.timer.Tick += new EventHandler(this.Timer_Tick);
        }

        public void Open(string path, Action<object> onPlaybackEnded)
        {
            // Stopping first frees the alias, which a previous open would otherwise still hold.
            this.Stop();
            this.playbackEnded = onPlaybackEnded;
            // The mpegvideo device type is requested for every file, whatever its extension.
            mciSendString(string.Format("open \"{0}\" type mpegvideo alias media", path), null, 0, IntPtr.Zero);
        }

        public void Play()
        {
            mciSendString("play media", null, 0, IntPtr.Zero);
            this.timer.Start();
        }

        public void Pause()
        {
            mciSendString("pause media", null, 0, IntPtr.Zero);
        }

        public void Resume()
        {
            mciSendString("resume media", null, 0, IntPtr.Zero);
        }

        public void Stop()
        {
            this.timer.Stop();
            mciSendString("stop media", null, 0, IntPtr.Zero);
            mciSendString("close media", null, 0, IntPtr.Zero);
        }

        public bool IsPlaying()
        {
            // Compares the raw status text, so any other mode, or no reply when nothing is open,
            // counts as not playing.
            return this.GetMode() == "playing";
        }

        private string GetMode()
        {
            StringBuilder mode = new StringBuilder(32);
            mciSendString("status media mode", mode, mode.Capacity, IntPtr.Zero);
            return mode.ToString();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // A paused device reports paused rather than stopped, so pausing does not fire the
            // callback; reaching the end does.
            if (this.GetMode() == "stopped")
            {
                this.Stop();
                if (this.playbackEnded != null)
                {
                    this.playbackEnded(this);
                }
            }
        }
    }
}
