/*
 * Loads the lessons for one subject into a list view, hides a loading animation after a fixed
 * two-second wait, and pushes a video page for the tapped lesson's button.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Net.Http;
using Newtonsoft.Json;
using Syncfusion.ListView.XForms;
using System.Threading.Tasks;
using Lottie.Forms;

namespace Demo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListLessonPage : ContentPage
    {
        /// <summary>
        /// Static, so every instance shares it, and constructing another page overwrites the value.
        /// </summary>
        public static String IDSubject;

        public ListLessonPage(String idSubject)
        {
            InitializeComponent();
            IDSubject = idSubject;
            // Neither call is awaited, so the animation hides after two seconds whether or not the
            // lessons have arrived.
            GetData();
            Delay();
        }

        private async void GetData()
        {
            List<MasterLessonModel> list = await NetworkServices.GetMasterLesson(IDSubject);
            listView.ItemsSource = list;
        }

        private async void Delay()
        {
            await Task.Delay(2000);
            AnimationLoading.IsVisible = false;
        }
        void Back_Clicked(object sender, EventArgs e)
        {
            Navigation.RemovePage(this);
        }

        async void ClickButton(System.Object sender, System.EventArgs e)
        {
            Button button = (Button)sender;
            // The button's CommandParameter, converted to a string, identifies the lesson to play.
            await Navigation.PushAsync(new PlayVideoPage(IDSubject, button.CommandParameter.ToString()));
        }
    }
}
