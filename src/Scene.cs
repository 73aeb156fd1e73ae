/*
 * Keeps a scene's tiles in insertion order, removes a tile by name and shows a numbered list of
 * all of them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TextureBuilder
{
    class Scene
    {
        public List<Tile> tiles;

        public Scene()
        {
            tiles = new List<Tile>();
        }

        public void addTile(Tile tile)
        {
            tiles.Add(tile);
        }


        /// <summary>
        /// Removes the first tile whose name equals the given tile's. It returns at once, so the
        /// list is never enumerated after it changes, and it returns false when no name matches.
        /// </summary>
        public bool removeTile(Tile tile)
        {
            foreach (Tile el in tiles)
            {
                if (tile.name.Equals(el.name))
                {
                    tiles.Remove(el);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Each line reads "+1: name" for an active tile or "-2: name" for an inactive one,
        /// numbered from 1. An empty list shows an empty box, and Show does not block the caller.
        /// </summary>
        public void showTiles()
        {
            string msg = "";
            string ac = "+";
            int j = 0;
            foreach (Tile el in tiles)
            {
                j++;
                if (el.active)
                    ac = "+";
                else
                    ac = "-";
                if (j == 1)
                    msg = ac + j + ": " + el.name;
                else msg = msg +"\n" + ac + j + ": " + el.name;
            }
            {
                ScrollingMessageBox smb = new ScrollingMessageBox(msg);
                smb.Show();
            }
        }
    }
}
