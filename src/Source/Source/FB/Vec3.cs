/*
 * Reads and writes a fixed 24-byte struct of three doubles inside a FlatBuffers buffer. The view
 * keeps only a buffer and a position and reads X, Y and Z at +0, +8 and +16 each time they are
 * accessed. Vec3T is the detached copy that UnPack fills and Pack writes back through CreateVec3.
 */
namespace GSP.FB
{

using global::System;
using global::System.Collections.Generic;
using global::Google.FlatBuffers;

/// A point: three doubles.
public struct Vec3 : IFlatbufferObject
{
  private Struct __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public void __init(int _i, ByteBuffer _bb) { __p = new Struct(_i, _bb); }
  public Vec3 __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  public double X { get { return __p.bb.GetDouble(__p.bb_pos + 0); } }
  public double Y { get { return __p.bb.GetDouble(__p.bb_pos + 8); } }
  public double Z { get { return __p.bb.GetDouble(__p.bb_pos + 16); } }

  public static Offset<Vec3> CreateVec3(FlatBufferBuilder builder, double X, double Y, double Z) {
    // Prep aligns to 8 and reserves 24 bytes. Values are put Z first because the builder writes
    // downward, leaving X at +0.
    builder.Prep(8, 24);
    builder.PutDouble(Z);
    builder.PutDouble(Y);
    builder.PutDouble(X);
    // The returned offset is the struct's position counted from the end of the buffer.
    return new Offset<Vec3>(builder.Offset);
  }
  public Vec3T UnPack() {
    var _o = new Vec3T();
    this.UnPackTo(_o);
    return _o;
  }
  public void UnPackTo(Vec3T _o) {
    _o.X = this.X;
    _o.Y = this.Y;
    _o.Z = this.Z;
  }
  public static Offset<Vec3> Pack(FlatBufferBuilder builder, Vec3T _o) {
    return CreateVec3(
      builder,
      _o.X,
      _o.Y,
      _o.Z);
  }
}

public class Vec3T
{
  public double X { get; set; }
  public double Y { get; set; }
  public double Z { get; set; }
}

}
