/*
 * Tests each of the four table types two ways: through the object API's SerializeToBinary and
 * DeserializeFromBinary, and through FlatBufferBuilder calls made by hand. The static factories
 * return a fresh object on every call, so a test can change one without touching the others. Two
 * tests compare the hand-built bytes with the object API's bytes, which ties both paths to one
 * layout. Two others scan the raw bytes to check the order of fields inside the stored structs.
 * The last test checks that each verifier accepts a full buffer and rejects one cut in half.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google.FlatBuffers;
using Xunit;

namespace GSP.FB.Tests
{

public class TableTests
{
  static MeshDataT Mesh() => new MeshDataT {
    Vertices = new List<Vec3T> {
      new Vec3T { X = 0.5, Y = 1.5, Z = 2.5 }, new Vec3T { X = 3.5, Y = 4.5, Z = 5.5 }, new Vec3T { X = 6.5, Y = 7.5, Z = 8.5 } },
    Faces = new List<Vec3iT> { new Vec3iT { X = 0, Y = 1, Z = 2 } },
    QuadFaces = new List<Vec4iT> { new Vec4iT { X = 3, Y = 4, Z = 5, W = 6 } },
  };
  /// <summary>
  /// 1e300 is far outside float range, so comparing it after the round trip checks that full
  /// doubles come back.
  /// </summary>
  static PointArrayDataT Points() => new PointArrayDataT {
    Points = new List<Vec3T> { new Vec3T { X = -1.25, Y = 2.75, Z = 1e300 }, new Vec3T { X = 4, Y = 5, Z = 6 } } };
  /// <summary>
  /// int.MaxValue checks that the top of the int range comes back unchanged.
  /// </summary>
  static IntPairArrayDataT Pairs() => new IntPairArrayDataT {
    Pairs = new List<Vec2iT> { new Vec2iT { X = 7, Y = -8 }, new Vec2iT { X = int.MaxValue, Y = 10 } } };
  /// <summary>
  /// The sizes 2, 3 and 1 add up to 6, the Values count, but only the numbers themselves are
  /// compared.
  /// </summary>
  static IntNestedArrayDataT Nested() => new IntNestedArrayDataT {
    Values = new List<int> { 1, 2, 3, 4, 5, 6 }, Sizes = new List<int> { 2, 3, 1 } };

  [Fact]
  public void MeshRoundTripsThroughObjectApiAndBuilder()
  {
    var back = MeshDataT.DeserializeFromBinary(Mesh().SerializeToBinary());
    Assert.Equal(new[] { 0.5, 1.5, 2.5, 3.5, 4.5, 5.5, 6.5, 7.5, 8.5 }, back.Vertices.SelectMany(v => new[] { v.X, v.Y, v.Z }));
    Assert.Equal(new[] { 0, 1, 2 }, back.Faces.SelectMany(f => new[] { f.X, f.Y, f.Z }));
    Assert.Equal(new[] { 3, 4, 5, 6 }, back.QuadFaces.SelectMany(q => new[] { q.X, q.Y, q.Z, q.W }));

    // The initial capacity of 16 bytes is smaller than the finished buffer, so the builder has to
    // grow. It writes back to front, so j runs from 2 down to 0 to leave element 0 first. j = 2
    // gives (6.5, 7.5, 8.5), which is why Vertices(2).Y is 7.5.
    var fbb = new FlatBufferBuilder(16);
    MeshData.StartVerticesVector(fbb, 3);
    for (int j = 2; j >= 0; j--) Vec3.CreateVec3(fbb, 3 * j + 0.5, 3 * j + 1.5, 3 * j + 2.5);
    var vertices = fbb.EndVector();
    MeshData.StartFacesVector(fbb, 1);
    Vec3i.CreateVec3i(fbb, 0, 1, 2);
    var faces = fbb.EndVector();
    MeshData.StartQuadFacesVector(fbb, 1);
    Vec4i.CreateVec4i(fbb, 3, 4, 5, 6);
    var quadFaces = fbb.EndVector();
    // Each vector is ended before the next one starts, because a builder has only one open vector
    // at a time. All three vectors end before the table is created.
    MeshData.FinishMeshDataBuffer(fbb, MeshData.CreateMeshData(fbb, vertices, faces, quadFaces));
    var mesh = MeshData.GetRootAsMeshData(fbb.DataBuffer);
    Assert.Equal(3, mesh.VerticesLength);
    Assert.Equal(7.5, mesh.Vertices(2).Value.Y);
    Assert.Equal(2, mesh.Faces(0).Value.Z);
    Assert.Equal(6, mesh.QuadFaces(0).Value.W);
    // Equal bytes mean the hand-built buffer has exactly the object API's layout, including vector
    // order and padding.
    Assert.Equal(Mesh().SerializeToBinary(), fbb.DataBuffer.ToSizedArray());
  }

  [Fact]
  public void MeshWithoutQuadFacesComesBackWithNone()
  {
    var written = Mesh();
    // A null list is expected to read back as length 0 and a null element at index 0, and as an
    // empty, not null, list from the object API.
    written.QuadFaces = null;
    var bytes = written.SerializeToBinary();
    var mesh = MeshData.GetRootAsMeshData(new ByteBuffer(bytes));
    Assert.Equal(0, mesh.QuadFacesLength);
    Assert.Null(mesh.QuadFaces(0));
    Assert.Equal(3, mesh.VerticesLength);
    Assert.Empty(MeshDataT.DeserializeFromBinary(bytes).QuadFaces);
  }

  [Fact]
  public void PointsRoundTripInXYZOrder()
  {
    var bytes = Points().SerializeToBinary();
    var back = PointArrayDataT.DeserializeFromBinary(bytes);
    Assert.Equal(new[] { -1.25, 2.75, 1e300, 4, 5, 6 }, back.Points.SelectMany(p => new[] { p.X, p.Y, p.Z }));
    // The buffer is read as one double at every 8-byte step. This finds the stored values because
    // CreateVec3 aligns to 8. The first -1.25 marks where point 0 begins.
    var doubles = Enumerable.Range(0, bytes.Length / 8).Select(i => BitConverter.ToDouble(bytes, i * 8)).ToList();
    // Six doubles from that point check that memory holds X, Y, Z for point 0 and then for point
    // 1.
    Assert.Equal(new[] { -1.25, 2.75, 1e300, 4, 5, 6 }, doubles.Skip(doubles.IndexOf(-1.25)).Take(6));

    var fbb = new FlatBufferBuilder(16);
    // Point 1, (4, 5, 6), is created before point 0 because the builder prepends.
    PointArrayData.StartPointsVector(fbb, 2);
    Vec3.CreateVec3(fbb, 4, 5, 6);
    Vec3.CreateVec3(fbb, -1.25, 2.75, 1e300);
    PointArrayData.FinishPointArrayDataBuffer(fbb, PointArrayData.CreatePointArrayData(fbb, fbb.EndVector()));
    var points = PointArrayData.GetRootAsPointArrayData(fbb.DataBuffer);
    Assert.Equal(2, points.PointsLength);
    Assert.Equal(1e300, points.Points(0).Value.Z);
    Assert.Equal(4, points.Points(1).Value.X);
  }

  [Fact]
  public void IntPairsRoundTripInXYOrder()
  {
    var bytes = Pairs().SerializeToBinary();
    var back = IntPairArrayDataT.DeserializeFromBinary(bytes);
    Assert.Equal(new[] { 7, -8, int.MaxValue, 10 }, back.Pairs.SelectMany(p => new[] { p.X, p.Y }));
    // The same raw scan as for the points, with one int at every 4-byte step, checks X before Y
    // for both pairs.
    var ints = Enumerable.Range(0, bytes.Length / 4).Select(i => BitConverter.ToInt32(bytes, i * 4)).ToList();
    Assert.Equal(new[] { 7, -8, int.MaxValue, 10 }, ints.Skip(ints.IndexOf(7)).Take(4));

    var fbb = new FlatBufferBuilder(16);
    IntPairArrayData.StartPairsVector(fbb, 2);
    Vec2i.CreateVec2i(fbb, int.MaxValue, 10);
    Vec2i.CreateVec2i(fbb, 7, -8);
    IntPairArrayData.FinishIntPairArrayDataBuffer(fbb, IntPairArrayData.CreateIntPairArrayData(fbb, fbb.EndVector()));
    var pairs = IntPairArrayData.GetRootAsIntPairArrayData(fbb.DataBuffer);
    Assert.Equal(2, pairs.PairsLength);
    Assert.Equal(-8, pairs.Pairs(0).Value.Y);
    Assert.Equal(10, pairs.Pairs(1).Value.Y);
  }

  [Fact]
  public void NestedIntArrayRoundTripsThroughObjectApiAndVectorBlocks()
  {
    var back = IntNestedArrayDataT.DeserializeFromBinary(Nested().SerializeToBinary());
    Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, back.Values);
    Assert.Equal(new[] { 2, 3, 1 }, back.Sizes);

    var fbb = new FlatBufferBuilder(16);
    var values = IntNestedArrayData.CreateValuesVectorBlock(fbb, new[] { 1, 2, 3, 4, 5, 6 });
    // The segment starts at index 1 and takes 3 items, so it passes 2, 3 and 1, and neither 9
    // reaches the buffer.
    var sizes = IntNestedArrayData.CreateSizesVectorBlock(fbb, new ArraySegment<int>(new[] { 9, 2, 3, 1, 9 }, 1, 3));
    IntNestedArrayData.FinishIntNestedArrayDataBuffer(fbb, IntNestedArrayData.CreateIntNestedArrayData(fbb, values, sizes));
    var nested = IntNestedArrayData.GetRootAsIntNestedArrayData(fbb.DataBuffer);
    Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, nested.GetValuesArray());
    Assert.Equal(new[] { 2, 3, 1 }, nested.GetSizesArray());
    Assert.Equal(5, nested.Values(4));
    // Vectors written as blocks give the same bytes as the object API.
    Assert.Equal(Nested().SerializeToBinary(), fbb.DataBuffer.ToSizedArray());
  }

  [Fact]
  public void VerifyAcceptsWrittenBuffersAndRefusesCutOnes()
  {
    var cases = new (byte[] Bytes, Func<ByteBuffer, bool> Verify)[] {
      (Mesh().SerializeToBinary(), MeshData.VerifyMeshData),
      (Points().SerializeToBinary(), PointArrayData.VerifyPointArrayData),
      (Pairs().SerializeToBinary(), IntPairArrayData.VerifyIntPairArrayData),
      (Nested().SerializeToBinary(), IntNestedArrayData.VerifyIntNestedArrayData),
    };
    foreach (var (bytes, verify) in cases)
    {
      Assert.True(verify(new ByteBuffer(bytes)));
      // Keeping only the first half of the bytes must make every verifier return false.
      Assert.False(verify(new ByteBuffer(bytes.Take(bytes.Length / 2).ToArray())));
    }
  }
}

}
