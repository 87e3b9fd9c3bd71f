/*
 * Checks how ResumeProcessForm maps RESUMPROCESS entries to grid rows and back. Columns 0 to 3
 * hold Enable, ProcessPath, Cmd and Sync, as the saved entries show.
 */
using System.Windows.Forms;
using NorroLin;
using Xunit;

public class ResumeProcessFormTests
{
    [Fact]
    public void EntriesWithABlankPathAreLeftOut()
    {
        TestSettings.NewFile();
        // A path of one space counts as blank, so it gets no row.
        AppState.Settings.GetSettings().RESUMPROCESS.Add(new RESUMPROCESS { ProcessPath = " " });
        AppState.Settings.GetSettings().RESUMPROCESS.Add(new RESUMPROCESS { ProcessPath = "/bin/a" });

        // The form is never shown, so the grid must be filled by the constructor.
        ResumeProcessForm form = new ResumeProcessForm();
        DataGridView grid = (DataGridView)form.Controls[0];

        // With the blank entry left out, "/bin/a" lands in row 0 and row 1 is the grid's new-entry
        // row.
        Assert.Equal("/bin/a", grid[1, 0].Value);
        Assert.True(grid.Rows[1].IsNewRow);
        form.DisposeComponents();
    }

    [Fact]
    public void ClosingSavesTheGridRowsWithAPath()
    {
        string path = TestSettings.NewFile();

        using (MainForm owner = new MainForm())
        {
            owner.Show();
            ResumeProcessForm form = new ResumeProcessForm();
            form.Show(owner);
            DataGridView grid = (DataGridView)form.Controls[0];
            grid.Rows.Add();
            grid[0, 0].Value = false;
            grid[1, 0].Value = "/bin/a";
            grid[2, 0].Value = "-x";
            // Row 1 is left empty and is not saved, so two entries remain.
            grid.Rows.Add();
            grid.Rows.Add();
            grid[1, 2].Value = "/bin/c";
            grid[3, 2].Value = true;
            form.Close();
            form.DisposeComponents();
        }

        var saved = TestSettings.Saved(path).RESUMPROCESS;
        Assert.Equal(2, saved.Count);
        Assert.Equal(new RESUMPROCESS { Enable = false, ProcessPath = "/bin/a", Cmd = "-x", Sync = false }, saved[0]);
        // Row 2's unset Cmd is saved as an empty string and its unset Enable as true.
        Assert.Equal(new RESUMPROCESS { Enable = true, ProcessPath = "/bin/c", Cmd = "", Sync = true }, saved[1]);
    }
}
