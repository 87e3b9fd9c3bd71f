using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The notification window: a small tool window with one label that shows the next pending time.
/// </summary>
public sealed class NotifyForm : Form
{
    internal Label label1;

    public NotifyForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Hides the form when the dialog that owns it is released. .NET does so by disposing the
    /// owned forms; mono leaves them shown, in a window that the next owner does not show, so
    /// that window is destroyed too and made anew by the next Show.
    /// </summary>
    protected override void OnVisibleChanged(EventArgs e)
    {
        base.OnVisibleChanged(e);
        if (Visible && Owner != null)
        {
            Owner.Disposed += Owner_Disposed;
        }
    }

    private void Owner_Disposed(object sender, EventArgs e)
    {
        Visible = false;
        DestroyHandle();
    }

    /// <summary>
    /// Only hides the form, so that closing it, or releasing the dialog that owns it, leaves it
    /// ready to be shown again.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        Visible = false;
    }

    private void InitializeComponent()
    {
        this.label1 = new Label();
        this.SuspendLayout();
        // 
        // label1
        // 
        this.label1.Dock = DockStyle.Fill;
        this.label1.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // NotifyForm
        // 
        this.ClientSize = new Size(200, 40);
        this.Controls.Add(this.label1);
        this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
        this.ShowInTaskbar = false;
        this.ResumeLayout(false);
    }
}
