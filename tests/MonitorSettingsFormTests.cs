/*
 * Edits MonitorSettingsForm's grid as a user would and checks what the settings file holds after
 * the form closes.
 */
using System.Windows.Forms;
using Xunit;

public class MonitorSettingsFormTests
{
    // Rows of the grid: 3 is the CPU limit, 6 the upload limit, 11 shutdown and reboot.
    private static void Edit(DataGridView grid, int row, object value)
    {
        grid.CurrentCell = grid[1, row];
        grid.BeginEdit(true);
        // Text cells get an editing control whose Text is set; check box cells have none, so their
        // formatted value is set and the cell marked dirty so that EndEdit commits it.
        if (grid.EditingControl != null)
        {
            grid.EditingControl.Text = (string)value;
        }
        else
        {
            ((IDataGridViewEditingCell)grid.CurrentCell).EditingCellFormattedValue = value;
            grid.NotifyCurrentCellDirty(true);
        }
        grid.EndEdit();
    }

    private static void WithForm(System.Action<DataGridView> edit)
    {
        using (MainForm owner = new MainForm())
        {
            owner.Show();
            MonitorSettingsForm form = new MonitorSettingsForm();
            form.Show(owner);
            // The grid is expected to be the form's first control.
            edit((DataGridView)form.Controls[0]);
            form.Close();
            form.DisposeComponents();
        }
    }

    [Fact]
    public void EditsAreSavedWhenTheFormCloses()
    {
        string path = TestSettings.NewFile();

        WithForm(grid =>
        {
            Edit(grid, 6, "150");
            // Row 11 is a check box, so the bool true goes through the second branch of Edit.
            Edit(grid, 11, true);
        });

        NorroLin.Settings saved = TestSettings.Saved(path);
        Assert.Equal(150, saved.NETUP);
        Assert.True(saved.REBOOT);
    }

    [Fact]
    public void TextThatIsNoNumberKeepsTheSetting()
    {
        string path = TestSettings.NewFile();
        // Set before the form is built, so the grid starts from 80.
        AppState.Settings.GetSettings().USEAGECPU = 80;
        Form message = null;

        WithForm(grid => message = TestSettings.CloseModal(() => Edit(grid, 3, "x")));

        // A modal message must have opened for "x", and the saved CPU limit is still 80.
        Assert.NotNull(message);
        Assert.Equal(80, TestSettings.Saved(path).USEAGECPU);
    }
}
