// Stand-in for the host program (CamBam): a drawing, its layers and surfaces, with only what the plug-in calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace CamBam.CAD
{
    public class CADFile
    {
        public bool Modified;
        public Layer ActiveLayer;

        // The new layer becomes the active one
        public Layer CreateLayer(string name)
        {
            ActiveLayer = new Layer(name);
            return ActiveLayer;
        }

        public void Add(Surface surface, Layer layer)
        {
            layer.surfaces.Add(surface);
        }
    }

    public class Layer
    {
        string name;
        internal List<Surface> surfaces = new List<Surface>();

        internal Layer(string name)
        {
            this.name = name;
        }

        // Shows the layer's name and how many triangles its surfaces hold
        public void Update()
        {
            int count = 0;
            foreach (Surface surface in surfaces)
            {
                count += surface.triangles.Count;
            }
            Console.WriteLine(name + ": " + count + " triangles");
        }
    }

    public class Surface
    {
        internal List<double[]> triangles = new List<double[]>();

        // A RAW file holds one triangle a line: nine numbers, the three vertices' x y z
        public void LoadFromRAW(string fileName)
        {
            foreach (string line in File.ReadAllLines(fileName))
            {
                string[] tokens = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                double[] triangle = new double[9];
                for (int i = 0; i < 9; i++)
                {
                    triangle[i] = double.Parse(tokens[i], CultureInfo.InvariantCulture);
                }
                triangles.Add(triangle);
            }
        }
    }
}
