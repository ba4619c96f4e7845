using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Demo.Host;
using Demo.Server;
using Xunit;

// Xamarin.Forms keeps its state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Demo.Tests
{
    /// <summary>
    /// Starts the web API stand-in once on a free loopback port, points the app at it, and keeps
    /// the app's saved settings in a folder of the test run's own.
    /// </summary>
    public abstract class AppTest
    {
        static readonly Lazy<string> server = new Lazy<string>(() =>
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "Demo.Tests." + Environment.ProcessId));
            var app = ApiServer.StartAsync("http://127.0.0.1:0").GetAwaiter().GetResult();
            var url = app.Urls.First() + "/";
            Environment.SetEnvironmentVariable("API_URL", url);
            return url;
        });

        protected AppTest()
        {
            _ = server.Value;
        }

        protected static void SaveSignIn(string userName, string password)
        {
            Setting.UserName = userName;
            Setting.Password = password;
        }

        /// <summary>Waits for the alert, checks its title and message and answers it.</summary>
        protected static void Alert(Phone phone, string title, string message, string answer = null)
        {
            var alert = phone.WaitAlert();
            Assert.Equal(title, alert.Title);
            Assert.Equal(message, alert.Message);
            phone.Answer(answer ?? alert.Cancel);
        }

        protected static int Count(Phone phone, string start) => phone.Lines().Count(l => l.Text.StartsWith(start));

        protected static void WaitText(Phone phone, string text) =>
            phone.WaitUntil(() => phone.Lines().Any(l => l.Text == text), "'" + text + "' on the screen");

        /// <summary>A page's own field, for what the page was opened with.</summary>
        protected static object Field(object page, string name) =>
            page.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
    }
}
