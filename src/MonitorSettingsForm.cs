/*
 * Shows monitor thresholds and on/off switches from AppState.Settings as a two-column grid of
 * names and values, writes each finished edit back to the matching settings field, and saves the
 * settings when the form closes. The constructor adds rows in a fixed order and puts a key in the
 * Tag of each editable row's name cell. dataGridView1_CellEndEdit reads that key from the cell
 * left of the edited one to choose which field to set. Separator rows carry no key. Dispose only
 * hides the form so the instance can be shown again, and DisposeComponents is the call that
 * releases it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

public sealed class MonitorSettingsForm : Form
{
    private System.ComponentModel.IContainer components;
    private DataGridView dataGridView1;
    /// <summary>
    /// Created with the components container, so DisposeComponents disposes it along with the
    /// container.
    /// </summary>
    private ToolTip toolTip1;
    private DataGridViewTextBoxColumn columnName;
    private DataGridViewTextBoxColumn columnValue;

    public MonitorSettingsForm()
    {
        InitializeComponent();

        // rownum tracks the index of the next row to add. Rows.Add appends at the end, and
        // AllowUserToAddRows is off, so there is no trailing new row and the index of each added
        // row equals rownum. Adding or removing a row without moving rownum would shift every
        // later Tag and value onto the wrong row.
        int rownum = 0;

        dataGridView1.Rows.Add();
        // lanselect 0 takes the first text of each pair and any other value takes the second;
        // every label below makes the same choice.
        dataGridView1.Rows[rownum].Cells[0].Value
            = (AppState.lanselect == 0) ? StringResolver.DecodeString(-1042213916) : StringResolver.DecodeString(-1042211840);
        // The key goes on the name cell, not the value cell, because CellEndEdit looks one column
        // to the left of the edited cell. It is compared with == there, so the two strings must
        // match exactly, case included.
        dataGridView1.Rows[rownum].Cells[0].Tag = "cpuUsage";
        // Number values are put in as text, so that an edit stays text until CellEndEdit converts
        // it; a number value would make the grid parse the edit itself and skip CellEndEdit.
        dataGridView1.Rows[rownum].Cells[1].Value
            = AppState.Settings.GetSettings().SUPERVISES.ToString();

        ++rownum;

        // Separator.
        dataGridView1.Rows.Add();
        // A separator row has an empty value, is 10 pixels high and is grey in both cells. It gets
        // no Tag and maps to no setting.
        dataGridView1.Rows[rownum].Cells[1].Value = string.Empty;
        dataGridView1.Rows[rownum].Height = 10;
        dataGridView1[0, rownum].Style.BackColor = System.Drawing.Color.Gray;
        dataGridView1[1, rownum].Style.BackColor = System.Drawing.Color.Gray;

        ++rownum;

        // CPU utilization warning on/off.
        using (DataGridViewRow rowCPUState = new DataGridViewRow())
        using (DataGridViewTextBoxCell CPUState_Cell0 = new DataGridViewTextBoxCell())
        using (DataGridViewCheckBoxCell CPUState_Cell1 = new DataGridViewCheckBoxCell())
        {
            // Each switch row is built as a whole row so that column 1 holds a check box cell in
            // place of the text box cell its column would create. The row is then added and found
            // again through rownum to set its Tag.
            CPUState_Cell0.Value
                = (AppState.lanselect == 0) ? "CPU" : "CPU";
            rowCPUState.Cells.Add(CPUState_Cell0);

            // The cell holds the bool from settings, and CellEndEdit reads it back with
            // Convert.ToBoolean.
            CPUState_Cell1.Value = AppState.Settings.GetSettings().FLGCPU;
            rowCPUState.Cells.Add(CPUState_Cell1);

            dataGridView1.Rows.Add(rowCPUState);
            dataGridView1.Rows[rownum].Cells[0].Tag = "cpuUsageState";
            ++rownum;
        }

        dataGridView1.Rows.Add();
        // Each threshold row under a switch shows the same marker in both languages and is told
        // apart only by its Tag; here cpuMax feeds USEAGECPU.
        dataGridView1.Rows[rownum].Cells[0].Value
            = (AppState.lanselect == 0) ? "■" : "■";
        dataGridView1.Rows[rownum].Cells[0].Tag = "cpuMax";
        dataGridView1.Rows[rownum].Cells[1].Value
            = AppState.Settings.GetSettings().USEAGECPU.ToString();

        ++rownum;

        // Separator.
        dataGridView1.Rows.Add();
        dataGridView1.Rows[rownum].Cells[1].Value = string.Empty;
        dataGridView1.Rows[rownum].Height = 10;
        dataGridView1[0, rownum].Style.BackColor = System.Drawing.Color.Gray;
        dataGridView1[1, rownum].Style.BackColor = System.Drawing.Color.Gray;

        ++rownum;

        // Network upload warning on/off.
        using (DataGridViewRow rowNetUPState = new DataGridViewRow())
        using (DataGridViewTextBoxCell NetUPState_Cell0 = new DataGridViewTextBoxCell())
        using (DataGridViewCheckBoxCell NetUPState_Cell1 = new DataGridViewCheckBoxCell())
        {
            NetUPState_Cell0.Value
                = (AppState.lanselect == 0) ? "Network Upload" : "通信上传";
            rowNetUPState.Cells.Add(NetUPState_Cell0);

            NetUPState_Cell1.Value = AppState.Settings.GetSettings().FLGNETUP;
            rowNetUPState.Cells.Add(NetUPState_Cell1);

            dataGridView1.Rows.Add(rowNetUPState);
            // This key differs from the threshold row's NetUp only in prefix and case, and the
            // comparison is case-sensitive, so both must stay exactly as written.
            dataGridView1.Rows[rownum].Cells[0].Tag = "flgNetUp";
            ++rownum;
        }

        dataGridView1.Rows.Add();
        dataGridView1.Rows[rownum].Cells[0].Value
            = (AppState.lanselect == 0) ? "■" : "■";
        dataGridView1.Rows[rownum].Cells[0].Tag = "NetUp";
        dataGridView1.Rows[rownum].Cells[1].Value
            = AppState.Settings.GetSettings().NETUP.ToString();

        ++rownum;

        // Separator.
        dataGridView1.Rows.Add();
        dataGridView1.Rows[rownum].Cells[1].Value = string.Empty;
        dataGridView1.Rows[rownum].Height = 10;
        dataGridView1[0, rownum].Style.BackColor = System.Drawing.Color.Gray;
        dataGridView1[1, rownum].Style.BackColor = System.Drawing.Color.Gray;

        ++rownum;

        // Network download warning on/off.
        using (DataGridViewRow rowNetDownState = new DataGridViewRow())
        using (DataGridViewTextBoxCell NetDownState_Cell0 = new DataGridViewTextBoxCell())
        using (DataGridViewCheckBoxCell NetDownState_Cell1 = new DataGridViewCheckBoxCell())
        {
            NetDownState_Cell0.Value
                = (AppState.lanselect == 0) ? "Network download" : "通信下载";
            rowNetDownState.Cells.Add(NetDownState_Cell0);

            NetDownState_Cell1.Value = AppState.Settings.GetSettings().FLGNETDOWN;
            rowNetDownState.Cells.Add(NetDownState_Cell1);

            dataGridView1.Rows.Add(rowNetDownState);
            // Same pattern as the upload pair: flgNetDown sets FLGNETDOWN and NetDown below sets
            // NETDOWN.
            dataGridView1.Rows[rownum].Cells[0].Tag = "flgNetDown";
            ++rownum;
        }

        dataGridView1.Rows.Add();
        dataGridView1.Rows[rownum].Cells[0].Value
            = (AppState.lanselect == 0) ? "■" : "■";
        dataGridView1.Rows[rownum].Cells[0].Tag = "NetDown";
        dataGridView1.Rows[rownum].Cells[1].Value
            = AppState.Settings.GetSettings().NETDOWN.ToString();

        ++rownum;

        // Separator.
        dataGridView1.Rows.Add();
        dataGridView1.Rows[rownum].Cells[1].Value = string.Empty;
        dataGridView1.Rows[rownum].Height = 10;
        dataGridView1[0, rownum].Style.BackColor = System.Drawing.Color.Gray;
        dataGridView1[1, rownum].Style.BackColor = System.Drawing.Color.Gray;

        ++rownum;

        // Shutdown and reboot.
        using (DataGridViewRow rowRebootState = new DataGridViewRow())
        using (DataGridViewTextBoxCell RebootState_Cell0 = new DataGridViewTextBoxCell())
        using (DataGridViewCheckBoxCell RebootState_Cell1 = new DataGridViewCheckBoxCell())
        {
            RebootState_Cell0.Value
                = (AppState.lanselect == 0) ? "Shutdown and reboot" : "关闭井重新执行";
            rowRebootState.Cells.Add(RebootState_Cell0);

            RebootState_Cell1.Value = AppState.Settings.GetSettings().REBOOT;
            rowRebootState.Cells.Add(RebootState_Cell1);

            dataGridView1.Rows.Add(rowRebootState);
            // The key _BootServer maps to REBOOT in CellEndEdit.
            dataGridView1.Rows[rownum].Cells[0].Tag = "_BootServer";
            ++rownum;
        }

        // rownum has already moved past the reboot row, so rownum - 1 addresses it. WrapMode is
        // True in the default cell style, so a long label can wrap onto more lines instead of
        // being cut off.
        dataGridView1.AutoResizeRow(rownum - 1);
        dataGridView1.Rows.Add();
        dataGridView1.Rows[rownum].Cells[1].Value = string.Empty;
        dataGridView1.Rows[rownum].Height = 10;
        dataGridView1[0, rownum].Style.BackColor = System.Drawing.Color.Gray;
        dataGridView1[1, rownum].Style.BackColor = System.Drawing.Color.Gray;
        ++rownum;

        // Cancel the restart. 
        using (DataGridViewRow CancelStateRow = new DataGridViewRow())
        using (DataGridViewTextBoxCell CancelState_Cell0 = new DataGridViewTextBoxCell())
        using (DataGridViewCheckBoxCell CancelState_Cell1 = new DataGridViewCheckBoxCell())
        {
            CancelState_Cell0.Value =
                (AppState.lanselect == 0) ? "* Cancel shutdown and reboot *" : "< 关闭•再执行 解除 >";
            CancelStateRow.Cells.Add(CancelState_Cell0);

            CancelState_Cell1.Value = AppState.Settings.GetSettings().CANCEL;
            CancelStateRow.Cells.Add(CancelState_Cell1);

            dataGridView1.Rows.Add(CancelStateRow);
            dataGridView1.Rows[rownum].Cells[0].Tag = "_CancelServer";
            ++rownum;
        }

        // rownum - 1 is now the cancel row, the last row in the grid.
        dataGridView1.AutoResizeRow(rownum - 1);
        // A read-only name column means only column 1 can be edited, which the left-cell Tag
        // lookup in CellEndEdit relies on.
        dataGridView1.Columns[0].ReadOnly = true;
    }

    // DataGridView's CellEndEdit event. 
    private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
        object tag;

        try
        {
            // Reads the tag from the column to the left, so this expects an edit in column 1; an
            // edit in column 0 would give index -1 and end in the catch. A row without a tag gives
            // a null tag, and ToString then throws into the catch.
            tag = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex - 1].Tag;

            // Configure CPU loading warning state control.
            if (tag.ToString() == "cpuUsageState")
            {
                // The keys are all distinct, so of the ifs below at most one writes a field for a
                // given edit.
                AppState.Settings.GetSettings().FLGCPU
                    = Convert.ToBoolean(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            }

            // Configure the network upload warning state control.
            if (tag.ToString() == "flgNetUp")
            {
                AppState.Settings.GetSettings().FLGNETUP
                    = Convert.ToBoolean(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            }

            // Configure the network download warning state control.
            if (tag.ToString() == "flgNetDown")
            {
                AppState.Settings.GetSettings().FLGNETDOWN
                    = Convert.ToBoolean(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            }

            if (tag.ToString() == "cpuUsage")
            {
                // Number rows hold text. For example, typing "10" becomes 10 through
                // Convert.ToInt32. Typing "abc" throws FormatException and a value too large for
                // an int throws OverflowException, and in both cases SUPERVISES keeps its old
                // value.
                AppState.Settings.GetSettings().SUPERVISES
                    = Convert.ToInt32(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            }

            // Configure the state for CPU sending out warning. 
            if (tag.ToString() == "cpuMax")
            {
                AppState.Settings.GetSettings().USEAGECPU
                    = Convert.ToInt32(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            }

            // Configure the state for Net Up sending out warning. 
            if (tag.ToString() == "NetUp")
            {
                // Any whole number that Convert.ToInt32 accepts is stored as typed, negative
                // numbers included. NETDOWN below follows the same rule.
                AppState.Settings.GetSettings().NETUP
                    = Convert.ToInt32(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            }

            // Configure the state for Net Down sending out warning. 
            if (tag.ToString() == "NetDown")
            {
                AppState.Settings.GetSettings().NETDOWN
                    = Convert.ToInt32(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            }

            // Configure the state for rebootable. 
            if (tag.ToString() == "_BootServer")
            {
                AppState.Settings.GetSettings().REBOOT
                    = Convert.ToBoolean(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            }

            // Configure the state for Cancelable reboot. 
            if (tag.ToString() == "_CancelServer")
            {
                AppState.Settings.GetSettings().CANCEL
                    = Convert.ToBoolean(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            }

        }
        catch (Exception ex)
        {
            // When anything fails, whether a missing Tag or a bad number, only the message is
            // shown and no setting changes. The grid still shows the typed text.
            MessageBox.Show(ex.Message);
        }
    }
    /// <summary>
    /// The grid raises this when it cannot take a cell value. Because a handler is attached, the
    /// grid's default error dialog is not shown, and reopening the edit with the text selected lets
    /// the user type it again.
    /// </summary>
    private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
        try
        {
            dataGridView1.BeginEdit(true);
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message);
        }
    }

    /// <summary>
    /// Settings are saved however the form closes, and DialogResult is set to OK only here.
    /// </summary>
    private void MonitorSettingsForm_FormClosed(object sender, FormClosedEventArgs e)
    {
        // Save the settings.
        AppState.Settings.Save();
        DialogResult = DialogResult.OK;
    }
    /// <summary>
    /// The form must be shown with an Owner, because Owner is read without a null check. When the
    /// owner is hidden, the saved LOCATION is used instead.
    /// </summary>
    private void MonitorSettingsForm_Load(object sender, EventArgs e)
    {
        // Load from the caller's position. 
        if (Owner.Visible)
        {   // Location of caller's form.  
            Left = Owner.Location.X;
            // When the right edge would pass WH.W, the form moves left by its width minus the
            // owner's, which lines up the two right edges. For example, with the owner at X 900
            // and 200 wide, this form 300 wide and WH.W at 1100: 900 + 300 = 1200 > 1100, so Left
            // = 900 - 100 = 800 and both right edges sit at 1100.
            Left = (Left + Width) > AppState.Settings.GetSettings().WH.W
                ? (Left - (Width - Owner.Width)) : Left;
            Top = Owner.Location.Y;
        }
        else
        {
            Left = AppState.Settings.GetSettings().LOCATION.X;
            Top = AppState.Settings.GetSettings().LOCATION.Y;
        }

        // Adjust column width automatically.
        dataGridView1.AutoResizeColumns();

        // Show the pending notification.
        if (AppState.flgTime && !AppState.NotifyForm.Visible)
        {
            // If flgTime is set and the notification form is hidden, its text is refreshed and it
            // is shown with this form as owner, which keeps it above this form while both are
            // open.
            AppState.NotifyForm_SetText();
            AppState.NotifyForm.Visible = false;
            AppState.NotifyForm.Show(this);
        }
    }

    /// <summary>
    /// Disposes the components container, then calls Form's Dispose(true) through base. That skips
    /// the override below, so this is the call that actually frees the window and its controls.
    /// </summary>
    public void DisposeComponents()
    {
        if (components != null)
        {
            components.Dispose();
        }
        base.Dispose(true);
    }

    /// <summary>
    /// Dispose() and using blocks route here, and this override never calls base, so the handle and
    /// controls stay alive and the same instance can be shown again.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Only hide the form; DisposeComponents releases it.
        Visible = false;
    }

    /// <summary>
    /// Sets up the grid and the form: BeginInit/EndInit and SuspendLayout keep layout from running
    /// while properties are set. Names, fonts, the value column's Format and NullValue, and the
    /// resource keys come from StringResolver.DecodeString. The constructor depends on
    /// AllowUserToAddRows being off and on the CellEndEdit and DataError handlers wired here.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        DataGridViewCellStyle columnHeadersStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle defaultStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle rowHeadersStyle = new DataGridViewCellStyle();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonitorSettingsForm));
        DataGridViewCellStyle valueColumnStyle = new DataGridViewCellStyle();
        this.dataGridView1 = new DataGridView();
        this.columnName = new DataGridViewTextBoxColumn();
        this.columnValue = new DataGridViewTextBoxColumn();
        this.toolTip1 = new ToolTip(this.components);
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
        this.SuspendLayout();
        // 
        // dataGridView1
        // 
        this.dataGridView1.AllowUserToAddRows = false;
        this.dataGridView1.AllowUserToDeleteRows = false;
        this.dataGridView1.AllowUserToResizeColumns = false;
        this.dataGridView1.AllowUserToResizeRows = false;
        this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        this.dataGridView1.BorderStyle = BorderStyle.None;
        columnHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        columnHeadersStyle.BackColor = SystemColors.Control;
        columnHeadersStyle.Font = new Font(StringResolver.DecodeString(-1042214544), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        columnHeadersStyle.ForeColor = SystemColors.WindowText;
        columnHeadersStyle.SelectionBackColor = SystemColors.Highlight;
        columnHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
        columnHeadersStyle.WrapMode = DataGridViewTriState.True;
        this.dataGridView1.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
        this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dataGridView1.ColumnHeadersVisible = false;
        this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.columnName,
            this.columnValue});
        defaultStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        defaultStyle.BackColor = SystemColors.Window;
        defaultStyle.Font = new Font(StringResolver.DecodeString(-1042214544), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        defaultStyle.ForeColor = SystemColors.ControlText;
        defaultStyle.SelectionBackColor = SystemColors.Highlight;
        defaultStyle.SelectionForeColor = SystemColors.HighlightText;
        defaultStyle.WrapMode = DataGridViewTriState.True;
        this.dataGridView1.DefaultCellStyle = defaultStyle;
        resources.ApplyResources(this.dataGridView1, StringResolver.DecodeString(-1042214579));
        this.dataGridView1.MultiSelect = false;
        this.dataGridView1.Name = StringResolver.DecodeString(-1042214579);
        this.dataGridView1.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        rowHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        rowHeadersStyle.BackColor = Color.FromArgb(224, 224, 224);
        rowHeadersStyle.Font = new Font(StringResolver.DecodeString(-1042214544), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        rowHeadersStyle.ForeColor = SystemColors.WindowText;
        rowHeadersStyle.SelectionBackColor = SystemColors.Highlight;
        rowHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
        rowHeadersStyle.WrapMode = DataGridViewTriState.True;
        this.dataGridView1.RowHeadersDefaultCellStyle = rowHeadersStyle;
        this.dataGridView1.RowHeadersVisible = false;
        this.dataGridView1.RowTemplate.Height = 21;
        this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        this.dataGridView1.CellEndEdit += new DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
        this.dataGridView1.DataError += new DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
        // 
        // columnName
        // 
        resources.ApplyResources(this.columnName, StringResolver.DecodeString(-1042214567));
        this.columnName.Name = StringResolver.DecodeString(-1042214567);
        // 
        // columnValue
        // 
        valueColumnStyle.Format = StringResolver.DecodeString(-1042214613);
        valueColumnStyle.NullValue = StringResolver.DecodeString(-1042212496);
        this.columnValue.DefaultCellStyle = valueColumnStyle;
        resources.ApplyResources(this.columnValue, StringResolver.DecodeString(-1042214606));
        this.columnValue.Name = StringResolver.DecodeString(-1042214606);
        // 
        // MonitorSettingsForm
        // 
        resources.ApplyResources(this, StringResolver.DecodeString(-1042211800));
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.dataGridView1);
        this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringResolver.DecodeString(-1042214652);
        this.ShowInTaskbar = false;
        this.FormClosed += new FormClosedEventHandler(this.MonitorSettingsForm_FormClosed);
        this.Load += new EventHandler(this.MonitorSettingsForm_Load);
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
        this.ResumeLayout(false);
    }
}
