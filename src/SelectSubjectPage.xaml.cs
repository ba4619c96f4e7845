/*
 * Shows a carousel of level icons fetched for one level-class ID and opens SetSubjectPage for the
 * chosen level. The constructor stores the ID, starts loading the icons and starts a timer that
 * hides the loading animation. Each icon button carries its level ID in CommandParameter. A tap on
 * an icon opens the page only if an authorization call returns "1"; a tap on a list row checks the
 * item's StatusOpen instead.
 */
using Lottie.Forms;
using Syncfusion.ListView.XForms;
using Syncfusion.SfCarousel.XForms;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Demo
{
    /// <summary>
    /// Select Subject Page
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectSubjectPage : ContentPage
    {
        /// <summary>
        /// Set once in the constructor and then passed to GetMasterLevelDetail.
        /// </summary>
        string IDLevelClass;
        /// <param name="idLevelClass">ID Level</param>
        public SelectSubjectPage(string idLevelClass)
        {
            InitializeComponent();
            // Must be assigned before GetData runs, because GetData reads it when it makes its
            // first call.
            IDLevelClass = idLevelClass;
            GetData();
            // Neither call is awaited, so the constructor returns at once and the animation hides
            // after 2000 ms even if the data has not arrived.
            Delay();
        }
        /// <summary>
        /// หน่วงเวลา
        /// </summary>
        async void Delay()
        {
            await System.Threading.Tasks.Task.Delay(2000);
            AnimationLoading.IsVisible = false;
        }
        /// <summary>
        /// ข้อมูล
        /// </summary>
        async void GetData()
        {
            var levels = await NetworkServices.GetMasterLevelDetail(IDLevelClass);
            ObservableCollection<SfCarouselItem> items = new ObservableCollection<SfCarouselItem>();
            foreach (var item in levels)
            {
                var button = new ImageButton
                {
                    Source = item.URLiCon,
                    Aspect = Aspect.AspectFit,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    BackgroundColor = Color.Transparent,
                    CommandParameter = item.IDLevel
                };
                // Image_Clicked reads the level ID back from the sender's CommandParameter.
                button.Clicked += Image_Clicked;
                items.Add(new SfCarouselItem
                {
                    ItemContent = button
                });
            }
            // The whole collection is assigned after the loop, so all items appear together.
            carousel.ItemsSource = items;
        }

        async void Subject_Clicked(object sender, EventArgs e)
        {
            var button = (ImageButton)sender;
            await Navigation.PushAsync(new SetSubjectPage(button.CommandParameter.ToString()));
        }
        async void ListView_Tapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            var level = e.ItemData as MasterLevelDetailModel;
            // Only a StatusOpen of exactly "1" opens the page; any other value shows an alert.
            if(level.StatusOpen == "1")
            {
                await Navigation.PushAsync(new SetSubjectPage(level.IDLevel));
            }
            else
            {
                await DisplayAlert("แจ้งเตือน", "เมนูนี้ยังเปิดให้บริการ", "Ok");
            }
        }
        async void Back_Clicked(object sender, EventArgs e)
        {
            // Takes this page off the navigation stack directly rather than popping it.
            Navigation.RemovePage(this);
        }
        async void Image_Clicked(object sender, EventArgs e)
        {
            var btn = (ImageButton)sender;
            var _user = await NetworkServices.GetAuthorizeUser(Setting.UserName, btn.CommandParameter.ToString());
            // Only a reply of exactly "1" lets the user open this level; any other reply shows an
            // alert.
            if(_user == "1")
            {
                await Navigation.PushAsync(new SetSubjectPage(btn.CommandParameter.ToString()));
            }
            else
            {
                await DisplayAlert("แจ้งเตือน", "ไม่สามารถเข้าถึงระดับชั้นนี้ได้", "Ok");
            }
        }
    }
}
