/*
 * Edits a list of text commands, saves and loads that list as a text file, and runs it line by
 * line on a background worker that builds tiles in the shared Params.scene. The constructor
 * restores the list, model name and options from Params, and Close writes them back. Run makes a
 * new scene and starts worker_DoWork, which selects each line through Invoke and calls
 * decodeCommand and then executeCommand. Those two share the commandIndex, commandArgs and numArgs
 * fields, so a line must be decoded before it is executed. LOAD reads STL, RAW, CSV or image files
 * into tiles, and SAVE writes active tiles as STL, RAW or CSV points, triangulating point clouds
 * and, if asked, opening the result in the CamBam window. Status text and changes to the host
 * window go to the UI thread through Invoke.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using CamBam;
using CamBam.CAD;
using CamBam.UI;
using CamBam.Util;

namespace TextureBuilder
{
    public partial class TextureBuilderUIForm : Form
    {

        /// <summary>
        /// The parsed form of the line being run: decodeCommand writes these three fields and
        /// executeCommand reads them. They hold only the most recently decoded command.
        /// </summary>
        Int32 commandIndex;
        string[] commandArgs;
        Int32 numArgs;

        /// <summary>
        /// executeCommand and the save helpers set these. After each command worker_DoWork checks
        /// tileFound and, if it is false, reports currentTile as not found.
        /// </summary>
        string currentTile = "";
        Boolean tileFound = false;
        /// <summary>
        /// True while the buttons change the list, so CommandListBox_SelectedIndexChanged does not
        /// copy items back over the text the user typed in CommandTB.
        /// </summary>
        Boolean updating;

        /// <summary>
        /// Image LOAD settings: downsize factor, simplification tolerance, and the heights given to
        /// white and black. They change only when a LOAD line carries the extra image arguments, so
        /// later image loads keep the last values. smoothTol starts at zero, and with zero every
        /// grid cell is kept.
        /// </summary>
        Int32 dsFactor = 1;
        double smoothTol;
        Int32 zWhite = 10;
        Int32 zBlack = 0;

        // Create a background worker thread that ReportsProgress &
        // SupportsCancellation
        //
        private BackgroundWorker worker = new BackgroundWorker();

        // Constructor 

        public TextureBuilderUIForm()
        {
            // The designer controls must exist before translation and before the list and boxes
            // are filled.
            InitializeComponent();

            // Translate user interface text using CamBam translation ability
            TextTranslation.Translate(this);

            // A scene exists from the start, so Show Tiles works before the first Run.
            Params.scene = new Scene();

            // Load the previous list of commands
            //
            foreach (string item in Params.commandItems)
            {
                // Each saved item is read back as a string, in the order in which Close stored it.
                CommandListBox.Items.Add(item);
            }

            // Restore previous model name
            // 
            ModelNameTB.Text = Params.modelName;


            // Setup the background worker to process commands
            //
            worker.WorkerSupportsCancellation = true;
            // Loaders and savers call ReportProgress to move progressBar. The completion handler
            // tells a cancelled run from a failed one.
            worker.WorkerReportsProgress = true;

            // DoWork runs on a pool thread. Because the worker is started from the UI thread,
            // ProgressChanged and RunWorkerCompleted are raised back on the UI thread.
            worker.DoWork +=
                new DoWorkEventHandler(worker_DoWork);
            worker.ProgressChanged +=
                new ProgressChangedEventHandler(worker_ProgressChanged);
            worker.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(
            worker_RunWorkerCompleted);

            // Restore previous checkbox/combo settings

            verboseCB.Checked = Params.verboseMode;
            // Setting Checked raises the CheckedChanged handlers, which write the same values back
            // to Params. They fire only if the value differs from the unchecked default.
            ImportCB.Checked = Params.LoadIntoCamBam;

            includeExtraCB.Checked = Params.includeExtraPoint;
            // Setting the selection raises triRatioCombo_SelectedIndexChanged, which parses the
            // same text back into Params.triSideRatio2.
            triRatioCombo.SelectedItem = Params.triSideRatio2.ToString();
        }

        // Close button

        private void CloseButton_Click(object sender, EventArgs e)
        {
            // Keeps the window position in Params. The designer sets StartPosition to Manual, so
            // placement is left to whoever shows the form.
            Params.formXpos = this.Left;
            Params.formYpos = this.Top;

            // Recreate the command list from the current sate of the list box
            //
            Params.commandItems = new System.Collections.ArrayList();
            // The list is rebuilt from scratch, so additions, deletions and moves all persist.
            foreach (string item in CommandListBox.Items)
            {
                Params.commandItems.Add(item);
            }

            // Save the current model name
            // 
            Params.modelName = ModelNameTB.Text;

            // Only these two options are stored here. The import and verbose boxes already wrote
            // to Params as they changed.
            Params.includeExtraPoint = includeExtraCB.Checked;
            // The combo's items are whole numbers, so parsing them does not depend on the decimal
            // separator. An item must be selected.
            Params.triSideRatio2 = Double.Parse((String)triRatioCombo.SelectedItem);

            Close();
        }

        // Add button

        private void AddButton_Click(object sender, EventArgs e)
        {
            // Appends the text at the end as it stands, empty text included. The selection is not
            // changed.
            CommandListBox.Items.Add(CommandTB.Text);
        }

        // Command List selection event handler

        private void CommandListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped during button edits. For example, Update replaces the selected item, and
            // without the guard the box would be overwritten as the selection refreshes.
            if (!updating)
            {
                // Copies the chosen line into the edit box, so Edit, Update and Insert work from
                // it.
                CommandTB.Text = (string)CommandListBox.Items[CommandListBox.SelectedIndex];
            }
        }

        // Update button

        private void UpdateButton_Click(object sender, EventArgs e)
        {
            // The guard is set for the whole edit and cleared afterwards, so selection events in
            // between leave CommandTB alone.
            updating = true;
            int i = CommandListBox.SelectedIndex;
            // With no selection, SelectedIndex is -1 and nothing is replaced.
            if (i >= 0)
            {
                CommandListBox.Items[i] = CommandTB.Text;
            }
            updating = false;
        }

        // Delete button

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            updating = true;
            int i = CommandListBox.SelectedIndex;
            if (i >= 0)
            {
                // The ListBox decides what is selected after the removal.
                CommandListBox.Items.RemoveAt(i);
            }
            updating = false;
        }

        // Move up button

        private void MoveUpButton_Click(object sender, EventArgs e)
        {
            updating = true;
            int i = CommandListBox.SelectedIndex;
            // The top item and the no-selection case (-1) both fail this test. Example: items
            // A,B,C with C (index 2) selected become A,C,B with index 1 selected.
            if (i > 0)
            {
                string str = (string)CommandListBox.Items[i - 1];
                CommandListBox.Items[i - 1] = CommandListBox.Items[i];
                CommandListBox.Items[i] = str;
                // The selection follows the moved item, so repeated clicks keep moving the same
                // line.
                CommandListBox.SelectedIndex = i - 1;
            }
            updating = false;
        }

        // Move Down button

        private void MoveDownButton_Click(object sender, EventArgs e)
        {
            updating = true;
            int i = CommandListBox.SelectedIndex;
            // Both the last item and no selection are excluded, so i + 1 is always a valid index.
            if (i >= 0 && i < (CommandListBox.Items.Count - 1))
            {
                string str = (string)CommandListBox.Items[i];
                CommandListBox.Items[i] = CommandListBox.Items[i + 1];
                CommandListBox.Items[i + 1] = str;
                CommandListBox.SelectedIndex = i + 1;
            }
            updating = false;
        }

        // Save button

        private void SaveButton_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            // FilterIndex is one-based, so 1 selects the text-file filter.
            saveFileDialog1.Filter = "Text Files (.txt)|*.txt|All Files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            
            // Path.GetFileName and GetDirectoryName throw on a malformed model name. The exception
            // is ignored and the dialog opens with its defaults.
            try
            {
                saveFileDialog1.FileName = Path.GetFileName(ModelNameTB.Text);
                saveFileDialog1.InitialDirectory = Path.GetDirectoryName(ModelNameTB.Text);
                saveFileDialog1.RestoreDirectory = true;

            } catch (Exception)
            {
                // do nothing;
            }

            // Nothing is written unless the user confirms a file name.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                ModelNameTB.Text = saveFileDialog1.FileName;
                // Params.dirPath becomes the folder against which LOAD and SAVE file names inside
                // the commands are resolved on the next run.
                Params.dirPath = Path.GetDirectoryName(saveFileDialog1.FileName);

                if (Params.verboseMode)
                {
                    displayMessage("Saving as: " + ModelNameTB.Text);
                }
                // Save CommandListBox items
                // 
                StreamWriter writer = new StreamWriter(ModelNameTB.Text);

                int numCmds = CommandListBox.Items.Count;

                for (int i = 0; i < numCmds; i++)
                {
                    // One item per line, in list order, which is the layout LoadButton_Click reads
                    // back.
                    writer.WriteLine(((string)(CommandListBox.Items[i])));
                }
                writer.Close();
            }
        }

        // Load button

        private void LoadButton_Click(object sender, EventArgs e)
        {
            // Only one file can be chosen, with text files offered first.
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "Text Files (.txt)|*.txt|All Files (*.*)|*.*";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.Multiselect = false;

            Stream myStream = null;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The list is emptied as soon as the user confirms, before the file is read.
                CommandListBox.Items.Clear();

                // OpenFile opens the chosen file for reading.
                if ((myStream = openFileDialog1.OpenFile()) != null)
                {
                    using (StreamReader reader = new StreamReader(myStream))
                    {
                        Boolean more = true; 
                        // Loading sets the model name and dirPath the same way saving does, so
                        // relative file names in the commands resolve against the command file's
                        // folder.
                        ModelNameTB.Text = openFileDialog1.FileName;
                        Params.dirPath = Path.GetDirectoryName(openFileDialog1.FileName);

                        while (more)
                        {
                            // ReadLine returns null only at end of file. Empty lines come back as
                            // empty strings and are added as empty items.
                            string line = reader.ReadLine();
                            if (line == null)
                            {
                                more = false;
                            } else
                            {
                                CommandListBox.Items.Add(line);
                            }
                        }
                    }

                    myStream.Close();
                }
            }
        }

        // Insert button

        private void InsertButton_Click(object sender, EventArgs e)
        {
            // Insert puts the new text in front of the selected item. Unlike Add, it does nothing
            // when no item is selected.
            updating = true;
            int i = CommandListBox.SelectedIndex;
            if (i >= 0)
            {
                CommandListBox.Items.Insert(i, CommandTB.Text);
            }
            updating = false;
        }

        // Edit button

        private void EditButton_Click(object sender, EventArgs e)
        {
            if (CommandTB.Text != null)
            {
                // CommandForm starts from the current text. Its OK flag and getCommand are read
                // only after the modal ShowDialog returns.
                CommandForm form = new CommandForm(CommandTB.Text);

                form.ShowDialog();
                // The edit box keeps its text unless the dialog reports OK.
                if (form.OK)
                {
                    CommandTB.Text = form.getCommand();
                }
            }
        }

        // Run button
        // 
        // Requests background worker to carry out processing

        private void RunButton_Click(object sender, EventArgs e)
        {
            // Clicks during a run are ignored, because RunWorkerAsync cannot start a busy worker.
            if (worker.IsBusy != true)
            {
                // A fresh scene for each run, so tiles from an earlier run are not carried into
                // this one or listed by Show Tiles.
                Params.scene = new Scene();

                messageTB.Text = "";

                // Verbose mode is read once per run. verboseCB_CheckedChanged does not change it
                // while the worker is busy, so one run has one verbosity.
                Params.verboseMode = verboseCB.Checked;
                worker.RunWorkerAsync();
            }
        }

        /// <summary>
        ///  Parse the command and return the index and argument values
        /// </summary>
        /// <param name="line">  // Input Command index in the file</param>
        /// <param name="command">Input command Line</param>
        /// <returns></returns>

        private Boolean decodeCommand(int line, string command)
        {
            // A negative index means the first word is not a known command. The line number is the
            // zero-based list position passed in by worker_DoWork.
            commandIndex = Params.getCommandIndex(command);
            if (commandIndex < 0)
            {
                displayMessage("ERROR at line: " + line + "<" + command + "> invalid command.");
                return false;
            }

            string[] tokens = Params.getTokens(command);

            // The first token is not an argument, since copying starts at tokens[1], and the last
            // token is left out too. Example: six tokens give numArgs 4 and commandArgs =
            // tokens[1..4].
            numArgs = tokens.Count()-2;
            commandArgs = new string[numArgs];

            string args = "";
            for (int i = 0; i < numArgs; i++)
            {
                commandArgs[i] = tokens[i + 1];
                // The bracketed argument string is built only for the verbose message below.
                args = args + "<" + commandArgs[i] + ">";
            }

            if (Params.verboseMode)
            {
                displayMessage("\nCommand decoded as: [" + commandIndex + "] " + Params.currentCommand);
            }

            if (Params.verboseMode)
            {
                displayMessage("Args: [" + args + "]" + "    numArgs=" + numArgs);
            }
            // True means the fields now describe this line and executeCommand may run it.
            return true;
        }

        // Task broken into subtasks for 
        //   File Load - single tile
        //   Scale - single or all tiles
        //   Translate - single or all tiles
        //   Rotate - single or all tiles
        //   RepeatLinear - single or all tiles
        //   RepeatPolar - single or all tiles
        //   File save - singke or all tiles

        // background work to do the processing

        private void worker_DoWork(object sender, DoWorkEventArgs ev)
        {
            BackgroundWorker bw = sender as BackgroundWorker;

            // Cancellation is examined only here, before any command runs.
            if (bw.CancellationPending == true)
            {
                ev.Cancel = true;
            }
            // Puts the bar back to zero at the start of the run.
            bw.ReportProgress(0);

            // Files and commands are read and written with a decimal point, whatever the user's culture
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;

            // The tile list in Params is reset for every run.
            Params.tileList = new System.Collections.ArrayList();

            int numCmd = CommandListBox.Items.Count;

            for (int i = 0; i < numCmd; i++)
            {
                // Invoke waits until the UI thread has run the lambda, so the captured loop
                // variable still holds this pass's value. Selecting the line also highlights the
                // running command and, through SelectedIndexChanged, copies it into CommandTB.
                Invoke(new Action(() => CommandListBox.SelectedIndex = i));
                // The item is read on the UI thread and trimmed, so leading spaces do not hide a
                // comment marker or the command word.
                string selectedLine = ((String)Invoke(new Func<object>(() => CommandListBox.SelectedItem))).Trim();
                // Lines that start with Params.comment are skipped without being decoded.
                if (!selectedLine.StartsWith(Params.comment))
                {
                    // executeCommand reads the fields decodeCommand has just filled. Its return
                    // value is not used, since errors are reported as messages.
                    if (decodeCommand(i, selectedLine))
                    {
                        executeCommand(i, selectedLine);
                        // tileFound is reset by every executeCommand call. False here means no
                        // matching tile was handled, or a LOAD failed.
                        if (!tileFound)
                        {
                            displayMessage("Tile not found: " + currentTile);
                        }
                    }
                }
            }
            // Marks the end of all commands. The completion handler then resets the bar.
            bw.ReportProgress(100);
        }

        // Progress bar during execution of tasks
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs ev)
        {
            // Callers report values from 0 to 100, and ProgressBar.Value rejects anything outside
            // its default range of 0 to 100.
            progressBar.Text = ev.ProgressPercentage.ToString() + "%";
            progressBar.Value = ev.ProgressPercentage;
        }

        // Done task
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs ev)
        {
            // Cancelled is true only when DoWork set ev.Cancel.
            if (ev.Cancelled == true)
            {
                progressBar.Text = "Cancelled";
            }
            else if (ev.Error != null)
            {
                // Error is set when DoWork threw. A Double.Parse failure in SCALE, TRANSLATE,
                // ROTATE, REPEAT or COPY is not caught in executeCommand, so it ends the run here
                // and the remaining commands are skipped.
                progressBar.Text = "Error: ";
            }
            else
            {
                // After a normal finish the bar is emptied, ready for the next run.
                progressBar.Text = "Done!";
                progressBar.Value = 0;
            }
        }

        // Return the file type based on the file name extension
        // 

        int getFileType(string fileName)
        {
            // STLtype is the default, so any extension not listed below, such as ".obj", is
            // treated as STL.
            int type = Params.STLtype;
            // The upper-cased name is compared, so "a.Png" and "a.PNG" both map to IMAGEtype.
            if (fileName.ToUpper().EndsWith(".STL"))
            {
                type = Params.STLtype;
            } else if (fileName.ToUpper().EndsWith(".RAW"))
            {
                type = Params.RAWtype;
            } else if (fileName.ToUpper().EndsWith(".CSV"))
            {
                type = Params.CSVtype;
            } else if (fileName.ToUpper().EndsWith(".BMP"))
            {
                type = Params.IMAGEtype;
            }
            else if (fileName.ToUpper().EndsWith(".GIF"))
            {
                type = Params.IMAGEtype;
            }
            else if (fileName.ToUpper().EndsWith(".JPG"))
            {
                type = Params.IMAGEtype;
            }
            else if (fileName.ToUpper().EndsWith(".JPEG"))
            {
                type = Params.IMAGEtype;
            }
            else if (fileName.ToUpper().EndsWith(".PNG"))
            {
                type = Params.IMAGEtype;
            }
            else if (fileName.ToUpper().EndsWith(".TIFF"))
            {
                type = Params.IMAGEtype;
            }

            return type;
        }

        // Return the tile type based on the file type

        int tileType(int fileType)
        {
            // STL and RAW files load as triangle-face tiles. CSV and image files, and any other
            // type value, load as point clouds.
            if (fileType == Params.STLtype || fileType == Params.RAWtype)
            {
                return Params.FACEtype;
            } else
            {
                return Params.CLOUDtype;
            }
        }

        // Execute each command in the CommandListBox

        private Boolean executeCommand(int line, string lines)
        {

            // Relative file names in LOAD commands are joined to the folder of the last saved or
            // loaded command file.
            String dir = Params.dirPath;
            String fileName = "";
            String tileName = "";
            String newTileName = "";
            Double xval = 0, yval = 0, zval = 0;
            Double angle = 0;
            Int32 numSteps = 0;
            Int32 numRepeats = 0;
            int fileType = 0;

            Tile tile;
            Boolean ok = true;
            int countTiles;
            // Each command starts as unmatched, and each case sets tileFound only when it handles
            // a tile.
            tileFound = false;

            // Tile-name lists for GROUP, COPY and RENAME are split on '>' and '&'.
            Char[] separators = { '>', '&'};

            // Execute the command based on the commandIndex value

            switch (commandIndex)
            {
                case 0: // LOAD filename, tilename
                    fileName = commandArgs[0];
                    // The tile name defaults to the file name until an argument or the extension
                    // stripping below replaces it.
                    tileName = fileName;

                    try
                    {
                        fileType = getFileType(fileName);

                        // With two or more arguments the second is the tile name. From three on,
                        // four image settings are read from commandArgs[2..5]. Example:
                        // {"pic.png","relief","4","2.5","10","0"} sets dsFactor 4, smoothTol 2.5,
                        // zWhite 10 and zBlack 0.
                        if (numArgs >= 2)
                        {
                            tileName = commandArgs[1];
                            if (numArgs >= 3)  // only applies for image files
                            {
                                // The value is parsed as a double and then truncated, so "4.7"
                                // gives a factor of 4.
                                dsFactor = (int)(Double.Parse(commandArgs[2]));
                                smoothTol = Double.Parse(commandArgs[3]);
                                zWhite = (int)(Double.Parse(commandArgs[4]));
                                zBlack = (int)(Double.Parse(commandArgs[5]));
                            }
                        }
                        else
                        {
                            // Without a tile name the extension is dropped, so "rock.stl" becomes
                            // "rock". A name with no dot gives -1 here, and the Substring call
                            // throws into the catch below.
                            int dotIndex = fileName.LastIndexOf(".");
                            tileName = fileName.Substring(0, dotIndex);
                        }
                    }
                    catch (Exception err)
                    {
                        // The message shows the line, the exception, and each argument in angle
                        // brackets, so a wrong argument count can be seen.
                        displayMessage("Load ERROR at line: " + line + ": <" + lines + ">\n" + err.ToString());
                        displayMessage("Number of args: " + commandArgs.Count());
                        string argstr = "";
                        for (int i = 0; i < commandArgs.Count(); i++)
                        {
                            argstr = argstr + "<" + commandArgs[i] + "> ";
                        }
                        displayMessage("args: " + argstr);
                        ok = false;
                    }
                    if (Params.verboseMode)
                    {
                        displayMessage("Loading file: " + fileName + "  type=" + fileType);
                    }

                    if (fileType == Params.CSVtype)
                    {
                        // The loader is chosen from the extension. Every branch reads the file
                        // from dir.
                        tile = loadXYZtile(dir, fileName, tileName);
                    }
                    else if (fileType == Params.STLtype)
                    {
                        // The STL branch checks the file's content for the binary layout, since
                        // binary and ASCII STL share the extension.
                        if (isBinarySTL(dir, fileName, tileName))
                        {
                            tile = loadBinarySTLtile(dir, fileName, tileName);
                        } else
                        {
                            tile = loadSTLtile(dir, fileName, tileName);
                        }
                    }
                    else if (fileType == Params.RAWtype)
                    {
                        tile = loadRAWtile(dir, fileName, tileName);
                    }
                    else if (fileType == Params.IMAGEtype)
                    {
                        tile = loadIMAGEtile(dir, fileName, tileName);
                    } else
                    {
                        // The tile is not added. tileFound stays false, so worker_DoWork also
                        // reports the tile as not found.
                        MessageBox.Show("ERROR - file type not recognised: " + fileName);
                        break;
                    }
                    
                    // The new tile joins the scene, where later commands find it by name.
                    Params.scene.addTile(tile);

                    tileFound = true;
                    // The tile's own name is recorded, which for a Tile built here is the tileName
                    // passed in.
                    currentTile = tile.name;
                    // Loaders leave the bar at their last percentage. This sets it back to zero.
                    worker.ReportProgress(0);

                    if (Params.verboseMode)
                    {
                        displayMessage("Number of points: " + tile.points.Count + " Number of faces: " + tile.faces.Count);
                    }

                    break;

                case 1: // SCALE tilename, xval, yval, zval

                    // Arguments: tile name, then x, y and z scale factors. The tile name
                    // Params.allTiles matches every tile.
                    tileName = commandArgs[0];
                    currentTile = tileName;
                    if (Params.verboseMode)
                    {
                        displayMessage("Scaling tile: " + tileName);
                    }
                    // Parse failures here are not caught and end the run through
                    // worker_RunWorkerCompleted.
                    xval = Double.Parse(commandArgs[1]);
                    yval = Double.Parse(commandArgs[2]);
                    zval = Double.Parse(commandArgs[3]);

                    for (int i = 0; i < Params.scene.tiles.Count; i++)
                    {
                        tile = Params.scene.tiles.ElementAt(i);
                        if (tile.name.Equals(tileName) || (tileName.Equals(Params.allTiles)))
                        {
                            // Matching tiles that are inactive are skipped and do not count as
                            // found.
                            if (tile.active)
                            {
                                tile.scale(xval, yval, zval);
                                tileFound = true;
                            }
                        }
                    }

                    break;

                case 2: // TRANSLATE tilename, xval, yval, zval

                    // Arguments: tile name, then x, y and z offsets. Names match exactly or
                    // through Params.allTiles.
                    tileName = commandArgs[0];
                    currentTile = tileName;

                    if (Params.verboseMode)
                    {
                        displayMessage("Translating tile: " + tileName);
                    }
                    xval = Double.Parse(commandArgs[1]);
                    yval = Double.Parse(commandArgs[2]);
                    zval = Double.Parse(commandArgs[3]);

                    for (int i = 0; i < Params.scene.tiles.Count; i++)
                    {
                        tile = Params.scene.tiles.ElementAt(i);
                        if (tile.name.Equals(tileName) || (tileName.Equals(Params.allTiles)))
                        {
                            // Only active tiles move, and tileFound is set only if at least one
                            // moved.
                            if (tile.active)
                            {
                                tile.translate(xval, yval, zval);
                                tileFound = true;
                            }
                        }
                    }

                    break;

                case 3: // ROTATE tilename, angle, xval, yval

                    // Arguments: tile name, then an angle and two coordinates, passed to
                    // tile.rotate in that order.
                    tileName = commandArgs[0];
                    currentTile = tileName;
                    if (Params.verboseMode)
                    {
                        displayMessage("Rotating tile: " + tileName);
                    }
                    angle = Double.Parse(commandArgs[1]);
                    xval = Double.Parse(commandArgs[2]);
                    yval = Double.Parse(commandArgs[3]);

                    for (int i = 0; i < Params.scene.tiles.Count; i++)
                    {
                        tile = Params.scene.tiles.ElementAt(i);
                        if (tile.name.Equals(tileName) || (tileName.Equals(Params.allTiles)))
                        {
                            // As with scale and translate, only active matching tiles are changed.
                            if (tile.active)
                            {
                                tile.rotate(angle, xval, yval);
                                tileFound = true;
                            }
                        }
                    }

                    break;

                case 4: // REPEAT Linear tilename, numsteps, dx, numrepeats, dy
                    // Arguments: tile name, steps and spacing along x, then repeat count and
                    // spacing along y.
                    tileName = commandArgs[0];
                    currentTile = tileName;
                    numSteps = Int32.Parse(commandArgs[1]);
                    xval = Double.Parse(commandArgs[2]);
                    numRepeats = Int32.Parse(commandArgs[3]);
                    yval = Double.Parse(commandArgs[4]);

                    // Count is taken before the loop: if repeatlinear adds tiles to the scene,
                    // they are not visited again in this pass.
                    countTiles = Params.scene.tiles.Count;
                    for (int i = 0; i < countTiles; i++)
                    {
                        tile = Params.scene.tiles.ElementAt(i);
                        if (tile.name.Equals(tileName) || (tileName.Equals(Params.allTiles)))
                        {
                            if (tile.active)
                            {
                                tile.repeatlinear(numSteps, xval, numRepeats, yval);
                                tileFound = true;
                            }
                        }
                    }

                    break;

                case 5: // REPEAT Polar tilename, numsteps, angle, rad distance
                    // Arguments: tile name, number of steps, angle, and two distance values passed
                    // on as xval and yval.
                    tileName = commandArgs[0];
                    currentTile = tileName;
                    if (Params.verboseMode)
                    {
                        displayMessage("Repeating Polar tile: " + tileName);
                    }
                    numSteps = Int32.Parse(commandArgs[1]);
                    angle = Double.Parse(commandArgs[2]);
                    xval = Double.Parse(commandArgs[3]);
                    yval = Double.Parse(commandArgs[4]);

                    // As with linear repeat, the tile count is fixed before any repeats are made.
                    countTiles = Params.scene.tiles.Count;
                    for (int i = 0; i < countTiles; i++)
                    {
                        tile = Params.scene.tiles.ElementAt(i);
                        if (tile.name.Equals(tileName) || (tileName.Equals(Params.allTiles)))
                        {
                            if (tile.active)
                            {
                                tile.repeatpolar(numSteps, angle, xval, yval);
                                tileFound = true;
                            }
                        }
                    }

                    break;

                case 6: // SAVE  tilename, file name
                    // Arguments: tile name first, target file name second. A missing second
                    // argument throws into the catch.
                    try
                    {
                        fileName = commandArgs[1];
                        fileType = getFileType(fileName);
                        tileName = commandArgs[0];
                        currentTile = tileName;
                    }
                    catch (Exception err)
                    {
                        displayMessage("Save ERROR at line: " + line + "\n" + err.ToString());
                        ok = false;
                    }
                    if (Params.verboseMode)
                    {
                        displayMessage("Saving file: " + fileName);
                    }

                    // Each saver sets tileFound when it finds matching active tiles, so a save
                    // with no match is reported as not found.
                    tileFound = false;

                    // CSV targets get point rows and STL targets get ASCII facets. Every other
                    // type, image extensions included, is written in the RAW layout.
                    if (fileType == Params.CSVtype)
                    {
                        saveXYZfile(fileName, tileName);
                    }
                    else if (fileType == Params.STLtype)
                    {
                        createSTLmodel(fileName, tileName);
                    }
                    else // fileType == Params.RAWtype
                    {
                        createRAWfile(fileName, tileName);
                    }
                    break;

                case 7: // GROUP tilenames
                    // The argument holds source names and a new name, for example "a&b>ab" →
                    // {"a","b","ab"}. The pieces are used untrimmed here.
                    string[] tileNames = commandArgs[0].Split(separators);

                    // Every piece except the last is a source. The last becomes the group's name.
                    int numTiles = tileNames.Count() - 1;
                    Int32 gtype = -1;
                    int ngrouped = 0;

                    newTileName = tileNames[numTiles];
                    Tile newTile = new Tile(newTileName);

                    if (Params.verboseMode)
                    {
                        displayMessage("Grouping tiles: " + commandArgs[0]);
                    }


                    // Every scene tile is checked against each source name in turn. If the first
                    // name is Params.allTiles, every tile matches on every pass.
                    for (int j = 0; j < numTiles; j++)
                    {
                        foreach (Tile gpTile in Params.scene.tiles)
                        {
                            if (gpTile.name.Equals(tileNames[j]) || (tileNames[0].Equals(Params.allTiles)))
                            {
                                // Merged tiles are deactivated below, so this check keeps a tile
                                // from being merged twice when several passes match it.
                                if (gpTile.active)
                                {
                                    ngrouped++;
                                    // The first merged tile sets the group's type. A later tile of
                                    // another type is not merged, stays active and gets a warning.
                                    if (ngrouped == 1)
                                    {
                                        gtype = gpTile.tileType;
                                    }
                                    if (ngrouped == 1 || (ngrouped > 1 && gpTile.tileType == gtype))
                                    {
                                        if (gpTile.tileType == Params.CLOUDtype)
                                        {
                                            // Point clouds give up their points and face tiles
                                            // give up their triangles, so a group holds only one
                                            // kind.
                                            foreach (Point p in gpTile.points)
                                            {
                                                newTile.addPoint(p);
                                            }
                                            
                                        } else
                                        {
                                            foreach (Triangle t in gpTile.faces)
                                            {
                                                newTile.addFace(t);
                                            }
                                        }
                                        // Sources stay in the scene but are inactive, so later
                                        // commands and saves that need active tiles skip them.
                                        gpTile.active = false;

                                    } else
                                    {
                                        displayMessage("WARNING: tile " + gpTile.name + " cannot be grouped with the first one in the list");
                                    }
                                }
                            }
                            // This runs once per tile checked, always with the same gtype. If
                            // nothing was merged, the new tile keeps type -1 and has no content.
                            newTile.tileType = gtype;
                            
                         }
                      }

                    // The group is added only after both loops, so the scene is not changed while
                    // it is being enumerated.
                    Params.scene.addTile(newTile);

                    // GROUP always counts as found, even when no source matched.
                    tileFound = true;

                    break;

                case 8: // COPY tilename xval, yval, zval

                    // "a>b" copies tile a under the name b. With only one name the copy is named
                    // "a+C". Both names are trimmed.
                    tileNames = commandArgs[0].Split(separators);

                    tileName = tileNames[0].Trim();
                    newTileName = tileName + "+C";
                    if (tileNames.Count() == 2)
                    {
                        newTileName = tileNames[1].Trim();
                    }

                    currentTile = tileName;

                    if (Params.verboseMode)
                    {
                        displayMessage("Copying tile: " + tileName + " to " + newTileName);
                    }

                    // x, y and z are passed to tile.copy with the new name. Parse failures end the
                    // run.
                    xval = Double.Parse(commandArgs[1]);
                    yval = Double.Parse(commandArgs[2]);
                    zval = Double.Parse(commandArgs[3]);

                    countTiles = Params.scene.tiles.Count;

                    // copyIndex starts at the tile count before copying and goes up by one for
                    // each matched tile, so each copy call gets its own index.
                    Int32 copyIndex = countTiles;
                    for (int i = 0; i < countTiles; i++)
                    {
                        tile = Params.scene.tiles.ElementAt(i);
                        // Copying needs an exact, active name match. Params.allTiles is not
                        // accepted here.
                        if (tile.name.Equals(tileName) && tile.active)
                        {
                            tile.copy(xval, yval, zval, copyIndex++, newTileName);
                            tileFound = true;
                        }
                    }
                    break;

                case 9: // ENABLE  tilename

                    // The only argument is a tile name or Params.allTiles.
                    tileName = commandArgs[0];
                    currentTile = tileName;
                    if (Params.verboseMode)
                    {
                        displayMessage("Enabling tile: " + tileName);
                    }

                    for (int i = 0; i < Params.scene.tiles.Count; i++)
                    {
                        tile = Params.scene.tiles.ElementAt(i);
                        // Unlike the transforms, enable and disable act on tiles whatever their
                        // current active state.
                        if (tile.name.Equals(tileName) || (tileName.Equals(Params.allTiles)))
                        {
                            tile.enable(true);
                            tileFound = true;
                        }
                    }

                    break;

                case 10: // DISABLE  tilename

                    // Disabled tiles are skipped by transforms, GROUP, COPY, RENAME and saves
                    // until ENABLE turns them back on.
                    tileName = commandArgs[0];
                    currentTile = tileName;
                    if (Params.verboseMode)
                    {
                        displayMessage("Disabling tile: " + tileName);
                    }
                    
                    for (int i = 0; i < Params.scene.tiles.Count; i++)
                    {
                        tile = Params.scene.tiles.ElementAt(i);
                        if (tile.name.Equals(tileName) || (tileName.Equals(Params.allTiles)))
                        {
                            tile.enable(false);
                            tileFound = true;
                        }
                    }

                    break;

                case 11: // RENAME CurrentName, NewName

                    // "old>new" renames old to new. With a single name the new name is that name
                    // followed by "R". Pieces after the second are ignored.
                    tileNames = commandArgs[0].Split(separators);
                    tileName = tileNames[0].Trim();
                    newTileName = tileName + "R";
                    if (tileNames.Count() >= 2)
                    {
                        newTileName = tileNames[1].Trim();
                    }

                     foreach (Tile renameTile in Params.scene.tiles)
                     {
                        // Every active tile with the old name is renamed. Inactive tiles with that
                        // name keep it.
                        if (renameTile.name.Equals(tileName) && renameTile.active)
                        {
                            renameTile.name = newTileName;
                            tileFound = true;
                            if (Params.verboseMode)
                            {
                                displayMessage("Renaming tile: " + tileName + " to: " + newTileName);
                            }
                        }
                     }

                    break;

            }
            // False only when LOAD or SAVE argument handling caught an exception.
            return ok;
        }

        // Show a status message
        // 

        private void displayMessage(string message)
        {
            // The worker's messages are shown by the dialog's own thread
            if (InvokeRequired)
            {
                // The worker thread waits until the UI thread has appended the text, so messages
                // appear in the order they were sent.
                Invoke(new Action<string>(displayMessage), message);
                return;
            }
            // Each message starts on a new line. ScrollToCaret keeps the newest one in view.
            messageTB.AppendText("\n" + message);
            messageTB.ScrollToCaret();
        }

        // Determine whether a point is unique or already exists
        //

        Boolean exists(List<Point> points, Point point)
        {
            // A linear scan: a point is present when matchesXY returns true for any listed point.
            // Collecting n points takes up to n(n-1)/2 calls, about 500,000 for 1,000 points.
            foreach (Point p in points)
            {
                if (p.matchesXY(point))
                {
                    return true;
                }
            }
            return false;
        }


        // Create a model surface from the tiles

        private void createSTLmodel(string fileName, string tileName)
        {
            List<Point> points = new List<Point>();
            List<Triangle> tri = new List<Triangle>();
            Boolean saveAll = false;

            // Params.allTiles as the tile name selects every active tile.
            if (tileName.Equals(Params.allTiles))
            {
                saveAll = true;
            }

            // Starts the save's progress at zero.
            worker.ReportProgress(0);

            if (Params.verboseMode)
            {
                displayMessage("Saving STL file=" + fileName + ",  tile=" + tileName);
            }

            Int32 ntiles = 0;
            Int32 tilecounter = 0;
            Int32 nfaces = 0;

            // This first pass counts the matching active tiles, used as the progress denominator
            // below.
            foreach(Tile checkTile in Params.scene.tiles)
            {
                if (saveAll || checkTile.name.Equals(tileName))
                {
                    if (checkTile.active)
                    {
                        ntiles++;
                        tileFound = true;
                    }
                }
            }

            displayMessage("Adding tiles...[" + ntiles + "] ");

            // The second pass walks every scene tile. tilecounter grows for each one, matched or
            // not.
            for (int i = 0; i < Params.scene.tiles.Count; i++)
            {
                Tile tile = Params.scene.tiles.ElementAt(i);
                // The point list is reset per tile, so each cloud is triangulated on its own and
                // duplicates are removed only within one tile.
                points = new List<Point>();

                tilecounter++;

                // Example: 10 tiles with 2 matches gives 50, 100, 150 … and the clamp keeps it at
                // 100. With no matches ntiles is 0, the double division gives infinity, and the
                // two clamps bound whatever integer the cast yields to 0..100.
                Int32 progress = (Int32)((100.0 * tilecounter) / ntiles);
                if (progress > 100)
                {
                    progress = 100;
                }
                if (progress < 0)
                {
                    progress = 0;
                }
                worker.ReportProgress(progress);

                if (saveAll || tile.name.Equals(tileName))
                {
                    if (tile.active)
                    {
                        tileFound = true;

                        // Point Cloud - collect the unique points
                        //
                        if (tile.tileType == Params.CLOUDtype)
                        {
                            // Repeated points are dropped before triangulation.
                            foreach (Point p in tile.points)
                            {
                                if (!exists(points, p))
                                {
                                    points.Add(p);
                                }
                            }
                        }

                        if (!tileFound)
                        {
                            return;
                        }

                        try
                        {
                            if (tile.tileType == Params.CLOUDtype)
                            {
                                if (Params.verboseMode)
                                {
                                    displayMessage("Triangulating tile:" + tile.name + " No of points=" + points.Count);
                                }

                                // The triangulator gets the worker and the message box. Its
                                // triangles from every cloud tile are gathered into the one tri
                                // list.
                                DelaunayTriangulation2d t = new DelaunayTriangulation2d(worker);
                                List<Triangle> tl = t.Triangulate(points, messageTB);

                                foreach (Triangle tr in tl)
                                {
                                    tri.Add(tr);
                                    nfaces++;
                                }
                            }
                            else
                            {
                                if (Params.verboseMode)
                                {
                                    displayMessage("Saving faces for tile:" + tile.name + " No of faces=" + tile.faces.Count);
                                }
                                // Face tiles add their triangles as they are. All tiles end up in
                                // one facet list.
                                foreach (Triangle t in tile.faces)
                                {
                                    tri.Add(t);
                                    nfaces++;
                                }
                            }
                            if (tri == null)
                            {
                                // Cancel                    
                                return;
                            }

                        }

                        catch (Exception ex)
                        {
                            // A failing tile is reported in a message box and the loop goes on
                            // with the remaining tiles.
                            MessageBox.Show(TextTranslation.Translate("Error creating surface triangles:") + "\n" + ex.ToString());
                        }

                    }
                }
            }

            displayMessage("Total number of facets: " + Convert.ToString(nfaces));

            // The file name is relative to Params.dirPath, as for LOAD.
            saveSTLfile(Params.dirPath + "\\" + fileName, tri);

            Cursor.Current = Cursors.Default;
            // Resets the bar once writing is done.
            worker.ReportProgress(0);

            // Load the file back as an STL file in CamBam ... 
            //

            if (ImportCB.Checked)
            {
                // Import is controlled by the check box, read at save time.
                displayMessage("Importing STL file: " + Params.dirPath + "\\" + fileName);


                // The host's window is changed by its own thread
                Invoke(new Action(() => {
                // The host window is changed on the UI thread through Invoke. Modified is then set
                // on the active document.
                CamBamUI.MainUI.OpenFile(Params.dirPath + "\\" + fileName, true);
                CamBamUI.MainUI.ActiveView.CADFile.Modified = true;
                }));
            }

        }

        // Write the STL model to a given file
        //

        private void saveSTLfile(string fileName, List<Triangle> triangles)
        {
            // FileMode.Create replaces any existing file.
            FileStream fs = File.Open(fileName, FileMode.Create);
            TextWriter f = new EnglishStreamWriter(fs);

            // ASCII STL: the solid line, then each triangle as a facet with an outer loop of three
            // vertex lines.
            f.WriteLine("solid CamBam");
            for (int i = 0; i < triangles.Count; i++)
            {
                Triangle t = triangles[i];
                Double x1 = t.Vertex1.X;
                Double y1 = t.Vertex1.Y;
                Double z1 = t.Vertex1.Z;
                Double x2 = t.Vertex2.X;
                Double y2 = t.Vertex2.Y;
                Double z2 = t.Vertex2.Z;
                Double x3 = t.Vertex3.X;
                Double y3 = t.Vertex3.Y;
                Double z3 = t.Vertex3.Z;

                // Every facet has a zero normal. Only the vertices come from the triangles.
                f.WriteLine("facet normal 0 0 0");
                f.WriteLine("  outer loop");
                // Doubles are joined into the text with the thread's culture. On the worker that
                // is the invariant culture, so decimals are written with '.'.
                f.WriteLine("    vertex " + x1 + " " + y1 + " " + z1);
                f.WriteLine("    vertex " + x2 + " " + y2 + " " + z2);
                f.WriteLine("    vertex " + x3 + " " + y3 + " " + z3);
                f.WriteLine("  endloop");
                f.WriteLine("endfacet");
            }
            f.WriteLine("endsolid CamBam");
            // Closing the writer flushes the text into the file.
            f.Close();
        }

        // Create a model surface from the tiles

        private void createRAWfile(string fileName, string tileName)
        {
            Boolean saveAll = false;

            List<Point> points = new List<Point>();
            List<Triangle> tri = new List<Triangle>();

            // Params.allTiles selects every active tile, as for STL.
            if (tileName.Equals(Params.allTiles))
            {
                saveAll = true;
            }

            worker.ReportProgress(0);

            if (Params.verboseMode)
            {
                displayMessage("Saving RAW file=" + fileName + ",  tile=" + tileName + ",  saveAll:" + saveAll);
            }
            Int32 ntiles = 0;
            Int32 tilecounter = 0;
            Int32 nfaces = 0;

            // Counts matching active tiles for the progress scale, using the same clamping as the
            // STL save.
            foreach (Tile checkTile in Params.scene.tiles)
            {
                if (saveAll || checkTile.name.Equals(tileName))
                {
                    if (checkTile.active)
                    {
                        ntiles++;
                        tileFound = true;
                    }
                }
            }

            displayMessage("Adding tiles...[" + ntiles + "] ");

            for (int ti = 0; ti < Params.scene.tiles.Count; ti++)
            {
                tilecounter++;
                // Progress counts every scene tile, so it reaches 100 early when only some match.
                // The clamps keep Value in range.
                Int32 progress = (Int32)((100.0 * tilecounter) / ntiles);
                if (progress > 100)
                {
                    progress = 100;
                }
                if (progress < 0)
                {
                    progress = 0;
                }
                worker.ReportProgress(progress);

                Tile tile = Params.scene.tiles.ElementAt(ti);
                // Unique points are collected per tile before triangulation.
                points = new List<Point>();
                if (saveAll || tile.name.Equals(tileName))
                {
                    if (tile.active)
                    {
                        tileFound = true;

                        // Point Cloud - collect the unique points
                        //
                        if (tile.tileType == Params.CLOUDtype)
                        {
                            foreach (Point p in tile.points)
                            {
                                if (!exists(points, p))
                                {
                                    points.Add(p);
                                }
                            }
                        }

                if (!tileFound)
                {
                    return;
                }

                try
                {
                    if (tile.tileType == Params.CLOUDtype)
                    {
                        displayMessage("Triangulating tile: " + tile.name + " No of points=" + points.Count);

                        DelaunayTriangulation2d t = new DelaunayTriangulation2d(worker);
                        // The triangulator gets the worker and the message box for its own
                        // reporting.
                        List<Triangle> tl = t.Triangulate(points, messageTB);

                        // A null result returns at once: the whole save is dropped and no file is
                        // written.
                        if (tl == null)
                        {
                            // Cancel pressed
                            return;
                        }

                        // Triangles from every selected tile go into the one list that is written
                        // below.
                        foreach (Triangle tr in tl)
                        {
                            tri.Add(tr);
                            nfaces++;
                        }
                    }
                    else
                    {
                        displayMessage("Saving faces for tile:" + tile.name + " No of faces=" + tile.faces.Count);
                        foreach (Triangle t in tile.faces)
                        {
                            tri.Add(t);
                            nfaces++;
                        }
                    }

                    if (Params.verboseMode)
                    {
                        displayMessage("Number of facets: " + Convert.ToString(tri.Count));
                    }

                }

                catch (Exception ex)
                {
                    // A failing tile is reported in a message box and the remaining tiles are
                    // still processed.
                    MessageBox.Show(TextTranslation.Translate("Error creating surface triangles:") + "\n" + ex.ToString());
                }
                    }
                }

                // This runs once for every scene tile, so it shows the running total so far.
                displayMessage("Total Number of faces: " + Convert.ToString(nfaces));
            }

            try
            {
                // Writing and importing share this try, so file or host errors end in a message
                // box.
                saveRAWfile(Params.dirPath + "\\" + fileName, tri);

                Cursor.Current = Cursors.Default;
                worker.ReportProgress(0);

                // Load the file back as an RAW file in CamBam ... 
                //

                if (ImportCB.Checked)
                {
                    displayMessage("Importing RAW file: " + Params.dirPath + "\\" + fileName);


                    // The host's window is changed by its own thread
                    Invoke(new Action(() => {
                    CamBamUI.MainUI.OpenFile(Params.dirPath + "\\" + fileName, true);
                    CamBamUI.MainUI.ActiveView.CADFile.Modified = true;

                    /// As of CamBam v0.9.3 - the import of a 
                    /// RAW file does not create a Surface entity
                    /// so we have to create one manually

                    ICADView view = CamBamUI.MainUI.ActiveView;
                    // The Surface is loaded from the file just written and added to a newly
                    // created layer.
                    CADFile file = view.CADFile;
                    Layer layer = file.CreateLayer("New Layer");

                    Surface surface = new Surface();
                    surface.LoadFromRAW(Params.dirPath + "\\" + fileName);
                    file.Add(surface, layer);
                    // Updates the active layer so the added surface is shown.
                    file.ActiveLayer.Update();
                    }));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(TextTranslation.Translate("Error saving tiles:") + "\n" + ex.ToString());
            }
        }

        // Write the RAW model to a given file
        //

        private void saveRAWfile(string fileName, List<Triangle> triangles)
        {
            FileStream fs = File.Open(fileName, FileMode.Create);
            TextWriter f = new EnglishStreamWriter(fs);

            // One triangle per line: nine numbers separated by spaces, vertex 1 then 2 then 3.
            // This is the layout loadRAWtile reads back through decodePoint.
            for (int i = 0; i < triangles.Count; i++)
            {
                Triangle t = triangles[i];
                Double x1 = t.Vertex1.X;
                Double y1 = t.Vertex1.Y;
                Double z1 = t.Vertex1.Z;
                Double x2 = t.Vertex2.X;
                Double y2 = t.Vertex2.Y;
                Double z2 = t.Vertex2.Z;
                Double x3 = t.Vertex3.X;
                Double y3 = t.Vertex3.Y;
                Double z3 = t.Vertex3.Z;

                // Numbers follow the worker's invariant culture, so decimals use '.'.
                f.WriteLine(x1 + " " + y1 + " " + z1 + " " + x2 + " " + y2 + " " + z2 + " " + x3 + " " + y3 + " " + z3);
            }
            f.Close();
        }

        // Create the XYZ file
        // 
        private void saveXYZfile(string fileName, string tileName)
        {
            Boolean saveAll = false;

            // Params.allTiles selects every active tile.
            if (tileName.Equals(Params.allTiles))
            {
                saveAll = true;
            }
            worker.ReportProgress(0);

            int nextp = 0;
            int prevp = 0;

            // The output path is relative to Params.dirPath. Any existing file is replaced.
            System.IO.FileStream fs = System.IO.File.Open(Params.dirPath + "\\" + fileName, FileMode.Create);
            System.IO.TextWriter txt = new EnglishStreamWriter(fs);

            displayMessage("Saving XYX file=" + fileName + ",  tile=" + tileName);

            Int32 ntotal = 0, nnow = 0;
            Int32 extraCount = 0;
            // ntotal counts one row per cloud point and three per face. Example: a 200-point cloud
            // and a 100-face tile give 500. Infill points are not counted.
            foreach (Tile checkTile in Params.scene.tiles)
            {
                if (checkTile.tileType == Params.CLOUDtype)
                {
                    if (saveAll || checkTile.name.Equals(tileName))
                    {
                        ntotal = ntotal + checkTile.points.Count;
                    }
                } else
                {
                    if (saveAll || checkTile.name.Equals(tileName))
                    {
                        ntotal = ntotal + checkTile.faces.Count*3;
                    }
                }
            }

            Double x1, y1, z1, x2, y2, z2, x3, y3, z3;

            for (int ti = 0; ti < Params.scene.tiles.Count; ti++)
            {
                Tile _tile = Params.scene.tiles.ElementAt(ti);
                if (saveAll || _tile.name.Equals(tileName))
                {
                    if (_tile.active)
                    {
                        tileFound = true;

                        // XYZ file - save all points
                        //
                        if (_tile.tileType == Params.CLOUDtype)
                        {
                            foreach (Point p in _tile.points)
                            {
                                nnow++;
                                nextp = (Int32)((100.0 * nnow) / ntotal);
                                // Progress is reported only when the whole percentage rises, so
                                // there are at most about a hundred updates.
                                if (nextp > prevp)
                                {
                                    worker.ReportProgress(nextp);
                                    prevp = nextp;
                                }

                                x1 = p.X;
                                y1 = p.Y;
                                z1 = p.Z;
                                // Comma-separated x,y,z, the format loadXYZtile reads back through
                                // decodePoint.
                                txt.WriteLine(x1 + "," + y1 + "," + z1);
                            }
                        } else
                        {
                            foreach (Triangle t in _tile.faces)
                            {
                                nnow = nnow + 3;
                                nextp = (Int32)((100.0 * nnow) / ntotal);
                                if (nextp > prevp)
                                {
                                    worker.ReportProgress(nextp);
                                    prevp = nextp;
                                }

                                x1 = t.Vertex1.X;
                                y1 = t.Vertex1.Y;
                                z1 = t.Vertex1.Z;
                                x2 = t.Vertex2.X;
                                y2 = t.Vertex2.Y;
                                z2 = t.Vertex2.Z;
                                x3 = t.Vertex3.X;
                                y3 = t.Vertex3.Y;
                                z3 = t.Vertex3.Z;

                                // Every face writes its three vertices as separate rows, so
                                // vertices shared between faces appear more than once.
                                txt.WriteLine(x1 + "," + y1 + "," + z1);
                                txt.WriteLine(x2 + "," + y2 + "," + z2);
                                txt.WriteLine(x3 + "," + y3 + "," + z3);

                                // Add extra points that are inside the triangle
                                //

                                ArrayList extraPoints = infillPoints(t.Vertex1, t.Vertex2, t.Vertex3);
                                foreach (Point p in extraPoints)
                                {
                                    txt.WriteLine(p.X + "," + p.Y + "," + p.Z);
                                    extraCount++;
                                }
                            }
                        }
                    }
                }
            }
            txt.Close();
            // nnow counts vertex and point rows. The added infill points are counted separately.
            displayMessage("Points saved: " + nnow + "  Extra points added: " + extraCount);
        }

        // Load RAW
        // Load RAW file, extract polygons and conver to trianges
        //
        private Tile loadRAWtile(string dir, string fileName, string tileName)
        {
            String str;
            Tile newTile = new Tile(tileName);
            // The type follows from the extension, so a .raw file gives a face tile.
            newTile.tileType = tileType(getFileType(fileName));

            Point vertex1;
            Point vertex2;
            Point vertex3;

            // File length in characters, used only as the progress denominator.
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(dir + "\\" + fileName);
            Int64 fileSize = fileInfo.Length;
            Int64 fileIndex = 0;
            worker.ReportProgress(0);
            Int32 nextp = 0;

            displayMessage("Reading from RAW file: " + dir + "\\" + fileName);

            System.IO.StreamReader f = new System.IO.StreamReader(dir + "\\" + fileName);
            while ((str = f.ReadLine()) != null)
            {
                // Line lengths leave out the newline characters, so the percentage stays a little
                // behind the true position.
                fileIndex += str.Length;
                Int32 percent = (Int32)((100.0 * fileIndex) / fileSize);
                if (percent > nextp)
                {
                    worker.ReportProgress(percent);
                    nextp = percent;
                }

                // Each RAW line holds three vertices: tokens 0-2, 3-5 and 6-8.
                vertex1 = decodePoint(str, 0); 
                vertex2 = decodePoint(str, 1);
                vertex3 = decodePoint(str, 2);
                // decodePoint returns null after reporting a malformed line, and such lines are
                // skipped.
                if (vertex1 == null || vertex2 == null || vertex3 == null)
                {
                    continue;
                }

                /// Needed to eliminate shared memory references
                /// 

                Point vertex1New = new Point(vertex1.X, vertex1.Y, vertex1.Z);
                Point vertex2New = new Point(vertex2.X, vertex2.Y, vertex2.Z);
                Point vertex3New = new Point(vertex3.X, vertex3.Y, vertex3.Z);

                // Each decoded line becomes one face, in file order.
                Triangle tri = new Triangle(vertex1New, vertex2New, vertex3New);
                newTile.addFace(tri);
            }
            f.Close();
            if (Params.verboseMode)
            {
                displayMessage("Number of faces added for tile: " + newTile.faces.Count);
            }

            return newTile;
        }

        // Load XYZ
        // Load text based XYZ file - e.g. from MATLAB
        //
        private Tile loadXYZtile(string dir, string fileName, string tileName)
        {
            String str;
            Point point;
            Tile newTile = new Tile(tileName);
            // A .csv name gives a point-cloud tile.
            newTile.tileType = tileType(getFileType(fileName));

            System.IO.FileInfo fileInfo = new System.IO.FileInfo(dir + "\\" + fileName);
            Int64 fileSize = fileInfo.Length;
            Int64 fileIndex = 0;
            worker.ReportProgress(0);
            Int32 nextp = 0;

            displayMessage("Reading from XYZ file: " + dir + "\\" + fileName);

            System.IO.StreamReader f = new System.IO.StreamReader(dir + "\\" + fileName);
            while ((str = f.ReadLine()) != null)
            {
                fileIndex += str.Length;
                Int32 percent = (Int32)((100.0 * fileIndex) / fileSize);
                if (percent > nextp)
                {
                    worker.ReportProgress(percent);
                    nextp = percent;
                }

                    // Only the first three tokens of each line are used. Lines that fail to decode
                    // give null and are skipped.
                    point = decodePoint(str, 0);
                    // Points for which newTile.contains returns true are skipped.
                    if (point != null && !newTile.contains(point))
                    {
                        newTile.addPoint(point);
                    }
            }

            f.Close();
            if (Params.verboseMode)
            {
                displayMessage("Number of points added for tile: " + newTile.points.Count);
            }
            return newTile;
        }

        // Determine if a file is a binary STL model
        // 
        private Boolean isBinarySTL(string dir, string fileName, string tileName)
        {
            // Reads the first line as text. ASCII STL starts with the word "solid".
            System.IO.StreamReader f = new System.IO.StreamReader(dir + "\\" + fileName);
            string str = f.ReadLine();
            f.Close();

            if (str.StartsWith("solid"))
            {
                // A binary header may begin with "solid" too: its size then fits the facet count after it
                byte[] head = new byte[84];
                using (FileStream stream = File.OpenRead(dir + "\\" + fileName))
                {
                    // Binary STL is an 80-byte header, a 4-byte little-endian facet count, then 50
                    // bytes per facet. Example: a count of 12 needs 84 + 600 = 684 bytes. The
                    // Int64 cast keeps 50 × count from overflowing 32 bits. A file shorter than 84
                    // bytes counts as ASCII.
                    return stream.Read(head, 0, 84) == 84 && stream.Length == 84 + 50 * (Int64)BitConverter.ToUInt32(head, 80);
                }
            } else
            {
                // Without a leading "solid" the file is always read as binary.
                return true;
            }
        }

        // Load STL
        // Load binary STL file, extract polygons and conver to trianges
        // See structure at URL: 
        // (http://en.wikipedia.org/wiki/STL_%28file_format%29#Binary_STL)

        private Tile loadBinarySTLtile(string dir, string fileName, string tileName)
        {
            Tile newTile = new Tile(tileName);
            // A .stl name gives a face tile.
            newTile.tileType = tileType(getFileType(fileName));
            int count = 0;

            displayMessage("Reading from Binary STL file: " + dir + "\\" + fileName);

            System.IO.FileInfo fileInfo = new System.IO.FileInfo(dir + "\\" + fileName);
            Int64 fileSize = fileInfo.Length;
            if (Params.verboseMode)
            {
                displayMessage("File size: " + fileSize + " (bytes)");
            }

            Int64 fileIndex = 0;
            worker.ReportProgress(0);
            Int32 nextp = 0;

            // https://msdn.microsoft.com/en-us/library/9zebtf3t%28v=vs.110%29.aspx

            using (BinaryReader reader = new BinaryReader(File.OpenRead(dir + "\\" + fileName), Encoding.ASCII))
            {
                // The 80-byte header and the facet count are read only to skip them. The loop
                // below follows the file size instead.
                string s = Encoding.ASCII.GetString(reader.ReadBytes(80));
                UInt32 n = reader.ReadUInt32();

                fileIndex = 84;

                // A record is read only while at least 50 bytes remain. Example: in a 684-byte
                // file fileIndex goes 84, 134, … 634, which is 12 records, and stops at 684.
                while (fileIndex <= fileSize-50)
                {
                    byte[] b = reader.ReadBytes(4);
                    // The first three floats are the facet normal, which is read and then ignored.
                    Single n1 = BitConverter.ToSingle(b, 0);
                    b = reader.ReadBytes(4);
                    Single n2 = BitConverter.ToSingle(b, 0);
                    b = reader.ReadBytes(4);
                    Single n3 = BitConverter.ToSingle(b, 0);

                    b = reader.ReadBytes(4);
                    // BitConverter uses the machine's byte order. STL floats are little-endian,
                    // which matches on little-endian machines.
                    Single v1 = BitConverter.ToSingle(b, 0);
                    b = reader.ReadBytes(4);
                    Single v2 = BitConverter.ToSingle(b, 0);
                    b = reader.ReadBytes(4);
                    Single v3 = BitConverter.ToSingle(b, 0);

                    b = reader.ReadBytes(4);
                    Single v4 = BitConverter.ToSingle(b, 0);
                    b = reader.ReadBytes(4);
                    Single v5 = BitConverter.ToSingle(b, 0);
                    b = reader.ReadBytes(4);
                    Single v6 = BitConverter.ToSingle(b, 0);

                    b = reader.ReadBytes(4);
                    Single v7 = BitConverter.ToSingle(b, 0);
                    b = reader.ReadBytes(4);
                    Single v8 = BitConverter.ToSingle(b, 0);
                    b = reader.ReadBytes(4);
                    Single v9 = BitConverter.ToSingle(b, 0);

                    // The 2-byte attribute field completes the 50-byte record. Its value is not
                    // used.
                    UInt16 attr = reader.ReadUInt16();

                    fileIndex += 50;
                    Int32 percent = (Int32)((100.0 * fileIndex) / fileSize);
                    if (percent > nextp)
                    {
                        worker.ReportProgress(percent);
                        nextp = percent;
                    }

                    // Three floats per vertex, in file order, become the triangle's corners.
                    Point vertex1 = new Point(v1, v2, v3);
                    Point vertex2 = new Point(v4, v5, v6);
                    Point vertex3 = new Point(v7, v8, v9);

                    Triangle tri = new Triangle(vertex1, vertex2, vertex3);
                    newTile.addFace(tri);
                    count++;
                }
            }

            if (Params.verboseMode)
            {
                displayMessage("Number of faces added for tile: " + count);
            }
            return newTile;
        }

        // Load ASCII STL
        // Load STL file, extract polygons and conver to trianges
        //
        private Tile loadSTLtile(string dir, string fileName, string tileName)
        {
            String str;
            Point vertex1 = new Point(0.0, 0.0, 0.0);
            Point vertex2 = new Point(0.0, 0.0, 0.0);
            Point vertex3 = new Point(0.0, 0.0, 0.0);
            Tile newTile = new Tile(tileName);
            int count = 0;

            displayMessage("Reading from STL file: " + dir + "\\" + fileName);

            System.IO.FileInfo fileInfo = new System.IO.FileInfo(dir + "\\" + fileName);
            Int64 fileSize = fileInfo.Length;
            if (Params.verboseMode)
            {
                displayMessage("File size: " + fileSize + " (bytes)");
            }

            Int64 fileIndex = 0;
            worker.ReportProgress(0);
            Int32 nextp = 0;


            // Line-based reading of ASCII STL. Only facets that start with an "outer loop" line
            // are used.
            System.IO.StreamReader f = new System.IO.StreamReader(dir + "\\" + fileName);
            while ((str = f.ReadLine()) != null)
            {
                fileIndex += str.Length;
                Int32 percent = (Int32)((100.0 * fileIndex) / fileSize);
                if (percent > nextp)
                {
                    worker.ReportProgress(percent);
                    nextp = percent;
                }

                // The check ignores case. The next three lines are taken as the facet's vertex
                // lines.
                if (str.ToLower().Contains("outer loop"))
                {
                    // count goes up before decoding, so facets skipped below still count in the
                    // verbose total.
                    count++;
                    str = f.ReadLine();
                    // Trimming is needed: decodePoint turns leading spaces into one space, which
                    // would leave an empty first token instead of "vertex".
                    string str1 = str.Trim();
                    fileIndex += str.Length;
                    vertex1 = decodePoint(str1, 0);
                    str = f.ReadLine();
                    string str2 = str.Trim();
                    fileIndex += str.Length;
                    vertex2 = decodePoint(str2, 0);
                    str = f.ReadLine();
                    string str3 = str.Trim();
                    fileIndex += str.Length;
                    vertex3 = decodePoint(str3, 0);
                    // If any vertex line fails to decode, the facet is dropped.
                    if (vertex1 == null || vertex2 == null || vertex3 == null)
                    {
                        continue;
                    }

                    /// Needed to eliminate shared memory references
                    /// 

                    Point vertex1New = new Point(vertex1.X, vertex1.Y, vertex1.Z);
                    Point vertex2New = new Point(vertex2.X, vertex2.Y, vertex2.Z);
                    Point vertex3New = new Point(vertex3.X, vertex3.Y, vertex3.Z);

                    Triangle tri = new Triangle(vertex1New, vertex2New, vertex3New);
                    newTile.addFace(tri);
                }

            }
            f.Close();
            if (Params.verboseMode)
            {
                displayMessage("Number of faces added for tile: " + count);
            }

            return newTile;
        }
        // Load an image file and convert to a surface

        private Tile loadIMAGEtile(string dir, string fileName, string tileName)
        {
            Tile newTile = new Tile(tileName);
            newTile.tileType = tileType(getFileType(fileName));


            displayMessage("Reading from IMAGE file: " + dir + "\\" + fileName);

            System.IO.FileInfo fileInfo = new System.IO.FileInfo(dir + "\\" + fileName);
            Int64 fileSize = fileInfo.Length;

            // The second argument makes the image use its embedded colour management data.
            Bitmap image = (Bitmap)(System.Drawing.Image.FromFile(Path.Combine(dir, fileName), true));
            // Rotating 180° maps original pixel (W-1-x, H-1-y) to (x, y), so grid cell (0,0) comes
            // from the original bottom-right corner.
            image.RotateFlip(RotateFlipType.Rotate180FlipNone);

            if (Params.verboseMode)
            {
                displayMessage("Image size: width=" + image.Width + " height=" + image.Height);
            }

            if (Params.verboseMode)
            {
                displayMessage("Processing image for: Downsize factor=" + dsFactor
                    + "  Simplify error=" + smoothTol + "  Z-white=" + zWhite + "  Z-black=" + zBlack);
            }

            // downsize the image
            //
            Int32 nx = image.Width / dsFactor+1;
            Int32 ny = image.Height / dsFactor+1;
            // Each grid value is the average brightness, from 0 to 255, of a block centred on a
            // sampled pixel.
            double[,] values = downsizeImage(image, nx, ny, dsFactor);

            if (Params.verboseMode)
            {
                displayMessage("Image downsized to size: width=" + nx + " height=" + ny);
            }


            if (Params.verboseMode)
            {
                displayMessage("Image simplification...");
            }

            // smooth the image using the error tolerance
            //
            bool[,] included = smoothValues(values, nx, ny, smoothTol);


            // Convert these to points
            //
            double dx = 1.0;
            // Grid spacing is 1, so a point's x and y are its grid indices. Example: cell (3,5)
            // becomes (3, 5, z).
            double dy = 1.0;
            for (int i = 0; i < nx; i++)
            {
                for (int j = 0; j < ny; j++)
                {
                    if (included[i, j])
                    {
                        // Brightness is mapped to a height between zBlack and zWhite.
                        double z = getZvalue(values[i, j]);

                        Point p = new Point(i * dx, j * dy, z);
                        newTile.addPoint(p);
                    }
                }
            }

            return newTile;
        }

        private Double getZvalue(double z)
        {
            Double val;

            // A linear map from brightness to height: zBlack + b·(zWhite−zBlack)/256. Example:
            // zWhite 10, zBlack 0 and b = 128 give 5.0, and b = 255 gives 9.96.
            if (zWhite >= zBlack)
            {
                val = zBlack + (z * (zWhite - zBlack) / 256.0);
                if (val < zBlack)
                {
                    val = zBlack;
                }
                if (val > zWhite)
                {
                    val = zWhite;
                }
            }
            else
            {
                // Reversed range: zWhite 0, zBlack 10 and b = 128 give 10 − 5 = 5. The clamps keep
                // the result between the two limits.
                val = zBlack - (z * (zBlack - zWhite) / 256.0);
                if (val > zBlack)
                {
                    val = zBlack;
                }
                if (val < zWhite)
                {
                    val = zWhite;
                }
            }


            return val;
        }

        // Simplify the points by eliminating equal valurd

        private Boolean[,] smoothValues(double[,] values, int nx, int ny, double tol)
        {
            Boolean[,] included = new Boolean[nx, ny];

            for (int i = 0; i < nx; i++)
            {
                for (int j = 0; j < ny; j++)
                {
                    // Each cell is kept or dropped by getInclude, using the same values and
                    // tolerance.
                    Boolean isInclude = getInclude(values, nx, ny, i, j, tol);
                    if (isInclude)
                    {
                        included[i, j] = true;
                    }
                    else
                    {
                        included[i, j] = false;
                    }
                }
            }
            return included;
        }

        private Boolean getInclude(double[,] values, int nx, int ny, int ip, int jp, double tol)
        {

            Boolean isInclude = true;

            // Looks at the 3×3 neighbourhood of (ip, jp). Only neighbours at least two cells from
            // each edge are tested.
            for (int i = ip - 1; i <= ip + 1; i++)
            {
                for (int j = jp - 1; j <= jp + 1; j++)
                {
                    if (i > 1 && i < nx-2 && j > 1 && j < ny-2)
                    {
                        // For a neighbour, both diagonal pairs are averaged and compared with its
                        // value. A small difference on both diagonals means the surface is locally
                        // flat.
                        double val1 = Math.Abs((values[i - 1, j - 1] + values[i + 1, j + 1]) / 2 - values[i, j]);
                        double val2 = Math.Abs((values[i + 1, j - 1] + values[i - 1, j + 1]) / 2 - values[i, j]);

                        if (val1 < tol && val2 < tol)
                        {
                            isInclude = false;
                        } else
                        {
                            // One tested neighbour that is not flat keeps the cell. The cell is
                            // dropped only if every tested neighbour is flat. With none tested, as
                            // near the border, it is kept.
                            return true;
                        }
                    }
                }
            }

            return isInclude;
        }
        // downsize the values of image based on a simple average
        // 

        private double[,] downsizeImage(Bitmap image, int nx, int ny, int factor)
        {
            // The array has one extra row and column that the loops never fill.
            double[,] values = new double[nx+1, ny+1];
            int x, y;


            for (int i = 0; i < nx; i++)
            {
                for (int j = 0; j < ny; j++)
                {
                    // Samples are spaced factor pixels apart. Positions past the edge are pulled
                    // back to the last pixel: with factor 4, i = 160 gives x = 640, which becomes
                    // 639.
                    x = i * factor;
                    y = j * factor;
                    if (x >= image.Width)
                    {
                        x = image.Width - 1;
                    }
                    if (y >= image.Height)
                    {
                        y = image.Height - 1;
                    }
                    values[i, j] = getAverageValue(image, x, y, factor);

                }
            }

            return values;
        }

        // Get the average value of a subarea

        private double getAverageValue(Bitmap image,int px, int py, int factor)
        {
            double val = 0;
            int count = 0;

            // The window runs from −factor/2 to +factor/2 in integer division. Factor 4 gives a
            // 5×5 window (25 GetPixel calls), and factor 1 a single pixel.
            for (int x = px - factor / 2; x <= px + factor / 2; x++)
            {
                for (int y = py - factor / 2; y <= py + factor / 2; y++)
                {
                    // Pixels outside the image are not counted. The centre is always inside, so
                    // count is never zero.
                    if (x >= 0 && x < image.Width && y >= 0 && y < image.Height)
                    {
                        Color p = image.GetPixel(x, y);
                        // Weights the red, green and blue channels into one brightness value from
                        // 0 to 255.
                        double value = (0.3f * p.R + 0.59 * p.G + 0.11 * p.B);
                        val = val + value;
                        count++;
                    }
                }
            }
            return val / count;
        }

        // Extract the Point from text data line
        //
        private Point decodePoint(string line, int index)
        {
            char[] stringSeparators = new char[2];
            stringSeparators[0] = ' ';
            stringSeparators[1] = ',';

            // Runs of whitespace become one space before the line is split on spaces and commas.
            // Example: "1.5,2,3" gives {"1.5","2","3"}.
            line = Regex.Replace(line, @"\s+", " ");
            string[] tokens = line.Split(stringSeparators);

            
            try
            {
                // An ASCII STL vertex line, "vertex x y z", is read from tokens 1-3 whatever the
                // index.
                if (tokens[0].ToLower().Equals("vertex"))
                {
                    double x = Convert.ToDouble(tokens[1]);
                    double y = Convert.ToDouble(tokens[2]);
                    double z = Convert.ToDouble(tokens[3]);
                    Point point = new Point(x, y, z);

                        return point;
                }
                else if (index == 0)
                {
                    // index 0 reads tokens 0-2. This covers CSV lines and the first vertex of a
                    // RAW line.
                    double x = Convert.ToDouble(tokens[0]);
                    double y = Convert.ToDouble(tokens[1]);
                    double z = Convert.ToDouble(tokens[2]);
                    Point point = new Point(x, y, z);

                    return point;
                }
                else if (index == 1)
                {
                    // The second vertex of a RAW line, tokens 3-5.
                    double x = Convert.ToDouble(tokens[3]);
                    double y = Convert.ToDouble(tokens[4]);
                    double z = Convert.ToDouble(tokens[5]);
                    Point point = new Point(x, y, z);

                    return point;
                }
                else if (index == 2)
                {
                    // The third vertex of a RAW line, tokens 6-8.
                    double x = Convert.ToDouble(tokens[6]);
                    double y = Convert.ToDouble(tokens[7]);
                    double z = Convert.ToDouble(tokens[8]);
                    Point point = new Point(x, y, z);

                    return point;
                }
            }
            catch (Exception ex)
            {
                // Malformed lines are reported with the exception, and the method returns null so
                // the caller skips the line.
                displayMessage("ERROR decoding: " + line+ "\n" + ex.ToString());
            }
            return null;
        }
        // Show about dialog
        //
        private void aboutButton_Click(object sender, EventArgs e)
        {
            // Only the descriptive text is translated. The version from Params and the licence
            // line are appended as they stand.
            string message =
TextTranslation.Translate(
"A plugin for CamBam to create surface textures from tiled elements.\n" +
"Copyright 2015, Sam Example (http://www.texture-plugins.example).\nVersion: "
) + Params.Version + "\n" +
"Released under the GNU LGPL licence (<http://www.gnu.org/licenses/>)";

            System.Windows.Forms.MessageBox.Show(message);
        }

        // Process verbose check box change
        //
        private void verboseCB_CheckedChanged(object sender, EventArgs e)
        {
            // Changes made during a run wait until RunButton_Click reads the box at the next
            // start.
            if (!worker.IsBusy)
            {
                Params.verboseMode = verboseCB.Checked;
            }
        }

        // List all tiles
        //
        private void showTilesButton_Click(object sender, EventArgs e)
        {
            // Lists the tiles of the current scene, which is replaced at each Run.
            Params.scene.showTiles();
        }

        // Clear all commands
        //
        private void clearButton_Click(object sender, EventArgs e)
        {
            updating = true;
            // Nothing is removed unless the user confirms.
            DialogResult result = MessageBox.Show("This will delete all commands!", "Please confirm", MessageBoxButtons.OKCancel);
            if (result == DialogResult.OK)
            {
                CommandListBox.Items.Clear();
            }
            updating = false;
        }

        private void ImportCB_CheckedChanged(object sender, EventArgs e)
        {
            // Stored for the next session. The save methods themselves read ImportCB.Checked.
            Params.LoadIntoCamBam = ImportCB.Checked;
        }

        // Define any extra points to the three supplied

        private ArrayList infillPoints(Point p0, Point p1, Point p2)
        {
            ArrayList pointsList = new ArrayList();

            // With extra points turned off, saveXYZfile writes only the triangle's own vertices.
            if (!Params.includeExtraPoint)
            {
                return pointsList;
            }
            // Calculate the lengths of triangle sides

            double w01 = Math.Sqrt((p1.X - p0.X) * (p1.X - p0.X) + (p1.Y - p0.Y) * (p1.Y - p0.Y) + (p1.Z - p0.Z) * (p1.Z - p0.Z));
            // Side lengths are measured in 3D.
            double w12 = Math.Sqrt((p2.X - p1.X) * (p2.X - p1.X) + (p2.Y - p1.Y) * (p2.Y - p1.Y) + (p2.Z - p1.Z) * (p2.Z - p1.Z));
            double w20 = Math.Sqrt((p0.X - p2.X) * (p0.X - p2.X) + (p0.Y - p2.Y) * (p0.Y - p2.Y) + (p0.Z - p2.Z) * (p0.Z - p2.Z));
            // The longest and shortest sides drive both tests below.
            double wmax = Math.Max(Math.Max(w01, w12), w20);
            double wmin = Math.Min(Math.Min(w01, w12), w20);

            // Add extra points in chosen to keep the side lengths the same and keep angles to be approx 90
            //
            if ((wmax / w01 > Params.triSideRatio2) || (wmax / w12 > Params.triSideRatio2) || (wmax / w20 > Params.triSideRatio2))
            {
                // Centroid
                double nx = (p0.X + p1.X + p2.X) / 3;
                double ny = (p0.Y + p1.Y + p2.Y) / 3;
                double nz = (p0.Z + p1.Z + p2.Z) / 3;
                pointsList.Add(new Point(nx, ny, nz));
            }
            // Each short side gets its midpoint. In the example only side 0-1 is short enough.
            if (wmax / w01 > Params.triSideRatio2)
            {
                // Mid point of 0->1
                double nx = (p0.X + p1.X) / 2;
                double ny = (p0.Y + p1.Y) / 2;
                double nz = (p0.Z + p1.Z) / 2;
                pointsList.Add(new Point(nx, ny, nz));
            }

            if (wmax / w12 > Params.triSideRatio2)
            {
                // Mid point of 1->2
                double nx = (p1.X + p2.X) / 2;
                double ny = (p1.Y + p2.Y) / 2;
                double nz = (p1.Z + p2.Z) / 2;
                pointsList.Add(new Point(nx, ny, nz));
            }

            if (wmax / w20 > Params.triSideRatio2)
            {
                // Mid point of 2->0
                double nx = (p2.X + p0.X) / 2;
                double ny = (p2.Y + p0.Y) / 2;
                double nz = (p2.Z + p0.Z) / 2;
                pointsList.Add(new Point(nx, ny, nz));
            }

            // Extra points if one of the sides is much shorter than the other
            //

            if (w01 / wmin > Params.triSideRatio2)
            {
                // add intermediate points along w01
                int nadd = (int)(Math.Floor(w01 / (wmin * Params.triSideRatio1)));
                for (int i = 0; i < nadd; i++)
                {
                    double nx = p0.X + (p1.X - p0.X) * i / nadd;
                    double ny = p0.Y + (p1.Y - p0.Y) * i / nadd;
                    double nz = p0.Z + (p1.Z - p0.Z) * i / nadd;
                    pointsList.Add(new Point(nx, ny, nz));
                }
            }
            // The same spacing along side 1-2, starting at p1.
            if (w12 / wmin > Params.triSideRatio2)
            {
                // add intermediate points along w12
                int nadd = (int)(Math.Floor(w12 / (wmin * Params.triSideRatio1)));
                for (int i = 0; i < nadd; i++)
                {
                    double nx = p1.X + (p2.X - p1.X) * i / nadd;
                    double ny = p1.Y + (p2.Y - p1.Y) * i / nadd;
                    double nz = p1.Z + (p2.Z - p1.Z) * i / nadd;
                    pointsList.Add(new Point(nx, ny, nz));
                }
            }
            // The same spacing along side 2-0, starting at p2.
            if (w20 / wmin > Params.triSideRatio2)
            {
                // add intermediate points along w20
                int nadd = (int)(Math.Floor(w20 / (wmin * Params.triSideRatio1)));
                for (int i = 0; i < nadd; i++)
                {
                    double nx = p2.X + (p0.X - p2.X) * i / nadd;
                    double ny = p2.Y + (p0.Y - p2.Y) * i / nadd;
                    double nz = p2.Z + (p0.Z - p2.Z) * i / nadd;
                    pointsList.Add(new Point(nx, ny, nz));
                }
            }
            return pointsList;
        }
        private void includeExtraCB_CheckedChanged(object sender, EventArgs e)
        {
            // Takes effect on the next XYZ save, where infillPoints reads this flag.
            Params.includeExtraPoint = includeExtraCB.Checked;
        }

        private void triRatioCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The new ratio is used by infillPoints from the next XYZ save. Combo items are whole
            // numbers, so parsing does not depend on culture.
            Params.triSideRatio2 = Double.Parse((String)triRatioCombo.SelectedItem);
        }
    }
}
