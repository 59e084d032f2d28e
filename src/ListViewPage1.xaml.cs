/*
 * Shows a list of students loaded from a REST service and lets the user add, edit and delete them
 * through form fields on the same page. The student list and the gender options are loaded when
 * the page is created and again after a delete or an update. Each list row has menu items that
 * either fill the form with that row or delete it, and tapping a row opens MainPage. Network
 * failures of type HttpRequestException are caught without a message, so the page keeps whatever
 * it last showed.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using Xamarin.Forms;
using System.Xml.Serialization;
using Newtonsoft.Json;
using System.Collections.ObjectModel;

using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace App2
{
    public partial class ListViewPage1 : ContentPage
    {
        public ObservableCollection<string> Items { get; set; }
        private double StepValue;
        Button PlusBtn;
        Button MinusBtn;
        Entry Entry;
        public List<Gender> renewweeklyitems { get; set; }
        /// <summary>
        /// Read once when the type is first used: the TESTAPI_URL environment variable wins when
        /// set, otherwise the fixed address is used.
        /// </summary>
        static readonly string BaseAddress = Environment.GetEnvironmentVariable("TESTAPI_URL") ?? "http://203.0.113.10/TestAPI";

        #region constructor
        /// <summary>
        /// Initializes a new instance of the App2.ListViewPage1 class.
        /// </summary>
        public ListViewPage1()
        {
            InitializeComponent();
            // GetStudentsAndGenders is async void, so the constructor does not wait for it; the
            // lists fill in later.
            GetStudentsAndGenders();
            // Set before any slider change can arrive, because OnSliderValueChanged divides by it.
            StepValue = 1;
            SSlider = new Slider
            {
                Minimum = 0,
                Maximum = 5,
                Value = 0
            };
            SSlider.ValueChanged += OnSliderValueChanged;
        }
        #endregion


        #region event handling methods
        public async void Remove_Clicked(object sender, EventArgs e)
        {
            // The menu item's CommandParameter is expected to carry the row's Employee, whose ID
            // names the record to delete.
            Employee employee = ((MenuItem)sender).CommandParameter as Employee;

            using var httpClient = new HttpClient();
            try
            {
                // Only status 200 shows a confirmation; any other status passes silently.
                var response = await httpClient.DeleteAsync($"{BaseAddress}/api/Students/DeleteStudent/{employee.ID}");
                if (response.StatusCode == HttpStatusCode.OK) { DisplayAlert("Success", "Employee deleted successfully.", "ok"); }
            }
            catch (HttpRequestException) { }
            // Reloads whether or not the delete worked, so the list matches the server's current
            // data.
            GetStudentsAndGenders();
        }
        private async void Update_Clicked(object sender, EventArgs e)
        {
            Employee employee = ((MenuItem)sender).CommandParameter as Employee;
            Id.Text = employee.ID.ToString();
            username.Text = employee.UserName;
            Password.Text = employee.Password;
            Number.Text = employee.ContactNo;
            // Looks up the stored GenderId text among the picker's items; IndexOf gives -1 when it
            // is not found, which leaves the picker with no selection.
            Gender.SelectedIndex = Gender.Items.IndexOf(employee.GenderId);
        }
        private void OnSliderValueChanged(object sender, ValueChangedEventArgs e)
        {
            // Snaps to the nearest multiple of StepValue: with StepValue 1, a drag to 2.6 rounds
            // to 3 and sets Value to 3. That change fires the handler again, and the second pass
            // computes 3 again.
            var newStep = Math.Round(e.NewValue / StepValue);
            SSlider.Value = newStep * StepValue;
        }
        async void Handle_ItemTapped(object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            // Happens when the selection is cleared, including by the deselect below.
            if (e.Item == null) return;
            await DisplayAlert("Item Tapped", "An item was tapped.", "OK");

            //Deselect Item
            ((ListView)sender).SelectedItem = null;
        }

        private async void NavigateButton_OnClicked(object sender, EventArgs e)
        {
            short id = 0;
            // An empty Id sends ID 0; text that is not a number or lies outside the short range,
            // such as "40000", shows an alert and sends nothing.
            if (!string.IsNullOrEmpty(Id.Text) && !Int16.TryParse(Id.Text, out id)) { await DisplayAlert("ID", "The ID must be a number.", "ok"); return; }
            // GenderId receives the gender's name, and is null when no gender is picked.
            var maincontact = new Employee { ID = id, UserName = username.Text, Password = Password.Text, ContactNo = Number.Text, GenderId = (Gender.SelectedItem as Gender)?.gendername };

            using var httpClient = new HttpClient();

            var json = JsonConvert.SerializeObject(maincontact);

            var content = new StringContent(json);

            content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

            try
            {
                var response = await httpClient.PostAsync($"{BaseAddress}/api/Students/PostStudent/{maincontact}", content);
                if (response.StatusCode == HttpStatusCode.OK) { DisplayAlert("Added", "Your data has been Added", "ok"); }
            }
            catch (HttpRequestException) { }
            // Navigates whether the post succeeded, failed or threw.
            await Navigation.PushAsync(new MainPage("Save"));
        }
        private async void Button_Clicked_1(object sender, EventArgs e)
        {
            short id = 0;
            if (!string.IsNullOrEmpty(Id.Text) && !Int16.TryParse(Id.Text, out id)) { await DisplayAlert("ID", "The ID must be a number.", "ok"); return; }
            var maincontact = new Employee { ID = id, UserName = username.Text, Password = Password.Text, ContactNo = Number.Text, GenderId = (Gender.SelectedItem as Gender)?.gendername };

            using var httpClient = new HttpClient();

            var json = JsonConvert.SerializeObject(maincontact);

            var content = new StringContent(json);

            content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

            try
            {
                // Same form handling as the add button, but a PUT addressed by the entered ID,
                // followed by a reload instead of navigation.
                var response = await httpClient.PutAsync($"{BaseAddress}/api/Students/PutStudent/{maincontact.ID}", content);
                if (response.StatusCode == HttpStatusCode.OK) { DisplayAlert("Updated", "Your data has been Updated", "ok"); }
            }
            catch (HttpRequestException) { }
            GetStudentsAndGenders();
        }
        public async void GetStudentsAndGenders()
        {
            // Without a connection nothing is requested and the current lists stay bound.
            if (NetworkCheck.IsInternet())
            {
                using var httpClient = new HttpClient();
                try
                {
                    var response = await httpClient.GetStringAsync($"{BaseAddress}/api/Students/GetStudents");
                    var Employees = JsonConvert.DeserializeObject<List<Employee>>(response);
                    // Students are bound before genders are requested, so a failing gender request
                    // still leaves the student list shown.
                    LV.ItemsSource = Employees;
                    // Gender
                    var gendersResponse = await httpClient.GetStringAsync($"{BaseAddress}/api/Students/GetGenders");
                    var genders = JsonConvert.DeserializeObject<List<Gender>>(gendersResponse);
                    // One gender list feeds both the picker and the LVG list.
                    Gender.ItemsSource = genders;
                    LVG.ItemsSource = genders;
                }
                catch (HttpRequestException) { }
            }
        }
        private void OnTestLayoutLeftSwiped(object sender, SwipedEventArgs e)
        {

        }

        private void OnTestLayoutRightSwiped(object sender, SwipedEventArgs e)
        {

        }
        private void LV_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            Employee employee = e.Item as Employee;
            // Opens MainPage modally, without animation, passing the tapped row's user name.
            Navigation.PushModalAsync(new MainPage(employee.UserName), false);
        }

        private void Button_Clicked(object sender, EventArgs e)
        {
            // Resolves the platform's IAdInterstitial implementation and shows an ad before
            // opening the WebView page.
            DependencyService.Get<IAdInterstitial>().ShowAd();
            Navigation.PushModalAsync(new MainPage("WebView"), false);
        }

        #endregion
    }
}
