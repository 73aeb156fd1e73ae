using System.IO;
using System.Linq;
using System.Windows.Forms;
using TextureBuilder;
using Xunit;

public class DialogTests
{
    [Fact]
    public void TheButtonsEditTheCommandList()
    {
        using (Dialog d = new Dialog())
        {
            TextBox command = d.Control<TextBox>("CommandTB");
            ListBox list = d.Control<ListBox>("CommandListBox");
            command.Text = "A";
            d.Click("AddButton");
            command.Text = "B";
            d.Click("AddButton");
            list.SelectedIndex = 0;
            Assert.Equal("A", command.Text);
            command.Text = "C";
            d.Click("InsertButton");
            list.SelectedIndex = 1;
            command.Text = "D";
            d.Click("UpdateButton");
            Assert.Equal(new[] { "C", "D", "B" }, list.Items.Cast<string>());
            list.SelectedIndex = 2;
            d.Click("MoveUpButton");
            Assert.Equal(new[] { "C", "B", "D" }, list.Items.Cast<string>());
            d.Click("MoveDownButton");
            Assert.Equal(new[] { "C", "D", "B" }, list.Items.Cast<string>());
            list.SelectedIndex = 0;
            d.Click("DeleteButton");
            Assert.Equal(new[] { "D", "B" }, list.Items.Cast<string>());

            Dialog.Answer(box => box.CancelButton.PerformClick());
            d.Click("clearButton");
            Assert.Equal(2, list.Items.Count);
            Dialog.Answer(box => box.AcceptButton.PerformClick());
            d.Click("clearButton");
            Assert.Empty(list.Items);
        }
    }

    [Fact]
    public void SaveWritesTheCommandListAndLoadReadsItBackIntoTheFolderOfTheCommands()
    {
        using (Dialog d = new Dialog())
        {
            string file = Path.Combine(d.Dir, "model.txt");
            TextBox model = d.Control<TextBox>("ModelNameTB");
            ListBox list = d.Control<ListBox>("CommandListBox");
            list.Items.AddRange(new object[] { "Load(a.csv,A)", "Save(A,a.stl)" });
            model.Text = file;
            Params.dirPath = "";
            Dialog.Answer(box => box.AcceptButton.PerformClick());
            d.Click("SaveButton");

            Assert.Equal(new[] { "Load(a.csv,A)", "Save(A,a.stl)" }, File.ReadAllLines(file));
            Assert.Equal(d.Dir, Params.dirPath);

            model.Text = "";
            Params.dirPath = "";
            Dialog.Answer(box => box.CancelButton.PerformClick());
            d.Click("LoadButton");
            Assert.Equal(2, list.Items.Count);

            Dialog.Answer(box =>
            {
                box.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                box.AcceptButton.PerformClick();
            });
            d.Click("LoadButton");

            Assert.Equal(new[] { "Load(a.csv,A)", "Save(A,a.stl)" }, list.Items.Cast<string>());
            Assert.Equal(file, model.Text);
            Assert.Equal(d.Dir, Params.dirPath);
        }
    }

    [Fact]
    public void TheCommandDialogFillsTheFieldsAndAcceptWritesTheCommandBack()
    {
        using (Dialog d = new Dialog())
        {
            TextBox command = d.Control<TextBox>("CommandTB");
            command.Text = "Rotate(A,90,1,2)";
            string fields = null;
            bool zEnabled = true, zEnabledForTranslate = false;
            Dialog.Answer(box =>
            {
                fields = string.Join(" ", new[] { "nameTB", "AvalueTB", "XvalueTB", "YvalueTB" }.Select(n => box.Controls.Find(n, true)[0].Text));
                zEnabled = box.Controls.Find("ZvalueTB", true)[0].Enabled;
                ((ComboBox)box.Controls.Find("CommandCombo", true)[0]).SelectedItem = "Translate";
                zEnabledForTranslate = box.Controls.Find("ZvalueTB", true)[0].Enabled;
                box.Controls.Find("ZvalueTB", true)[0].Text = "3";
                ((Button)box.Controls.Find("AcceptBtn", true)[0]).PerformClick();
            });
            d.Click("EditButton");

            Assert.Equal("A 90 1 2", fields);
            Assert.False(zEnabled);
            Assert.True(zEnabledForTranslate);
            Assert.Equal("Translate(A,1,2,3)", command.Text);

            Dialog.Answer(box =>
            {
                box.Controls.Find("XvalueTB", true)[0].Text = "5";
                ((Button)box.Controls.Find("CloseButton", true)[0]).PerformClick();
            });
            d.Click("EditButton");
            Assert.Equal("Translate(A,1,2,3)", command.Text);

            command.Text = "#a note";
            Dialog.Answer(box => ((Button)box.Controls.Find("AcceptBtn", true)[0]).PerformClick());
            d.Click("EditButton");
            Assert.Equal("#a note", command.Text);
        }
    }

    [Fact]
    public void ShowTilesListsEachTileAndDetailsGivesItsStateAndBoundingBox()
    {
        using (Dialog d = new Dialog())
        {
            d.Write("a.csv", "0,0,1\n1,2,3\n");
            d.Run("Load(a.csv,A)", "Load(a.csv,B)", "Disable(B)");
            d.Click("showTilesButton");
            ScrollingMessageBox tiles = Application.OpenForms.OfType<ScrollingMessageBox>().Last();
            ListBox rows = (ListBox)tiles.Controls.Find("messageLB", true)[0];

            Assert.Equal(new[] { "+1: A", "-2: B" }, rows.Items.Cast<string>());

            rows.SelectedIndex = 1;
            string details = null;
            Dialog.Answer(box => { details = Dialog.MessageText(box); box.Close(); });
            ((Button)tiles.Controls.Find("detailsButton", true)[0]).PerformClick();
            tiles.Close();

            Assert.Equal("Details for Tile: B [Disabled]\nNumber of points: 2\nBounding box:\n\tFrom: (0,0,1) \n\tTo: (1,2,3)", details);
        }
    }

    [Fact]
    public void AboutShowsTheVersionAndCloseRemembersTheDialogForTheNextOpening()
    {
        using (Dialog d = new Dialog())
        {
            string about = null;
            Dialog.Answer(box => { about = Dialog.MessageText(box); box.Close(); });
            d.Click("aboutButton");
            Assert.Contains("Version: 1.0.1", about);

            d.Form.Location = new System.Drawing.Point(150, 160);
            d.Control<ListBox>("CommandListBox").Items.Add("Load(a.csv,A)");
            d.Control<TextBox>("ModelNameTB").Text = "model.txt";
            d.Control<CheckBox>("verboseCB").Checked = true;
            d.Control<CheckBox>("ImportCB").Checked = true;
            d.Control<CheckBox>("includeExtraCB").Checked = true;
            d.Control<ComboBox>("triRatioCombo").SelectedItem = "16";
            d.Click("CloseButton");
        }
        TextureBuilderUIForm next = new TextureBuilderUIForm();
        Assert.Equal(new[] { 150, 160 }, new[] { Params.formXpos, Params.formYpos });
        Assert.Equal(new[] { "Load(a.csv,A)" }, ((ListBox)next.Controls.Find("CommandListBox", true)[0]).Items.Cast<string>());
        Assert.Equal("model.txt", next.Controls.Find("ModelNameTB", true)[0].Text);
        Assert.True(((CheckBox)next.Controls.Find("verboseCB", true)[0]).Checked);
        Assert.True(((CheckBox)next.Controls.Find("ImportCB", true)[0]).Checked);
        Assert.True(((CheckBox)next.Controls.Find("includeExtraCB", true)[0]).Checked);
        Assert.Equal("16", ((ComboBox)next.Controls.Find("triRatioCombo", true)[0]).SelectedItem);
        next.Dispose();
    }
}
