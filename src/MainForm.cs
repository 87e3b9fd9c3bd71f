/*
 * Opens either settings dialog modally from its button, waits in ShowDialog until it closes, then
 * calls the dialog's DisposeComponents. Button texts come from AppState.lanselect, which must
 * already be set when the form is built.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The main window: owner of the two settings dialogs, each opened by its button.
/// </summary>
public sealed class MainForm : Form
{
    private Button buttonMonitorSettings;
    private Button buttonResumeProcess;

    public MainForm()
    {
        InitializeComponent();
    }

    private void buttonMonitorSettings_Click(object sender, EventArgs e)
    {
        MonitorSettingsForm form = new MonitorSettingsForm();
        form.ShowDialog(this);
        // The dialog's Dispose only hides it; this releases it.
        form.DisposeComponents();
    }

    private void buttonResumeProcess_Click(object sender, EventArgs e)
    {
        ResumeProcessForm form = new ResumeProcessForm();
        form.ShowDialog(this);
        form.DisposeComponents();
    }

    /// <summary>
    /// Texts are chosen once here, so a later change of lanselect leaves both buttons as they are.
    /// </summary>
    private void InitializeComponent()
    {
        this.buttonMonitorSettings = new Button();
        this.buttonResumeProcess = new Button();
        this.SuspendLayout();
        // 
        // buttonMonitorSettings
        // 
        this.buttonMonitorSettings.Location = new Point(12, 12);
        this.buttonMonitorSettings.Size = new Size(200, 30);
        this.buttonMonitorSettings.Text
            = (AppState.lanselect == 0) ? "Monitor settings" : "監視設定";
        this.buttonMonitorSettings.Click += new EventHandler(this.buttonMonitorSettings_Click);
        // 
        // buttonResumeProcess
        // 
        this.buttonResumeProcess.Location = new Point(12, 48);
        this.buttonResumeProcess.Size = new Size(200, 30);
        this.buttonResumeProcess.Text
            = (AppState.lanselect == 0) ? "Resume processes" : "再開するプロセス";
        this.buttonResumeProcess.Click += new EventHandler(this.buttonResumeProcess_Click);
        // 
        // MainForm
        // 
        this.ClientSize = new Size(224, 90);
        this.Controls.Add(this.buttonMonitorSettings);
        this.Controls.Add(this.buttonResumeProcess);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.Text = "NorroLin";
        this.ResumeLayout(false);
    }
}
