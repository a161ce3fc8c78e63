/*
 * Builds a unit square with the object API and serializes it to a byte array. Verifies that array,
 * then reads it back through the buffer accessors to print each vertex, triangle and quad. The
 * program returns exit code 1 when verification fails and 0 after printing.
 */
using System;
using System.Collections.Generic;
using Google.FlatBuffers;
using GSP.FB;

// A unit square as two triangles and one quad.
var square = new MeshDataT {
  Vertices = new List<Vec3T> {
    new Vec3T { X = 0, Y = 0, Z = 0 }, new Vec3T { X = 1, Y = 0, Z = 0 },
    new Vec3T { X = 1, Y = 1, Z = 0 }, new Vec3T { X = 0, Y = 1, Z = 0 } },
  Faces = new List<Vec3iT> { new Vec3iT { X = 0, Y = 1, Z = 2 }, new Vec3iT { X = 0, Y = 2, Z = 3 } },
  QuadFaces = new List<Vec4iT> { new Vec4iT { X = 0, Y = 1, Z = 2, W = 3 } },
};

byte[] bytes = square.SerializeToBinary();
if (!MeshData.VerifyMeshData(new ByteBuffer(bytes)))
{
  Console.Error.WriteLine("The mesh buffer did not verify.");
  return 1;
}
Console.WriteLine($"Wrote {bytes.Length} bytes; they verify.");

// Reading starts only after verification has passed.
var mesh = MeshData.GetRootAsMeshData(new ByteBuffer(bytes));
for (int j = 0; j < mesh.VerticesLength; j++)
{
  // Value is taken without a null check because j stays below VerticesLength.
  var v = mesh.Vertices(j).Value;
  Console.WriteLine($"vertex {j}: ({v.X}, {v.Y}, {v.Z})");
}
for (int j = 0; j < mesh.FacesLength; j++)
{
  var f = mesh.Faces(j).Value;
  Console.WriteLine($"triangle {j}: {f.X} {f.Y} {f.Z}");
}
for (int j = 0; j < mesh.QuadFacesLength; j++)
{
  var q = mesh.QuadFaces(j).Value;
  Console.WriteLine($"quad {j}: {q.X} {q.Y} {q.Z} {q.W}");
}
return 0;
