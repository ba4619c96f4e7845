// Speaker stand-in for Xam.Plugin.SimpleAudioPlayer, which is not served here: it says on
// standard output what it plays or stops.
using System;

namespace Plugin.SimpleAudioPlayer
{
    public class ConsoleAudioPlayer
    {
        string file;

        public bool Load(string file)
        {
            this.file = file;
            return true;
        }

        public void Play() => Console.WriteLine("Sound: playing " + file);

        public void Stop() => Console.WriteLine("Sound: stopped " + file);
    }

    public static class CrossSimpleAudioPlayer
    {
        public static ConsoleAudioPlayer Current { get; } = new ConsoleAudioPlayer();
    }
}
