// Stand-in for the Lottie animation view (Com.Airbnb.Xamarin.Forms.Lottie), which is not served
// here. It holds the animation's name and raises OnClick when the view is tapped; nothing is drawn.
using System;
using Xamarin.Forms;

namespace Lottie.Forms
{
    public class AnimationView : View
    {
        readonly TapGestureRecognizer tap = new TapGestureRecognizer();
        EventHandler onClick;

        public AnimationView()
        {
            tap.Tapped += (sender, e) => onClick?.Invoke(this, EventArgs.Empty);
        }

        public string Animation { get; set; }
        public bool AutoPlay { get; set; }
        public bool Loop { get; set; }

        // The tap recognizer is attached only while someone listens, so a plain animation (the
        // loading overlay) is not something a finger can use.
        public event EventHandler OnClick
        {
            add
            {
                if (onClick == null)
                    GestureRecognizers.Add(tap);
                onClick += value;
            }
            remove
            {
                onClick -= value;
                if (onClick == null)
                    GestureRecognizers.Remove(tap);
            }
        }
    }
}
