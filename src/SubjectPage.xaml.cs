/*
 * Content page whose layout is defined in compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Demo
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SubjectPage : ContentPage
	{
		public SubjectPage (string idSubject)
		{
			// Builds the XAML-declared controls before any named element is touched.
			InitializeComponent ();
		}
	}
}
