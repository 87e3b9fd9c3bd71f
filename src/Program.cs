/*
 * Picks the text language from the UI culture, loads Settings.xml beside the executable into
 * AppState, creates the notification window and runs the main window.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

public static class Program
{
    [STAThread]
    public static void Main()
    {
        string language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
        // A Japanese or Chinese UI gives 1; any other language gives 0, English.
        AppState.lanselect = (language == "ja" || language == "zh") ? 1 : 0;

        // A missing file keeps the defaults.
        AppState.Settings = new SettingsManager(
            Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Settings.xml"));
        AppState.Settings.Load();

        AppState.NotifyForm = new NotifyForm();
        Application.Run(new MainForm());
    }
}
