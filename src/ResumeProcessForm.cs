/*
 * Edits the RESUMPROCESS list in AppState.Settings, one grid row per entry with an enable flag, a
 * path, a command and a sync flag. The constructor copies saved entries into the grid. The user
 * edits rows in place, adds rows through the grid's trailing new row, and clicks a path cell to
 * pick a file. On close, the list is emptied, refilled in grid order from each row that has a
 * non-blank path, and saved. The RowsAdded handler gives new rows their defaults.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NorroLin;

/// <summary>
/// The resumable process settings form. 
/// </summary>
public sealed class ResumeProcessForm : Form
{
    /// <summary>
    /// This InitializeComponent never creates a container, so this stays null and DisposeComponents
    /// skips it.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private DataGridView dataGridView1;
    private DataGridViewCheckBoxColumn columnEnable;
    private DataGridViewTextBoxColumn columnPath;
    private DataGridViewTextBoxColumn columnCmd;
    private DataGridViewCheckBoxColumn columnSync;

    public ResumeProcessForm()
    {
        InitializeComponent();

        List_init();
    }
    /// <summary>
    /// Fill the list with the saved processes. 
    /// </summary>
    private void List_init()
    {
        // A null or empty list leaves only the grid's new row. Entries with a blank path are
        // skipped here, so the close handler, which rebuilds the list from the grid, drops them at
        // the next save.
        if (AppState.Settings.GetSettings().RESUMPROCESS != null
            && AppState.Settings.GetSettings().RESUMPROCESS.Count > 0)
        {
            for (int ii = 0; ii < AppState.Settings.GetSettings().RESUMPROCESS.Count; ii++)
            {
                var process = AppState.Settings.GetSettings().RESUMPROCESS[ii];
                if (process.ProcessPath == null || process.ProcessPath.Trim() == string.Empty) { continue; }
                // Rows.Add fires RowsAdded, which sets Enable true and Sync false, and the saved
                // values written next replace those defaults. The row goes in above the new row,
                // so the returned index is used.
                int row = dataGridView1.Rows.Add();
                dataGridView1.Rows[row].Cells[0].Value
                    = AppState.Settings.GetSettings().RESUMPROCESS[ii].Enable;
                dataGridView1.Rows[row].Cells[1].Value
                    = AppState.Settings.GetSettings().RESUMPROCESS[ii].ProcessPath;
                dataGridView1.Rows[row].Cells[2].Value
                    = AppState.Settings.GetSettings().RESUMPROCESS[ii].Cmd;
                dataGridView1.Rows[row].Cells[3].Value
                    = AppState.Settings.GetSettings().RESUMPROCESS[ii].Sync;
            }
        }
    }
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
    /// Placed like the monitor settings form: aligned with a visible owner, otherwise at the saved
    /// LOCATION. An Owner is required.
    /// </summary>
    private void ResumeProcessForm_Load(object sender, EventArgs e)
    {
        // Load from the caller's position. 
        if (Owner.Visible)
        {   // Location of caller's form.
            Left = Owner.Location.X;
            Left = (Left + Width) > AppState.Settings.GetSettings().WH.W
                ? (Left - (Width - Owner.Width)) : Left;
            Top = Owner.Location.Y;
        }
        else
        {
            Left = AppState.Settings.GetSettings().LOCATION.X;
            Top = AppState.Settings.GetSettings().LOCATION.Y;
        }

        // Show the pending notification.
        if (AppState.flgTime && !AppState.NotifyForm.Visible)
        {
            AppState.NotifyForm_SetText();
            AppState.NotifyForm.Visible = false;
            AppState.NotifyForm.Show(this);
        }
    }
    private void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
    {
        // Clicks on the column header have a negative row index.
        if (e.RowIndex < 0) { return; }

        // Browse button. 
        if (e.ColumnIndex != 1) { return; }

        // The dialog opens at the current path; Convert.ToString turns an empty cell into an empty
        // string. With DereferenceLinks false, choosing a shortcut returns the shortcut's own path
        // rather than its target.
        using (OpenFileDialog ofd = new OpenFileDialog())
        {
            if (AppState.lanselect == 0)
            {
                ofd.Filter = @"Execute | *.exe|All |*.*";
                ofd.Title = "Open";
            }
            else // Japanese
            {
                ofd.Filter = @"実行アプリケーション|*.exe|すべてのファイル|*.*";
                ofd.Title = "開く";
            }
            ofd.RestoreDirectory = true;
            ofd.CheckFileExists = true;
            ofd.DereferenceLinks = false;
            ofd.FileName
                = System.Convert.ToString(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // The new row first gets a real row added in its place, which takes the path.
                if (dataGridView1.Rows[e.RowIndex].IsNewRow)
                {
                    // RowsAdded gives the inserted row its Enable and Sync defaults before the
                    // path is written into it.
                    dataGridView1.Rows.Add();
                    dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = ofd.FileName;
                }
                else
                {
                    dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = ofd.FileName;
                }
            }
        }
    }
    private void ResumeProcessForm_FormClosed(object sender, FormClosedEventArgs e)
    {
        RESUMPROCESS RESUMPROCESSInstance = default(RESUMPROCESS);

        // Clearing first makes the saved list match the grid exactly, so rows deleted in the grid
        // disappear from settings.
        AppState.Settings.GetSettings().RESUMPROCESS.Clear();

        // Enum on list box.
        for (int ii = 0; ii < dataGridView1.RowCount; ii++)
        {
            RESUMPROCESSInstance.Enable
                         = System.Convert.ToBoolean(dataGridView1.Rows[ii].Cells[0].Value);
            RESUMPROCESSInstance.ProcessPath
            = System.Convert.ToString(dataGridView1.Rows[ii].Cells[1].Value);
            RESUMPROCESSInstance.Cmd
            = System.Convert.ToString(dataGridView1.Rows[ii].Cells[2].Value);
            RESUMPROCESSInstance.Sync
            = System.Convert.ToBoolean(dataGridView1.Rows[ii].Cells[3].Value);

            // The trailing new row has a null path, which Convert.ToString turns into an empty
            // string, so it is skipped here along with any row whose path is only spaces.
            if (RESUMPROCESSInstance.ProcessPath.Trim() == string.Empty) { continue; }

            AppState.Settings.GetSettings().RESUMPROCESS.Add(RESUMPROCESSInstance);
        }

        // Save configuration. 
        AppState.Settings.Save();
    }
    /// <summary>
    /// Only e.RowIndex, the first row of the added batch, gets the defaults of Enable checked and
    /// Sync cleared.
    /// </summary>
    private void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
    {
        dataGridView1.Rows[e.RowIndex].Cells[0].Value = true;
        dataGridView1.Rows[e.RowIndex].Cells[3].Value = false;
    }
    /// <summary>
    /// Disposes the container if there is one, then calls Form's Dispose(true) through base,
    /// skipping the override that only hides the form.
    /// </summary>
    public void DisposeComponents()
    {
        if (components != null)
        {
            components.Dispose();
        }
        base.Dispose(true);
    }
    protected override void Dispose(bool disposing)
    {
        // Only hide the form; DisposeComponents releases it.
        Visible = false;
    }

    /// <summary>
    /// Unlike the monitor form, rows and columns here size to their contents, and the user may add
    /// and delete rows. The three grid handlers wired below provide the row defaults, the path
    /// picker and the data-error retry.
    /// </summary>
    private void InitializeComponent()
    {
        DataGridViewCellStyle columnHeadersStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle defaultStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle rowHeadersStyle = new DataGridViewCellStyle();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResumeProcessForm));
        this.dataGridView1 = new DataGridView();
        this.columnEnable = new DataGridViewCheckBoxColumn();
        this.columnPath = new DataGridViewTextBoxColumn();
        this.columnCmd = new DataGridViewTextBoxColumn();
        this.columnSync = new DataGridViewCheckBoxColumn();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
        this.SuspendLayout();
        // 
        // dataGridView1
        // 
        this.dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
        columnHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        columnHeadersStyle.BackColor = SystemColors.Control;
        columnHeadersStyle.Font = new Font(StringResolver.DecodeString(-1042214544), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        columnHeadersStyle.ForeColor = SystemColors.WindowText;
        columnHeadersStyle.SelectionBackColor = SystemColors.Highlight;
        columnHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
        columnHeadersStyle.WrapMode = DataGridViewTriState.True;
        this.dataGridView1.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
        this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.columnEnable,
            this.columnPath,
            this.columnCmd,
            this.columnSync});
        this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        defaultStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        defaultStyle.BackColor = SystemColors.Window;
        defaultStyle.Font = new Font(StringResolver.DecodeString(-1042214544), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        defaultStyle.ForeColor = SystemColors.ControlText;
        defaultStyle.SelectionBackColor = SystemColors.Highlight;
        defaultStyle.SelectionForeColor = SystemColors.HighlightText;
        defaultStyle.WrapMode = DataGridViewTriState.False;
        this.dataGridView1.DefaultCellStyle = defaultStyle;
        resources.ApplyResources(this.dataGridView1, StringResolver.DecodeString(-1042214579));
        this.dataGridView1.Name = StringResolver.DecodeString(-1042214579);
        rowHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        rowHeadersStyle.BackColor = SystemColors.Control;
        rowHeadersStyle.Font = new Font(StringResolver.DecodeString(-1042214544), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        rowHeadersStyle.ForeColor = SystemColors.WindowText;
        rowHeadersStyle.SelectionBackColor = SystemColors.Highlight;
        rowHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
        rowHeadersStyle.WrapMode = DataGridViewTriState.True;
        this.dataGridView1.RowHeadersDefaultCellStyle = rowHeadersStyle;
        this.dataGridView1.RowTemplate.Height = 21;
        this.dataGridView1.CellMouseDown += new DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDown);
        this.dataGridView1.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dataGridView1_RowsAdded);
        this.dataGridView1.DataError += new DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
        // 
        // columnEnable
        // 
        resources.ApplyResources(this.columnEnable, StringResolver.DecodeString(-1042214780));
        this.columnEnable.Name = StringResolver.DecodeString(-1042214780);
        this.columnEnable.Resizable = DataGridViewTriState.False;
        // 
        // columnPath
        // 
        resources.ApplyResources(this.columnPath, StringResolver.DecodeString(-1042214606));
        this.columnPath.Name = StringResolver.DecodeString(-1042214606);
        this.columnPath.SortMode = DataGridViewColumnSortMode.NotSortable;
        // 
        // columnCmd
        // 
        resources.ApplyResources(this.columnCmd, StringResolver.DecodeString(-1042214567));
        this.columnCmd.Name = StringResolver.DecodeString(-1042214567);
        this.columnCmd.SortMode = DataGridViewColumnSortMode.NotSortable;
        // 
        // columnSync
        // 
        resources.ApplyResources(this.columnSync, StringResolver.DecodeString(-1042214762));
        this.columnSync.Name = StringResolver.DecodeString(-1042214762);
        this.columnSync.Resizable = DataGridViewTriState.True;
        // 
        // ResumeProcessForm
        // 
        resources.ApplyResources(this, StringResolver.DecodeString(-1042211800));
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.dataGridView1);
        this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringResolver.DecodeString(-1042214760);
        this.ShowInTaskbar = false;
        this.FormClosed += new FormClosedEventHandler(this.ResumeProcessForm_FormClosed);
        this.Load += new EventHandler(this.ResumeProcessForm_Load);
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
        this.ResumeLayout(false);
    }
}
