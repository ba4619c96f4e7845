/*
 * Defines a Xamarin.Forms content page whose layout is compiled from its XAML and which declares
 * two click-event handlers.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace Demo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChooseQuizDetailPage : ContentPage
    {
        public ChooseQuizDetailPage()
        {
            // Builds the elements declared in XAML, so any code that uses them must run after this
            // call.
            InitializeComponent();
        }

        private void Lesson_Clicked(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Being async void keeps the event-handler signature while still allowing awaits.
        /// </summary>
        private async void Test_Clicked(object sender, System.EventArgs e)
        {
            
        }

    }
}
