// Stand-in for the phone: sets up the platform, creates App2's App as the platform would, and runs
// the text screen on standard input.
using System;
using FormsHost;
using Xamarin.Forms;

Phone.SetUp();
var app = new App2.App();
if (args.Length > 0)
    app.MainPage = new NavigationPage((Page)Activator.CreateInstance(typeof(App2.App).Assembly.GetType("App2." + args[0], true)));
var screen = new Screen(app);
Console.WriteLine(screen.Show());
string line;
while ((line = Console.ReadLine()) != null)
{
    var said = screen.Run(line);
    if (said != null)
        Console.WriteLine(said);
    Console.WriteLine(screen.Show());
}
