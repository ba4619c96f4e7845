// Stand-in for the phone's screen: it runs the app on the headless platform and lets a finger (the
// text screen or a test) read the shown page, tap, type and answer alerts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Lottie.Forms;
using MediaManager;
using MediaManager.Forms;
using Syncfusion.ListView.XForms;
using Syncfusion.SfCarousel.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Demo.Host
{
    /// <summary>One visible element of the shown page; Number is above 0 where a finger can use it.</summary>
    public sealed class Line
    {
        public Element Element { get; set; }
        public int Number { get; set; }
        public string Text { get; set; }
    }

    public sealed class Phone : IDisposable
    {
        static readonly object subscriber = new object();
        static Phone current;

        readonly List<AlertArguments> alerts = new List<AlertArguments>();
        readonly Timer renderer;

        public Application App { get; private set; }

        static Phone()
        {
            // On the phone, Forms answers this message with a native dialog. Here the alert is
            // only recorded and stays open until Answer is called.
            MessagingCenter.Subscribe<Page, AlertArguments>(subscriber, Page.AlertSignalName, (page, alert) => current?.Opened(page, alert));
        }

        Phone()
        {
            // On the phone a renderer enables a page as it shows it. Here every page in the stack
            // is enabled every 50 ms, so a newly pushed page may wait up to that long.
            renderer = new Timer(_ => Platform.Ui.Post(__ => EnablePages(), null), null, 0, 50);
        }

        /// <summary>
        /// Starts the app (new App()), or, given a page, an application that shows that page pushed
        /// on a blank page, which stands for the page that opened it.
        /// </summary>
        public static Phone Start(Func<Page> page = null)
        {
            Platform.Init();
            current?.Dispose();
            var phone = current = new Phone();
            Platform.Ui.Invoke(() =>
            {
                if (page == null)
                {
                    phone.App = new App();
                }
                else
                {
                    phone.App = new Application { MainPage = new NavigationPage(new ContentPage()) };
                    phone.App.MainPage.Navigation.PushAsync(page());
                }
                phone.EnablePages();
            });
            return phone;
        }

        public void Dispose() => renderer.Dispose();

        /// <summary>The page on the screen: the last one of the navigation stack.</summary>
        public Page Shown => Platform.Ui.Invoke(ShownPage);

        /// <summary>The open alert, or null.</summary>
        public AlertArguments Alert
        {
            get
            {
                lock (alerts)
                    return alerts.FirstOrDefault();
            }
        }

        public List<Line> Lines() => Platform.Ui.Invoke(() =>
        {
            var lines = new List<Line>();
            Collect(ShownPage(), lines);
            return lines;
        });

        public string Screen()
        {
            var text = new StringBuilder();
            var page = Shown;
            text.AppendLine("== " + page?.GetType().Name + " ==");
            foreach (var line in Lines())
                text.AppendLine((line.Number > 0 ? "[" + line.Number + "]" : "").PadRight(5) + line.Text);
            var alert = Alert;
            if (alert != null)
            {
                text.AppendLine("== Alert: " + alert.Title + " ==");
                text.AppendLine(alert.Message);
                var number = 1;
                foreach (var button in Buttons(alert))
                    text.AppendLine(("[" + number++ + "]").PadRight(5) + button);
            }
            return text.ToString();
        }

        public static List<string> Buttons(AlertArguments alert) => new[] { alert.Accept, alert.Cancel }.Where(b => b != null).ToList();

        /// <summary>Taps element N: a button is clicked, another view's tap recognizers fire.</summary>
        public void Tap(int number) => Platform.Ui.Invoke(() =>
        {
            switch (Find(number))
            {
                case IButtonController button:
                    button.SendClicked();
                    break;
                case View view:
                    foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                        tap.SendTapped(view);
                    break;
            }
        });

        /// <summary>Taps the first element whose text holds the given text, once it is on the screen.</summary>
        public void Tap(string text) => Tap(Wait(text));

        /// <summary>
        /// Setting Text at once raises a single change from the old text to the new, where typing
        /// on the phone raises one change per keystroke.
        /// </summary>
        public void Type(int number, string text) => Platform.Ui.Invoke(() => ((Entry)Find(number)).Text = text);

        public void Type(string field, string text) => Type(Wait(field), text);

        /// <summary>Answers the open alert with its button of that name.</summary>
        public void Answer(string button)
        {
            AlertArguments alert;
            lock (alerts)
            {
                alert = alerts.First(a => Buttons(a).Contains(button));
                alerts.Remove(alert);
            }
            Platform.Ui.Invoke(() => alert.SetResult(button == alert.Accept));
        }

        public T WaitFor<T>(int seconds = 10) where T : Page
        {
            WaitUntil(() => Shown is T, "the shown page to be " + typeof(T).Name, seconds);
            return (T)Shown;
        }

        public AlertArguments WaitAlert(int seconds = 10)
        {
            WaitUntil(() => Alert != null, "an alert", seconds);
            return Alert;
        }

        public void WaitUntil(Func<bool> condition, string what, int seconds = 10)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.UtcNow > end)
                    throw new TimeoutException("Waited " + seconds + " s for " + what + ". The screen:\n" + Screen());
                Thread.Sleep(20);
            }
        }

        int Wait(string text)
        {
            var number = 0;
            WaitUntil(() => (number = Lines().FirstOrDefault(l => l.Number > 0 && l.Text.Contains(text))?.Number ?? 0) > 0, "'" + text + "' to tap");
            return number;
        }

        Element Find(int number) => Lines().FirstOrDefault(l => l.Number == number)?.Element
            ?? throw new ArgumentOutOfRangeException(nameof(number), "No element " + number + " on the screen");

        Page ShownPage() => App?.MainPage?.Navigation.NavigationStack.LastOrDefault() ?? App?.MainPage;

        // The app's main page and the pages of its navigation stack.
        IEnumerable<Page> Pages()
        {
            var main = App?.MainPage;
            return main == null ? Enumerable.Empty<Page>() : new[] { main }.Concat(main.Navigation.NavigationStack);
        }

        // What a renderer does for each page it shows: the page may now show alerts.
        void EnablePages()
        {
            foreach (var page in Pages())
                page.IsPlatformEnabled = true;
        }

        void Opened(Page page, AlertArguments alert)
        {
            // Alerts of an app from an earlier start are not on this screen.
            if (!Pages().Contains(page))
                return;
            lock (alerts)
                alerts.Add(alert);
        }

        static void Collect(Element element, List<Line> lines)
        {
            // Only the logical tree is walked and nothing is laid out, so an element that is off
            // screen or covered is still listed and usable, which a finger on the phone could not
            // reach.
            if (element == null || element is VisualElement visual && !visual.IsVisible)
                return;
            var tappable = element is Entry || element is IButtonController
                || element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any();
            var text = Describe(element);
            if (text != null || tappable)
            {
                lines.Add(new Line
                {
                    Element = element,
                    Number = tappable ? lines.Count(l => l.Number > 0) + 1 : 0,
                    Text = text ?? "Item",
                });
            }
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
                Collect(child, lines);
        }

        static string Describe(Element element)
        {
            switch (element)
            {
                case Label label:
                    return string.IsNullOrEmpty(label.Text) ? null : "Label " + label.Text;
                case Entry entry:
                    return "Entry (" + entry.Placeholder + ") " + (entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text);
                case Button button:
                    return "Button " + button.Text;
                case ImageButton imageButton:
                    return "ImageButton " + Source(imageButton.Source);
                case Image image:
                    return "Image " + Source(image.Source);
                case AnimationView animation:
                    return "Animation " + animation.Animation;
                case SfListView list:
                    return "List, " + list.Children.Count + " items";
                case SfCarousel carousel:
                    return "Carousel, " + carousel.Children.Count + " items";
                case VideoView _:
                    return "Video " + CrossMediaManager.Current.State;
                default:
                    return null;
            }
        }

        static string Source(ImageSource source)
        {
            switch (source)
            {
                case UriImageSource uri:
                    return uri.Uri?.ToString();
                case FileImageSource file:
                    return file.File;
                default:
                    return source?.ToString();
            }
        }
    }
}
