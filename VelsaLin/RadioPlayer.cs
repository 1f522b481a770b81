/*
 * Wraps a Windows Media Player COM object that streams a radio URL and mirrors the player's state
 * onto the main form. Callers set url and then call play, which stops, resumes or starts playback
 * depending on the current state. The player's PlayStateChange and MediaError events call back
 * into the form. A timed caller passes the channel title to OnUpdateTextTimedEvent, which builds
 * the label and tray text from the media metadata and position. Playback, mute and volume methods
 * show exceptions in a message box, while the text update swallows them.
 */
using System;
using System.Windows.Forms;
using WMPLib;

namespace VelsaLin
{
    class radioPlayer
    {
        private WindowsMediaPlayer m_Player;
        /// <summary>
        /// Stream address that play loads when the player is neither playing nor paused, so it must
        /// be set before the first call.
        /// </summary>
        public string url;
        private MainForm mainForm;
        private string radioStr;
        private string radioPosStr;

        public radioPlayer(MainForm form)
        {
            mainForm = form;
            m_Player = new WindowsMediaPlayer();
            // Subscribed once at construction, so every later state change or media error from the
            // player reaches the form through these handlers.
            m_Player.PlayStateChange += new _WMPOCXEvents_PlayStateChangeEventHandler(Player_PlayStateChange);
            m_Player.MediaError += new _WMPOCXEvents_MediaErrorEventHandler(Player_MediaError);
        }

        /// <summary>
        /// Works as a toggle and reports what it did: 0 when a playing stream was stopped, 1 when
        /// paused playback resumed or a new load began, and 2 after an exception was shown.
        /// </summary>
        public int play()
        {
            try
            {
                if (m_Player.playState == WMPPlayState.wmppsPlaying)
                {
                    stop();
                    return 0;
                }
                else if (m_Player.playState == WMPPlayState.wmppsPaused)
                {
                    resume();
                    return 1;
                }
                else
                {
                    // Any other state, such as stopped, loads url afresh. Meanwhile the tray shows
                    // the loading icon, the play menu item is disabled and the tooltip copies the
                    // current label text.
                    m_Player.URL = url;
                    mainForm.notifyIcon1.Icon = Properties.Resources.loading;
                    mainForm.playRadio_toolStripMenuItem.Enabled = false;
                    mainForm.notifyIcon1.Text = mainForm.radioText_label.Text;
                    return 1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Radio Player");
                return 2;
            }
        }

        /// <summary>
        /// Switches between paused and playing, and does nothing in any other state.
        /// </summary>
        public void pause()
        {
            try
            {
                if (m_Player.playState == WMPPlayState.wmppsPlaying)
                {
                    m_Player.controls.pause();
                }
                else if (m_Player.playState == WMPPlayState.wmppsPaused)
                {
                    m_Player.controls.play();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Radio Player");
            }
        }

        public void resume()
        {
            try
            {
                if (m_Player.playState == WMPPlayState.wmppsPaused)
                {
                    m_Player.controls.play();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Radio Player");
            }
        }

        public void stop()
        {
            try
            {
                if ((m_Player.playState == WMPPlayState.wmppsPaused) || (m_Player.playState == WMPPlayState.wmppsPlaying))
                {
                    m_Player.controls.stop();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Radio Player");
            }
        }

        /// <summary>
        /// Returns at once when channelTitle is empty. Any exception is swallowed, so a failing
        /// tick leaves the previous text in place.
        /// </summary>
        public void OnUpdateTextTimedEvent(string channelTitle)
        {
            try
            {
                string displayTitle = "";
                if (channelTitle == "") return;
                if (m_Player.currentMedia != null)
                {
                    string mediaTitle = m_Player.currentMedia.getItemInfo("Title");
                    string mediaAuthor = m_Player.currentMedia.getItemInfo("Author"); ;
                    // Author and title are added only when the channel title does not already
                    // contain them, and the title is not repeated when it equals the author. For
                    // example, channel "Radio X", author "Artist" and title "Song" give "Radio X -
                    // Artist - Song", while channel "Radio X Artist" gives "Radio X Artist -
                    // Song".
                    if ((mediaAuthor != "") && (channelTitle.IndexOf(mediaAuthor) == -1))
                    {
                        displayTitle = mediaAuthor;
                    }
                    if ((mediaTitle != "") && (channelTitle.IndexOf(mediaTitle) == -1))
                    {
                        if (displayTitle == "")
                        {
                            displayTitle = mediaTitle;
                        }
                        else
                        {
                            if (displayTitle != mediaTitle)
                            {
                                displayTitle += " - " + mediaTitle;
                            }
                        }
                    }
                    if (displayTitle == "")
                    {
                        displayTitle = channelTitle;
                    }
                    else
                    {
                        displayTitle = channelTitle + " - " + displayTitle;
                    }
                }
                else
                {
                    displayTitle = channelTitle;
                }
                radioStr = displayTitle;
                string mediaPosStr = m_Player.controls.currentPositionString;
                // An empty position string is shown as 00:00, so the label always ends with a
                // time.
                if (mediaPosStr.Length == 0)
                {
                    radioPosStr = "00:00";
                }
                else
                {
                    radioPosStr = mediaPosStr;
                }
                mainForm.radioText_label.Text = radioStr + " - " + radioPosStr;
                mainForm.notifyIcon1.Icon = Properties.Resources.trayRadioIcon;
                // A title longer than 63 characters is cut to its first 62 for the tray tooltip,
                // so a 70-character title shows 62 characters. A title of exactly 63 characters is
                // kept whole.
                if (radioStr.Length > 63)
                {
                    mainForm.notifyIcon1.Text = radioStr.Substring(0, 62);
                }
                else
                {
                    mainForm.notifyIcon1.Text = radioStr;
                }
            }
            catch { }
        }

        //COM event
        private void Player_PlayStateChange(int NewState)
        {
            // Playing, paused and stopped states are forwarded to the form. Transitioning and
            // buffering only replace the label with text from translations, and any other state is
            // ignored.
            if (NewState == (int)WMPPlayState.wmppsPlaying)
            {
                mainForm.onRadio_Playing();
            }
            else if (NewState == (int)WMPPlayState.wmppsPaused)
            {
                mainForm.onRadio_Paused();
            }
            else if (NewState == (int)WMPPlayState.wmppsStopped)
            {
                mainForm.onRadio_Stopped();
            }
            else if (NewState == (int)WMPPlayState.wmppsTransitioning)
            {
                mainForm.radioText_label.Text = translations.getTextById(237,"Preparing new media…");
            }
            else if (NewState == (int)WMPPlayState.wmppsBuffering)
            {
                mainForm.radioText_label.Text = translations.getTextById(236,"Buffering...");
            }
        }

        //COM event
        private void Player_MediaError(Object sender)
        {
            mainForm.onRadio_Error();
        }

        /// <summary>
        /// Toggles mute and returns the new state: 1 when now muted, 0 when now unmuted, and 2
        /// after showing an error.
        /// </summary>
        public int mute()
        {
            try
            {
                if (m_Player.settings.mute == false)
                {
                    m_Player.settings.mute = true;
                    return 1;
                }
                else
                {
                    m_Player.settings.mute = false;
                    return 0;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Radio Player");
                return 2;
            }
        }

        /// <summary>
        /// Sets mute directly instead of toggling, for callers that already know the state they
        /// want.
        /// </summary>
        public void mute(bool value)
        {
            try
            {
                m_Player.settings.mute = value;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Radio Player");
            }
        }

        /// <summary>
        /// Passes level straight to the player's volume setting, with no range check in this
        /// method.
        /// </summary>
        public void setVolume(int level)
        {
            try
            {
                m_Player.settings.volume = level;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Radio Player");
            }
        }
    }
}
