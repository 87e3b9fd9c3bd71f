using System;
using System.IO;
using System.Windows.Forms;
using NorroLin;
using Xunit;

// The forms share AppState, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Points AppState at a settings file of the test's own, as Program.Main does with Settings.xml.
/// </summary>
internal static class TestSettings
{
    public static string NewFile()
    {
        string path = Path.Combine(Path.GetTempPath(), "NorroLin-" + Guid.NewGuid().ToString("N") + ".xml");
        AppState.Settings = new SettingsManager(path);
        AppState.NotifyForm = new NotifyForm();
        return path;
    }

    public static Settings Saved(string path)
    {
        SettingsManager manager = new SettingsManager(path);
        manager.Load();
        return manager.GetSettings();
    }

    /// <summary>
    /// Runs the action while a timer closes, from inside its own loop, the modal form that the
    /// action opens (a dialog or a message box); returns that form, or null if none opened.
    /// </summary>
    public static Form CloseModal(Action action)
    {
        Form closed = null;
        using (Timer timer = new Timer { Interval = 200 })
        {
            timer.Tick += (sender, e) =>
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open.Modal)
                    {
                        closed = open;
                        open.Close();
                        return;
                    }
                }
            };
            timer.Start();
            action();
        }
        return closed;
    }
}
