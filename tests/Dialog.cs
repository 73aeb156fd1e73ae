using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TextureBuilder;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The plug-in's dialog, shown and driven through its own controls and worker, with a folder of
/// its own for the commands' files.
/// </summary>
class Dialog : IDisposable
{
    public readonly string Dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    public readonly TextureBuilderUIForm Form;
    public readonly BackgroundWorker Worker;

    public Dialog()
    {
        Directory.CreateDirectory(Dir);
        Params.dirPath = Dir;
        Params.commandItems = new ArrayList();
        Params.modelName = "";
        Params.verboseMode = Params.includeExtraPoint = Params.LoadIntoCamBam = false;
        Params.triSideRatio2 = 8.0;
        Form = new TextureBuilderUIForm();
        Form.Show();
        Worker = (BackgroundWorker)typeof(TextureBuilderUIForm).GetField("worker", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
    }

    public T Control<T>(string name) where T : Control
    {
        return (T)Form.Controls.Find(name, true)[0];
    }

    public void Click(string button)
    {
        Control<Button>(button).PerformClick();
    }

    public string Write(string fileName, string text)
    {
        File.WriteAllText(Path.Combine(Dir, fileName), text);
        return Path.Combine(Dir, fileName);
    }

    public string Read(string fileName)
    {
        return File.ReadAllText(Path.Combine(Dir, fileName));
    }

    /// <summary>
    /// Runs the commands with the Run button and returns what the message box shows.
    /// </summary>
    public string Run(params string[] commands)
    {
        ListBox list = Control<ListBox>("CommandListBox");
        list.Items.Clear();
        list.Items.AddRange(commands);
        Click("RunButton");
        while (Worker.IsBusy)
        {
            Application.DoEvents();
            Thread.Sleep(1);
        }
        Application.DoEvents();
        return Control<RichTextBox>("messageTB").Text;
    }

    public static Tile Tile(string name)
    {
        return Params.scene.tiles.Single(tile => tile.name == name);
    }

    /// <summary>
    /// The vertices of a face tile, one triangle a line.
    /// </summary>
    public static string Faces(string name)
    {
        return string.Join("\n", Tile(name).faces.Cast<Triangle>().Select(t =>
            string.Join(" ", new[] { t.Vertex1, t.Vertex2, t.Vertex3 }.Select(p => p.X + "," + p.Y + "," + p.Z))));
    }

    /// <summary>
    /// A text STL of the given triangles, nine numbers each.
    /// </summary>
    public static string Stl(params double[][] triangles)
    {
        return "solid t\n" + string.Concat(triangles.Select(t => "facet normal 0 0 1\n  outer loop\n" +
            "    vertex " + t[0] + " " + t[1] + " " + t[2] + "\n    vertex " + t[3] + " " + t[4] + " " + t[5] + "\n" +
            "    vertex " + t[6] + " " + t[7] + " " + t[8] + "\n  endloop\nendfacet\n")) + "endsolid t\n";
    }

    /// <summary>
    /// A point cloud of nx by ny points one unit apart, with Z = x + y.
    /// </summary>
    public static string Grid(int nx, int ny, double x0)
    {
        return string.Concat(Enumerable.Range(0, nx * ny).Select(i => (x0 + i % nx) + "," + i / nx + "," + (i % nx + i / nx) + "\n"));
    }

    public void WriteImage(string fileName, int width, int height, Color color)
    {
        using (Bitmap image = new Bitmap(width, height))
        {
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(color);
            }
            image.Save(Path.Combine(Dir, fileName), ImageFormat.Png);
        }
    }

    /// <summary>
    /// Answers the next modal box from a timer once it is open.
    /// </summary>
    public static void Answer(Action<Form> answer)
    {
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        timer.Interval = 50;
        timer.Tick += (sender, e) =>
        {
            timer.Stop();
            answer(Application.OpenForms[Application.OpenForms.Count - 1]);
        };
        timer.Start();
    }

    /// <summary>
    /// The text of a message box (Mono's MessageBox form keeps it in a field).
    /// </summary>
    public static string MessageText(Form box)
    {
        return (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
    }

    public void Dispose()
    {
        Form.Close();
        Directory.Delete(Dir, true);
    }
}
