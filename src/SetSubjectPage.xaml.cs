/*
 * Shows the subjects of one level as image buttons in a carousel, and opens the lesson-or-exam
 * page for a subject whose status is open. The constructor stores the level ID and starts GetData
 * and Delay without awaiting either. GetData fetches the subjects and builds the carousel. Delay
 * hides the loading animation after two seconds, whether or not loading has finished. Each button
 * carries its subject ID as CommandParameter. On a click, the subject list is fetched again, and
 * the matching subject's StatusOpen decides between navigation and an alert.
 */
using Lottie.Forms;
using Plugin.LatestVersion;
using Syncfusion.SfCarousel.XForms;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Demo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SetSubjectPage : ContentPage
    {
        /// <summary>
        /// Level ID sent with every GetMasterSubject call on this page; it is set only in the
        /// constructor.
        /// </summary>
        private string IDLevel;

        public SetSubjectPage(string idLevel)
        {
            InitializeComponent();
            IDLevel = idLevel;
            // Both are async void and not awaited, so the constructor returns before any data
            // arrives.
            GetData();
            Delay();
        }

        private async void Delay()
        {
            await Task.Delay(2000);
            AnimationLoading.IsVisible = false;
        }

        private async void GetData()
        {
            var results = await NetworkServices.GetMasterSubject(IDLevel);

            var items = new ObservableCollection<SfCarouselItem>();
            foreach (var subject in results)
            {
                // The subject ID rides along as CommandParameter, so the click handler can find
                // the subject again in a fresh fetch.
                var subjectButton = new ImageButton
                {
                    Source = subject.URLiCon,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    BackgroundColor = Color.Transparent,
                    Aspect = Aspect.AspectFit,
                    CommandParameter = subject.IDSubject,
                };
                subjectButton.Clicked += Image_Clicked;

                items.Add(new SfCarouselItem { ItemContent = subjectButton });
            }

            carousel.ItemsSource = items;
        }

        private async void Set_Clicked(object sender, EventArgs e)
        {
            var btn = (ImageButton)sender;

            var results = await NetworkServices.GetMasterSubject(IDLevel);
            // Matches on the string form of the parameter; a button built for IDSubject "5"
            // matches only records whose IDSubject is "5".
            var matches = results.Where(c => c.IDSubject == btn.CommandParameter.ToString());

            if (matches.Count() > 0)
            {
                // Only the exact string "1" opens the subject; any other value, including null,
                // shows the alert, and with several matches the first one decides.
                if (matches.ElementAt(0).StatusOpen == "1")
                {
                    await Navigation.PushAsync(new LessonORExamPage(btn.CommandParameter.ToString()), true);
                }
                else
                {
                    DisplayAlert("แจ้งเตือน", "เมนูนี้ยังเปิดให้บริการ", "Ok");
                }
            }
        }

        private async void ListView_Tapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            var item = e.ItemData as MasterLevelDetailModel;
            // Tapping an open item does nothing here; only closed items raise the alert.
            if (item.StatusOpen != "1")
            {
                DisplayAlert("แจ้งเตือน", "เมนูนี้ยังเปิดให้บริการ", "Ok");
            }
        }

        private async void Back_Clicked(object sender, EventArgs e)
        {
            Navigation.RemovePage(this);
        }

        private async void Image_Clicked(object sender, EventArgs e)
        {
            var btn = (ImageButton)sender;

            // The list is fetched again on every click, so StatusOpen reflects the server at click
            // time, not at load time.
            var results = await NetworkServices.GetMasterSubject(IDLevel);
            var matches = results.Where(c => c.IDSubject == btn.CommandParameter.ToString());

            if (matches.Count() > 0)
            {
                if (matches.ElementAt(0).StatusOpen == "1")
                {
                    await Navigation.PushAsync(new LessonORExamPage(btn.CommandParameter.ToString()), true);
                }
                else
                {
                    DisplayAlert("แจ้งเตือน", "เมนูนี้ยังเปิดให้บริการ", "Ok");
                }
            }
        }
    }
}
