/*
 * Loads level details for a class level from the network, shows each level as an image button in a
 * carousel, and opens a lesson-or-exam page for the chosen level. The constructor stores both IDs,
 * then starts loading and a timed hide of the loading animation without waiting for either. Image
 * clicks pass a server authorization check first, while list taps check the item's open status.
 */
using System;
using System.Collections.ObjectModel;

using Syncfusion.ListView.XForms;
using Syncfusion.SfCarousel.XForms;

using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace Demo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectSubjectPage2 : ContentPage
    {
        string IDLevelClass;
        string SubjectMainID;

        public SelectSubjectPage2(string idMainSubject, string idLevelClass)
        {
            InitializeComponent();

            // Both fields must be set before GetData runs, because GetData reads IDLevelClass
            // synchronously on its first call.
            SubjectMainID = idMainSubject;
            IDLevelClass = idLevelClass;
            
            GetData();
            // Runs independently of GetData, so the animation hides after two seconds whether or
            // not the carousel has loaded.
            Delay();
        }

        async void Delay() 
        {
            await Task.Delay(2000);
            AnimationLoading.IsVisible = false;
        }

        async void GetData() 
        {
            var levels = await NetworkServices.GetMasterLevelDetail(IDLevelClass);
            ObservableCollection<SfCarouselItem> items = new ObservableCollection<SfCarouselItem>();

            foreach (var item in levels)
            {
                ImageButton img = new ImageButton();
                img.Source = item.URLiCon;
                img.Aspect = Aspect.AspectFit;
                img.HorizontalOptions = LayoutOptions.Center;
                img.VerticalOptions = LayoutOptions.CenterAndExpand;
                img.BackgroundColor = Color.Transparent;
                // Image_Clicked reads this level ID back, both to authorize the user and to build
                // the navigation key.
                img.CommandParameter = item.IDLevel;
                img.Clicked += Image_Clicked;

                items.Add(new SfCarouselItem
                {
                    ItemContent = img
                }) ;
            }

            // The carousel shows nothing until every level's button has been built.
            carousel.ItemsSource = items;
        }

        async void Subject_Clicked(object sender, EventArgs e)
        {
            var btn = (ImageButton)sender;
            // The key is the level ID followed directly by the subject ID, with no separator:
            // level "3" and subject "12" give "312".
            await Navigation.PushAsync(new LessonORExamPage(btn.CommandParameter.ToString() + SubjectMainID));
        }

        async void ListView_Tapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            var item = e.ItemData as MasterLevelDetailModel;

            if (item.StatusOpen == "1")
            {
                await Navigation.PushAsync(new LessonORExamPage(item.IDLevel + SubjectMainID));
            }
            else
            {
                DisplayAlert("แจ้งเตือน", "เมนูนี้ยังเปิดให้บริการ", "Ok");
            }
        }

        async void Back_Clicked(object sender, EventArgs e)
        {
            Navigation.RemovePage(this);
        }

        async void Image_Clicked(object sender, EventArgs e)
        {
            var btn = (ImageButton)sender;

            // Only a reply of exactly "1" opens the level, and any other reply shows an alert.
            if (await NetworkServices.GetAuthorizeUser(Setting.UserName, btn.CommandParameter.ToString()) == "1")
            {
                await Navigation.PushAsync(new LessonORExamPage(btn.CommandParameter.ToString() + SubjectMainID));
            }
            else
            {
                await DisplayAlert("แจ้งเตือน", "ไม่สามารถเข้าถึงระดับชั้นนี้ได้", "Ok");
            }
        }

    }
}
