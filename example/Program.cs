// Example host: does the host program's part, a main window with a Plugins menu, and starts the plug-in in it.
using System;
using System.Windows.Forms;
using CamBam.UI;
using TextureBuilder;

static class Program
{
    [STAThread]
    static void Main()
    {
        CamBamUI ui = new CamBamUI();
        Form mainWindow = new Form();
        mainWindow.Text = "Example host";
        MenuStrip menu = new MenuStrip();
        menu.Items.Add(ui.Menus.mnuPlugins);
        mainWindow.Controls.Add(menu);
        mainWindow.MainMenuStrip = menu;

        TextureBuilderPlugin.InitPlugin(ui);
        Application.Run(mainWindow);
    }
}
