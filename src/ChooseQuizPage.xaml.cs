/*
 * Xamarin.Forms code-behind page whose click handler pushes a new ChooseQuizDetailPage onto the
 * navigation stack.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using System.Net.Http;

namespace Demo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChooseQuizPage : ContentPage
    {
        public ChooseQuizPage()
        {
            InitializeComponent();
        }

        private async void Quiz_Clicked(object sender, EventArgs e)

        {
      
            // Each click creates and pushes a new detail page instance rather than reusing one.
            await Navigation.PushAsync(new ChooseQuizDetailPage());
        }
      
    }
}
