/*
 * Holds a subject ID and hides a loading animation two seconds after construction. Each action
 * handler fetches that subject's master list over the network and pushes the next page only when
 * the list is non-empty, otherwise it shows an alert.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Demo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LessonORExamPage : ContentPage
    {
        string IDSubject;
        
        public LessonORExamPage (string idSubject)
		{
			InitializeComponent ();
            IDSubject = idSubject;
            // Delay is not awaited, so the constructor returns at once and the animation is hidden
            // later.
            Delay();

        }
        private async void Delay()
        {
            await Task.Delay(2000);
            AnimationLoading.IsVisible = false;
        }

        async void Lesson(object sender, EventArgs e)
        {
            // The network fetch runs on every tap, and an empty result shows the alert instead of
            // navigating.
            if ((await NetworkServices.GetMasterLesson(IDSubject)).Count > 0)
            {
                await Navigation.PushAsync(new ListLessonPage(IDSubject));
            }
            else
            {
                await DisplayAlert("แจ้งเตือน", "ไม่พบเนื้อหาบทเรียนนี้ กรุณาติดต่อ ผู้ดูแลระบบ", "Ok");
            }  
        }
        async void ExamBefore(object sender, EventArgs e)
        {
            if ((await NetworkServices.GetMasterExamSet(IDSubject)).Count > 0)
            {
                // ExamBefore and ExamAfter make the same check and differ only in the letter
                // passed to the next page.
                await Navigation.PushAsync(new SetSubjectDetailPage(IDSubject, "B"));
            }
            else
            {
                await DisplayAlert("แจ้งเตือน", "ไม่พบชุดวิชา  กรุณาติดต่อ ผู้ดูแลระบบ", "Ok");
            }
        }
        async void ExamAfter(object sender, EventArgs e)
        {
            if ((await NetworkServices.GetMasterExamSet(IDSubject)).Count > 0)
            {
                await Navigation.PushAsync(new SetSubjectDetailPage(IDSubject, "A"));
            }
            else
            {
                await DisplayAlert("แจ้งเตือน", "ไม่พบชุดวิชา  กรุณาติดต่อ ผู้ดูแลระบบ", "Ok");
            }
        }

        void Back_Clicked(object sender, EventArgs e)
        {
            // This takes the page out of the navigation stack directly rather than popping it.
            Navigation.RemovePage(this);
        }
    }
}
