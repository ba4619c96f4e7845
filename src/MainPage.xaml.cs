/*
 * Builds the main page from its XAML and adds no logic of its own.
 */
using System.ComponentModel;

using Xamarin.Forms;

namespace Demo
{
    [DesignTimeVisible(false)]
    public partial class MainPage : ContentPage
    {
        public MainPage()
        {
            InitializeComponent();
        }
    }
}
