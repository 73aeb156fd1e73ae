/*
 * Meshes a list of points by incremental Bowyer–Watson insertion. First a super triangle enclosing
 * every point is made. Each point then removes the triangles whose circumcircle holds it and
 * refills the hole with triangles fanned out from that point. Finally, the triangles tied to the
 * super triangle are dropped. The BackgroundWorker passed to the constructor gets percentage
 * progress and is checked for cancellation after each point.
 */
using System;
using System.Collections.Generic;
using CamBam.CAD;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
namespace TextureBuilder
{
    public class DelaunayTriangulation2d
    {
        /// <summary>
        /// Reused as progress state: after each point it first holds the difference from its last
        /// stored value, and it is reset to the current triangle total when progress is shown.
        /// </summary>
        private int count;        // number of triangles
        /// <summary>
        /// Expected final triangle count; dividing by it turns count into a percentage.
        /// </summary>
        private int estNumTri;    // estimated number of triangles for progress
        private BackgroundWorker worker;
        /// <summary>
        /// The progress block runs only when the change in count is a multiple of this step.
        /// </summary>
        private long displayStep = 500;

        /// <summary>
        /// Controller for triangulation, needs to be in class because of referencing to displayStep and worker
        /// </summary>
        public DelaunayTriangulation2d(BackgroundWorker worker)
        {
            this.worker = worker;
        }

        /// <summary>
        /// triangulate x,y,z points   
        ///after a 1997 reference
        ///code converted & modified to .NET c# compatibility 
        /// </summary>
        /// <param name="triangulationPoints"></param>
        /// <returns></returns>
        public List<Triangle>  Triangulate(List<Point> triangulationPoints, RichTextBox messageTB)
        {
           
            if (triangulationPoints.Count < 3)
            {
                throw new ArgumentException("Can not triangulate less than three vertices!");
            }
            #region Initialize
            // For example, 100 points give 2*100 - 2 - 10*4 = 158 expected triangles.
            estNumTri = 2 * triangulationPoints.Count - 2 - (int)System.Math.Sqrt(triangulationPoints.Count) * 4;


            List<Triangle> triangleList = new List<Triangle>();

            // Kept in a variable so that its corners can be matched and stripped after all points
            // are inserted.
            Triangle superTriangle = this.SuperTriangle(triangulationPoints);
            triangleList.Add( superTriangle);
            #endregion


            #region Triangulation starts here
            //the figures below show the running number of triangles

            if (Params.verboseMode) { messageTB.Invoke(new Action(() => messageTB.AppendText("\n>>"))); }
            for (int i = 0; i < triangulationPoints.Count; i++)
            {
                List<Edge> edges = new List<Edge>();
                
                // Note that we are doing this accessing the Descending. If made into recursive procedure however then maybe the forward list would be better
                for (int j = triangleList.Count - 1; j >= 0; j--)
                {
                    Triangle tempTriangle = triangleList[j];
                    // A positive result means the point lies inside this triangle's circumcircle,
                    // so the triangle is dropped and its three edges are kept to outline the hole.
                    if (tempTriangle.ContainsInCircumcircle(triangulationPoints[i]) > 0.0)
                    {
                        edges.Add(new Edge(tempTriangle.Vertex1, tempTriangle.Vertex2));
                        edges.Add(new Edge(tempTriangle.Vertex2, tempTriangle.Vertex3));
                        edges.Add(new Edge(tempTriangle.Vertex3, tempTriangle.Vertex1));

                        triangleList.RemoveAt(j);
                    }
                }

                // An edge listed twice belongs to two removed triangles, so it lies inside the
                // hole; removing both copies leaves only the hole's outer boundary. Removing l
                // before k keeps index k valid, since k < l.
                for (int k = edges.Count - 2; k >= 0; k--)
                {
                    for (int l = edges.Count - 1; l >= (k + 1); l--)
                    {
                        if (edges[k] == edges[l])
                        {
                            edges.RemoveAt(l);
                            edges.RemoveAt(k);
                            l--;
                        }
                    }
                }

                // Each boundary edge joined to the new point closes the hole with a triangle.
                for (int k = 0; k < edges.Count; k++)
                {
                    triangleList.Add(
                     new Triangle(
                      edges[k].StartPoint,
                      edges[k].EndPoint,
                      triangulationPoints[i]
                     )
                    );
                }
                count = triangleList.Count - count; 
                if (triangleList.Count > (int.MaxValue - 100))
                {
                    throw new System.ArgumentException("Your data set is too large!");
                }
            
                
            // we need so slow the progress bar logic down
                if (count % displayStep == 0)
                {
                 count = triangleList.Count;
                        if (Params.verboseMode)
                        {
                            // Cuts the text from the last '>' and writes the new total, so the
                            // running figure replaces the old one instead of adding a line each
                            // time.
                            messageTB.Invoke(new Action(() => {
                            int q = messageTB.Text.LastIndexOf('>');
                            messageTB.Text = messageTB.Text.Substring(0, q);
                            messageTB.AppendText("> " + Convert.ToString(triangleList.Count) + "\n");
                            messageTB.ScrollToCaret();
                            }));
                        }

                        // The pause slows the loop so the progress bar can keep up.
                        System.Threading.Thread.Sleep(100);
                        // For example, 79 triangles against 158 expected gives 50. The clamps
                        // below keep the value within 0–100 when the estimate is off.
                        int percent = (int)(100L * count / estNumTri);
                        if (percent < 0)
                        {
                            percent = 0;
                        }
                        if (percent > 100)
                        {
                            percent = 100;
                        }
                        worker.ReportProgress(percent);
                    }
                    if (worker.CancellationPending)
                    {
                        worker.ReportProgress(0);
                        // A cancelled run reports 0 and returns null rather than a partial mesh,
                        // so callers must check for null.
                        return null;
                    }
                #endregion
            } // matches outer for loop

            #region Remove SuperTriangle
            for (int k = triangleList.Count - 1; k >= 0; k--)
            {
                // Any triangle tested by SharesVertexWith against the super triangle is removed;
                // the rest is the mesh of the input points.
                if (triangleList[k].SharesVertexWith(superTriangle))
                {
                    triangleList.RemoveAt(k);
                }
            }
            #endregion

            return triangleList;
        } // end triangulate

        private Triangle SuperTriangle(List<Point> triangulationPoints)
        {
            // Finds the largest absolute X or Y over all points, which sets the size of the
            // enclosing triangle.
            double maxOfAnyCoordinate = System.Math.Max(System.Math.Abs(triangulationPoints[0].X), System.Math.Abs(triangulationPoints[0].Y));

            for (int i = 1; i < triangulationPoints.Count; i++)
            {
                double absX = System.Math.Abs(triangulationPoints[i].X);
                double absY = System.Math.Abs(triangulationPoints[i].Y);
                if (absX > maxOfAnyCoordinate)
                {
                    maxOfAnyCoordinate = absX;
                }
                if (absY > maxOfAnyCoordinate)
                {
                    maxOfAnyCoordinate = absY;
                }
            }

            // Corners at ten times that size, all at Z=0. For example, points within ±5 give
            // corners (50,0), (0,50) and (-50,-50), well outside every input point.
            Point p1 = new Point(10 * maxOfAnyCoordinate, 0,0);
            Point p2 = new Point(0, 10 * maxOfAnyCoordinate,0);
            Point p3 = new Point(-10 * maxOfAnyCoordinate, -10 * maxOfAnyCoordinate,0);

            return new Triangle(p1, p2, p3);
        }
    }
}
