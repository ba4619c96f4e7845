// Stand-in for the phone that hosts the app: it runs the app headless and shows each page as text.
// Commands on standard input: N taps element N, "N text" types into entry N, an alert is answered
// by its button's name or number, an empty line shows the screen again, q quits.
using System;
using System.Threading;

namespace Demo.Host
{
    static class Program
    {
        const string Help = "Commands: N (tap N), N text (type into N), an alert's button (name or number), empty line (show again), q (quit)";
        static readonly object console = new object();
        static string printed;
        static int prints;

        static void Main()
        {
            var phone = Phone.Start();
            new Thread(() => Watch(phone)) { IsBackground = true }.Start();
            string command;
            while ((command = Console.ReadLine()) != null && command.Trim() != "q")
            {
                var before = prints;
                try
                {
                    Run(phone, command.Trim());
                }
                catch (Exception e)
                {
                    lock (console)
                        Console.WriteLine(e.Message);
                }
                Print(phone, before);
            }
        }

        static void Run(Phone phone, string command)
        {
            var alert = phone.Alert;
            var parts = command.Split(new[] { ' ' }, 2);
            if (alert != null)
            {
                var buttons = Phone.Buttons(alert);
                if (int.TryParse(command, out var n) && n >= 1 && n <= buttons.Count)
                    phone.Answer(buttons[n - 1]);
                else if (buttons.Contains(command))
                    phone.Answer(command);
                else
                    lock (console)
                        Console.WriteLine("Answer the alert: " + string.Join(", ", buttons));
            }
            else if (command == "")
            {
            }
            else if (int.TryParse(parts[0], out var number) && parts.Length == 1)
                phone.Tap(number);
            else if (int.TryParse(parts[0], out number))
                phone.Type(number, parts[1]);
            else
                lock (console)
                    Console.WriteLine(Help);
        }

        // Shows the screen again whenever another page is shown or an alert opens.
        static void Watch(Phone phone)
        {
            object shown = null;
            while (true)
            {
                Thread.Sleep(100);
                var now = (object)phone.Alert ?? phone.Shown;
                if (now != shown)
                {
                    shown = now;
                    Print(phone, prints);
                }
            }
        }

        // Waits until the screen stays the same for half a second (at most three), then prints it,
        // unless the same screen was printed since the print count was "since".
        static void Print(Phone phone, int since)
        {
            var screen = phone.Screen();
            for (var i = 0; i < 6; i++)
            {
                Thread.Sleep(500);
                var now = phone.Screen();
                if (now == screen)
                    break;
                screen = now;
            }
            lock (console)
            {
                if (screen == printed && prints > since)
                    return;
                Console.WriteLine(screen);
                printed = screen;
                prints++;
            }
        }
    }
}
