using System;
using System.IO;
using System.Text;

namespace nsoftware.core
{
  /// <summary>
  /// ASN.1 BER/DER codec: the constructors taking bytes make a decoder, the parameterless one makes
  /// an encoder writing into output.
  /// </summary>
  internal class ipw61e6
  {
    /// <summary>
    /// Universal Tags.
    /// </summary>
    public const Int32 ol = 1;

    /// <summary>
    /// Universal Tags.
    /// </summary>
    public const Int32 om = 2;

    /// <summary>
    /// Universal Tags.
    /// </summary>
    public const Int32 oo = 3;

    /// <summary>
    /// Universal Tags.
    /// </summary>
    public const Int32 op = 4;

    /// <summary>
    /// Universal Tags.
    /// </summary>
    public const Int32 oq = 5;

    /// <summary>
    /// Universal Tags.
    /// </summary>
    public const Int32 os = 6;

    /// <summary>
    /// Universal Tags.
    /// </summary>
    public const Int32 ot = 10;

    /// <summary>
    /// Universal Tags.
    /// </summary>
    public const Int32 ou = 16;

    /// <summary>
    /// Universal Tags.
    /// </summary>
    public const Int32 ov = 17;

    /// <summary>
    /// Universal Tags.
    /// </summary>
    public const Int32 ow = 19;

    /// <summary>
    /// Class Types.
    /// </summary>
    internal const Int32 ox = 0;

    /// <summary>
    /// Class Types.
    /// </summary>
    internal const Int32 oy = 64;

    /// <summary>
    /// Class Types.
    /// </summary>
    internal const Int32 oz = 128;

    /// <summary>
    /// Class Types.
    /// </summary>
    internal const Int32 pa = 192;

    /// <summary>
    /// Encoding Types.
    /// </summary>
    internal const Int32 pb = 0;

    /// <summary>
    /// Encoding Types.
    /// </summary>
    internal const Int32 pc = 32;

    /// <summary>
    /// Miscellany.
    /// </summary>
    internal const Int32 pd = 128;

    /// <summary>
    /// Miscellany.
    /// </summary>
    internal const Int32 pe = 31;

    /// <summary>
    /// Miscellany.
    /// </summary>
    internal const Int32 pf = 128;

    /// <summary>
    /// Miscellany.
    /// </summary>
    internal const Int32 pg = -1;

    /// <summary>
    /// Miscellany.
    /// </summary>
    internal const Int32 ph = 255;

    private const Int32 IntegerOctets = 4;

    private const Int32 AddressOctets = 4;

    private const Int32 LongOctets = 8;

    /// <summary>
    /// This is the byte array being parsed.
    /// </summary>
    private byte[] data;

    /// <summary>
    /// This is the length of the actual data.
    /// </summary>
    private Int32 dataLength;

    /// <summary>
    /// Holds the encoded output.
    /// </summary>
    private j2cs.ByteOutputStream output;

    /// <summary>
    /// Position relative to Header.
    /// </summary>
    private Int32 position = 0;

    /// <summary>
    /// Position relative to the Header of the starting point of the tag's value(s).
    /// </summary>
    private Int32 valueStart = 0;

    /// <summary>
    /// Index of the field reached when skipping around the byte array.
    /// </summary>
    private Int32 fieldIndex = 0;

    /// <summary>
    /// Contains the Kind bit(s) for the current tag.
    /// </summary>
    private Int32 tagType = 0;

    /// <summary>
    /// This is the length of the value of the current decoded tag.
    /// </summary>
    private Int32 valueLength = 0;

    /// <summary>
    /// Flag set when an indefinite length value is present.
    /// </summary>
    private Boolean indefinite = false;

    /// <summary>
    /// Determines whether to use the header or value's EOC to identify the end of the value.
    /// </summary>
    private Boolean useEndOfContent = false;

    /// <summary>
    /// Set true when EOC is encountered for this sequence.
    /// </summary>
    private Boolean endOfContent = false;

    /// <summary>
    /// The declaration number from the object identifier. Used to identify fields.
    /// This is a number that has already been stripped of its class bits. If the
    /// class identifies this sequence as context-specific, then the Identifier
    /// is the identified field number. If the class is application, the Identifier
    /// is the application identifier, universal is the the simple ASN.1 data type
    /// reference number.
    /// </summary>
    private Int32 identifier = 0;

    private ipw61e6 parent = null;

    internal ipw61e6(byte[] bytes, Int32 fieldIdentifier, ipw61e6 owner)
    {
      data = bytes;
      identifier = fieldIdentifier;
      // A nested decoder inherits the owner's indefinite flag, so it ends at an EOC marker rather
      // than at a length.
      useEndOfContent = owner.indefinite;
      dataLength = bytes.Length;
      parent = owner;
    }

    /// <summary>
    /// Constructs an Instance of the Decoder Class, while also setting the field identifier.
    /// </summary>
    /// <param name="bytes">The data to parse.</param>
    /// <param name="fieldIdentifier">The field identifier.</param>
    internal ipw61e6(byte[] bytes, Int32 fieldIdentifier)
    {
      data = bytes;
      identifier = fieldIdentifier;
      dataLength = bytes.Length;
    }

    /// <summary>
    /// Constructs an Instance of the Decoder Class. 
    /// </summary>
    /// <param name="bytes">The data to parse.</param>
    internal ipw61e6(byte[] bytes)
    {
      data = bytes;
      dataLength = bytes.Length;
    }

    internal Int32 w()
    {
      Int32 result = identifier;
      return result;
    }

    internal Int32 s()
    {
      Int32 result = tagType;
      return result;
    }

    /// <summary>
    /// Appends a byte array to the end of the existing data.
    /// </summary>
    /// <param name="bytes">The data to add.</param>
    internal void a(byte[] bytes)
    {
      // A null argument is treated as empty, so only a new copy of the existing data is made.
      if (bytes == null)
      {
        bytes = new byte[0];
      }
      byte[] old = data;
      dataLength += bytes.Length;
      data = new byte[(uint) dataLength];
      j2cs.ipw61c.a(old, 0, data, 0, old.Length);
      j2cs.ipw61c.a(bytes, 0, data, old.Length, bytes.Length);
    }

    /// <summary>
    /// Returns true when no further TLV tag follows; does not consume the tag.
    /// </summary>
    internal Boolean l()
    {
      Boolean result = !f();
      return result;
    }

    /// <summary>
    /// "Peeks" to see if another TLV tag follows, but does not consume the tag.
    /// This is useful for testing the presence of optional members in a sequence.
    /// <pre>
    /// AttributeTypeAndValue ::= SEQUENCE {
    ///   type     AttributeType,
    ///   value    AttributeValue }
    /// AttributeType ::= OBJECT IDENTIFIER
    /// AttributeValue ::= ANY 
    /// </pre>
    /// </summary>
    /// <returns>Returns true if more data is present in the header.</returns>
    internal Boolean f()
    {
      // Position, length and tag type are saved and restored so the peek does not consume the tag.
      // endOfContent is not restored.
      Int32 savedPosition = position;
      Int32 savedLength = valueLength;
      Int32 savedType = tagType;
      Boolean found;
      try
      {
        u();
        if (endOfContent)
        {
          // EndOfContent reached.
          found = false;
        }
        else if (useEndOfContent)
        {
          // There is another element in the header, we simply set its to the end
          // of the buffer because we cant use the header's size.
          found = true;
        }
        else
        {
          // A normal element.
          // Testing if pos(original position value) + length - 1 is less than then end of the buffer.
          found = ((position + valueLength) - 1) < data.Length;
        }
      }
      catch (ipw61cs ex)
      {
        // Code 447 is raised when reading past the end of the data, so running out of data means
        // no further tag.
        if (ex.c() == 447)
        {
          found = false; // This is valid, this means there is no more data. Return false or not found.	
        }
        else
        {
          throw ex;
        }
      }
      position = savedPosition;
      valueLength = savedLength;
      tagType = savedType;
      Boolean result = found;
      return result;
    }

    /// <summary>
    /// "Masks off" the bytes stored in the header, reduces the total length 
    /// by the amount removed. This is done to save space and allows this class' 
    /// methods to function properly when parsing BER data.
    /// </summary>
    internal void g()
    {
      // "mask off" bytes
      dataLength = dataLength - position;
      byte[] old = data;
      data = new byte[(uint) dataLength];
      j2cs.ipw61c.a(old, position, data, 0, dataLength);
      position = 0;
    }

    /// <summary>
    /// Replaces the data with the value of the next tag, unwrapping one level; throws 447 if the
    /// declared length exceeds the bytes left.
    /// </summary>
    internal void t()
    {
      u();
      if (valueLength > data.Length - position)
      {
        throw new ipw61bl(447);
      }
      byte[] value = new byte[(uint) valueLength];
      j2cs.ipw61c.a(data, position, value, 0, valueLength);
      data = value;
      dataLength = valueLength;
      position = valueStart = fieldIndex = 0;
    }

    /// <summary>
    /// Convenience method for converting an int[] that identifies an object ID
    /// to an instance of <code>ipw61aa</code>.
    /// </summary>
    /// <param name="oid">An int[] value, that when represented as a string, is 
    /// a valid object ID.</param>
    /// <returns>an instance of ipw61aa.</returns>
    internal static j2cs.ipw61aa a(Int32[] oid)
    {
      StringBuilder builder = new StringBuilder();
      Int32 count, index;
      for (count = oid.Length, index = 0; index < count; index++)
      {
        // The mask prints each arc as unsigned, so -1 is written as 4294967295.
        builder.Append(4294967295L & oid[index]);
        if (index < (count - 1))
        {
          builder.Append('.');
        }
      }
      j2cs.ipw61aa result = j2cs.ipw61aa.a(builder.ToString());
      return result;
    }

    /// <summary>
    /// Convenience method. Peeks to see if another tag is present, then calls readStandardEncodingValue.
    /// </summary>
    internal ipw61e6 d()
    {
      // Returns null when no further tag follows, instead of throwing.
      ipw61e6 result = f() ? new ipw61e6(p(), tagType) : null;
      return result;
    }

    internal ipw61e6 i()
    {
      ipw61e6 result = new ipw61e6(p(), tagType);
      return result;
    }

    internal ipw61e6 m(Int32 field)
    {
      ipw61e6 result = new ipw61e6(l(field), tagType);
      return result;
    }

    /// <summary>
    /// Procedure to read a standard, generic type, integer that is narrower than 
    /// the bounds of int.
    /// </summary>
    /// <param name="field">index of the field to read.</param>
    internal Int32 h(Int32 field)
    {
      g(field);
      Int32 result = c();
      return result;
    } 

    /// <summary>
    /// Reads the signed value of the tag as an int.
    /// </summary>
    /// <returns>int</returns>
    internal Int32 c()
    {
      u();
      Int32 first = r();
      // Up to 4 value bytes are accepted, or 5 when the first is a zero sign pad. The first byte
      // is peeked to seed the sign: 02 01 FF gives -1, 02 02 00 FF gives 255.
      if (valueLength > 5 || valueLength == 5 && first != 0)
      {
        throw new ipw61bl(446);
      }
      Int32 value = ((first & 0x80) != 0) ? -1 : 0;
      Int32 index;
      for (index = 0; index < valueLength; index++)
      {
        value = value << 8 | j();
      }
      Int32 result = value;
      return result;
    }

    /// <summary>
    /// Reads the unsigned value of the tag as a long.
    /// </summary>
    /// <returns>long</returns>
    internal Int64 k(Int32 field)
    {
      g(field);
      u();
      Int32 first = r();
      if (valueLength > 5 || valueLength == 5 && first != 0)
      {
        throw new ipw61bl(446);
      }
      Int32 value = ((first & 0x80) != 0) ? -1 : 0;
      Int32 index;
      for (index = 0; index < valueLength; index++)
      {
        value = value << 8 | j();
      }
      // Example: 00 FF FF FF FF decodes to int -1 and is masked to 4294967295.
      Int64 result = value & 0xFFFFFFFFL;
      return result;
    }

    /// <summary>
    /// Reads the signed value of the tag as a long.
    /// </summary>
    /// <param name="field">as in other methods.</param>
    /// <returns>long</returns>
    internal Int64 j(Int32 field)
    {
      g(field);
      u();
      Int32 first = r();
      // Up to 8 value bytes, or 9 when the first is a zero pad.
      if (valueLength > 9 || valueLength == 9 && first != 0)
      {
        throw new ipw61bl(446);
      }
      ulong value = (ulong) (((first & 0x80) != 0) ? -1L : 0L);
      Int32 index;
      for (index = 0; index < valueLength; index++)
      {
        value = value << 8 | (uint) j();
      }
      Int64 result = (Int64) value;
      return result;
    }

    /// <summary>
    /// Convenience method. Gets the bytes of the Value in this Tag.
    /// </summary>
    /// <param name="field">as in other methods.</param>
    /// <returns>byte[]</returns>
    /// <exception cref="ipw61bl">if no such tag.</exception>
    internal byte[] l(Int32 field)
    {
      g(field);
      byte[] result = p();
      return result;
    }

    /// <summary>
    /// Same as readStandardEncoding() but this method puts the data 
    /// into a new instance of <code>Decoder</code> with setIndefinite() set
    /// to true if it is current tag is marked indefinite. This method
    /// is useful for creating separate decoders for sequences within a BER
    /// sequence.
    /// </summary>
    /// <returns>a new instance of <code>Decoder</code></returns>
    internal ipw61e6 v()
    {
      u();
      ipw61e6 nested = new ipw61e6(data, tagType, this);
      // The nested decoder shares the same array, starting at the value of the tag just read; a
      // definite length bounds its end at position + valueLength.
      nested.position = position;
      if (!indefinite)
      {
        nested.dataLength = position + valueLength;
      }
      ipw61e6 result = nested;
      return result;
    }

    internal void x()
    {
      if (!l())
      {
        // Throws unless no further tag follows, so every member must have been read before the
        // construct is closed.
        throw new ipw61bl(446);
      }
      if (useEndOfContent)
      {
        // if we are parsing a BER encoding without using the length values, we need to 
        // "strip" the EOC; this lets us properly nest constructed forms...
        position = position + 2;
      }
      if (parent != null)
      {
        // Advances the parent past this construct so it continues with the next member.
        parent.position = position;
      }
    }

    /// <summary>
    /// The standard way to read any primitive type or a constructed 
    /// BER type.
    /// </summary>
    internal byte[] p()
    {
      u();
      byte[] value;
      ipw61e6 nested;
      ipw61ap collector;
      byte[] result;
      if (!indefinite)
      {
        if (valueLength > data.Length - position)
        {
          throw new ipw61bl(447);
        }
        value = new byte[(uint) valueLength];
        j2cs.ipw61c.a(data, position, value, 0, valueLength);
        position += valueLength;
        result = value;
      }
      else
      {
        if (((tagType | pc) == 0))
        {
          throw new ipw61bl(446);
        }
        // this is an concatenating a constructed type into a complete value array
        position -= 2;
        nested = v();
        collector = new ipw61ap();
        // Segments are read and concatenated until the EOC marker.
        while (!nested.l())
        {
          collector.e(nested.p());
        }
        nested.x();
        result = collector.f();
      }
      return result;
    }

    /// <summary>
    /// Convenience method for reading an ipv4 address. The value must be
    /// four bytes long; the component bytes are coerced to their positive
    /// form before being joined into an ipv4 address.
    /// </summary>
    /// <param name="field">as in other methods.</param>
    /// <returns>ipw61aa</returns> 
    internal j2cs.ipw61aa b(Int32 field)
    {
      byte[] value = l(field);
      if (value.Length != 4)
      {
        throw new ipw61bl(446);
      }
      j2cs.ipw61aa result;
      object[] parts = new object[7];
      parts[0] = value[0] & 0xFF;
      parts[1] = ".";
      parts[2] = value[1] & 0xFF;
      parts[3] = ".";
      parts[4] = value[2] & 0xFF;
      parts[5] = ".";
      parts[6] = value[3] & 0xFF;
      result = j2cs.ipw61aa.a(string.Concat(parts));
      return result;
    }

    /// <summary>
    /// Convenience method for reading BIT STRING values.
    /// </summary>
    internal byte[] y()
    {
      byte[] value = p();
      // The first octet counts the unused bits of the last octet and must be 0 to 7; an empty
      // value is rejected.
      if ((valueLength == 0) || (value[0] > 7))
      {
        throw new ipw61bl(446);
      }
      byte[] result = value;
      return result;
    }

    /// <summary>
    /// Convenience method. Moves to the given field, then reads it as an object ID.
    /// </summary>
    /// <param name="field">as in other methods.</param>
    /// <returns>int[] holding object ID values.</returns>
    internal Int32[] i(Int32 field)
    {
      g(field);
      Int32[] result = k();
      return result;
    }

    /// <summary>
    /// Generic convenience method for reading the object ID tag.
    /// </summary>
    /// <returns>the object ID as an ipw61aa.</returns>
    internal j2cs.ipw61aa n()
    {
      j2cs.ipw61aa result = a(k());
      return result;
    }

    /// <summary>
    /// Reads an object ID and represents it as an int[]. ObjectID values
    /// are unsigned, 32bit, integers, thus an int should suffice.
    /// </summary>
    /// <returns>int[] holding object ID values.</returns>
    internal Int32[] k()
    {
      Int32 value;
      Int32 count = 1;
      // Slot 0 is kept free: the first subidentifier lands in slot 1 and is later split into two
      // arcs, so at most 254 subidentifiers are read.
      Int32[] values = new Int32[255];

      u();
      if (valueLength == 0)
      {
        throw new ipw61bl(446);
      }
      Int32 remaining = valueLength;
      while (remaining > 0)
      {
        value = 0;
        Int32 octet;
        do
        {
          octet = j();
          // we need to avoid sign traversal
          if (((value & 0xfe000000L) != 0))
          {
            throw new ipw61bl(446);
          }
          value = (value << 7) + (octet & ~0x80);
          remaining--;
        }
        while ((octet & 0x80) != 0);
        if (count == 255)
        {
          throw new ipw61bl(446, j2cs.ipw61aa.a("MaxObjID value (" + 255 + ") has been reached."));
        }
        values[count++] = value;
      }
      Int32[] oid = new Int32[(uint) count];
      j2cs.ipw61c.a(values, 0, oid, 0, count);
      value = oid[1];

      // Example: first subidentifier 0x2A = 42 gives arcs 1 and 2.
      oid[0] = value / 40;
      oid[1] = value % 40;
      Int32[] result = oid;
      return result;
    }

    /// <summary>
    /// Convenience method for readOid.
    /// </summary>
    /// <param name="field">as in other methods.</param>
    internal j2cs.ipw61aa f(Int32 field)
    {
      j2cs.ipw61aa result = a(i(field));
      return result;
    }

    /// <summary>
    /// This TLV is assumed to be the EOC TLV and will check if the value following
    /// it has a length of zero. Throws an exception if the required EOC tag can not be read. This is primarily
    /// for IMPLICIT BER OPTION types that are of indefinite lengths in the header.
    /// </summary>
    internal void a()
    {
      u();
      if (valueLength != 0)
      {
        throw new ipw61bl(446);
      }
    }

    internal Int32 a(Int32 field)
    {
      g(field);
      Int32 result = r();
      return result;
    }

    /// <summary>
    /// Peeks at the next byte, giving -1 at the end instead of throwing.
    /// </summary>
    internal Int32 m()
    {
      try
      {
        return r();
      }
      catch (ipw61cs)
      {
        return -1;
      }
    }

    /// <summary>
    /// Reads the Tag along with its length (and checks for the indefinite Tag Header).
    /// </summary>
    internal void u()
    {
      tagType = j();
      // High-tag-number form (low five bits all set) is not supported and raises 305.
      if ((tagType & 0x1F) == 0x1F)
      {
        throw new ipw61bl(305);
      }
      b();
    }

    /// <summary>
    /// Decodes the Header, in this case, just the tag's length. 
    /// Calls nextDecodedByte() to retrieve the Header data.
    /// </summary>
    internal void b()
    {
      Int32 lengthByte = j();
      endOfContent = false;

      // check for EOC
      if ((((tagType & ~0x20) == 0) && ((lengthByte & ~0x20) == 0)))
      {
        // we only test for the end of the content if we are analyzing a CLASS 0 sequence
        endOfContent =  true;
      }
      else if ((lengthByte & 0x80) > 0)
      {
        // Long ValueCount form
        lengthByte = (Int32) ((byte) (lengthByte & ~0x80));
        // 0x80 alone means indefinite length; valueLength then keeps its earlier value.
        indefinite = lengthByte == 0;
        if (!indefinite) // Determines whether it is an indefinite length.
        {
          // At most 4 length bytes; a length with the top bit set becomes negative and is
          // rejected. Example: 82 01 F4 gives 500.
          if (lengthByte > 4)
          {
            throw new ipw61bl(446);
          }
          valueLength = 0;
          for (Int32 index = 0; index < lengthByte; index++)
          {
            valueLength = valueLength << 8 | j();
          }
          if (valueLength < 0)
          {
            throw new ipw61bl(446);
          }
        }
      }
      else
      {
        // Short Definite Form
        indefinite = false;
        valueLength = lengthByte;
      }
    }

    /// <summary>
    /// Peeks without consuming; j() consumes. Both throw 447 at the end of the data.
    /// </summary>
    internal Int32 r()
    {
      Int32 result;
      if (position < dataLength)
      {
        result = data[position] & 0xFF;
      }
      else
      {
        throw new ipw61bl(447);
      }
      return result;
    }

    internal Int32 j()
    {
      Int32 result;
      if (position < dataLength)
      {
        result = (data[position++]) & 0xFF;
      }
      else
      {
        throw new ipw61bl(447);
      }
      return result;
    }

    /// <summary>
    /// Moves to the value of the field with the given index, counting the fields
    /// of the construct (sequence or set). If the index lies before the fields
    /// already passed, counting starts over from the beginning.
    /// 
    /// The offset values utilized by this method are absolute. This is because it is assumed that this 
    /// decoder has all the data required for decoding; this implementation doesn't deal with partial data sets.
    /// </summary>
    internal void g(Int32 field)
    {
      // special cases for initial context
      if (field < fieldIndex)
      {
        fieldIndex = valueStart = 0;
      }

      position = valueStart; // the starting point of where we'll parse
      while (fieldIndex < field)
      {
        u();
        position = position + valueLength;
        fieldIndex++;
      }
      // Set the reference to where the value begins for the caller to acccess
      valueStart = position;
    }

    /// <summary>
    /// Constructs an instance used for encoding.
    /// </summary>
    internal ipw61e6()
    {
      // clear data stream
      output = new j2cs.ByteOutputStream();
    }

    internal static Int32[] a(j2cs.ipw61aa oid)
    {
      Int32[] values = new Int32[255];
      Int32 count = 0;
      Int32 start = 0;
      Int32 end = 0;
      Int32 length = oid.d();
      // Any run of non-digits separates arcs, so "1.2.840" gives [1, 2, 840]. Int64.Parse allows
      // arcs up to 4294967295, which keep their bits in the int.
      while (end < length)
      {
        start = end;
        while (start < length && !Char.IsDigit(oid.b(start))) start++;
        end = start;
        while (end < length && Char.IsDigit(oid.b(end))) end++;
        if (start != end)
        {
          values[count++] = (Int32) Int64.Parse(oid.a(start, end));
        }
      }
      Int32[] result = new Int32[(uint) count];
      j2cs.ipw61c.a(values, 0, result, 0, count);
      return result;
    }

    /// <summary>
    /// Sets the field identifier used when the encoded data is retrieved.
    /// </summary>
    /// <param name="fieldIdentifier">The field identifier.</param>
    internal void n(Int32 fieldIdentifier)
    {
      identifier = fieldIdentifier;
    }

    /// <summary>
    /// Appends the data to the encoder.
    /// </summary>
    /// <param name="bytes">The data to add to this encoder.</param>
    internal void d(byte[] bytes)
    {
      try
      {
        output.Write(bytes);
      }
      catch (IOException ex)
      {
        throw new ipw61cs(ex);
      }
    }

    /// <summary>
    /// Writes the data as an OCTET STRING.
    /// </summary>
    /// <param name="bytes">The data to write.</param>
    internal void c(byte[] bytes)
    {
      c(bytes, 4);
    }

    internal void e(Int32 value)
    {
      // INTEGER (tag 2) with the minimal signed two's-complement form.
      b(value, 2);
    }

    internal void o(Int32 value)
    {
      // INTEGER (tag 2) read as unsigned, padded with 00 when the top bit is set.
      a(value, 2);
    }

    internal void a(Int64 value)
    {
      a(value, 2);
    }

    /// <summary>
    /// Encodes the BOOLEAN value, <code>true</code> or <code>false</code>. 
    /// The value 0xFF is written for true, 0 for false.
    /// </summary>
    /// <param name="flag">The value to encode, <code>true</code> or <code>false</code>. </param>
    /// <param name="type">The tag type to use in encoding.</param>
    internal void a(Boolean flag, Int32 type)
    {
      b(flag ? -1 : 0, type);
    }

    internal void a(Boolean flag)
    {
      b(flag ? -1 : 0, 1);
    }

    internal void c(Int32 value, Int32 type)
    {
      b(value, type);
    }

    internal void d(Int32 value)
    {
      // ENUMERATED (tag 10) written through the unsigned path.
      a(value, 10);
    }

    internal void b(byte[] bytes, Int32 type)
    {
      c(bytes, type);
    }

    internal void b(byte[] bytes)
    {
      c(bytes, 4);
    }

    internal void c(j2cs.ipw61aa address)
    {
      b(address, 4);
    }

    /// <summary>
    /// Writes the NULL tag with a zero-width value.
    /// </summary>
    internal void e()
    {
      // NULL tag 5 with zero length.
      c(oq);
    }

    internal void a(j2cs.ipw61aa oid, Int32 type)
    {
      a(a(oid), type);
    }

    internal void b(j2cs.ipw61aa oid)
    {
      a(a(oid), 6);
    }

    /// <summary>
    /// Sets the identifier to that of a SEQUENCE construct.
    /// </summary>
    internal void o()
    {
      // 0x30 is SEQUENCE (16) with the constructed bit 0x20; 0x31 is SET.
      identifier = 0x30; // These constants are used to make  encoding SET/SEQUENCE initial tags unambigious
    }

    /// <summary>
    /// Sets the identifier to that of a SET construct.
    /// </summary>
    internal void q()
    {
      identifier = 0x31;
    }

    internal void b(Int32 value, Int32 type)
    {
      // The 9-bit mask strips a leading byte only when it and the next sign bit are all zeros or
      // all ones, keeping at least one byte. Examples: 127 gives 7F, 128 gives 00 80, -1 gives FF,
      // -129 gives FF 7F.
      Int32 mask = unchecked((Int32) 0xFF800000);
      Int32 count = 4;

      while ((((value & mask) == 0) || ((value & mask) == mask)) && count > 1)
      {
        count--;
        value = value << 8;
      }
      try
      {
        a(output, type, count);
      }
      catch (IOException ex)
      {
        throw new ipw61cs(ex);
      }
      mask = unchecked((Int32) 0xFF000000);
      while (count > 0)
      {
        output.WriteByte((Int32) ((byte) ((value & mask) >> 24)));
        value = value << 8;
        count--;
      }
    }

    internal void a(Int32 value, Int32 type)
    {
      Boolean pad = false;
      Int32 count = 4;

      Int32 top;
      top = (unchecked((Int32) 0xFF000000) & value);
      top = top >> 24;
      // If bit 31 is set, a leading 00 makes 5 bytes so the value stays positive; 0xFFFFFFFF gives
      // 00 FF FF FF FF.
      if ((top & 0x80) != 0)
      {
        pad = true;
        count++;
      }

      Int32 mask = unchecked((Int32) 0xFF800000);
      // Strips only zero bytes while the next bit stays clear; 200 gives 00 C8.
      while (((value & mask) == 0) && count > 1)
      {
        count--;
        value = value << 8;
      }
      try
      {
        a(output, type, count);
      }
      catch (IOException ex)
      {
        throw new ipw61cs(ex);
      }

      if (pad)
      {
        output.WriteByte(0);
        count--;
      }

      mask = unchecked((Int32) 0xFF000000);
      while (count > 0)
      {
        output.WriteByte((Int32) ((byte) ((value & mask) >> 24)));
        value = value << 8;
        count--;
      }
    }

    internal void a(Int64 value, Int32 type)
    {
      Boolean pad = false;
      Int32 count = 8;

      // The 64-bit value is always written as 8 bytes without trimming, plus 00 when the top bit
      // is set; 1 gives 00 00 00 00 00 00 00 01.
      UInt32 low = (UInt32) (value) & 0xFFFFFFFFu;
      UInt32 high = (UInt32) (((UInt64) (value)) >> 32);

      UInt32 mask = 0xFF000000u;
      if ((((high & mask) >> 24) & 0x80) > 0)
      {
        pad = true;
        count++;
      }

      try
      {
        a(output, type, count);
      }
      catch (IOException ex)
      {
        throw new ipw61cs(ex);
      }

      if (pad)
      {
        output.WriteByte((Int32) 0);
        count--;
      }

      while (count > 0)
      {
        output.WriteByte((Int32) ((byte) ((high & mask) >> 24)));
        // Shifts the two 32-bit halves together as one 64-bit value.
        high = (UInt32) (high << 8 | (low & mask) >> 24);
        low <<= 8;
        count--;
      }
    }

    internal void c(byte[] bytes, Int32 type)
    {
      if (bytes == null)
      {
        // A null value is rejected with 445.
        throw new ipw61bl(445);
      }
      try
      {
        a(output, type, bytes.Length);
        output.Write(bytes);
      }
      catch (IOException ex)
      {
        throw new ipw61cs(ex);
      }
    }

    /// <summary>
    /// Encodes the BIT STRING. The first byte is the number of unused bits 
    /// in the last octet. This method does not add any encoding of its meaning. Writes 
    /// the length.
    /// </summary>
    /// <param name="bits">A sequence of octets representing a bitstring for its value. The first byte 
    /// will be treated as the number of empty bits within the low end of the last byte following 
    /// and will form the initial value octet written.</param>
    /// <param name="type">The type of this object as a tag to encode.</param>
    internal void a(byte[] bits, Int32 type)
    {
      // Rejects the same BIT STRING shapes the decoder refuses.
      if (bits == null ||
         bits.Length == 0 ||
         bits[0] > 7)
      {
        throw new ipw61bl(445);
      }
      c(bits, type);
    }

    /// <summary>
    /// Byte format of address form, as in the standard IPv4 four-byte address.
    /// </summary>
    /// <param name="address">The IPv4 address to write as a 4 byte array value.</param>
    /// <param name="type">The tag type to use in encoding.</param>
    internal void b(j2cs.ipw61aa address, Int32 type)
    {
      try
      {
        c(j2cs.ipw61v.a(j2cs.ipw61v.c(address)), type);
      }
      catch (j2cs.ipw61f) // Thrown if the IPV4 address is invalid.
      {
        // Its not an unknown exception because it means the string value does not
        // represent an IPV4 address.
        throw new ipw61bl(445);
      }
    }

    /// <summary>
    /// Writes the given tag with a zero length.
    /// </summary>
    internal void c(Int32 type)
    {
      try
      {
        a(output, type, 0);
      }
      catch (IOException ex)
      {
        throw new ipw61cs(ex);
      }
    }

    private void a(Int32[] oid, Int32 type)
    {
      Int32 count = oid.Length;
      Int32 index = 0;
      UInt32 value, mask, probe;
      Int32 shift, probeShift;
      j2cs.ByteOutputStream buffer = new j2cs.ByteOutputStream();

      // This for loop encodes the OID values...
      if (count < 2)
      {
        buffer.WriteByte(0);
        index = index + 1;
      }
      else
      {
        // convert the first two digits 
        // x.y.z => ((40*x)+y).z
        buffer.WriteByte(40 * oid[0] + oid[1]);
        index += 2;
      }
      while (index < count)
      {
        value = (UInt32) oid[index++];
        // Arcs below 127 take one octet; 127 goes through the loop below but still gives 7F.
        if (0 <= value && value < 127) { buffer.WriteByte((long) value); }
        else
        {
          // Find the highest group of seven bits that holds a set bit, so that
          // redundant leading zero groups are not encoded.
          mask = 0x7F;
          shift = 0;
          probe = 0x7F;  // MOD 1111111
          probeShift = 0;
          while (probe != 0)
          {
            if ((value & probe) != 0)
            {
              mask = probe;
              shift = probeShift;
            }
            probe = (probe << 7);
            probeShift += 7;
          }
          while (mask != 0x7F)
          {
            // The topmost group has only 4 bits inside 32, so its shifted mask loses bits; this
            // restores the full 7-bit mask for the next group.
            if (mask == 0x1E00000) mask = 0xFE00000;
            buffer.WriteByte((long) (((value & mask) >> shift) | 0x80));
            mask = mask >> 7;
            shift -= 7;
          }
          buffer.WriteByte((long) (value & mask));
        }
      }

      // get bytes
      byte[] encoded = buffer.ToByteArray();
      // write value
      try
      {
        a(output, type, encoded.Length);
        output.Write(encoded);
      }
      catch (IOException ex)
      {
        throw new ipw61cs(ex);
      }
    }

    /// <summary>
    /// Appends the content of another encoder, preceded by its tag and length
    /// when it has an identifier.
    /// </summary>
    internal void a(ipw61e6 other)
    {
      try
      {
        // Identifier 0 appends the raw content with no tag or length.
        if (other.identifier != 0)
        {
          // write the tag and length
          a(output, other.identifier, (Int32) other.output.Size());
        }

        // write the value
        output.Write(other.output.ToByteArray());
      }
      catch (IOException ex)
      {
        throw new ipw61cs(ex);
      }
    }

    /// <summary>
    /// Writes the tag followed by the encoded length.
    /// </summary>
    private static void a(j2cs.StreamAdapter stream, Int32 tag, Int32 length)
    {
      stream.WriteByte(tag);
      a(stream, length);
    }

    /// <summary>
    /// Writes a length in its definite form.
    /// </summary>
    private static void a(j2cs.StreamAdapter stream, Int32 length)
    {
      // Determine the number of length bytes,
      // logically shift them down to the right byte,
      // lead with the bit indicating multiple bytes were used,
      if (length < 128)
      {
        // Short form below 128; otherwise a count byte with 0x80 and the minimal big-endian bytes,
        // e.g. 500 gives 82 01 F4.
        stream.WriteByte(length);
      }
      else
      {
        Int32 byteCount = 0;
        for (Int32 index = 0; index < 4; index++)
        {
          if (length >> (8 * index) != 0)
          {
            byteCount = index + 1;
          }
        }
        stream.WriteByte(byteCount | 0x80);
        for (Int32 index = byteCount; index > 0; index--)
        {
          stream.WriteByte((long) ((length >> (8 * index - 8)) & 0xFF));
        }
      }
    }

    /// <summary>
    /// Retrieves the complete and properly encoded object.
    /// </summary>
    /// <returns>byte[] The encoded data.</returns>
    internal byte[] h()
    {
      byte[] result;
      // Identifier 0 returns the content bare; otherwise it is wrapped in that tag and its
      // definite length.
      if (identifier != 0)
      {
        // Since we want to encode the tag and length with the current identifier and data 
        // array, we will need a new encoder for this operation.
        j2cs.ByteOutputStream wrapper = new j2cs.ByteOutputStream();

        // Write first identifier, then write the data.
        try
        {
          a(wrapper, identifier, (Int32) output.Size());
          wrapper.Write(output.ToByteArray());

          result = wrapper.ToByteArray(); // return this data set as the result.
        }
        catch (IOException ex)
        {
          throw new ipw61cs(ex);
        }
      }
      else
      {
        result = output.ToByteArray();
      }
      return result;
    }
  }
}
