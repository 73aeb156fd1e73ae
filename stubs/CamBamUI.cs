// Stand-in for the host program (CamBam): the main user interface, with only what the plug-in calls.
using System;
using System.Windows.Forms;
using CamBam.CAD;

namespace CamBam.UI
{
    public class CamBamUI
    {
        public static CamBamUI MainUI;

        public Menus Menus = new Menus();
        public ICADView ActiveView = new CADView();

        public CamBamUI()
        {
            MainUI = this;
        }

        // Shows what was opened and makes it the active view's file, unmodified
        public void OpenFile(string fileName, bool option)
        {
            Console.WriteLine(fileName);
            ActiveView = new CADView();
        }
    }

    public class Menus
    {
        public ToolStripMenuItem mnuPlugins = new ToolStripMenuItem("Plugins");
    }

    public interface ICADView
    {
        CADFile CADFile { get; }
    }

    class CADView : ICADView
    {
        public CADFile CADFile { get; } = new CADFile();
    }
}
