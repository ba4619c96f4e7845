/*
 * Shows a carousel of subject image buttons fetched from NetworkServices and opens ClassLevelPage2
 * for a chosen subject. The constructor starts two async void calls that run side by side: GetData
 * fills the carousel, and Delay hides the loading animation after two seconds whether or not
 * loading has finished. Each button stores its SubjectMainID in CommandParameter, which the click
 * handlers read back to find or pass the subject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.ObjectModel;

namespace Demo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GroupPage : ContentPage
    {
        public GroupPage()
        {
            InitializeComponent();
            // Neither call is awaited, so the constructor returns at once and both continue in the
            // background.
            GetData();
            Delay();
        }
        async void Delay()
        {
            await Task.Delay(2000);
            AnimationLoading.IsVisible = false;
        }
        async void GetData()
        {
           
 
            // The order of the returned groups sets the order of the carousel items.
            List<MasterSubjectMainModel> groups = await NetworkServices.GetMasterSubjectMain();
            var items = new ObservableCollection<Syncfusion.SfCarousel.XForms.SfCarouselItem>();
            foreach (var item in groups)
            {
               

                // Only the ID travels with the button, so Image_Clicked must fetch the list again
                // to learn the open status.
                var button = new ImageButton
                {
                    Source = item.URLiCon,
                    Aspect = Aspect.AspectFit,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    BackgroundColor = Color.Transparent,
                    CommandParameter = item.SubjectMainID
                };
                button.Clicked += Image_Clicked;
                items.Add(new Syncfusion.SfCarousel.XForms.SfCarouselItem { ItemContent = button });
            }

           // Assigned once after every button is built, so the carousel appears only when the
           // whole list is ready.
           carousel.ItemsSource = items;
        }
        void Back_Clicked(object sender, EventArgs e)
        {
            // Takes this page off the navigation stack directly instead of popping it.
            Navigation.RemovePage(this);
        }
        async void ListView_Tapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            var group = e.ItemData as MasterSubjectMainModel;
            // Only the exact string "1" opens the subject; any other value, null included, shows
            // the alert.
            if (group.StatusOpen == "1")
            {
                await Navigation.PushAsync(new ClassLevelPage2(group.SubjectMainID));
            }
            else
            {
                // Not awaited, so the handler returns while the alert is still showing.
                DisplayAlert("แจ้งเตือน","เมนูนี้ยังเปิดให้บริการ","Ok");
            }
         
        }
        async void Subject_Clicked(object sender, EventArgs e)
        {
            var button = (ImageButton)sender;
       
            // Opens the subject without checking StatusOpen.
            await Navigation.PushAsync(new ClassLevelPage2(button.CommandParameter.ToString()));
        }
        async void Image_Clicked(object sender, EventArgs e)
        {
            var button = (ImageButton)sender;
            // The open status is checked as in ListView_Tapped, from the groups at tap time.
            var group = (await NetworkServices.GetMasterSubjectMain()).FirstOrDefault(c => c.SubjectMainID == button.CommandParameter.ToString());
            // If no fetched subject matches the ID, group is null, the test fails and the alert is
            // shown.
            if (group?.StatusOpen == "1")
            {
                await Navigation.PushAsync(new ClassLevelPage2(button.CommandParameter.ToString()));
            }
            else
            {
                await DisplayAlert("แจ้งเตือน","เมนูนี้ยังเปิดให้บริการ","Ok");
            }
        }
    }
}
