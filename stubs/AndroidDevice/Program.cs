// The stand-in phone's start (see Phone.cs): it starts the app, shows the screen on the console,
// each visible button and entry numbered, and takes the user's commands from standard input.
using System;
using System.Linq;
using Plugin.Screenshot;
using Xamarin.Forms;

AndroidDevice.Phone.Start();
ShowScreen();
string command;
while ((command = Console.ReadLine()) != null && command != "quit")
{
    var words = command.Split(' ', 3);
    var controls = CrossScreenshot.Screen().Select(line => line.Element).Where(IsControl).ToList();
    int number = 0;
    var control = words.Length > 1 && int.TryParse(words[1], out number) && number >= 1 && number <= controls.Count
        ? controls[number - 1] : null;
    if (words[0] == "tap" && control is Button button)
        ((IButtonController)button).SendClicked();
    else if (words[0] == "type" && words.Length == 3 && control is Entry entry)
        entry.Text = words[2];
    else
        Console.WriteLine("usage: tap N | type N TEXT | quit");
    ShowScreen();
}

static bool IsControl(Element element) => element is Button || element is Entry;

static void ShowScreen()
{
    Console.WriteLine("== " + Application.Current.MainPage.GetType().FullName);
    int number = 0;
    foreach (var (element, text) in CrossScreenshot.Screen())
        Console.WriteLine(IsControl(element) ? $"{++number,3} {text}" : "    " + text);
}
