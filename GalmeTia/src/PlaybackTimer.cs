using System;
using System.Windows.Forms;

using LogUtils;

namespace GalmeTia
{
    /// <summary>
    /// Plays back the entries of a real time logs pane one after the other. The time between two
    /// entries is the time between their time stamps, multiplied by the slow-down rate chosen in
    /// the main window's toolbar. Each tick raises Tick, on which the connected pane highlights its
    /// current entry and plays its link; Stop is raised when the playback ends.
    /// The timer runs on the UI thread.
    /// </summary>
    public class PlaybackTimer
    {
        /// <summary>
        /// Wait used when the time between two entries is not known (no time stamp, or the next
        /// entry is older than the current one).
        /// </summary>
        private const int cnUnknownIntervalMs = 1000;

        private Timer m_tmrPlay;
        private RealTimeLogsPane m_rtlpPlayed;
        private bool m_bSuspended;
        // wait before the next entry, kept for a resume after a suspend or a step
        private long m_lNextIntervalMs;

        private StopPlaybackHandler m_hStop;

        public event PlaybackHandler Tick;

        /// <summary>
        /// Raised when the playback ends. A listener is kept across playbacks, once however often
        /// it is added (the main window adds its own at each start).
        /// </summary>
        public event StopPlaybackHandler Stop
        {
            add
            {
                m_hStop -= value;
                m_hStop += value;
            }
            remove
            {
                m_hStop -= value;
            }
        }

        public PlaybackTimer()
        {
            m_tmrPlay = new Timer();
            m_tmrPlay.Tick += new EventHandler(OnTimerTick);
        }

        /// <summary>
        /// Starts playing the given pane from its first entry. A null pane (the general tab) has
        /// nothing to play: the playback stops at once.
        /// </summary>
        public void StartPlayback(RealTimeLogsPane rtlp)
        {
            StopTimer();
            if (rtlp == null)
            {
                Log.Write(Log.ll_medium, "No log pane to play back");
                OnStop();
                return;
            }
            m_rtlpPlayed = rtlp;
            m_rtlpPlayed.ConnectToTimer(this);
            m_bSuspended = false;
            m_lNextIntervalMs = 0;
            ScheduleNext();
        }

        /// <summary>
        /// Ends the playback: the pane removes its highlight and the listeners of Stop (the pane, the
        /// main window's playback buttons, the state engine graph) are told.
        /// </summary>
        public void StopPlayback()
        {
            StopTimer();
            if (m_rtlpPlayed == null)
            {
                return;
            }
            OnStop();
            m_rtlpPlayed.DisconnectToTimer();
            m_rtlpPlayed = null;
        }

        public void SuspendPlayback()
        {
            m_bSuspended = true;
            StopTimer();
        }

        public void ResumePlayback()
        {
            m_bSuspended = false;
            ScheduleNext();
        }

        /// <summary>
        /// Plays the next entry at once and leaves the playback suspended.
        /// </summary>
        public void StepForwardPlayback()
        {
            SuspendPlayback();
            PlayCurrent();
        }

        /// <summary>
        /// Called by the pane when it has no entry left to play.
        /// </summary>
        public void OnNoMoreControlToPlayEvent()
        {
            StopPlayback();
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            StopTimer();
            PlayCurrent();
            ScheduleNext();
        }

        /// <summary>
        /// Plays the pane's current entry, keeps the time until its next one and moves on to it.
        /// Moving past the last entry stops the playback.
        /// </summary>
        private void PlayCurrent()
        {
            if (m_rtlpPlayed == null)
            {
                return;
            }
            if (Tick != null)
            {
                Tick();
            }
            RealTimeLogsPane rtlp = m_rtlpPlayed;
            m_lNextIntervalMs = rtlp.GetTimeIntervalForNextPlay();
            if (m_lNextIntervalMs < 0)
            {
                m_lNextIntervalMs = cnUnknownIntervalMs;
            }
            rtlp.MoveCurrentPlayedLogIndexToNext();
        }

        private void ScheduleNext()
        {
            if (m_rtlpPlayed == null || m_bSuspended)
            {
                return;
            }
            long lInterval = m_lNextIntervalMs;
            if (lInterval > 0)
            {
                lInterval *= FrmAccessStudio.GetInstance().GetPlaybackRate();
            }
            // a Windows Forms timer needs at least 1 ms
            m_tmrPlay.Interval = (int)Math.Min(Math.Max(lInterval, 1), int.MaxValue);
            m_tmrPlay.Start();
        }

        private void StopTimer()
        {
            m_tmrPlay.Stop();
        }

        private void OnStop()
        {
            if (m_hStop != null)
            {
                m_hStop();
            }
        }
    }
}
