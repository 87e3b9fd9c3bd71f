using System;

/// <summary>
/// The program's shared state: its one SettingsManager, the language of its texts and the
/// notification window.
/// </summary>
public static class AppState
{
    public static SettingsManager Settings;

    /// <summary>
    /// 0 for English; any other value picks the forms' second-language texts.
    /// </summary>
    public static int lanselect;

    public static NotifyForm NotifyForm;

    /// <summary>
    /// True while a notification is pending, that is while SCHEDULER holds a time later than now.
    /// </summary>
    public static bool flgTime
    {
        get { return Settings.GetSettings().SCHEDULER.Exists(time => time > DateTime.Now); }
    }

    /// <summary>
    /// Puts the next pending time, the earliest SCHEDULER entry later than now, into the
    /// notification window.
    /// </summary>
    public static void NotifyForm_SetText()
    {
        DateTime now = DateTime.Now;
        DateTime next = DateTime.MaxValue;
        foreach (DateTime time in Settings.GetSettings().SCHEDULER)
        {
            if (time > now && time < next)
            {
                next = time;
            }
        }
        NotifyForm.label1.Text = next.ToString();
    }
}
