using Plugin.SimpleAudioPlayer;

namespace Demo
{
    public class sound
    {
        public void playSound(string play)
        {
            var let = CrossSimpleAudioPlayer.Current;
            let.Load("audio1.mp3");
            if (play == "play")
            {
                let.Play();
            }
            else
            {
                
                 let.Stop();
            }
        }

    }
}
