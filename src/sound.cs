/*
 * Plays or stops audio1.mp3 on the shared CrossSimpleAudioPlayer.
 */
using Plugin.SimpleAudioPlayer;

namespace Demo
{
    public class sound
    {
        public void playSound(string play)
        {
            var player = CrossSimpleAudioPlayer.Current;
            // Reloads on each call; only "play" starts playback.
            player.Load("audio1.mp3");
            if (play == "play")
            {
                player.Play();
            }
            else
            {
                
                 player.Stop();
            }
        }

    }
}
