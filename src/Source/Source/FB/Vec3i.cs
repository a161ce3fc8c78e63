/*
 * Reads and writes a fixed 12-byte struct of three ints inside a FlatBuffers buffer. The view
 * keeps only a buffer and a position and reads X, Y and Z at +0, +4 and +8 on every access. Vec3iT
 * is the detached copy that UnPack fills and Pack writes back through CreateVec3i.
 */
namespace GSP.FB
{

using global::System;
using global::System.Collections.Generic;
using global::Google.FlatBuffers;

/// A triangle's vertex indices: three ints.
public struct Vec3i : IFlatbufferObject
{
  private Struct __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public void __init(int _i, ByteBuffer _bb) { __p = new Struct(_i, _bb); }
  public Vec3i __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  public int X { get { return __p.bb.GetInt(__p.bb_pos + 0); } }
  public int Y { get { return __p.bb.GetInt(__p.bb_pos + 4); } }
  public int Z { get { return __p.bb.GetInt(__p.bb_pos + 8); } }

  public static Offset<Vec3i> CreateVec3i(FlatBufferBuilder builder, int X, int Y, int Z) {
    // Prep aligns to 4 and reserves 12 bytes. Z is put first because the builder fills downward,
    // so X ends at the lowest address, matching the +0 read.
    builder.Prep(4, 12);
    builder.PutInt(Z);
    builder.PutInt(Y);
    builder.PutInt(X);
    return new Offset<Vec3i>(builder.Offset);
  }
  public Vec3iT UnPack() {
    var _o = new Vec3iT();
    this.UnPackTo(_o);
    return _o;
  }
  public void UnPackTo(Vec3iT _o) {
    _o.X = this.X;
    _o.Y = this.Y;
    _o.Z = this.Z;
  }
  public static Offset<Vec3i> Pack(FlatBufferBuilder builder, Vec3iT _o) {
    return CreateVec3i(
      builder,
      _o.X,
      _o.Y,
      _o.Z);
  }
}

public class Vec3iT
{
  public int X { get; set; }
  public int Y { get; set; }
  public int Z { get; set; }
}

}
