using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TextureBuilder;
using Xunit;

public class RuleTests
{
    static List<Triangle> Triangulate(List<Point> points)
    {
        BackgroundWorker worker = new BackgroundWorker();
        worker.WorkerReportsProgress = true;
        Params.verboseMode = false;
        return new DelaunayTriangulation2d(worker).Triangulate(points, null);
    }

    [Fact]
    public void AGridIsTriangulatedIntoTwoTrianglesASquareWithNoPointInsideACircumcircle()
    {
        List<Point> grid = new List<Point>();
        for (int i = 0; i < 9; i++)
        {
            grid.Add(new Point(i % 3, i / 3, i));
        }
        List<Triangle> triangles = Triangulate(grid);

        Assert.Equal(8, triangles.Count);
        Assert.All(triangles, t => Assert.All(grid, p => Assert.True(t.ContainsInCircumcircle(p) <= 0)));
        double area = triangles.Sum(t => Math.Abs((t.Vertex2.X - t.Vertex1.X) * (t.Vertex3.Y - t.Vertex1.Y) - (t.Vertex2.Y - t.Vertex1.Y) * (t.Vertex3.X - t.Vertex1.X)) / 2);
        Assert.Equal(4, area, 9);
    }

    [Fact]
    public void FewerThanThreePointsAreRefused()
    {
        Assert.Throws<ArgumentException>(() => Triangulate(new List<Point> { new Point(0, 0, 0), new Point(1, 0, 0) }));
    }

    [Fact]
    public void ScalingTurnsAFaceOverOnlyWhenOneOfXAndYIsMirrored()
    {
        Tile tile = new Tile("A");
        Triangle face = new Triangle(new Point(0, 0, 0), new Point(1, 0, 0), new Point(0, 1, 0));
        tile.addFace(face);

        tile.scale(-1, 1, 1);
        Assert.Equal(new[] { 0.0, 0, -1 }, new[] { face.Vertex1.X, face.Vertex2.X, face.Vertex3.X });
        tile.scale(-1, -1, 1);
        Assert.Equal(new[] { 0.0, 0, 1 }, new[] { face.Vertex1.X, face.Vertex2.X, face.Vertex3.X });
    }

    [Fact]
    public void ShortcutsAreReadInAnyCaseAndNamesOnlyAsWritten()
    {
        Assert.Equal(4, Params.getCommandIndex("rl(A,2,1,2,1)"));
        Assert.Equal(3, Params.getCommandIndex("Rotate(A,90,0,0)"));
        Assert.Equal(-1, Params.getCommandIndex("rotate(A,90,0,0)"));
    }
}
