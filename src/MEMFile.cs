/// <summary>
/// Reads big-endian values from a byte array held in memory through a cursor bounded by m_size.
/// Every multi-byte reader is built from ReadU8, which returns 0 without indexing the array once
/// the cursor reaches m_size, so reads past the end give zero bytes instead of throwing. The cursor
/// moves through SetPosition, Skip, Align4Bytes and ReadStringAndSkip.
/// </summary>
public class MEMFile
{
  /// <summary>
  /// With no buffer and a size of 0, every read returns zero without touching the array.
  /// </summary>
  public MEMFile()
  {
    m_size = 0;
    m_position = 0;
  }

  /// <summary>
  /// size must not exceed aBuffer.Length, because ReadU8 indexes the array for any position below
  /// size.
  /// </summary>
  public MEMFile(byte[] aBuffer, uint size, uint position)
  {
    m_aBuffer = aBuffer;
    m_size = size;
    m_position = position;
  }

  public bool isEOF()
  {
    return m_position >= m_size ? true : false;
  }
  public int GetFilePointer()
  {
    return (int)m_position;
  }

  public bool SetPosition(uint position)
  {
    // A position equal to m_size is accepted and makes isEOF true.
    if (position > m_size)
    {
      return false;
    }
    m_position = position;
    return true;
  }

  public uint GetPosition()
  {
    return m_position;
  }

  public bool GetChunkHeader(out uint chunkID, out uint chunkSize)
  {
    // Reads an 8-byte header: a four-byte ID, then a four-byte size, each with its most
    // significant byte first, so the bytes 00 00 00 10 give a size of 16. It returns true even
    // past the end, where both fields read as 0.
    uint id0 = ReadU8();
    uint id1 = ReadU8();
    uint id2 = ReadU8();
    uint id3 = ReadU8();
    uint size3 = ReadU8();
    uint size2 = ReadU8();
    uint size1 = ReadU8();
    uint size0 = ReadU8();
    chunkID = (id0 << 24) | (id1 << 16) | (id2 << 8) | id3;
    chunkSize = (size3 << 24) | (size2 << 16) | (size1 << 8) | size0;

    return true;
  }

  public void Align4Bytes()
  {
    // Rounds up to a multiple of 4: 5 becomes 8 and 8 stays 8. The result is not clamped to
    // m_size.
    m_position = (m_position + 3) & ~3u;
  }

  public bool Skip(uint bytes)
  {
    // Advances only if the whole span fits, and the ulong cast stops position plus bytes from
    // wrapping. It returns true either way.
    if ((ulong)m_position + bytes <= m_size)
    {
      m_position += bytes;
    }

    return true;
  }

  public byte ReadU8()
  {
    return m_position < m_size ? m_aBuffer[m_position++] : (byte)0;
  }

  public short ReadU16()
  {
    // The bytes FF FE give -2, which ReadS16 then widens to int.
    short b0 = ReadU8();
    short b1 = ReadU8();
    return (short)((b0 << 8) | b1);
  }

  public uint ReadU32()
  {
    uint b0 = ReadU8();
    uint b1 = ReadU8();
    uint b2 = ReadU8();
    uint b3 = ReadU8();

    return (b0 << 24) | (b1 << 16) | (b2 << 8) | b3;
  }

  public long ReadS64()
  {
    long b0 = ReadU8();
    long b1 = ReadU8();
    long b2 = ReadU8();
    long b3 = ReadU8();
    long b4 = ReadU8();
    long b5 = ReadU8();
    long b6 = ReadU8();
    long b7 = ReadU8();

    return (b0 << 56) | (b1 << 48) | (b2 << 40) | (b3 << 32) | (b4 << 24) | (b5 << 16) | (b6 << 8) | b7;
  }

  public int ReadS8()
  {
    // There is no sign extension here: the byte FF gives 255.
    return ReadU8();
  }

  public int ReadS16()
  {
    return ReadU16();
  }

  public int ReadS32()
  {
    return (int)ReadU32();
  }

  public float ReadR32()
  {
    FloatBits32 uResult = new FloatBits32();
    uint b0 = ReadU8();
    uint b1 = ReadU8();
    uint b2 = ReadU8();
    uint b3 = ReadU8();

    // The big-endian bits are stored in m_int and read back through m_float.
    uResult.m_int = (b0 << 24) | (b1 << 16) | (b2 << 8) | b3;
    return uResult.m_float;
  }

  public double ReadR64()
  {
    FloatBits64 uResult = new FloatBits64();
    ulong b0 = ReadU8();
    ulong b1 = ReadU8();
    ulong b2 = ReadU8();
    ulong b3 = ReadU8();
    ulong b4 = ReadU8();
    ulong b5 = ReadU8();
    ulong b6 = ReadU8();
    ulong b7 = ReadU8();

    uResult.m_int = (b0 << 56) | (b1 << 48) | (b2 << 40) | (b3 << 32) | (b4 << 24) | (b5 << 16) | (b6 << 8) | b7;
    return uResult.m_float;
  }

  public int ReadString(out string pszString, uint maxLength)
  {
    byte b = 1;
    uint filepointer = GetPosition();

    pszString = string.Empty;

    // Stops after a 0 byte, which is consumed and counted, or after maxLength bytes. For the bytes
    // 'A' 'B' 0 it returns 3 and the string "AB". Each byte becomes the character with that code
    // point.
    while (b != 0 && maxLength-- > 0)
    {
      b = ReadU8();
      if (b != 0)
        pszString += char.ConvertFromUtf32(b);
    }
    return (int)(GetPosition() - filepointer);
  }

  public void ReadStringAndSkip(out string pszString, uint maxLength, uint skipbytes)
  {
    // The cursor always ends skipbytes past the start, however many bytes the string used.
    uint filepointer = m_position + skipbytes;
    ReadString(out pszString, maxLength);
    m_position = filepointer;
  }

  byte[] m_aBuffer;
  uint m_size;
  uint m_position;
};
