using System;
using System.IO;
using System.Linq;
using Demo.Host;
using Xunit;

namespace Demo.Tests
{
    /// <summary>The jobs before the licence checks, from the start of the app.</summary>
    public class SignInTests : AppTest
    {
        const string Wrong = "Username Password ไม่ถูกต้อง กรุณาตรวจสอบ";

        /// <summary>
        /// The device id arrives from api/IDPhone after LoginPage is shown; waiting for its label
        /// keeps later screen checks from racing that request.
        /// </summary>
        static Phone StartOnLogin()
        {
            var phone = Phone.Start();
            phone.WaitFor<LoginPage>();
            phone.WaitUntil(() => Setting.IDPhone != "" && phone.Lines().Any(l => l.Text == "Label ID " + Setting.IDPhone), "the device id");
            return phone;
        }

        [Fact]
        public void StartWithoutSavedSignInShowsLoginWithTheServersDeviceId()
        {
            // With nothing saved, the app has to fetch a new device id; the server counts up from
            // 1 per run, so the id is digits only.
            Setting.RemoveUserName();
            Setting.RemovePassword();
            Setting.RemoveIDPhone();

            var phone = StartOnLogin();
            var id = Setting.IDPhone;
            Assert.Matches(@"^\d+$", id);
            Assert.Contains(phone.Lines(), l => l.Text == "Label   Ver 1.7");

            // A second start would get a larger number from the server, so an equal id shows the
            // saved one was reused.
            StartOnLogin();
            Assert.Equal(id, Setting.IDPhone);
        }

        [Fact]
        public void StartWithSavedSignInChecksItAndTheExpiry()
        {
            // api/Login compares exactly, so "wrong" fails, and the app is expected to clear the
            // saved user name before showing LoginPage.
            SaveSignIn("student1", "wrong");
            var phone = Phone.Start();
            Alert(phone, "แจ้งเตือน", Wrong);
            phone.WaitFor<LoginPage>();
            Assert.Equal("", Setting.UserName);

            SaveSignIn("student1", "pass1");
            // The settings file is read directly to check that the password does not appear in it
            // as typed.
            Assert.DoesNotContain("pass1", File.ReadAllText(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Plugin.Settings", "settings.json")));
            phone = Phone.Start();
            // The right password passes api/Login, then the always-refusing expiry check brings
            // this alert and clears the password.
            Alert(phone, "แจ้งเตือน", "Username นี้หมดอายุแล้ว ไม่สามารถเข้าใช้งานได้ กรุณาติดต่อผู้ให้บริการ");
            phone.WaitFor<LoginPage>();
            Assert.Equal("", Setting.Password);
        }

        [Fact]
        public void SignInOnLoginPageChecksFieldsPasswordAndExpiry()
        {
            Setting.RemoveUserName();
            var phone = StartOnLogin();

            phone.Tap("ButtonLogin");
            Alert(phone, "M-Learning Alert", ":( กรุณาตรวจสอบ Username หรือ Password อีกครั้ง");

            // The server matches user names exactly, so the expiry alert after "pass1" shows that
            // the spaces around the name were removed before sign-in.
            phone.Type("Username", " student1 ");
            phone.Type("Password", "pass2");
            phone.Tap("ButtonLogin");
            Alert(phone, "แจ้งเตือน", Wrong);

            phone.Type("Password", "pass1");
            // The masked entry shows one star per typed character: five for "pass1".
            Assert.Contains(phone.Lines(), l => l.Text == "Entry (Password) *****");
            phone.Tap("ButtonLogin");
            // This message is shorter than the one shown on start-up for the same refusal.
            Alert(phone, "แจ้งเตือน", "Username นี้หมดอายุแล้ว ไม่สามารถเข้าใช้งานได้");

            Assert.IsType<LoginPage>(phone.Shown);
            Assert.Equal("", Setting.UserName);
        }

        [Fact]
        public void StartAsksForUpdateOnlyWhenTheStoreHasANewerVersion()
        {
            Setting.RemoveUserName();
            // The store stub compares full four-part versions, so "1.8" is newer than the running
            // 1.7 and the update alert appears.
            Environment.SetEnvironmentVariable("STORE_VERSION", "1.8");
            try
            {
                var phone = Phone.Start();
                Alert(phone, "New Version", ":) ตอนนี้มีเวอร์ชั่นใหม่สำหรับ M-Learning กรุณา Update Version ใหม่?", "No");
                phone.WaitFor<LoginPage>();

                Environment.SetEnvironmentVariable("STORE_VERSION", null);
                phone = StartOnLogin();
                Assert.Null(phone.Alert);
            }
            finally
            {
                // Environment variables are process-wide, so leaving STORE_VERSION set would make
                // every later start in the run offer an update.
                Environment.SetEnvironmentVariable("STORE_VERSION", null);
            }
        }

        [Fact]
        public void AboutUsListsTheServersEntries()
        {
            Setting.RemoveUserName();
            var phone = StartOnLogin();
            phone.Tap("About Us");
            phone.WaitFor<AboutAsPage>();
            WaitText(phone, "Label ติดต่อเรา");
            // The labels must match the AboutAs rows in data.json, in the same order; the server
            // returns those rows unfiltered.
            Assert.Equal(
                new[] { "Label M-Learning", "Label บทเรียนวิดีโอและแบบทดสอบก่อนเรียนและหลังเรียน", "Label ติดต่อเรา", "Label ผู้ให้บริการ M-Learning" },
                phone.Lines().Where(l => l.Text.StartsWith("Label")).Select(l => l.Text));

            phone.Tap("backbutton");
            phone.WaitFor<LoginPage>();
        }
    }
}
