/*
 * A fixed-size circular byte buffer used as a FIFO stream, 1 MiB by default. Write appends at
 * writePos and Read consumes from readPos. h() gives the free space while holding one slot in
 * reserve, so equal positions mean empty, and b() gives the stored count. With 8 bytes, readPos 2
 * and writePos 6, b() is 4 and h() is 3.
 */
using System;
using System.IO;

namespace nsoftware.core {
  internal class ipw61eu : Stream {
	private byte[] data;
	private int readPos, writePos;

	internal ipw61eu() : this(1048576) {}
	internal ipw61eu(int initialSize) {
	  data = new byte[initialSize];
	}

	public int h() {
	  int result = writePos >= readPos?data.Length - (writePos - readPos) - 1:readPos - writePos - 1;
	  return result;
	}

	public int b() {
	  int result = data.Length - h() - 1;
	  return result;
	}

	public override int Read(byte[] buffer, int index, int count) {
	  // Only the contiguous run up to the end of the array is returned, so a wrapped buffer needs
	  // two reads: with 8 bytes, readPos 6 and writePos 2, the first read returns 2 bytes and
	  // resets readPos to 0.
	  int length = writePos >= readPos?writePos - readPos:data.Length - readPos;
	  if(length > count) {
		length = count;
	  }
	  Array.Copy(data, readPos, buffer, index, length);
	  readPos += length;
	  if(readPos == data.Length) {
		readPos = 0;
		if(writePos == data.Length) {
		  writePos = 0;
		}
	  }
	  int result = length;
	  return result;
	}

	public override void Write(byte[] buffer, int index, int count) {
	  // A write must be smaller than h(); otherwise it throws and nothing is copied.
	  if(count >= h()) {
		throw new Exception("Out of memory for FifoBuffer");
	  }
	  int num = Math.Min(count, data.Length - writePos);
	  Array.Copy(buffer, index, data, writePos, num);
	  // A write past the end of the array wraps: with 8 bytes, writePos 6 and count 3, two bytes
	  // land at 6 and 7, one lands at 0, and writePos becomes 1.
	  if(num < count) {
		writePos = count - num;
		Array.Copy(buffer, index + num, data, 0, writePos);
	  }
	  else
		{
		writePos += count;
	  }
	}

	public override void Flush() {}

	public override bool CanRead {
	  get {
		bool result = true;
		return result;
	  }
	}

	public override bool CanWrite {
	  get {
		bool result = true;
		return result;
	  }
	}

	public override bool CanSeek {
	  get {
		bool result = false;
		return result;
	  }
	}

	public override long Length {
	  get {
		throw new Exception("Length cannot be known for Fifo Streams");
	  }
	}

	public override void SetLength(long length) {
	  throw new Exception("Length cannot be known for Fifo Streams");
	}

	public override long Position {
	  get {
		throw new Exception("Position cannot be known for Fifo Streams");
	  }
	  set {
		throw new Exception("Position cannot be set for Fifo Streams");
	  }
	}

	public override long Seek(long offset, SeekOrigin origin) {
	  throw new Exception("Seek is not supported for Fifo Streams");
	}
  }
}
