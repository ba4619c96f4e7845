/*
 * Loads the exam sets for one subject and shows each one as an image button in a carousel. The
 * constructor stores the subject ID and type, then starts the data fetch and a timer that hides
 * the loading animation. Tapping a set's image looks up its testers, then either opens
 * QuizTestPage with the set's ID and the stored type or shows an alert.
 */
using Plugin.SimpleAudioPlayer;
using Syncfusion.ListView.XForms;
using Syncfusion.SfCarousel.XForms;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Demo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SetSubjectDetailPage : ContentPage
    {
        /// <summary>
        /// IDSubject picks which sets GetData fetches, and Type is passed on unchanged to every
        /// QuizTestPage.
        /// </summary>
        String IDSubject, Type;
        public SetSubjectDetailPage(string idSubject, string type)
        {
            InitializeComponent();
            IDSubject = idSubject;
            Type = type;
            // Both calls are async void and are not awaited, so the constructor returns at once
            // and the two run side by side.
            GetData();
            Delay();
        }

        private async void Delay()
        {
            await Task.Delay(2000);
            // The loading animation is hidden after a fixed two seconds, whether or not GetData
            // has finished.
            AnimationLoading.IsVisible = false;
        }

        private async void GetData()
        {
            List<MasterExamSetModel> setList = await NetworkServices.GetMasterExamSet(IDSubject);
            ObservableCollection<SfCarouselItem> MainCarouselItems = new ObservableCollection<SfCarouselItem>();
            foreach (MasterExamSetModel set in setList)
            {

                // The set's exam ID is carried in CommandParameter so that the click handler can
                // read it back from the sender.
                ImageButton image = new ImageButton
                {
                    Source = set.URLiCon,
                    Aspect = Aspect.AspectFit,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    BackgroundColor = Color.Transparent,
                    CommandParameter = set.IDExamID,
                };
                image.Clicked += Image_Clicked;

                MainCarouselItems.Add(new SfCarouselItem
                {
                    ItemContent = image,
                });
            }
            carousel.ItemsSource = MainCarouselItems;
        }

        private async void Set_Clicked(object sender, EventArgs e)
        {
            ImageButton btn = (ImageButton)sender;
            // The quiz opens only when the lookup returns at least one entry.
            if ((await NetworkServices.GetMasterNumberTester(btn.CommandParameter.ToString())).Count > 0)
            {
                await Navigation.PushAsync(new QuizTestPage(btn.CommandParameter.ToString(), Type,new TimeSpan(0,0,1),0.0,0));
            }
            else
            {
                await DisplayAlert("แจ้งเตือน", "เมนูนี้ยังเปิดให้บริการ", "Ok");
            }
        }

        void ListView_Tapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {

        }
        private void Back_Clicked(object sender, EventArgs e)
        {
            // Takes this page off the navigation stack.
            this.Navigation.RemovePage(this);
        }

        private async void Image_Clicked(object sender, EventArgs e)
        {
            // Changes the culture of the current thread before the quiz page is built, so later
            // formatting on this thread uses en-US rules.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

            ImageButton btn = (ImageButton)sender;
            if ((await NetworkServices.GetMasterNumberTester(btn.CommandParameter.ToString())).Count > 0)
            {
                await Navigation.PushAsync(new QuizTestPage(btn.CommandParameter.ToString(),Type, new TimeSpan(0, 0, 1), 0.0, 0));
            }
            else
            {
                await DisplayAlert("แจ้งเตือน", "เมนูนี้ยังเปิดให้บริการ", "Ok");
            }

        }
    }
}
