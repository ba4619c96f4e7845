/*
 * Runs the login screen. Building the page plays a sound, clears any saved username and password,
 * and makes sure a device ID is loaded and shown. Logging in takes four steps: both fields must be
 * filled, the server must accept the credentials, the account must not be expired, and the device
 * must register. Credentials are saved and SponsorPage opens only after every step passes, and
 * each failing step shows its own alert. Tapping a gesture opens AboutAsPage.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MediaManager.Playback;
using Xamarin.Essentials;

namespace Demo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage
    {
        public LoginPage()
        {
			InitializeComponent();
            sound sound = new sound();
            sound.playSound("play");
            // Saved credentials are wiped every time this page is built, so earlier values never
            // carry over.
            Setting.RemoveUserName();
            Setting.RemovePassword();
            // CheckID is async void, so the constructor does not wait for it and the ID label
            // fills in later.
            CheckID();         
        }
        private async void Login_Clicked(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(UsernameEntry.Text) && !string.IsNullOrEmpty(PasswordEntry.Text))
            {

                // The server answer counts as success only when it equals the string "1". Both
                // fields are trimmed before sending.
                if (await NetworkServices.GetLogin(UsernameEntry.Text.Trim(), PasswordEntry.Text.Trim()) == "1")
                {
                    if (await NetworkServices.GetCheckexpirationDate(UsernameEntry.Text.Trim()) == "1")
                    {
                         // Credentials are stored only after the login and expiration checks both
                         // return "1".
                         Setting.UserName = UsernameEntry.Text.Trim();
                         Setting.Password = PasswordEntry.Text.Trim();

                        var token = DeviceInfo.Platform;
                        var device = DeviceInfo.Model;
                        var poseParms = new LogDeviceModel
                        {
                            UserName = Setting.UserName,
                            Devicebrand = token.ToString(),
                            Device = device,
                            PayId = Setting.IDPhone,
                            Token = "",
                            CreateUser = Setting.UserName,
                            EditUser = Setting.UserName
                        };
                        // An empty or null response leads to the device-limit alert instead of
                        // navigation.
                        var login = await NetworkServices.InsertPlayerId(poseParms);
                        if (login != "" && login != null)
                        {
                            await Navigation.PushAsync(new SponsorPage());
                        }
                        else
                        {
                            await DisplayAlert("M-Learning Alert", "Username มีการเข้าใช้งานอุปกรณ์ครบตามจำนวนที่ระบุไว้ กรุณาติดต่อผู้ให้บริการ M-Learning", "OK");
                        }
                       


                    }
                    else
                    {
                        await DisplayAlert("แจ้งเตือน", "Username นี้หมดอายุแล้ว ไม่สามารถเข้าใช้งานได้", "OK");
                    }
                    
                }
                else
                {
                    await DisplayAlert("แจ้งเตือน", "Username Password ไม่ถูกต้อง กรุณาตรวจสอบ", "OK");
                }

            }
            else
            {
                await DisplayAlert("M-Learning Alert", ":( กรุณาตรวจสอบ Username หรือ Password อีกครั้ง", "ตกลง");
            }

        }
        private async void CheckID()
        {
            // The ID is fetched only when the stored value is an empty string, and a stored value
            // is reused from then on.
            if (Setting.IDPhone =="")
            {
                Setting.IDPhone = await NetworkServices.GetIDPhone();
            }

            IDPhone.Text = "ID " + Setting.IDPhone;
        }
        private void SignUp_Clicked(object sender, EventArgs e)
        {

        }

        private async void PlayStop_Clicked(object sender, EventArgs e)
        {
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // The push is not awaited.
            Navigation.PushAsync(new AboutAsPage());
        }
    }
}
