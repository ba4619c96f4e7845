/*
 * Starts the app on FirstPage inside a NavigationPage, which gives every page a navigation stack.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Demo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();
            MainPage = new NavigationPage(new FirstPage());
        }
    }
}
