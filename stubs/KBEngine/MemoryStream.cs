// Stand-in for KBEngine's MemoryStream, not KBEngine's code: a small little-endian byte buffer
// with a read and a write position and the members that BtTrans calls.
using System;
using System.Buffers.Binary;

namespace KBEngine
{
    public class MemoryStream
    {
        byte[] buffer = new byte[64];
        int rpos, wpos;

        Span<byte> Reserve(int size)
        {
            if (wpos + size > buffer.Length) Array.Resize(ref buffer, Math.Max(buffer.Length * 2, wpos + size));
            wpos += size;
            return buffer.AsSpan(wpos - size, size);
        }

        public void writeUint8(byte v) { Reserve(1)[0] = v; }
        public void writeUint16(ushort v) { BinaryPrimitives.WriteUInt16LittleEndian(Reserve(2), v); }
        public void writeUint32(uint v) { BinaryPrimitives.WriteUInt32LittleEndian(Reserve(4), v); }
        public void writeInt32(int v) { BinaryPrimitives.WriteInt32LittleEndian(Reserve(4), v); }

        public void append(byte[] data, uint offset, uint size) { data.AsSpan((int)offset, (int)size).CopyTo(Reserve((int)size)); }

        public void setData(byte[] data)
        {
            buffer = data;
            rpos = 0;
            wpos = data.Length;
        }

        /// <summary>The buffer from its first byte.</summary>
        public byte[] data() { return buffer; }

        /// <summary>The bytes written.</summary>
        public uint length() { return (uint)wpos; }

        ReadOnlySpan<byte> Take(int size)
        {
            // Reading past the bytes written throws in this stub, whereas KBEngine's MemoryStream
            // checks its read position only against the end of its array, so leftover bytes there
            // may come back.
            if (rpos + size > wpos) throw new IndexOutOfRangeException("read past the end of the stream");
            rpos += size;
            return buffer.AsSpan(rpos - size, size);
        }

        public byte readUint8() { return Take(1)[0]; }
        public int readInt32() { return BinaryPrimitives.ReadInt32LittleEndian(Take(4)); }
        public float readFloat() { return BinaryPrimitives.ReadSingleLittleEndian(Take(4)); }
        public void readSkip(uint v) { Take((int)v); }
    }
}
