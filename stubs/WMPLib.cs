// Stand-in for Windows Media Player's COM library (WMPLib), which exists only on Windows.
// It keeps the player's state (URL, play state, position, mute, volume) and raises
// PlayStateChange and MediaError as the real player does, after the call that caused them
// returns (posted to the creating thread's message loop). It plays no sound: a well-formed
// absolute URL "plays", anything else raises MediaError.
using System;
using System.Diagnostics;
using System.Threading;

namespace WMPLib
{
    public enum WMPPlayState
    {
        wmppsUndefined, wmppsStopped, wmppsPaused, wmppsPlaying, wmppsScanForward, wmppsScanReverse,
        wmppsBuffering, wmppsWaiting, wmppsMediaEnded, wmppsTransitioning, wmppsReady, wmppsReconnecting, wmppsLast
    }

    public delegate void _WMPOCXEvents_PlayStateChangeEventHandler(int NewState);
    public delegate void _WMPOCXEvents_MediaErrorEventHandler(object pMediaObject);

    public class WindowsMediaPlayer
    {
        private readonly SynchronizationContext context = SynchronizationContext.Current;
        private readonly Stopwatch position = new Stopwatch();
        private string url = "";

        public event _WMPOCXEvents_PlayStateChangeEventHandler PlayStateChange;
        public event _WMPOCXEvents_MediaErrorEventHandler MediaError;

        public WMPPlayState playState = WMPPlayState.wmppsUndefined;
        public readonly Controls controls;
        public readonly Settings settings = new Settings();
        public Media currentMedia;

        public WindowsMediaPlayer()
        {
            controls = new Controls(this);
        }

        /// <summary>
        /// Setting the URL opens that media and starts playing it, as with autoStart on.
        /// </summary>
        public string URL
        {
            get { return url; }
            set
            {
                url = value;
                position.Reset();
                SetState(WMPPlayState.wmppsTransitioning);
                if (!Uri.IsWellFormedUriString(url, UriKind.Absolute))
                {
                    currentMedia = null;
                    Raise(delegate { if (MediaError != null) MediaError(null); });
                    // Never opened, so never playing: ready for another media, not stopped.
                    SetState(WMPPlayState.wmppsReady);
                    return;
                }
                currentMedia = new Media(new Uri(url));
                SetState(WMPPlayState.wmppsPlaying);
            }
        }

        private void SetState(WMPPlayState state)
        {
            playState = state;
            if (state == WMPPlayState.wmppsPlaying) position.Start();
            else position.Stop();
            if (state == WMPPlayState.wmppsStopped) position.Reset();
            Raise(delegate { if (PlayStateChange != null) PlayStateChange((int)state); });
        }

        private void Raise(SendOrPostCallback raise)
        {
            if (context != null) context.Post(raise, null);
            else raise(null);
        }

        public class Controls
        {
            private readonly WindowsMediaPlayer player;

            internal Controls(WindowsMediaPlayer owner)
            {
                player = owner;
            }

            public void play()
            {
                if (player.currentMedia != null && player.playState != WMPPlayState.wmppsPlaying)
                    player.SetState(WMPPlayState.wmppsPlaying);
            }

            public void pause()
            {
                if (player.playState == WMPPlayState.wmppsPlaying)
                    player.SetState(WMPPlayState.wmppsPaused);
            }

            public void stop()
            {
                if (player.playState == WMPPlayState.wmppsPlaying || player.playState == WMPPlayState.wmppsPaused)
                    player.SetState(WMPPlayState.wmppsStopped);
            }

            /// <summary>
            /// "mm:ss" of the time played since the media was opened, "" when stopped.
            /// </summary>
            public string currentPositionString
            {
                get
                {
                    if (player.playState != WMPPlayState.wmppsPlaying && player.playState != WMPPlayState.wmppsPaused) return "";
                    TimeSpan t = player.position.Elapsed;
                    return ((int)t.TotalMinutes).ToString("00") + ":" + t.Seconds.ToString("00");
                }
            }
        }

        public class Settings
        {
            public bool mute = false;
            public int volume = 50;
        }

        public class Media
        {
            private readonly Uri source;

            internal Media(Uri uri)
            {
                source = uri;
            }

            /// <summary>
            /// A stream without tags is titled after its file name and has no author.
            /// </summary>
            public string getItemInfo(string name)
            {
                if (name == "Title") return System.IO.Path.GetFileNameWithoutExtension(source.AbsolutePath);
                return "";
            }
        }
    }
}
