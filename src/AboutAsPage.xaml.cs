/*
 * Shows the about entries: the constructor starts an async load that fetches them from the web API
 * and binds them as AboutList's items, and Back removes the page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Demo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutAsPage : ContentPage
    {
        public AboutAsPage()
        {
            InitializeComponent();
            GetData();
        }

        private async void GetData()
        {
            BindableLayout.SetItemsSource(AboutList, await NetworkServices.GetAboutAs());
        }

        private void Back_Clicked(object sender, EventArgs e)
        {
            Navigation.RemovePage(this);
        }
    }
}
