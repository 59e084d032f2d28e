/*
 * Runs App2's ListViewPage1 and MainPage against the students API hosted in this process, one
 * server shared by the whole class. ServerFixture starts StudentsApi on a free loopback port, aims
 * Http at the Students routes and sets TESTAPI_URL to the server root plus /TestAPI before the
 * class's tests run. Each test seeds students over HTTP, opens the page through Open, drives it
 * with Screen commands, waits with Until for the asynchronous loads and then checks the printed
 * screen, the captured alerts and the server's list. Seeded IDs differ from test to test because
 * the list outlives each test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using FormsHost;
using Microsoft.AspNetCore.Builder;
using TestApi;
using Xamarin.Forms;
using Xunit;

namespace App2.Tests
{
    /// <summary>The stand-in students API on a loopback port, with TESTAPI_URL pointed at it.</summary>
    public sealed class ServerFixture : IAsyncLifetime
    {
        WebApplication server;
        public readonly HttpClient Http = new HttpClient();

        public async Task InitializeAsync()
        {
            // Port 0 lets the system choose a free port; server.Urls gives the bound address only
            // after StartAsync, so both URLs are built after it. The Warning level keeps the
            // host's informational logging quiet.
            server = StudentsApi.Build(new[] { "--urls", "http://127.0.0.1:0", "--Logging:LogLevel:Default=Warning" });
            await server.StartAsync();
            Http.BaseAddress = new Uri(server.Urls.First() + "/TestAPI/api/Students/");
            Environment.SetEnvironmentVariable("TESTAPI_URL", server.Urls.First() + "/TestAPI");
        }

        public Task DisposeAsync() => server.StopAsync();
    }

    public class StudentsTests : PhoneTest, IClassFixture<ServerFixture>
    {
        readonly HttpClient http;
        Screen screen;

        public StudentsTests(ServerFixture server)
        {
            http = server.Http;
        }

        /// <summary>
        /// Polls every 50 ms for about 10 s, at most 200 checks, then asserts once more, so a
        /// condition that never holds fails the test instead of hanging it.
        /// </summary>
        static async Task Until(Func<bool> condition)
        {
            for (var waited = 0; waited < 10000 && !condition(); waited += 50)
                await Task.Delay(50);
            Assert.True(condition());
        }

        async Task<List<Student>> Students() => await http.GetFromJsonAsync<List<Student>>("GetStudents");

        /// <summary>
        /// Seeding comes before the page is created, so its first load can already see those
        /// students; a duplicate ID would get Conflict and EnsureSuccessStatusCode would throw.
        /// Show is run once, as the screen would draw the page, before waiting for the Gender
        /// picker to get items, the sign used here that the genders have arrived.
        /// </summary>
        async Task<ListViewPage1> Open(params Student[] seeded)
        {
            foreach (var student in seeded)
                (await http.PostAsJsonAsync("PostStudent/seed", student)).EnsureSuccessStatusCode();
            var app = new App();
            var page = new ListViewPage1();
            app.MainPage = new NavigationPage(page);
            screen = new Screen(app);
            screen.Show();
            await Until(() => page.FindByName<Picker>("Gender").Items.Count > 0);
            return page;
        }

        /// <summary>The screen's number of the row that shows this student.</summary>
        string Row(int id) => screen.Show().Split('\n').FirstOrDefault(line => line.Contains($". {id} | "))?.Split('.')[0];

        [Fact]
        public async Task OpeningTheListLoadsStudentsAndGenders()
        {
            var page = await Open(new Student(51, "ann", "pw", "555", null));

            await Until(() => Row(51) != null);
            // The braces list the row's context actions in order; the menu commands in later tests
            // name them by this text.
            Assert.Contains($"{Row(51)}. 51 | ann | pw | 555  {{Delete Item, Update Item}}", screen.Show());
            Assert.Equal(new[] { "Male", "Female" }, page.FindByName<Picker>("Gender").Items);
            Assert.Contains("1. Male", screen.Show());
        }

        [Fact]
        public async Task AddPostsTheStudentAndOpensMainPage()
        {
            await Open();
            // Two passes check that the form still adds a student after coming back from MainPage
            // with back.
            foreach (var (id, name) in new[] { ("61", "bob"), ("62", "cy") })
            {
                screen.Run($"type ID {id}");
                screen.Run($"type UserName {name}");
                screen.Run("type Password secret");
                screen.Run("type ContactNo 777");
                screen.Run("pick Female");
                screen.Run("tap Go to Main Page");
                await Until(() => screen.Shown is MainPage);
                // As in the other MainPage tests, the page's alert is checked only after Show has
                // marked it platform-enabled.
                screen.Show();
                Assert.Contains("[alert] Added: Your data has been Added", output.ToString());
                Assert.Contains("[alert] Save: Desc", output.ToString());
                screen.Run("back");
            }

            // Student is a record, so this compares by value: ID, name, password, number and the
            // picked gender all have to come back unchanged from the server.
            Assert.Contains(new Student(61, "bob", "secret", "777", "Female"), await Students());
            Assert.Contains(await Students(), s => s.ID == 62);
        }

        [Fact]
        public async Task AddingAnIdTheServerRefusesOrNoNumberClaimsNoSuccess()
        {
            await Open(new Student(63, "dan", "pw", "1", null));

            // ID 63 is already seeded, so the server answers Conflict; MainPage still opens but no
            // Added alert may appear.
            screen.Run("type ID 63");
            screen.Run("tap Go to Main Page");
            await Until(() => screen.Shown is MainPage);
            Assert.DoesNotContain("[alert] Added", output.ToString());

            screen.Run("back");
            // A non-numeric ID is checked right after the tap without Until, so its alert has to
            // be raised before the tap returns and the page must stay put.
            screen.Run("type ID abc");
            screen.Run("tap Go to Main Page");
            Assert.Contains("[alert] ID: The ID must be a number.", output.ToString());
            Assert.IsType<ListViewPage1>(screen.Shown);
        }

        [Fact]
        public async Task UpdateItemFillsTheFormAndUpdateSavesIt()
        {
            var page = await Open(new Student(71, "dee", "pw", "123", null));
            await Until(() => Row(71) != null);

            screen.Run($"menu {Row(71)} Update Item");
            Assert.Equal("71", page.FindByName<Entry>("Id").Text);
            Assert.Equal("dee", page.FindByName<Entry>("username").Text);
            Assert.Equal("pw", page.FindByName<Entry>("Password").Text);
            Assert.Equal("123", page.FindByName<Entry>("Number").Text);

            screen.Run("type UserName deedee");
            screen.Run("pick Female");
            // ID 79 belongs to no seeded student, so this first update must not raise an Updated
            // alert; Assert.Single below allows only the one from the second tap with ID 71.
            screen.Run("type ID 79");
            screen.Run("tap Update");
            screen.Run("type ID 71");
            screen.Run("tap Update");

            // The list reloads asynchronously, so the test waits until the edited row is printed
            // before checking the alerts and the server.
            await Until(() => screen.Show().Contains("71 | deedee | pw | 123"));
            Assert.Single(output.ToString().Split('\n'), line => line.Contains("[alert] Updated: Your data has been Updated"));
            Assert.Contains(new Student(71, "deedee", "pw", "123", "Female"), await Students());
        }

        [Fact]
        public async Task DeleteItemRemovesTheStudent()
        {
            await Open(new Student(81, "eve", "pw", "1", null));
            await Until(() => Row(81) != null);

            screen.Run($"menu {Row(81)} Delete Item");

            await Until(() => Row(81) == null);
            Assert.Contains("[alert] Success: Employee deleted successfully.", output.ToString());
            Assert.DoesNotContain(await Students(), s => s.ID == 81);
        }

        [Fact]
        public async Task DeletingAStudentTheServerNoLongerHasGivesNoSuccess()
        {
            await Open(new Student(82, "fay", "pw", "1", null));
            await Until(() => Row(82) != null);
            // Deleting on the server first makes the page's own delete find nothing; the row still
            // has to leave the list, but without the success alert.
            await http.DeleteAsync("DeleteStudent/82");

            screen.Run($"menu {Row(82)} Delete Item");

            await Until(() => Row(82) == null);
            Assert.DoesNotContain("Employee deleted successfully.", output.ToString());
        }

        [Fact]
        public async Task TappingARowOpensMainPageWithTheUserName()
        {
            await Open(new Student(91, "gus", "pw", "1", null));
            await Until(() => Row(91) != null);

            screen.Run($"row {Row(91)}");

            Assert.IsType<MainPage>(screen.Shown);
            screen.Show();
            Assert.Contains("[alert] gus: Desc", output.ToString());
        }

        [Fact]
        public async Task WebViewButtonShowsAnAdAndOpensMainPage()
        {
            await Open();
            Ads();

            screen.Run("tap Go to WebView Page");

            Assert.IsType<MainPage>(screen.Shown);
            // The WebView button opens MainPage modally, so Screen.Shown takes it from the modal
            // stack.
            Assert.Single(screen.Shown.Navigation.ModalStack);
            screen.Show();
            Assert.Contains("[alert] WebView: Desc", output.ToString());
            Assert.Equal("[interstitial ad]", Ads());
        }

        [Fact]
        public void MainPageShowsItsAlertWebViewAndAds()
        {
            var app = new App();
            // No server is needed here: MainPage gets the user name directly, and its alert takes
            // that name as its title.
            app.MainPage = new NavigationPage(new MainPage("hal"));
            var screen = new Screen(app);
            Ads();

            Assert.Contains("[web https://google.com/]", screen.Show());
            Assert.Contains("[alert] hal: Desc", output.ToString());
            screen.Run("tap Go to Second Page");
            screen.Run("tap Go to Native Page");
            // Each tap prints one ad; the earlier Ads() call dropped those printed while App and
            // MainPage were being created.
            Assert.Equal("[interstitial ad] [native ad]", Ads());
        }
    }
}
