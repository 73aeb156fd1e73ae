using System.Windows.Forms;
using CamBam.UI;
using TextureBuilder;
using Xunit;

public class PluginTests
{
    [Fact]
    public void StartAddsTextureBuilderToThePluginsMenu()
    {
        CamBamUI ui = new CamBamUI();
        TextureBuilderPlugin.InitPlugin(ui);

        Assert.Equal("Texture Builder", ui.Menus.mnuPlugins.DropDownItems[0].Text);
    }

    [Fact]
    public void TheMenuItemOpensTheDialogAtTheRememberedPositionOnlyWhenTheModelIsSaved()
    {
        CamBamUI ui = new CamBamUI();
        TextureBuilderPlugin.InitPlugin(ui);
        Params.formXpos = 120;
        Params.formYpos = 130;
        Form opened = null;
        System.Drawing.Point location = System.Drawing.Point.Empty;
        Dialog.Answer(box => { opened = box; location = box.DesktopLocation; box.Close(); });
        ui.Menus.mnuPlugins.DropDownItems[0].PerformClick();

        Assert.IsType<TextureBuilderUIForm>(opened);
        Assert.Equal(new System.Drawing.Point(120, 130), location);

        ui.ActiveView.CADFile.Modified = true;
        string message = null;
        Dialog.Answer(box => { message = Dialog.MessageText(box); box.Close(); });
        ui.Menus.mnuPlugins.DropDownItems[0].PerformClick();

        Assert.Equal("CamBam model has not been saved.", message);
    }
}
