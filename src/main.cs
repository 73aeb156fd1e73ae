/*
 * Keeps the plugin's settings as shared static state in Params and adds a Plugins menu entry to
 * CamBam. Clicking the entry opens the builder dialog modally at the stored form position, but
 * only when the active CAD file has no unsaved changes. Params also splits command text such as
 * "Scale(2,2)" into tokens and turns it into a command number, recording the matched command's
 * display name in currentCommand.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using CamBam.CAD;
using CamBam.Geom;
using CamBam.Engraving;
using CamBam.Profiling;
using CamBam.UI;
using CamBam.Util;
using CamBam.Print;

namespace TextureBuilder {
/// <summary>
/// Every member is static, so each value is one copy shared across the whole plugin.
/// </summary>
internal class Params {
	static public string Version    = "1.0.1";

	static public string InputFile  = "";
	static public string OutputFile = "";
	static public string allTiles   = "*";

	static public string dirPath    = "";

	static public int    CSVtype    = 0;
    static public int    STLtype    = 1;
    static public int    RAWtype    = 2;
    static public int    IMAGEtype  = 3;
	
	static public double round      = 1000.0;

	static public double matchTolerance = 0.001;
	static public double triSideRatio1  = 1.0;
	static public double triSideRatio2  = 8.0;

	static public bool includeExtraPoint = false;
	
	static public int    CLOUDtype  = 0;
	static public int    FACEtype   = 1;

	static public double Xmin       = 0.0;
	static public double Xmax       = 0.0;
	static public double Ymin       = 0.0;
	static public double Ymax       = 0.0;
	static public double Zmin       = 0.0;
	static public double Zmax       = 0.0;
	
	static public int     formXpos  = 100;
	static public int     formYpos  = 100;
	
	static public double  Xoff      = 0.0;
	static public double  Yoff      = 0.0;
	static public double  Zoff      = 0.0;
	
	static public double  Xscale    = 1.0;
	static public double  Yscale    = 1.0;
	static public double  Zscale    = 1.0;
	
    static public bool LoadIntoCamBam = false;
	static public bool verboseMode = false;
	static public bool rescale = false;

	static public int xMap = 1;
	static public int yMap = 2;
	static public int zMap = 3;
	static public char[] revMap = { 'x', 'y', 'z', 'a', 'b', 'c' };
	static public bool mapAxes = false;

	static public bool cropEnabled  = false;

	static public double XcropMin   = 0.0;
	static public double XcropMax   = 0.0;
	static public double YcropMin   = 0.0;
	static public double YcropMax   = 0.0;
	static public double ZcropMin   = 0.0;
	static public double ZcropMax   = 0.0;
	
	static public bool filterPlunge = true;
	
	static public bool filterZbase  = false;
	static public double zBase      = 0.0;
	
	static public double gridSize   = 1.0;

	static public string ppFileName = "";
	
	static public string selectedLayerName = "";
	
	/// <summary>
	/// commands, commandSCs and commandIndex are parallel arrays of twelve entries: position i
	/// holds a full name, its shortcut and the number getCommandIndex returns for it, so reordering
	/// one array means reordering all three.
	/// </summary>
	static public string[]
		commands = {
          "Load", "Save", "Copy", "Scale", "Translate", "Rotate", 
          "RepeatLinear", "RepeatPolar", "Group",
          "Enable", "Disable", "Rename"
	};
	static public string[]
		  commandSCs = {
          "L", "S", "C", "SC", "T", "R", "RL", "RP", "G", "E", "D", "RN" };
      /// <summary>
      /// Returned numbers differ from positions: Copy sits at position 2 but maps to 8, and
      /// RepeatLinear at position 6 maps to 4.
      /// </summary>
      static public int[]  commandIndex = {
          0,   6,   8,   1,   2,   3,   4,   5,   7,   9,   10,  11 };
	  static public string comment = "#";

	static public ArrayList tileList = new ArrayList();
	static public ArrayList commandItems = new ArrayList();

	static public string modelName = "";
	static public string currentCommand = "";

	static public Scene scene;
	
	/// <summary>
	/// Matches the first token against full names case-sensitively, then against shortcuts after
	/// upper-casing, so "rl(2,3)" finds RL at position 6, returns commandIndex[6] = 4 and sets
	/// currentCommand to "RepeatLinear (RL)". Null or empty input returns -1 before tokenising.
	/// </summary>
	static public int getCommandIndex(string command) {
		if ((command == null) || (command == "")) return -1;
		string[] commandTokens = getTokens(command);
		int index = Array.IndexOf(commands,   commandTokens[0]);
		int sc    = Array.IndexOf(commandSCs, commandTokens[0].ToUpper());
		int selectedIndex = -1;
		int this_index=0;
		if (index >= 0) {
			selectedIndex = commandIndex[index];
			this_index = index;
		}
		else if (sc >= 0) {
			selectedIndex = commandIndex[sc];
			this_index = sc;
		}
		
		currentCommand = commands[this_index] + " (" + (commandSCs[this_index]) + ")";
		
		return(selectedIndex);
	}
	
	/// <summary>
	/// Accepts only exact full names, ignoring shortcuts, and returns the raw position in commands
	/// rather than the mapped number; when nothing matches it shows a message box and returns -1.
	/// </summary>
	static public int getSelectedIndex(string command) {
		string[] commandTokens = getTokens(command);
		int index = Array.IndexOf(commands, commandTokens[0]);

		if (index < 0) MessageBox.Show("Invalid command: " + command);
		
		return(index);
	}
	
	/// <summary>
	/// Trims, then splits on parentheses and commas, so "Scale(2,2)" gives "Scale", "2", "2" and a
	/// trailing empty token; inner spaces are kept.
	/// </summary>
	static public string[] getTokens(string command) {
		char[] delims = new char[3] { '(', ',', ')' };
		string[] commandTokens = command.Trim().Split(delims);
		return(commandTokens);
	}
	
}
 
public class TextureBuilderPlugin {
	
	static public void InitPlugin(CamBamUI ui)
    {
        var pluginMenuItem = new ToolStripMenuItem();
        pluginMenuItem.Text = TextTranslation.Translate("Texture Builder");
        pluginMenuItem.Click += TextureBuilderPlugin_Click;
        ui.Menus.mnuPlugins.DropDownItems.Add(pluginMenuItem);
    }
	
	static public void TextureBuilderPlugin_Click(object source, System.EventArgs ev) {
        // Refuses to open the dialog while the active file has unsaved changes.
        if (CamBamUI.MainUI.ActiveView.CADFile.Modified == true) {
			MessageBox.Show(TextTranslation.Translate("CamBam model has not been saved."));
			return;
		}
		TextureBuilderUIForm textureBuilderDlg = new TextureBuilderUIForm();
		textureBuilderDlg.DesktopLocation = new System.Drawing.Point(Params.formXpos, Params.formYpos);
        textureBuilderDlg.ShowDialog();
	}
}

}
