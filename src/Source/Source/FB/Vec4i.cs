/*
 * Reads and writes a fixed 16-byte struct of four ints inside a FlatBuffers buffer. The view keeps
 * only a buffer and a position and reads X, Y, Z and W at +0, +4, +8 and +12 on each access.
 * Vec4iT is the detached copy that UnPack fills and Pack writes back through CreateVec4i.
 */
namespace GSP.FB
{

using global::System;
using global::System.Collections.Generic;
using global::Google.FlatBuffers;

/// A quad's vertex indices: four ints.
public struct Vec4i : IFlatbufferObject
{
  private Struct __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public void __init(int _i, ByteBuffer _bb) { __p = new Struct(_i, _bb); }
  public Vec4i __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  public int X { get { return __p.bb.GetInt(__p.bb_pos + 0); } }
  public int Y { get { return __p.bb.GetInt(__p.bb_pos + 4); } }
  public int Z { get { return __p.bb.GetInt(__p.bb_pos + 8); } }
  public int W { get { return __p.bb.GetInt(__p.bb_pos + 12); } }

  public static Offset<Vec4i> CreateVec4i(FlatBufferBuilder builder, int X, int Y, int Z, int W) {
    // Prep aligns to 4 and reserves 16 bytes. The fields go in W, Z, Y, X order because the
    // builder prepends, which leaves X at +0 and W at +12.
    builder.Prep(4, 16);
    builder.PutInt(W);
    builder.PutInt(Z);
    builder.PutInt(Y);
    builder.PutInt(X);
    // The offset counts from the buffer's end, so the caller can place it in a vector or table
    // without knowing the final size.
    return new Offset<Vec4i>(builder.Offset);
  }
  public Vec4iT UnPack() {
    var _o = new Vec4iT();
    this.UnPackTo(_o);
    return _o;
  }
  public void UnPackTo(Vec4iT _o) {
    _o.X = this.X;
    _o.Y = this.Y;
    _o.Z = this.Z;
    _o.W = this.W;
  }
  public static Offset<Vec4i> Pack(FlatBufferBuilder builder, Vec4iT _o) {
    return CreateVec4i(
      builder,
      _o.X,
      _o.Y,
      _o.Z,
      _o.W);
  }
}

public class Vec4iT
{
  public int X { get; set; }
  public int Y { get; set; }
  public int Z { get; set; }
  public int W { get; set; }
}

}
