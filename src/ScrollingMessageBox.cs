/*
 * Shows a multi-line text as one selectable row per line and, on Details, pops up each matching
 * tile's enabled state, point count and bounding box. Selecting a row stores its text, and
 * clicking Details matches that text against the names of tiles in Params.scene.tiles. The two
 * handlers share only the selectedItem string.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TextureBuilder
{
    /// <summary>
    /// Display info in a window with the message box as a container
    /// We override the window to allow verbose messages rather than the MS messsages 
    /// facility, where we can select a line and view the details of a tile
    /// </summary>
    
    public partial class ScrollingMessageBox : Form
    {
        /// <summary>
        /// Holds the text of the last row the user selected, as set by the selection handler.
        /// </summary>
        string selectedItem=""; // what verbose line was clicked
        
        public ScrollingMessageBox(string text)
        {
            InitializeComponent();
            // Runs CamBam's text translation on the form before the rows are filled in.
            CamBam.Util.TextTranslation.Translate(this);

            // Splitting on '\n' alone gives one row per line; an ending newline adds an empty last
            // row.
            string[] lines= text.Split('\n');
            messageLB.Items.AddRange(lines);
        }
        /// <summary>
        /// close the parent window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// to show the data on the object in more detail when the details button clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void detailsButton_Click(object sender, EventArgs e)
        {
            // first find the tile the user selected and print it's coordinates
            foreach (Tile tile in Params.scene.tiles)
            {
             // A tile matches when the selected row ends with its name, so a row can match more
             // than one tile (a row ending "A+RP1" also ends with "RP1"), and each match opens its
             // own box.
             if (selectedItem.EndsWith(tile.name) == true)
             {

              // The extremes start at the opposite ends of the double range, so the first vertex
              // sets them. A tile with no vertices reports these starting values unchanged.
              double minX = double.MaxValue; double minY = minX; double minZ = minX;
              double maxX = double.MinValue; double maxY = maxX; double maxZ = maxX;

              // Cloud tiles are measured from their points, and face tiles from all three vertices
              // of every triangle.
              if (tile.tileType == Params.CLOUDtype)
              {
               foreach (Point point in tile.points)
               {
                if (point.X > maxX) maxX = point.X;
                if (point.Y > maxY) maxY = point.Y;
                if (point.Z > maxZ) maxZ = point.Z;
                if (point.X < minX) minX = point.X;
                if (point.Y < minY) minY = point.Y;
                if (point.Z < minZ) minZ = point.Z;
               } // endfor
              } // endif
              else
              {
               foreach (Triangle face in tile.faces)
               {
                if (face.Vertex1.X > maxX) maxX = face.Vertex1.X;
                if (face.Vertex1.Y > maxY) maxY = face.Vertex1.Y;
                if (face.Vertex1.Z > maxZ) maxZ = face.Vertex1.Z;
                if (face.Vertex2.X > maxX) maxX = face.Vertex2.X;
                if (face.Vertex2.Y > maxY) maxY = face.Vertex2.Y;
                if (face.Vertex2.Z > maxZ) maxZ = face.Vertex2.Z;
                if (face.Vertex3.X > maxX) maxX = face.Vertex3.X;
                if (face.Vertex3.Y > maxY) maxY = face.Vertex3.Y;
                if (face.Vertex3.Z > maxZ) maxZ = face.Vertex3.Z;
                if (face.Vertex1.X < minX) minX = face.Vertex1.X;
                if (face.Vertex1.Y < minY) minY = face.Vertex1.Y;
                if (face.Vertex1.Z < minZ) minZ = face.Vertex1.Z;
                if (face.Vertex2.X < minX) minX = face.Vertex2.X;
                if (face.Vertex2.Y < minY) minY = face.Vertex2.Y;
                if (face.Vertex2.Z < minZ) minZ = face.Vertex2.Z;
                if (face.Vertex3.X < minX) minX = face.Vertex3.X;
                if (face.Vertex3.Y < minY) minY = face.Vertex3.Y;
                if (face.Vertex3.Z < minZ) minZ = face.Vertex3.Z;
               } // endfor
              } // endelse

              string ending = "Enabled";
             if (tile.active == false) ending = "Disabled";
             // The point count comes from tile.points for both tile types.
             string msg = "Details for Tile: " + tile.name + " ["+ending+"]" +
                      "\nNumber of points: " + tile.points.Count +
                      "\nBounding box:" +
                      "\n\tFrom: (" + minX + "," + minY + "," + minZ + ") " +
                      "\n\tTo: (" + maxX + "," + maxY + "," + maxZ + ")";
              MessageBox.Show(msg); 
             } // endif
            } // endfor
        } // enddetailsbutton_click 

        /// <summary>
        /// Store the selected info in the dialog..
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void messageLB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items were added as strings in the constructor, so the cast holds for any selected
            // row.
            selectedItem = (string)messageLB.SelectedItem; // store it in the var
        } // endmessageLB_SelectIndexChanged

    } // endclass
} // endnamespace
