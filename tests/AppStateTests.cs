/*
 * Checks AppState's pending-time logic against SCHEDULER, and that the shared notification window
 * follows each dialog that shows it. Each test starts from a fresh settings file and NotifyForm.
 */
using System;
using Xunit;

public class AppStateTests
{
    [Fact]
    public void PendingNotificationShowsTheEarliestFutureTime()
    {
        TestSettings.NewFile();
        DateTime later = DateTime.Now.AddDays(2);
        DateTime sooner = DateTime.Now.AddDays(1);
        // The past, later and sooner times go in out of order, so NotifyForm_SetText must skip the
        // past entry and find sooner by comparison, not by list position.
        AppState.Settings.GetSettings().SCHEDULER.AddRange(new[] { DateTime.Now.AddDays(-1), later, sooner });

        Assert.True(AppState.flgTime);
        AppState.NotifyForm_SetText();
        // Controls[0] is label1, the only control NotifyForm adds.
        Assert.Equal(sooner.ToString(), AppState.NotifyForm.Controls[0].Text);
    }

    [Fact]
    public void OnlyPastTimesLeaveNothingPending()
    {
        TestSettings.NewFile();
        AppState.Settings.GetSettings().SCHEDULER.Add(DateTime.Now.AddMinutes(-1));

        Assert.False(AppState.flgTime);
    }

    [Fact]
    public void EachDialogShowsThePendingNotificationAgain()
    {
        TestSettings.NewFile();
        AppState.Settings.GetSettings().SCHEDULER.Add(DateTime.Now.AddDays(1));

        using (MainForm owner = new MainForm())
        {
            owner.Show();
            MonitorSettingsForm first = new MonitorSettingsForm();
            first.Show(owner);
            Assert.Same(first, AppState.NotifyForm.Owner);
            first.Close();
            first.DisposeComponents();
            // Releasing the owning dialog fires Owner_Disposed, which hides the window and
            // destroys its handle so the next dialog can show it again.
            Assert.False(AppState.NotifyForm.Visible);

            ResumeProcessForm second = new ResumeProcessForm();
            second.Show(owner);
            Assert.True(AppState.NotifyForm.Visible);
            Assert.Same(second, AppState.NotifyForm.Owner);
            second.Close();
            second.DisposeComponents();
        }
    }
}
