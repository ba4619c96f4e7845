/*
 * Loads a subject's lessons from the network into the list view, plays a tapped lesson's video
 * through the shared media manager, and stops playback before removing the page on Back. A loading
 * animation is hidden after a fixed two seconds, whether or not the lesson list has arrived. The
 * nested carousel types fill a list of image models with subject icon URLs.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Demo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LessonPage : ContentPage
    {
        /// <summary>
        /// Static, so all LessonPage instances share it; GetData reads it when called, so the
        /// assignment just before that call decides which subject loads.
        /// </summary>
        public static string IDSubject;
        public LessonPage(string idSubject)
        {
            InitializeComponent();
            
            IDSubject = "T312";
            // Not awaited, so the constructor continues at once and the animation hides about 2000
            // ms later.
            Delay();
            IDSubject = idSubject;
            // Not awaited either; ItemsSource is set only once the request completes.
            GetData();
        }

        private async void GetData3()
        {

        }
        private async void Delay()
        {
            await Task.Delay(2000);
            AnimationLoading.IsVisible = false;
        }

        private async void GetData()
        {
            List<MasterLessonModel> list = await NetworkServices.GetMasterLesson(IDSubject);
            this.ListView.ItemsSource = list;
        }

        private async void Back_Clicked(object sender, EventArgs e)
        {
            // Playback is stopped first, so the video does not keep playing after the page leaves
            // the navigation stack.
            await MediaManager.CrossMediaManager.Current.Stop();
            Navigation.RemovePage(this);
        }
        public class CarouselViewModel
        {
            private List<CarouselModel> imageCollection = new List<CarouselModel>();
            public CarouselViewModel()
            {
                GetData2();
            }
            private async void GetData2()
            {
                List<MasterSubjectModel> list = await NetworkServices.GetMasterSubject("T31");
                foreach (var item in list)
                {
                    // Adds one image model per subject, built from its icon URL.
                    ImageCollection.Add(new CarouselModel(item.URLiCon));


                }
            }

            public List<CarouselModel> ImageCollection
            {
                get { return imageCollection; }
                set { imageCollection = value; }
            }
        }


        private void Carousel_SelectionChanged(object sender, Syncfusion.SfCarousel.XForms.SelectionChangedEventArgs e)
        {
            int selectedIndex = (sender as Syncfusion.SfCarousel.XForms.SfCarousel).SelectedIndex;
            DisplayAlert("SelectionChanged", "Carousel item:"+ selectedIndex.ToString() + " has Selected", "Ok");
        }

        public class CarouselModel
        {
            private string _image;

            public CarouselModel(string imageString)
            {
                Image = imageString;

            }
            public string Image
            {
                get { return _image; }
                set { _image = value; }
            }


        }

        private void Image_Clicked(object sender, EventArgs e)
        {

        }

        private async void ListView_Tapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {

            MasterLessonModel masterLessonModel = e.ItemData as MasterLessonModel;
            // The tapped item's data is cast to a lesson model, and its video URL is passed to the
            // player.
            await MediaManager.CrossMediaManager.Current.Play(masterLessonModel.URLVideo);
        }
    }
}
