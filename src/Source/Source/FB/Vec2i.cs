/*
 * Reads and writes a fixed 8-byte struct of two ints inside a FlatBuffers buffer. The view holds
 * only a buffer and a position and reads X at +0 and Y at +4 on each access. Vec2iT is the
 * detached copy that UnPack fills and Pack writes back through CreateVec2i.
 */
namespace GSP.FB
{

using global::System;
using global::System.Collections.Generic;
using global::Google.FlatBuffers;

/// A pair of ints.
public struct Vec2i : IFlatbufferObject
{
  private Struct __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public void __init(int _i, ByteBuffer _bb) { __p = new Struct(_i, _bb); }
  public Vec2i __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  public int X { get { return __p.bb.GetInt(__p.bb_pos + 0); } }
  public int Y { get { return __p.bb.GetInt(__p.bb_pos + 4); } }

  public static Offset<Vec2i> CreateVec2i(FlatBufferBuilder builder, int X, int Y) {
    // The builder grows downward, so Y is put first and X lands at the lower address read as +0.
    builder.Prep(4, 8);
    builder.PutInt(Y);
    builder.PutInt(X);
    return new Offset<Vec2i>(builder.Offset);
  }
  public Vec2iT UnPack() {
    var _o = new Vec2iT();
    this.UnPackTo(_o);
    return _o;
  }
  public void UnPackTo(Vec2iT _o) {
    _o.X = this.X;
    _o.Y = this.Y;
  }
  public static Offset<Vec2i> Pack(FlatBufferBuilder builder, Vec2iT _o) {
    return CreateVec2i(
      builder,
      _o.X,
      _o.Y);
  }
}

public class Vec2iT
{
  public int X { get; set; }
  public int Y { get; set; }
}

}
