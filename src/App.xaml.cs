/*
 * Starts the app by loading its XAML resources and showing Demo inside a NavigationPage; the
 * lifecycle overrides do nothing.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App2
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {

        public App()
        {
            InitializeComponent();
            

            // Decription casts MainPage to NavigationPage, so this wrapper must stay.
            MainPage = new NavigationPage(new Demo());
        }

        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume()
        {
            // Handle when your app resumes
        }


    }
}
