/*
 * Plays one lesson video on its own page: the constructor sends "stop" to the sound helper, stores
 * the subject and video ids in static fields, and starts GetData without awaiting it. GetData
 * either plays the matching lesson's URLVideo or shows an alert and removes the page, while
 * Back_Clicked stops any playing media before leaving.
 */
using MediaManager;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

using Xamarin.Essentials;

namespace Demo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlayVideoPage : ContentPage
    {
        /// <summary>
        /// Static, so every page shares these ids; each constructor overwrites both, and the
        /// IDVideo filter reads its value only once the fetch has returned.
        /// </summary>
        public static string IDSubject;
        public static string IDVideo;
        sound controlSound = new sound();
        public PlayVideoPage(string idSubject , string idVideo)
        {           
            InitializeComponent();
            controlSound.playSound("stop");
            IDSubject = idSubject;
            IDVideo = idVideo;
            GetData();
        }

        /// <summary>
        /// async void, so the constructor returns before the fetch ends and nothing upstream can
        /// await it.
        /// </summary>
        private async void GetData()
        {
            // The filter is lazy, and each lookup below runs it again over the fetched
            // list.
            var filtered = (await NetworkServices.GetMasterLesson(IDSubject))
            .Where(c => c.IDLesson == IDVideo);
            // Only the exact string "1" opens the lesson; with no lesson whose IDLesson matches,
            // the notice shows as for a closed one.
            if (filtered.FirstOrDefault()?.StatusOpen == "1")
            {
                await MediaManager.CrossMediaManager.Current.Play(filtered.ElementAt(0).URLVideo);
            }
            else
            {
                await DisplayAlert("แจ้งเตือน", "ไม่สามารถดูบทเรียนได้", "OK");
                Navigation.RemovePage(this);
            }
        }        

        private async void Back_Clicked(object sender, EventArgs e)
        {
            try
            {
                controlSound.playSound("play");
                if (CrossMediaManager.Current.State != MediaManager.Player.MediaPlayerState.Playing)
                {
                    Navigation.RemovePage(this);
                }
                else
                {
                    await CrossMediaManager.Current.Stop();
                    Navigation.RemovePage(this);
                }
            }
            catch(Exception)
            {
                // A failure while checking state or stopping playback still removes the page.
                Navigation.RemovePage(this);
            }
            
        }        
    }
}
