/*
 * Clicks each main-window button, closes the modal dialog it opens with a timer, and checks the
 * dialog's type and that it was released.
 */
using System.Windows.Forms;
using Xunit;

public class MainFormTests
{
    [Fact]
    public void EachButtonOpensItsDialogWhichClosesAgain()
    {
        string path = TestSettings.NewFile();
        using (MainForm main = new MainForm())
        {
            main.Show();
            System.Type[] dialogs = { typeof(MonitorSettingsForm), typeof(ResumeProcessForm) };
            for (int ii = 0; ii < dialogs.Length; ii++)
            {
                // Controls index 0 is the monitor button and 1 the resume button, the order in
                // which they were added, so dialogs[ii] lines up.
                Form opened = TestSettings.CloseModal(() => ((Button)main.Controls[ii]).PerformClick());
                Application.DoEvents();

                Assert.IsType(dialogs[ii], opened);
                Assert.True(opened.IsDisposed);
            }
        }
        // The file exists only if closing a dialog saved the settings.
        Assert.True(System.IO.File.Exists(path));
    }
}
