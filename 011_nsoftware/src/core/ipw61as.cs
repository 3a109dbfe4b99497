/*
 * Builds and parses a binary packet body held in a byte array that grows as bytes are appended.
 * Writes always append at length, while reads advance a separate position cursor from the start,
 * so a buffer is filled by the write methods and consumed by the read methods. Integers are stored
 * big-endian in a caller-chosen number of bytes. The body excludes a 16-byte prefix, which
 * GetTotalLength counts back in.
 */
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
    internal class PacketBuffer
    {
        public const int Code = 1060;
        private byte[] buffer;
        private int length = 0;
        private int position = 0;
        public static byte[] Empty = new byte[0];

        public PacketBuffer()
        {
            // The shared zero-length array is never written into, because the first append always
            // finds no room and allocates a new array.
            buffer = Empty;
        }

        public PacketBuffer(byte[] data)
        {
            // Sized to skip the first 16 bytes of data, so the whole remainder counts as written
            // and reads start at its first byte.
            buffer = new byte[((data.Length - 16))];
            nsoftware.core.j2cs.ipw61c.a((System.Array)data, (int)(16), (System.Array)buffer, (int)(0), (int)(buffer.Length));
            length = buffer.Length;
        }

        public int GetTotalLength()
        {
            int total = (length + 16);
            return total;
        }

        private void EnsureCapacity(int count)
        {
            if (length + count > buffer.Length)
            {
                byte[] old = buffer;
                // Grows only to the exact size needed, e.g. length 5, count 3 and capacity 6 give
                // a new array of 8.
                buffer = new byte[(length + count)];
                nsoftware.core.j2cs.ipw61c.a((System.Array)old, (int)(0), (System.Array)buffer, (int)(0), (int)(length));
            }
        }

        public void WriteZero()
        {
            EnsureCapacity(1);
            byte[] target = buffer;
            int index;
            length = (index = length) + 1;
            target[index] = 0;
        }

        public void Write(byte[] data, int offset, int count)
        {
            EnsureCapacity(count);
            nsoftware.core.j2cs.ipw61c.a((System.Array)data, (int)(offset), (System.Array)buffer, (int)(length), (int)(count));
            length += count;
        }

        public void WriteInt(int value, int size)
        {
            Write(ToBytes(value, size), (int)(0), (int)(size));
        }

        public int ReadInt(int size)
        {
            // The cursor is advanced first, so the value is read from the size bytes just passed
            // over.
            position += size;
            int value = FromBytes(buffer, (int)(position - size), (int)(size));
            return value;
        }

        public void WriteShortBytes(byte[] data)
        {
            // Only the low 8 bits of the length are stored, so arrays longer than 255 bytes get a
            // wrong prefix.
            WriteInt(data.Length, (int)(1));
            Write(data, (int)(0), (int)(data.Length));
        }

        public j2cs.ipw61aa ReadString(int count)
        {
            if (position + count > length)
            {
                // The count is clamped to the written bytes that are left, e.g. length 10,
                // position 8 and count 5 give count 2.
                count = (length - position);
            }
            position += count;
            j2cs.ipw61aa result = new j2cs.ipw61aa(buffer, (int)(position - count), (int)(count));
            return result;
        }

        public void WriteCString(j2cs.ipw61aa value)
        {
            Write(value.f(), (int)(0), (int)(value.d()));
            WriteZero();
        }

        public j2cs.ipw61aa ReadCString()
        {
            int start = position;
            int index;
            byte[] source;
            do
            {
                // The scan is bounded by the array size rather than by length.
                if (position >= buffer.Length)
                {
                    break;
                }
                source = buffer;
                position = (index = position) + 1;
            } while (source[index] != 0);
            // The terminating zero is consumed but left out of the result.
            j2cs.ipw61aa result = new j2cs.ipw61aa(buffer, (int)(start), (int)(position - start - 1));
            return result;
        }

        public void WriteField(int type, byte[] data)
        {
            WriteInt(type, (int)(2));
            WriteInt(data.Length, (int)(2));
            Write(data, (int)(0), (int)(data.Length));
        }

        public byte[] GetBuffer()
        {
            byte[] result = buffer;
            return result;
        }

        internal static byte[] ToBytes(int value, int size)
        {
            byte[] bytes = new byte[size];
            int i = 0;
            while (i < size)
            {
                // Fills from the last byte backwards, so value 258 with size 2 gives bytes 1 and
                // 2, and any higher bytes are dropped.
                bytes[size - i++ - 1] = (byte)(value & 255);
                value >>= 8;
            }
            byte[] result = bytes;
            return result;
        }

        internal static int FromBytes(byte[] data, int offset, int count)
        {
            int value = 0;
            int i;
            for (i = offset; i < offset + count; i++)
            {
                // Each byte is shifted in below the earlier ones, reversing ToBytes, so bytes 1
                // and 2 give 258.
                value <<= 8;
                value += data[i] & 255;
            }
            int result = value;
            return result;
        }
    }
}
