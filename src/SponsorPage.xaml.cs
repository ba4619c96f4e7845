/*
 * Splash page that waits three seconds after construction, then pushes the character page with
 * animation.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Demo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SponsorPage : ContentPage
    {
        public SponsorPage()
        {
            InitializeComponent();
            // Not awaited, so the page appears while the timer runs.
            Delay();
        }

        private async void Delay()
        {
            await Task.Delay(3000);
            await Navigation.PushAsync(new CharacterPage(), true);
        }
    }
}
