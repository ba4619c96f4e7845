/*
 * Shows a list of level classes fetched from NetworkServices and opens SelectSubjectPage2 for a
 * level whose StatusOpen is "1", passing along the subject id given to the constructor; other
 * levels raise an alert instead. The loading animation is hidden on a fixed timer, not when the
 * data arrives.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.ListView.XForms;
using MediaManager;
using MediaManager.Forms;
using System.Net.Http;
using Xamarin.Essentials;

namespace Demo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClassLevelPage2 : ContentPage
    {
        /// <summary>
        /// Set once in the constructor and forwarded to each SelectSubjectPage2 push.
        /// </summary>
        private string SubjectMainID;
        public ClassLevelPage2(string idMainSubject)
        {
            InitializeComponent();
            SubjectMainID = idMainSubject;
            // Neither call is awaited, so the constructor returns at once and the animation hides
            // after two seconds whether or not the list has loaded.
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
            var items = await NetworkServices.GetMasterLevelClass();
            ListView.ItemsSource = items;

        }
        async void Level_Clicked(object sender, EventArgs e)
        {
            var btn = (ImageButton)sender;
            // Fetches the list again rather than reading the bound items, then matches the
            // button's CommandParameter against IDLevelClass.
            var levels = (await NetworkServices.GetMasterLevelClass()).Where(c=>c.IDLevelClass == btn.CommandParameter.ToString());
            if (levels.Count()>0)
            {
                // Only the first match is checked.
                if (levels.ElementAt(0).StatusOpen == "1")
                {
                    await Navigation.PushAsync(new SelectSubjectPage2(SubjectMainID, btn.CommandParameter.ToString()));
                }
                else { DisplayAlert("แจ้งเตือน", "เมนูนี้ยังเปิดให้บริการ", "Ok"); }
            }
        }
        async void ListView_Tapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            // Uses the tapped item directly, with no second fetch.
            var item = e.ItemData as MasterLevelClassModel;
            if (item.StatusOpen == "1")
            {
                await Navigation.PushAsync(new SelectSubjectPage2(SubjectMainID, item.IDLevelClass));
            }
            else { DisplayAlert("แจ้งเตือน", "เมนูนี้ยังเปิดให้บริการ", "Ok"); }
        }
        async void Back_Clicked(object sender, EventArgs e)
        {
            Navigation.RemovePage(this);
        }
    }
}
