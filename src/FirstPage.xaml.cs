/*
 * Startup page that plays a sound, then gates the app on network connectivity. When offline it
 * shows an alert and reveals the reconnect button, whose click reruns the same check. When online
 * it hides the button and starts the store-version check and the saved-credential login without
 * awaiting either, so both run side by side. The login goes to SponsorPage only when both server
 * calls return "1"; every other outcome pushes LoginPage and removes this page from the stack.
 */
using Plugin.Connectivity;
using Plugin.LatestVersion;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Demo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FirstPage : ContentPage
    {
        public FirstPage()
        {
            InitializeComponent();
            sound s = new sound();
            s.playSound("play");
            CheckConnectivity();
        }

        private void reconnect_Clicked(object sender, EventArgs e)
        {
            CheckConnectivity();
        }

        private async void CheckVersion()
        {
            try
            {
                if (Device.RuntimePlatform == Device.iOS)
                {

                }
                else if (Device.RuntimePlatform == Device.Android)
                {
                    // Only the Android branch queries the store, and any exception from the check
                    // or the store launch is caught and dropped, so it never interrupts startup.
                    var isLatest = await CrossLatestVersion.Current.IsUsingLatestVersion();

                    if (!isLatest)
                    {
                        var update = await DisplayAlert("New Version", ":) ตอนนี้มีเวอร์ชั่นใหม่สำหรับ M-Learning กรุณา Update Version ใหม่?", "Yes", "No");
                        if (update)
                        {
                            await CrossLatestVersion.Current.OpenAppInStore();
                        }

                    }
                }

            }
            catch (Exception)
            {

            }
        }


        private void CheckConnectivity()
        {
            if (!CrossConnectivity.Current.IsConnected)
            {
                // The alert is not awaited, so the reconnect button becomes visible while the
                // alert is still showing.
                DisplayAlert("Connectivity Error", "กรุณาตราวจสอบ Internet ของท่าน", "OK");
                reconnect.IsVisible = true;
            }
            else
            {
                reconnect.IsVisible = false;
                CheckVersion();
                UserLogin();
            }
        }

        private async void UserLogin()
        {
            // The one-second wait comes before any navigation away from this page.
            await System.Threading.Tasks.Task.Delay(1000);
            // Both saved values must be non-empty, or the user goes straight to LoginPage with no
            // server call.
            if (!string.IsNullOrEmpty(Setting.UserName) && (!string.IsNullOrEmpty(Setting.Password)))
            {
                if (await NetworkServices.GetLogin(Setting.UserName, Setting.Password) == "1")
                {
                    // Expiration is checked only after login returns exactly "1"; any other string
                    // counts as a failed login.
                    if (await NetworkServices.GetCheckexpirationDate(Setting.UserName) == "1")
                    {
                        await Navigation.PushAsync(new SponsorPage());
                    }
                    else
                    {
                        await DisplayAlert("แจ้งเตือน", "Username นี้หมดอายุแล้ว ไม่สามารถเข้าใช้งานได้ กรุณาติดต่อผู้ให้บริการ", "OK");
                        await Navigation.PushAsync(new LoginPage());
                        // Removing this page after pushing LoginPage keeps back navigation from
                        // returning to it, whereas the SponsorPage path leaves it on the stack.
                        Navigation.RemovePage(this);
                    }

                }
                else
                {
                    await DisplayAlert("แจ้งเตือน", "Username Password ไม่ถูกต้อง กรุณาตรวจสอบ", "OK");
                    await Navigation.PushAsync(new LoginPage());
                    Navigation.RemovePage(this);
                }
            }
            else
            {
                await Navigation.PushAsync(new LoginPage());
                Navigation.RemovePage(this);
            }
        }
    }
}
