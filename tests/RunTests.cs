using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using CamBam.UI;
using TextureBuilder;
using Xunit;
using Point = TextureBuilder.Point;

public class RunTests
{
    static readonly double[] Triangle = { 0, 0, 0, 1, 0, 0, 0, 1, 0 };

    static byte[] BinaryStl(int facets, string header)
    {
        MemoryStream stream = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(stream);
        writer.Write(Encoding.ASCII.GetBytes(header.PadRight(80, '\0')));
        writer.Write((uint)facets);
        for (int i = 0; i < facets; i++)
        {
            foreach (float value in new float[] { 0, 0, 1, i, 0, 0, i + 1, 0, 0, i, 1, 0 })
            {
                writer.Write(value);
            }
            writer.Write((ushort)0);
        }
        return stream.ToArray();
    }

    static string Lines(string text)
    {
        return text.Replace("\r", "");
    }

    [Fact]
    public void LoadReadsPointCloudsTextAndBinaryStlRawAndImages()
    {
        // Where the decimal separator is a comma, files still hold numbers with a decimal point
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        using (Dialog d = new Dialog())
        {
            d.Write("pts.csv", "0,0,1\n0.0005,0,1\n1,0,2\n0,1,3\n");
            d.Write("text.stl", Dialog.Stl(Triangle));
            File.WriteAllBytes(Path.Combine(d.Dir, "bin.stl"), BinaryStl(2, ""));
            File.WriteAllBytes(Path.Combine(d.Dir, "solid.stl"), BinaryStl(1, "solid exported"));
            d.Write("tri.raw", "0 0 0 1 0 0 0 1 0\n1 1 1 2 1 1 1 2 1\n");
            d.WriteImage("img.png", 6, 4, Color.White);
            d.Run("Load(pts.csv)", "Load(text.stl,T)", "Load(bin.stl,B)", "Load(solid.stl,S)", "Load(tri.raw,R)",
                  "Load(img.png,I,1,0,10,0)", "Load(img.png,J,1,0,0,10)");
            Thread.CurrentThread.CurrentCulture = culture;

            Assert.Equal(new[] { 1.0, 2, 3 }, Dialog.Tile("pts").points.Cast<Point>().Select(p => p.Z));
            Assert.Equal("0,0,0 1,0,0 0,1,0", Dialog.Faces("T"));
            Assert.Equal("0,0,0 1,0,0 0,1,0\n1,0,0 2,0,0 1,1,0", Dialog.Faces("B"));
            Assert.Equal("0,0,0 1,0,0 0,1,0", Dialog.Faces("S"));
            Assert.Equal("0,0,0 1,0,0 0,1,0\n1,1,1 2,1,1 1,2,1", Dialog.Faces("R"));
            Assert.Equal(35, Dialog.Tile("I").points.Count);
            Assert.All(Dialog.Tile("I").points.Cast<Point>(), p => Assert.Equal(9.961, p.Z, 3));
            Assert.All(Dialog.Tile("J").points.Cast<Point>(), p => Assert.Equal(0.039, p.Z, 3));
        }
    }

    [Fact]
    public void SaveWritesCsvStlAndRawTriangulatingEachCloudTileAlone()
    {
        using (Dialog d = new Dialog())
        {
            d.Write("p.csv", Dialog.Grid(4, 3, 0));
            d.Write("q.csv", Dialog.Grid(4, 3, 10));
            d.Write("tri.stl", Dialog.Stl(Triangle, Triangle));
            d.Run("Load(p.csv,P)", "Load(tri.stl,A)", "Load(q.csv,Q)",
                  "Save(P,out.csv)", "Save(P,out.stl)", "Save(P,p.raw)", "Save(*,all.raw)");

            Assert.Equal(Dialog.Grid(4, 3, 0), Lines(d.Read("out.csv")));
            Assert.Equal(12, Regex.Matches(d.Read("out.stl"), "endfacet").Count);
            Assert.Equal(12, Lines(d.Read("p.raw")).Split('\n').Length - 1);
            Assert.Equal(26, Lines(d.Read("all.raw")).Split('\n').Length - 1);
        }
    }

    [Fact]
    public void SaveAddsExtraPointsToLongThinFacesAndImportsTheFileIntoTheHost()
    {
        using (Dialog d = new Dialog())
        {
            new CamBamUI();
            StringWriter host = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(host);
            d.Write("thin.stl", Dialog.Stl(new double[] { 0, 0, 0, 10, 0, 0, 0, 1, 0 }));
            d.Control<CheckBox>("includeExtraCB").Checked = true;
            d.Control<CheckBox>("ImportCB").Checked = true;
            d.Run("Load(thin.stl,A)", "Save(A,a.csv)", "Save(A,a.raw)");
            Console.SetOut(console);

            Assert.Equal(25, Lines(d.Read("a.csv")).Split('\n').Length - 1);
            Assert.Equal(d.Dir + "\\a.raw\nNew Layer: 1 triangles\n", Lines(host.ToString()));
            Assert.True(CamBamUI.MainUI.ActiveView.CADFile.Modified);
        }
    }

    static string Scene()
    {
        return string.Join("\n", Params.scene.tiles.Select(t => (t.active ? "+" : "-") + t.name + ": " + Dialog.Faces(t.name)));
    }

    [Fact]
    public void TheTileCommandsChangeTheSceneByNameOrShortcut()
    {
        using (Dialog d = new Dialog())
        {
            d.Write("tri.stl", Dialog.Stl(Triangle));
            string messages = d.Run("Load(tri.stl,A)", "Scale(A,2,3,1)", "Translate(A,1,1,1)", "Rotate(A,90,1,1)",
                "Copy(A>B,10,0,0)", "RepeatLinear(B,2,5,1,0)", "RepeatPolar(A,2,180,1,1)", "Group(B&B+RL1-0>G)",
                "Disable(G)", "Enable(B)", "Rename(A+RP1>P)", "# Scale(*,0,0,0)", "Frobnicate(A)", "", "Translate(Nowhere,1,1,1)");
            string scene = Scene();

            Assert.Equal("+A: 1,1,1 1,3,1 -2,1,1\n" +
                         "+B: 11,1,1 11,3,1 8,1,1\n" +
                         "-B+RL1-0: 16,1,1 16,3,1 13,1,1\n" +
                         "+P: 1,1,1 1,-1,1 4,1,1\n" +
                         "-G: 11,1,1 11,3,1 8,1,1\n16,1,1 16,3,1 13,1,1", scene);
            Assert.Contains("<Frobnicate(A)> invalid command.", messages);
            Assert.Contains("ERROR at line: 13<> invalid command.", messages);
            Assert.Contains("Tile not found: Nowhere", messages);

            d.Control<CheckBox>("verboseCB").Checked = true;
            int progress = 0;
            d.Worker.ProgressChanged += (sender, e) => progress = Math.Max(progress, e.ProgressPercentage);
            messages = d.Run("L(tri.stl,A)", "sc(A,2,3,1)", "T(A,1,1,1)", "R(A,90,1,1)", "C(A>B,10,0,0)", "RL(B,2,5,1,0)",
                "RP(A,2,180,1,1)", "G(B&B+RL1-0>G)", "D(G)", "E(B)", "RN(A+RP1>P)");

            Assert.Equal(scene, Scene());
            Assert.Contains("Rotating tile: A", messages);
            Assert.Equal(100, progress);

            d.Run("L(tri.stl,A)", "C(A>A,0,0,1)");
            Assert.Equal(new[] { "A0", "A1" }, Params.scene.tiles.Select(t => t.name + ((Triangle)t.faces[0]).Vertex1.Z));
        }
    }

    [Fact]
    public void GroupKeepsOutTilesOfAnotherType()
    {
        using (Dialog d = new Dialog())
        {
            d.Write("tri.stl", Dialog.Stl(Triangle));
            d.Write("p.csv", Dialog.Grid(2, 2, 0));
            string messages = d.Run("Load(tri.stl,A)", "Load(p.csv,P)", "Group(A&P>G)");

            Assert.Contains("WARNING: tile P cannot be grouped with the first one in the list", messages);
            Assert.Single(Dialog.Tile("G").faces);
            Assert.Empty(Dialog.Tile("G").points);
            Assert.True(Dialog.Tile("P").active);
        }
    }

    [Fact]
    public void ALineThatIsNotThreeNumbersIsReported()
    {
        using (Dialog d = new Dialog())
        {
            d.Write("bad.csv", "0,0,0\nx,y,z\n\n");
            d.Write("bad.raw", "0 0 0 1 0 0 0 1 0\n\n");

            Assert.Contains("ERROR decoding: x,y,z", d.Run("Load(bad.csv,B)", "Load(bad.raw,R)", "Save(*,all.csv)"));
            Assert.Equal("0,0,0\n0,0,0\n1,0,0\n0,1,0\n", Lines(d.Read("all.csv")));
        }
    }
}
