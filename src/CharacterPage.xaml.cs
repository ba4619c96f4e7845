/*
 * Presents a page with a loading overlay and handlers that either open GroupPage or log the user
 * out. The constructor starts a two-second timer that hides the overlay without blocking page
 * construction. The boy, girl and both animation handlers push a new GroupPage onto this page's
 * navigation stack. The back handler asks for confirmation, clears the stored user name and
 * password, pushes LoginPage and then drops this page.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Demo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CharacterPage : ContentPage
    {
        public CharacterPage()
        {
            InitializeComponent();
            // Started without awaiting, so construction finishes at once and the overlay
            // disappears about 2000 ms later.
            Delay();
        }
        async void Delay()
        {
            await Task.Delay(2000);
            AnimationLoading.IsVisible = false;
        }

        async void boy(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new GroupPage());
        }

        async void girl(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new GroupPage());
        }

        async void Back_Clicked(object sender, EventArgs e)
        {
            if (await Application.Current.MainPage.DisplayAlert("ออกจากระบบ", "คุณต้องการออกจากระบบหรือไม่", "ตกลง", "ยกเลิก"))
            {
                Setting.RemoveUserName();
                Setting.RemovePassword();
                await Application.Current.MainPage.Navigation.PushAsync(new LoginPage());
                // This page is removed only after LoginPage has been pushed, so going back from
                // the login page does not return here.
                Navigation.RemovePage(this);
            }
        }

        async void Animation_Clicked(object sender, EventArgs e)
        {
            string Permissions = "1";
            if (Permissions == "1")
            {
                await Navigation.PushAsync(new GroupPage());
            }
            else
            {
                await DisplayAlert("แจ้งเตือน", "ไม่สามารถเข้าสู่บทเรียนได้", "OK");
            }
        }
        async void Animation_Clicked2(object sender, EventArgs e)
        {
            string Permissions = "1";
            if (Permissions == "1")
            {
                await Navigation.PushAsync(new GroupPage());
            }
            else
            {
                await DisplayAlert("แจ้งเตือน", "ไม่สามารถเข้าสู่บทเรียนได้", "OK");
            }
        }
    }
}
