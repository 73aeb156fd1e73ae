/*
 * Holds one texture tile as either a point cloud or a list of triangles, and tileType decides
 * which of the two lists every method walks. Scale, translate, rotate and enable change this tile
 * in place. Copy, repeatlinear and repeatpolar build new Tile objects of the same tileType and
 * hand each one to Params.scene.addTile. Every Tile, copies included, adds its name to
 * Params.tileList as it is built.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using CamBam.CAD;
using CamBam.Geom;



namespace TextureBuilder
{
/// <summary>
/// Represent an object which is made of many triangles or/and points.
/// It has builtin methods methods to do a number of things: rotate, translate, enable/disable
/// </summary>
class Tile
{
 public string name;
 /// <summary>
 /// Compared against Params.CLOUDtype: on a match the methods use points, otherwise they use faces,
 /// so only one of the two lists matters for a given tile.
 /// </summary>
 public int tileType;
 public ArrayList points;
 public ArrayList faces;
 /// <summary>
 /// Changed only through enable; the details window reads it to print Enabled or Disabled.
 /// </summary>
 public bool active;        // On or off
 
 public Tile(string name)
 {
  this.name= name;
  points= new ArrayList();
  faces= new ArrayList();
  // A new tile counts as a face tile until a caller sets tileType, which is why copy and the
  // repeat methods set it straight after construction.
  tileType= Params.FACEtype;    // Assume a face
  active= true;
  // The name goes into the shared list at construction, even if the tile is never added to the
  // scene.
  Params.tileList.Add(name);
 } // endconstructor 

 /// <summary>
 /// Add a point to a tile..
 /// </summary>
 /// <param name="point"></param>
 public void addPoint(Point point)
 {
  points.Add(point);             
 } // endpoint

    /// <summary>
 /// Add a triangle to a tile
 /// </summary>
 /// <param name="face"></param>
 public void addFace(Triangle face)
 {
  faces.Add(face);
 } // endaddFaces

 /// <summary>
 /// test to see if a point is part of any triangle
 /// </summary>
 /// <param name="point"></param>
 /// <returns></returns>
 public bool contains(Point point)
 {
  // Cloud tiles match through ArrayList.Contains, which uses the Point's Equals; face tiles match
  // only when X, Y and Z of some vertex are exactly equal, with no tolerance.
  if(tileType==Params.CLOUDtype)
  {
   if(points.Contains(point)==true)
   return true;
   else
   return false;
  } // endif      
  else
  {
   foreach(Triangle tri in faces)
   {
    if((tri.Vertex1.X==point.X & tri.Vertex1.Y==point.Y & tri.Vertex1.Z==point.Z) |
       (tri.Vertex2.X==point.X & tri.Vertex2.Y==point.Y & tri.Vertex2.Z==point.Z) |
       (tri.Vertex3.X==point.X & tri.Vertex3.Y==point.Y & tri.Vertex3.Z==point.Z))
    return true; 
   } // endfor
   return false;
  } // endelse
 } // endcontains


 /// <summary>
 /// Scales about the origin, not the tile's centre: with factors (2,2,1), a point at (2,3,1) moves
 /// to (4,6,1), so an off-origin tile also shifts.
 /// </summary>
 public void scale(double xs, double ys, double zs)
 {
  if(tileType==Params.CLOUDtype)
  {
   foreach(Point point in points)
   {
    point.X= point.X*xs;
    point.Y= point.Y*ys;
    point.Z= point.Z*zs;
   } // endfor
  }  // endif  
  else
  {
   foreach(Triangle tri in faces)
   {
       tri.Vertex1.X = tri.Vertex1.X * xs;
    tri.Vertex1.Y= tri.Vertex1.Y*ys;
    tri.Vertex1.Z= tri.Vertex1.Z*zs;
    tri.Vertex2.X= tri.Vertex2.X*xs;
    tri.Vertex2.Y= tri.Vertex2.Y*ys;
    tri.Vertex2.Z= tri.Vertex2.Z*zs;
    tri.Vertex3.X= tri.Vertex3.X*xs;
    tri.Vertex3.Y= tri.Vertex3.Y*ys;
    tri.Vertex3.Z= tri.Vertex3.Z*zs;
    // Reverses a triangle only when exactly one of xs and ys is negative. For example, xs=-1, ys=1
    // reverses it, but xs=-1, ys=-1 (a half turn) does not, and a zero factor never does.
    if((xs<0 && ys>0) || (xs>0 && ys<0))
     tri.reverse();
   } // endfor
  } // endelse
 } // endscale

 /// <summary>
 /// translate tile
 /// </summary>
 /// <param name="xt"></param>
 /// <param name="yt"></param>
 /// <param name="zt"></param>
 public void translate(double xt, double yt, double zt)
 {
  // Moves every vertex in place by the same offset; nothing is copied or rounded here.
  if(tileType==Params.CLOUDtype)
  {
   foreach(Point point in points)
   {
    point.X=point.X+ xt;
    point.Y=point.Y+ yt;
    point.Z=point.Z+ zt;
   } // endfor
  } // endif
  else
  {
   foreach(Triangle tri in faces)
   {
    tri.Vertex1.X=tri.Vertex1.X+ xt;
    tri.Vertex1.Y=tri.Vertex1.Y+ yt;
    tri.Vertex1.Z=tri.Vertex1.Z+ zt;
    tri.Vertex2.X=tri.Vertex2.X+ xt;
    tri.Vertex2.Y=tri.Vertex2.Y+ yt;
    tri.Vertex2.Z=tri.Vertex2.Z+ zt;
    tri.Vertex3.X=tri.Vertex3.X+ xt;
    tri.Vertex3.Y=tri.Vertex3.Y+ yt;
    tri.Vertex3.Z=tri.Vertex3.Z+ zt;
   } // endfor
  } // endelse
 } // endtranslate

 /// <summary>
 /// rotate tile
 /// </summary>
 /// <param name="a"></param>
 /// <param name="x"></param>
 /// <param name="y"></param>
 public void rotate(double a, double x, double y)
 {
  double dx,dy;
  // The angle is taken in degrees and turns points about the vertical axis through (x,y); Z is
  // left as it is.
  double rotationRadian= a*Math.PI/180;
  if(tileType==Params.CLOUDtype)
  {
   foreach(Point point in points)
   {
    dx= point.X- x;
    dy= point.Y- y;
    // Standard 2D rotation of the offset from (x,y), then shifted back. For example, (1,0) turned
    // 90° about (0,0) gives dx=1, dy=0, so X = cos 90°, a tiny non-zero value that roundV brings
    // to 0, and Y becomes 1.
    point.X=roundV(dx*Math.Cos(rotationRadian)-dy*Math.Sin(rotationRadian)+ x); 
    point.Y=roundV(dx*Math.Sin(rotationRadian)+dy*Math.Cos(rotationRadian)+ y); 
   } // endfor
  } // endif
  else
  {
   foreach(Triangle tri in faces)
   {
    dx= tri.Vertex1.X- x; 
    dy= tri.Vertex1.Y- y; 
    tri.Vertex1.X=roundV(dx*Math.Cos(rotationRadian)-dy*Math.Sin(rotationRadian)+ x);  
    tri.Vertex1.Y=roundV(dx*Math.Sin(rotationRadian)+dy*Math.Cos(rotationRadian)+ y);
    dx= tri.Vertex2.X- x; 
    dy= tri.Vertex2.Y- y; 
    tri.Vertex2.X= roundV(dx*Math.Cos(rotationRadian)-dy*Math.Sin(rotationRadian)+ x);
    tri.Vertex2.Y= roundV(dx*Math.Sin(rotationRadian)+dy*Math.Cos(rotationRadian)+ y); 
    dx= tri.Vertex3.X- x; 
    dy= tri.Vertex3.Y- y; 
    tri.Vertex3.X=roundV(dx*Math.Cos(rotationRadian)-dy*Math.Sin(rotationRadian)+ x);
    tri.Vertex3.Y=roundV(dx*Math.Sin(rotationRadian)+dy*Math.Cos(rotationRadian)+ y); 
   } // endfor
  } // endelse
 } // endrotate

 /// <summary>
 /// copy tile, retain same type
 /// </summary>
 /// <param name="x"></param>
 /// <param name="y"></param>
 /// <param name="z"></param>
 /// <param name="num"></param>
 /// <param name="newName"></param>
 public void copy(double x, double y, double z, int num, string newName)
 {
  // Builds the copy from new Points offset by (x,y,z), so moving the copy later leaves this tile
  // alone; the copy is registered in the scene at the end.
  Tile newTile=new Tile(newName);
  newTile.tileType= tileType;

  if(tileType==Params.CLOUDtype)
  {
   foreach(Point point in points)
   {
    Point newPoint= new Point(point.X+x, point.Y+y, point.Z+z);
    newTile.addPoint(newPoint);
   } // endfor
  } // endif
  else
  {
   foreach(Triangle tri in faces)
   {
     Point vertex1=new Point(tri.Vertex1.X+x,tri.Vertex1.Y+y,tri.Vertex1.Z+z);
     Point vertex2=new Point(tri.Vertex2.X+x, tri.Vertex2.Y+y, tri.Vertex2.Z+z);
     Point vertex3=new Point(tri.Vertex3.X+x, tri.Vertex3.Y + y, tri.Vertex3.Z+z);
     Triangle newTri=new Triangle(vertex1,vertex2,vertex3);
    newTile.addFace(newTri);
   } // endfor
  } // endelse
  Params.scene.addTile(newTile);
 } // endcopy

 /// <summary>
        /// Repeat a tile in a linear / rectangular array
 /// we use Tiles here since Triangles can't have names! (enabled etc..
 /// We rename each new tile RL to indicate it was created from a linear replication of another tile
 /// </summary>
 public void repeatlinear(int nx, double x, int ny, double y)
 {
  // Fills an nx by ny grid and skips cell (0,0), which this tile already occupies, giving nx*ny-1
  // new tiles. For example, nx=3, ny=2, x=10, y=5 gives offsets (0,5), (10,0), (10,5), (20,0) and
  // (20,5), the last named like "T+RL2-1". Z is never offset, and a zero count gives no tiles.
  for(int i=0; i< nx; i++)
  for(int j=0; j< ny; j++)
  {
   if(i>0 ||j>0)
   {
    Tile newTile=new Tile(name+"+RL" + i+"-" +j); 
    newTile.tileType= tileType;
    double rx= i*x; double ry= j*y; 

    if(tileType==Params.CLOUDtype)
    {
     foreach(Point point in points)
    {
     Point newPoint= new Point(point.X+rx, point.Y+ry, point.Z);
     newTile.addPoint(newPoint);
    } // endfor
    } // endif
    else
    {
     foreach(Triangle tri in faces)
     {
      Point vertex1=new Point(tri.Vertex1.X+rx,tri.Vertex1.Y+ry,tri.Vertex1.Z);
      Point vertex2=new Point(tri.Vertex2.X+rx,tri.Vertex2.Y+ry,tri.Vertex2.Z);
      Point vertex3=new Point(tri.Vertex3.X+rx,tri.Vertex3.Y+ry,tri.Vertex3.Z);
      Triangle newTri=new Triangle(vertex1,vertex2,vertex3);
      newTile.addFace(newTri);
     } // endfor
    } // endelse
    Params.scene.addTile(newTile);
   } // endif
  } // endfor
 } // endrepeat

 /// <summary>
        /// repeatpolar repeats this tile an equal number of degrees around a point x,y as we dont
 /// need any scaling this can be done as a simple transformation - rotation
 /// </summary>
 public void repeatpolar(int na, double a, double x, double y)
 {
  for(int i=0; i<na;i++)
  {
   // Copy i is turned by i*a degrees; i=0 is this tile itself. For example, na=4, a=90 adds tiles
   // "+RP1" to "+RP3" at 90°, 180° and 270°.
   if(i>0)
   {
    Tile newTile=new Tile(name+"+RP"+i);
          newTile.tileType = tileType;
    if(tileType==Params.CLOUDtype)
    {
     foreach(Point point in points)
     {
      Point newPoint= new Point(point.X, point.Y,point.Z);
      newTile.addPoint(newPoint);
     } // endfor
    } // endif
    else
    {
     foreach(Triangle tri in faces)
     {
      Point vertex1=new Point(tri.Vertex1.X,tri.Vertex1.Y,tri.Vertex1.Z);
      Point vertex2=new Point(tri.Vertex2.X,tri.Vertex2.Y,tri.Vertex2.Z);
      Point vertex3=new Point(tri.Vertex3.X,tri.Vertex3.Y,tri.Vertex3.Z);
      Triangle newTri=new Triangle(vertex1,vertex2,vertex3);
      newTile.addFace(newTri);
     } // endfor
    } // endelse
    double ar= i* a;
    // The rotation is applied to the new tile before it is added to the scene.
    newTile.rotate(ar, x, y);
    Params.scene.addTile(newTile);
   } // endif
  } // endfor
 } // endrepeatpolar

 /// <summary>
 /// enable a tile
 /// </summary>
 /// <param name="enableTF"></param>
 public void enable(bool enableTF)
 {
  active= enableTF;
 } // endenable

 /// <summary>
 /// round to avoid accumulation of fp errors
 /// </summary>
 private double roundV(double v)
 {
  // Rounds to a step of 1/Params.round. With a factor of 1000, 0.70710678 becomes 0.707, which
  // keeps repeated rotations from piling up tiny errors.
  return Math.Round(v*Params.round)/Params.round;
 } // endrv  

} // endclass
} // endnamespace
