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
           
 
            List<MasterSubjectMainModel> ContentMenuPS = new List<MasterSubjectMainModel>();
            ContentMenuPS = await NetworkServices.GetMasterSubjectMain();
            var ColItems = new ObservableCollection<Syncfusion.SfCarousel.XForms.SfCarouselItem>();
            foreach (var item in ContentMenuPS)
            {
               

                var Button = new ImageButton
                {
                    Source = item.URLiCon,
                    Aspect = Aspect.AspectFit,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    BackgroundColor = Color.Transparent,
                    CommandParameter = item.SubjectMainID
                };
                Button.Clicked += Image_Clicked;
                ColItems.Add(new Syncfusion.SfCarousel.XForms.SfCarouselItem { ItemContent = Button });
            }

           carousel.ItemsSource = ColItems;
        }
        void Back_Clicked(object sender, EventArgs e)
        {
            Navigation.RemovePage(this);
        }
        async void ListView_Tapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            var Item = e.ItemData as MasterSubjectMainModel;
            if (Item.StatusOpen == "1")
            {
                await Navigation.PushAsync(new ClassLevelPage2(Item.SubjectMainID));
            }
            else
            {
                DisplayAlert("แจ้งเตือน","เมนูนี้ยังเปิดให้บริการ","Ok");
            }
         
        }
        async void Subject_Clicked(object sender, EventArgs e)
        {
            var temp = (ImageButton)sender;
       
            await Navigation.PushAsync(new ClassLevelPage2(temp.CommandParameter.ToString()));
        }
        async void Image_Clicked(object sender, EventArgs e)
        {
            var temp = (ImageButton)sender;
            // The open status is checked as in ListView_Tapped, from the groups at tap time.
            var Item = (await NetworkServices.GetMasterSubjectMain()).FirstOrDefault(c => c.SubjectMainID == temp.CommandParameter.ToString());
            if (Item?.StatusOpen == "1")
            {
                await Navigation.PushAsync(new ClassLevelPage2(temp.CommandParameter.ToString()));
            }
            else
            {
                await DisplayAlert("แจ้งเตือน","เมนูนี้ยังเปิดให้บริการ","Ok");
            }
        }
    }
}
