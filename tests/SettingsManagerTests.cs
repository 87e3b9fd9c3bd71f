/*
 * Round-trips Settings through a SettingsManager's XML file, and checks Load on a missing file,
 * Load on a file without the lists, and the Changed event raised by Save.
 */
using System;
using System.IO;
using NorroLin;
using Xunit;

public class SettingsManagerTests
{
    [Fact]
    public void SaveThenLoadGivesBackTheValues()
    {
        string path = TestSettings.NewFile();
        // Values are changed on the object GetSettings returns, and the reload shows that Save
        // writes that same object.
        Settings settings = AppState.Settings.GetSettings();
        settings.NETUP = 150;
        settings.FLGCPU = true;
        settings.LOCATION = new LOCATION { X = 10, Y = 20 };
        settings.WH = new WH { W = 800, H = 600 };
        settings.RESUMPROCESS.Add(new RESUMPROCESS { Enable = true, ProcessPath = "/bin/a", Cmd = "-x", Sync = true });
        settings.FLEXYPROCESS.Add(new FLEXYPROCESS { Enable = true, ProcessName = "b" });
        settings.SCHEDULER.Add(new DateTime(2030, 5, 1, 9, 30, 0));
        AppState.Settings.Save();

        // Saved reads with a new manager, so the values come from the file, not from memory.
        Settings loaded = TestSettings.Saved(path);

        Assert.Equal(150, loaded.NETUP);
        Assert.True(loaded.FLGCPU);
        Assert.Equal(20, loaded.LOCATION.Y);
        Assert.Equal(800, loaded.WH.W);
        Assert.Equal("-x", Assert.Single(loaded.RESUMPROCESS).Cmd);
        Assert.Equal("b", Assert.Single(loaded.FLEXYPROCESS).ProcessName);
        Assert.Equal(new DateTime(2030, 5, 1, 9, 30, 0), Assert.Single(loaded.SCHEDULER));
    }

    [Fact]
    public void LoadOfAMissingFileKeepsTheSettings()
    {
        // A fresh GUID name ensures no such file exists.
        SettingsManager manager = new SettingsManager(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml"));
        manager.GetSettings().USEAGECPU = 80;

        // Loading a missing file leaves the in-memory values alone, here USEAGECPU at 80.
        manager.Load();

        Assert.Equal(80, manager.GetSettings().USEAGECPU);
    }

    [Fact]
    public void AbsentListsLoadEmpty()
    {
        // GetTempFileName creates an empty file, which is overwritten with XML holding only
        // SUPERVISES.
        string path = Path.GetTempFileName();
        File.WriteAllText(path, "<Settings xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"><SUPERVISES>5</SUPERVISES></Settings>");

        Settings loaded = TestSettings.Saved(path);

        Assert.Equal(5, loaded.SUPERVISES);
        // List elements absent from the file must load as empty lists, not null.
        Assert.Empty(loaded.RESUMPROCESS);
        Assert.Empty(loaded.FLEXYPROCESS);
        Assert.Empty(loaded.SCHEDULER);
    }

    [Fact]
    public void ChangedIsRaisedBySaveUntilRemoved()
    {
        // Save overwrites the empty temp file, so nothing needs to be in it first.
        SettingsManager manager = new SettingsManager(Path.GetTempFileName());
        int raised = 0;
        EventHandler handler = (sender, e) => raised++;
        manager.AddChanged(handler);

        manager.Save();
        manager.RemoveChanged(handler);
        manager.Save();

        // Only the first Save counts, because the handler was removed before the second.
        Assert.Equal(1, raised);
    }
}
