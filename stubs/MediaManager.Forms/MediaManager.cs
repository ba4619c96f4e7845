// Stand-in for the media player device (Plugin.MediaManager and Plugin.MediaManager.Forms), which
// is not served here. Play and Stop change the player's state and say so on standard output; the
// video view only holds its settings.
using System;
using System.Threading.Tasks;
using MediaManager.Playback;
using MediaManager.Player;
using Xamarin.Forms;

namespace MediaManager.Player
{
    public enum MediaPlayerState { Stopped, Loading, Buffering, Playing, Paused, Failed }
}

namespace MediaManager.Playback
{
    public interface IPlaybackManager
    {
        MediaPlayerState State { get; }
        Task Play(string url);
        Task Stop();
    }
}

namespace MediaManager
{
    public static class CrossMediaManager
    {
        public static IPlaybackManager Current { get; } = new ConsolePlayer();

        class ConsolePlayer : IPlaybackManager
        {
            public MediaPlayerState State { get; private set; } = MediaPlayerState.Stopped;

            public Task Play(string url)
            {
                State = MediaPlayerState.Playing;
                Console.WriteLine("Playing " + url);
                return Task.CompletedTask;
            }

            public Task Stop()
            {
                State = MediaPlayerState.Stopped;
                Console.WriteLine("Stopped");
                return Task.CompletedTask;
            }
        }
    }
}

namespace MediaManager.Forms
{
    public enum VideoAspectMode { AspectFit, AspectFill, Fill }

    public class VideoView : View
    {
        public VideoAspectMode VideoAspect { get; set; }
        public bool ShowControls { get; set; }
    }
}
