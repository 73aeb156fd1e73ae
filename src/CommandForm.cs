/*
 * Edits one script command line in a dialog: the constructor parses the given text into the form's
 * fields, the user picks a command and changes its values, and getCommand rebuilds the text.
 * decodeCommand and encodeCommand share one argument layout per switch case, so the token
 * positions read in one must match the order written in the other. A combo position is mapped
 * through Params.commandIndex to a case number, and that number decides which fields are enabled
 * and how the value labels read. Decoding also records tile names in Params.tileList, including
 * the names that repeat and copy commands will produce. The caller reads getCommand after the form
 * closes, and OK decides whether the edited text or the original is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CamBam.UI;
using CamBam.Util;
using CamBam.CAD;

namespace TextureBuilder
{
    public partial class CommandForm : Form
    {
        /// <summary>
        /// Original text, returned unchanged by getCommand when the dialog is not accepted.
        /// </summary>
        private string commandString;
        private Scene scene;
        /// <summary>
        /// Set to true only by Accept and to false by Close. It keeps its default false if the
        /// window is closed any other way, so getCommand then returns the original text.
        /// </summary>
        public bool OK;
        /// <summary>
        /// Case number used by the encode and enable switches, kept apart from the combo position
        /// in selectedCommand.
        /// </summary>
        private int commandIndex;
        /// <summary>
        /// Combo position of the chosen command. -1 means none is chosen, and encodeCommand then
        /// returns the comment box text instead of a command.
        /// </summary>
        private int selectedCommand = -1;
        /// <summary>
        /// True when the decoded text began with Params.comment. encodeCommand puts the prefix
        /// back, so a commented-out command stays commented after editing.
        /// </summary>
        private bool isComment;

        /// <summary>
        /// Builds only the controls: no translation, no combo entries and no decoded command.
        /// </summary>
        public CommandForm()
        {
            InitializeComponent();
        }

        public CommandForm(string commandString)
        {
            InitializeComponent();
            TextTranslation.Translate(this);
            this.commandString = commandString;
            // Entries are added in Params.commands order, so a combo position is also the index
            // into Params.commands that encodeCommand uses for the command word.
            foreach (string command in Params.commands)
            {
                CommandCombo.Items.Add(command);
            }

            scene = Params.scene;
            // Fields are reset first, so parameters the decoded command does not set show zero
            // defaults.
            clearFields();
            // Changing the combo selection inside decodeCommand fires
            // CommandCombo_SelectedIndexChanged, which enables the fields and sets the labels for
            // the decoded command.
            decodeCommand(commandString);
        }

        /// <summary>
        /// Returns the rebuilt text only after Accept. Otherwise it returns the string passed to
        /// the constructor, so cancelling never alters the caller's command.
        /// </summary>
        public string getCommand()
        {
            if (OK)
            {
                return encodeCommand();
            }
            return commandString;
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.OK = false;
            this.Close();
        }

        private void AcceptButton_Click(object sender, EventArgs e)
        {
            this.OK = true;
            this.Close();
        }

        /// <summary>
        /// Runs both on a user choice and when decodeCommand sets the selection. The combo position
        /// is translated to a case number before the fields and labels are updated.
        /// </summary>
        private void CommandCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedCommand = CommandCombo.SelectedIndex;
            commandIndex = Params.commandIndex[selectedCommand];
            enableFields(commandIndex);
            setLabels(commandIndex);
        }

        /// <summary>
        /// Numeric fields get integer or decimal zeros so that an untouched field still encodes as
        /// a number. File and name are left empty, and an empty name makes an import derive its
        /// name from the file.
        /// </summary>
        private void clearFields()
        {
            fileTB.Text = "";
            nameTB.Text = "";
            XnumberTB.Text = "0";
            YnumberTB.Text = "0";
            AnumberTB.Text = "0";
            XvalueTB.Text = "0.0";
            YvalueTB.Text = "0.0";
            ZvalueTB.Text = "0.0";
            AvalueTB.Text = "0.0";
        }

        /// <summary>
        /// Joins the field texts in the argument order of the commandIndex case. For example, a
        /// translate with name "a" and values 1, 2 and 0 gives the command word followed by
        /// "(a,1,2,0)". Field text goes in exactly as typed, with no check or escaping of commas.
        /// </summary>
        private string encodeCommand()
        {
            int index = selectedCommand;
            string command = "";

            if (index >= 0)
            {
                switch (commandIndex)
                {
                    case 0:	/* import file */
                        command = Params.commands[index] + "(" + fileTB.Text;
                        if (nameTB.Text.Equals("") || nameTB == null)
                        {
                            // With no name given, the name is the file text up to its last dot:
                            // "wood.png" gives "wood". Because index1 must be above 0, a
                            // leading-dot text such as ".png" is used whole, and so is a text with
                            // no dot. Only file and name are written in this branch.
                            int index1 = fileTB.Text.LastIndexOf('.');
                            string texture;
                            texture = fileTB.Text;
                            if (index1 > 0)
                            {
                                texture = fileTB.Text.Substring(0, index1);
                            }
                            command += "," + texture;
                            command += ")";
                        }
                        else
                        {
                            string extension = "";
                            int index2 = fileTB.Text.LastIndexOf('.');
                            if (index2 > 0)
                            {
                                extension = fileTB.Text.Substring(index2);
                            }
                            command += "," + nameTB.Text;
                            // Only image extensions, compared case-insensitively, get the four
                            // extra values that setLabels names downsize factor, simplify error,
                            // Z-White and Z-Black. For example, "Wood.PNG" with name "w" gives
                            // "(Wood.PNG,w,0.0,0.0,0.0,0.0)". Any other extension gets file and
                            // name only.
                            if (extension.ToLower().Equals(".bmp") || extension.ToLower().Equals(".gif") || extension.ToLower().Equals(".jpg") ||
                                extension.ToLower().Equals(".jpeg") || extension.ToLower().Equals(".png") || extension.ToLower().Equals(".tiff"))
                            {
                                command += "," + XvalueTB.Text + "," + YvalueTB.Text + "," + ZvalueTB.Text + "," + AvalueTB.Text;
                            }
                            command += ")";
                        }
                        break;
                    case 1:	/* scale by name */
                        command = Params.commands[index] + "(" + nameTB.Text + "," + XvalueTB.Text + "," + YvalueTB.Text + "," + ZvalueTB.Text + ")";
                        break;
                    case 2:	/* translate by name */
                        command = Params.commands[index] + "(" + nameTB.Text + "," + XvalueTB.Text + "," + YvalueTB.Text + "," + ZvalueTB.Text + ")";
                        break;
                    case 3:	/* rotate Z by name */
                        // The angle is written before X and Y, which is the order decodeCommand
                        // reads from tokens 2 to 4.
                        command = Params.commands[index] + "(" + nameTB.Text + "," + AvalueTB.Text + "," + XvalueTB.Text + "," + YvalueTB.Text + ")";
                        break;
                    case 4: /* repeat in X and Y by name */
                        // Order is name, X count, X step, Y count, Y step, matching decode case 4.
                        command = Params.commands[index] + "(" + nameTB.Text + "," + XnumberTB.Text + "," + XvalueTB.Text + "," + YnumberTB.Text + "," + YvalueTB.Text + ")";
                        break;
                    case 5:	/* repeat around a point by name */
                        // Order is name, count, angle, X, Y, matching decode case 5.
                        command = Params.commands[index] + "(" + nameTB.Text + "," + AnumberTB.Text + "," + AvalueTB.Text + "," + XvalueTB.Text + "," + YvalueTB.Text + ")";
                        break;
                    case 6:	/* save by name to file */
                        command = Params.commands[index] + "(" + nameTB.Text + "," + fileTB.Text + ")";
                        break;
                    case 7:	/* group by names */
                        command = Params.commands[index] + "(" + nameTB.Text + ")";
                        break;
                    case 8: /* copy by name */
                        command = Params.commands[index] + "(" + nameTB.Text + "," + XvalueTB.Text + "," + YvalueTB.Text + "," + ZvalueTB.Text + ")";
                        break;
                    case 9: /* enable by name */
                        command = Params.commands[index] + "(" + nameTB.Text + ")";
                        break;
                    case 10:    /* disable by name */
                        command = Params.commands[index] + "(" + nameTB.Text + ")";
                        break;
                    case 11:    /* rename */
                        command = Params.commands[index] + "(" + nameTB.Text + ")";
                        break;
                    // An unknown case number leaves the command empty; only the comment prefix may
                    // then be added.
                    default:
                        break;
                }
            }
            else
            {
                // With no command selected, the comment box text becomes the whole line.
                command = commentTB.Text;
            }
            if (isComment)
            {
                command = Params.comment + command;
            }
            return command;
        }
        /// <summary>
        /// Strips the comment prefix, identifies the command, selects it in the combo and copies
        /// the tokens into fields by position; tokens[0] is not read. Any exception, such as too
        /// few tokens or a count that is not an integer, is shown in a message box and ends
        /// decoding. Fields filled before the failure keep their values.
        /// </summary>
        private void decodeCommand(string command)
        {
            isComment = false;
            if (command.StartsWith(Params.comment))
            {
                command = command.Substring(Params.comment.Length);
                isComment = true;
            }
            int index = Params.getCommandIndex(command);
            // Unrecognised text that is not commented keeps the cleared fields and no combo
            // selection, so accepting it encodes the comment box.
            if ((index < 0) && !isComment)
            {
                return;
            }
            // Commented text that is not a command is kept as free text in the comment box.
            if ((index < 0) && isComment)
            {
                commentTB.Text = command;
                return;
            }

            commandIndex = index;
            int sIndex = Params.getSelectedIndex(command);
            CommandCombo.SelectedIndex = sIndex;
            // Also set directly, so selectedCommand is correct even when the selection does not
            // change and no event fires.
            selectedCommand = sIndex;

            string[] tokens = Params.getTokens(command);
            try
            {
                switch (index)
                {
                    case 0:	/* import file */
                        fileTB.Text = tokens[1];
                        nameTB.Text = tokens[2];
                        // Values are optional and are read only when at least seven tokens are
                        // present. This matches encodeCommand, which adds them only for image
                        // files.
                        if (tokens.Count() >= 7)
                        {
                            XvalueTB.Text = tokens[3];
                            YvalueTB.Text = tokens[4];
                            ZvalueTB.Text = tokens[5];
                            AvalueTB.Text = tokens[6];
                        }
                        addTileToList(nameTB.Text);
                        break;
                    case 1:	/* scale by name */
                        nameTB.Text = tokens[1];
                        XvalueTB.Text = tokens[2];
                        YvalueTB.Text = tokens[3];
                        ZvalueTB.Text = tokens[4];
                        break;
                    case 2:	/* translate by name */
                        nameTB.Text = tokens[1];
                        XvalueTB.Text = tokens[2];
                        YvalueTB.Text = tokens[3];
                        ZvalueTB.Text = tokens[4];
                        break;
                    case 3:	/* rotate Z by name */
                        nameTB.Text = tokens[1];
                        AvalueTB.Text = tokens[2];
                        XvalueTB.Text = tokens[3];
                        YvalueTB.Text = tokens[4];
                        break;
                    case 4: /* repeat in X and Y by name */
                        nameTB.Text = tokens[1];
                        XnumberTB.Text = tokens[2];
                        XvalueTB.Text = tokens[3];
                        YnumberTB.Text = tokens[4];
                        YvalueTB.Text = tokens[5];
                        int xNum = int.Parse(XnumberTB.Text);
                        int yNum = int.Parse(YnumberTB.Text);
                        // The base name is replaced in the tile list by one name per grid cell.
                        // With counts 2 and 3 on "t", the names run from "t-0-0" to "t-1-2", six
                        // in all. A count of zero or less adds nothing but still removes the base
                        // name.
                        Params.tileList.Remove(nameTB.Text);
                        for (int i = 0; i < xNum; i++)
                        {
                            for (int j = 0; j < yNum; j++)
                            {
                                string name = nameTB.Text + "-" + i + "-" + j;
                                addTileToList(name);
                            }
                        }
                        break;
                    case 5:	/* repeat around a point by name */
                        nameTB.Text = tokens[1];
                        AnumberTB.Text = tokens[2];
                        AvalueTB.Text = tokens[3];
                        XvalueTB.Text = tokens[4];
                        YvalueTB.Text = tokens[5];
                        int angNum = int.Parse(AnumberTB.Text);
                        // The circular repeat works the same way: a count of 4 on "t" replaces "t"
                        // with "t-0" to "t-3".
                        Params.tileList.Remove(nameTB.Text);
                        for (int i = 0; i < angNum; i++)
                        {
                            string name = nameTB.Text + "-" + i;
                            addTileToList(name);
                        }
                        break;
                    case 6:	/* save by name to file */
                        nameTB.Text = tokens[1];
                        fileTB.Text = tokens[2];
                        break;
                    case 7:	/* group by names */
                        nameTB.Text = tokens[1];
                        break;
                    case 8: /* copy by name */
                        nameTB.Text = tokens[1];
                        XvalueTB.Text = tokens[2];
                        YvalueTB.Text = tokens[3];
                        ZvalueTB.Text = tokens[4];
                        // Copy keeps the source name and adds the name with "-copy" appended, for
                        // example "t" and "t-copy".
                        addTileToList(nameTB.Text);
                        string cname = nameTB.Text + "-copy";
                        addTileToList(cname);
                        break;
                    case 9: /* enable by name */
                        nameTB.Text = tokens[1];
                        break;
                    case 10:    /* disable by name */
                        nameTB.Text = tokens[1];
                        break;
                    case 11:    /* rename */
                        nameTB.Text = tokens[1];
                        break;
                    default:
                        break;
                }

            }
            catch (Exception e)
            {
                MessageBox.Show("Invalid command: " + command + "\n" + e.ToString());
                return;
            }
        }

        /// <summary>
        /// Adds the name only if it is absent, so decoding many commands lists each tile name once.
        /// </summary>
        private void addTileToList(string name)
        {
            if (!Params.tileList.Contains(name))
            {
                Params.tileList.Add(name);
            }
        }

        /// <summary>
        /// Only import (case 0) gives the four value fields their own meanings. Every other case,
        /// including an unknown one, restores the generic labels.
        /// </summary>
        private void setLabels(int index)
        {
            switch (index)
            {
                case 0:
                    XvalueLabel.Text = "Downsize factor";
                    YvalueLabel.Text = "Simplify error";
                    ZvalueLabel.Text = "Z-White";
                    AvalueLabel.Text = "Z-Black";
                    break;
                default:
                    XvalueLabel.Text = "X-value";
                    YvalueLabel.Text = "Y-value";
                    ZvalueLabel.Text = "Z-value";
                    AvalueLabel.Text = "A-Value";
                    break;
            }
        }

        /// <summary>
        /// Enables exactly the fields that encodeCommand reads for that case. Disabled fields keep
        /// their text, which encoding then ignores, and an unknown case leaves every enabled state
        /// as it was.
        /// </summary>
        private void enableFields(int index)
        {
            switch (index)
            {
                case 0:	/* import file */
                    fileTB.Enabled = true;
                    nameTB.Enabled = true;
                    XnumberTB.Enabled = false;
                    YnumberTB.Enabled = false;
                    AnumberTB.Enabled = false;
                    XvalueTB.Enabled = true;
                    YvalueTB.Enabled = true;
                    ZvalueTB.Enabled = true;
                    AvalueTB.Enabled = true;
                    break;
                case 1:	/* scale by name */
                    fileTB.Enabled = false;
                    nameTB.Enabled = true;
                    XnumberTB.Enabled = false;
                    YnumberTB.Enabled = false;
                    AnumberTB.Enabled = false;
                    XvalueTB.Enabled = true;
                    YvalueTB.Enabled = true;
                    ZvalueTB.Enabled = true;
                    AvalueTB.Enabled = false;
                    break;
                case 2:	/* translate by name */
                    fileTB.Enabled = false;
                    nameTB.Enabled = true;
                    XnumberTB.Enabled = false;
                    YnumberTB.Enabled = false;
                    AnumberTB.Enabled = false;
                    XvalueTB.Enabled = true;
                    YvalueTB.Enabled = true;
                    ZvalueTB.Enabled = true;
                    AvalueTB.Enabled = false;
                    break;
                case 3:	/* rotate Z by name */
                    fileTB.Enabled = false;
                    nameTB.Enabled = true;
                    XnumberTB.Enabled = false;
                    YnumberTB.Enabled = false;
                    AnumberTB.Enabled = false;
                    XvalueTB.Enabled = true;
                    YvalueTB.Enabled = true;
                    ZvalueTB.Enabled = false;
                    AvalueTB.Enabled = true;
                    break;
                case 4: /* repeat in X and Y by name */
                    fileTB.Enabled = false;
                    nameTB.Enabled = true;
                    XnumberTB.Enabled = true;
                    YnumberTB.Enabled = true;
                    AnumberTB.Enabled = false;
                    XvalueTB.Enabled = true;
                    YvalueTB.Enabled = true;
                    ZvalueTB.Enabled = false;
                    AvalueTB.Enabled = false;
                    break;
                case 5:	/* repeat around a point by name */
                    fileTB.Enabled = false;
                    nameTB.Enabled = true;
                    XnumberTB.Enabled = false;
                    YnumberTB.Enabled = false;
                    AnumberTB.Enabled = true;
                    XvalueTB.Enabled = true;
                    YvalueTB.Enabled = true;
                    ZvalueTB.Enabled = false;
                    AvalueTB.Enabled = true;
                    break;
                case 6:	/* save by name to file */
                    fileTB.Enabled = true;
                    nameTB.Enabled = true;
                    XnumberTB.Enabled = false;
                    YnumberTB.Enabled = false;
                    AnumberTB.Enabled = false;
                    XvalueTB.Enabled = false;
                    YvalueTB.Enabled = false;
                    ZvalueTB.Enabled = false;
                    AvalueTB.Enabled = false;
                    break;
                case 7:	/* group by names */
                    fileTB.Enabled = false;
                    nameTB.Enabled = true;
                    XnumberTB.Enabled = false;
                    YnumberTB.Enabled = false;
                    AnumberTB.Enabled = false;
                    XvalueTB.Enabled = false;
                    YvalueTB.Enabled = false;
                    ZvalueTB.Enabled = false;
                    AvalueTB.Enabled = false;
                    break;
                case 8: /* copy by name */
                    fileTB.Enabled = false;
                    nameTB.Enabled = true;
                    XnumberTB.Enabled = false;
                    YnumberTB.Enabled = false;
                    AnumberTB.Enabled = false;
                    XvalueTB.Enabled = true;
                    YvalueTB.Enabled = true;
                    ZvalueTB.Enabled = true;
                    AvalueTB.Enabled = false;
                    break;
                case 9: /* enable by name */
                    fileTB.Enabled = false;
                    nameTB.Enabled = true;
                    XnumberTB.Enabled = false;
                    YnumberTB.Enabled = false;
                    AnumberTB.Enabled = false;
                    XvalueTB.Enabled = false;
                    YvalueTB.Enabled = false;
                    ZvalueTB.Enabled = false;
                    AvalueTB.Enabled = false;
                    break;
                case 10: /* disable by name */
                    fileTB.Enabled = false;
                    nameTB.Enabled = true;
                    XnumberTB.Enabled = false;
                    YnumberTB.Enabled = false;
                    AnumberTB.Enabled = false;
                    XvalueTB.Enabled = false;
                    YvalueTB.Enabled = false;
                    ZvalueTB.Enabled = false;
                    AvalueTB.Enabled = false;
                    break;
                case 11: /* rename */
                    fileTB.Enabled = false;
                    nameTB.Enabled = true;
                    XnumberTB.Enabled = false;
                    YnumberTB.Enabled = false;
                    AnumberTB.Enabled = false;
                    XvalueTB.Enabled = false;
                    YvalueTB.Enabled = false;
                    ZvalueTB.Enabled = false;
                    AvalueTB.Enabled = false;
                    break;
            }
        }

        private void listTilesButton_Click(object sender, EventArgs e)
        {
            // Shows the tiles of the scene held in Params.scene.
            Params.scene.showTiles();
        }

    }
}
