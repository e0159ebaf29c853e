/*
 * Writes big-endian values and nested chunks to a file under Application.persistentDataPath,
 * keeping its own count of the write position and the highest position reached. BeginChunk writes
 * an ID and a zero size, then pushes the body start offset onto a stack. EndChunk pops that
 * offset, pads the body to a multiple of 4, seeks back to write the real size, then returns to the
 * end of the padding. Chunks must be closed in reverse order of opening, and the WriteC and
 * WriteString helpers each write one complete chunk.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class IFFWriter 
{
	private bool				m_bflagOpen;
	private FileStream			m_file;
	private int 				m_nFilePosition;
	private int					m_nFileLength;
	private List<sChunkInfo>	m_aChunkStack = new List<sChunkInfo>();

	private struct sChunkInfo
	{
		public uint 			chunkID;
		/// <summary>
		/// This is the offset just after the 8-byte header, so the size field sits 4 bytes before
		/// it.
		/// </summary>
		public int				startOffset;
	}
	
	public IFFWriter()
	{
		m_file 				= null;
		m_bflagOpen			= false;
		m_nFilePosition		= 0;
		m_nFileLength		= 0;
	}
	
	public bool Open(string fileName)
	{
		m_bflagOpen 		= false;
		m_nFilePosition		= 0;
		m_nFileLength		= 0;
		m_file				= null;

		string path = Application.persistentDataPath + "/";
		try
		{
			m_file				= new FileStream(path + fileName, FileMode.Create, FileAccess.ReadWrite);
			m_bflagOpen			= true;
		}
		catch (System.Exception e) 
		{
			Debug.LogFormat("Couldn't create '{0}' {1}", path + fileName, e.Message);
		}
		return m_bflagOpen;
	}
	
	public void Close()
	{
		m_file.Close();
	}
	
	public bool isOpen()
	{
		return m_bflagOpen;
	}
	
	public int GetFileLength()
	{
		return m_nFileLength;
	}
	
	public int GetPosition()
	{
		return m_nFilePosition;
	}
	
	public void	SetPosition( int nPosition )
	{
		m_file.Seek(nPosition, SeekOrigin.Begin);
		// Seeking changes only the position. m_nFileLength keeps the highest position written so
		// far.
		m_nFilePosition		= nPosition;
	}
	
	public void	WriteU8( byte data )
	{
		m_file.WriteByte(data);
		m_nFilePosition++;
		// The length grows only when a write goes past the previous end, so overwriting a size
		// field earlier in the file leaves it unchanged.
		m_nFileLength = (m_nFilePosition > m_nFileLength) ? m_nFilePosition : m_nFileLength;
	}
	
	public void	WriteU16( ushort data )
	{
		m_file.WriteByte((byte)((data >> 8) & 0xff));	
		m_file.WriteByte((byte)((data >> 0) & 0xff));	
		m_nFilePosition+=2;
		m_nFileLength = (m_nFilePosition > m_nFileLength) ? m_nFilePosition : m_nFileLength;
	}
	
	public void	WriteU32( uint data )
	{
		m_file.WriteByte((byte)((data >> 24) & 0xff));	
		m_file.WriteByte((byte)((data >> 16) & 0xff));	
		m_file.WriteByte((byte)((data >> 8) & 0xff));	
		m_file.WriteByte((byte)((data >> 0) & 0xff));
		m_nFilePosition+=4;
		m_nFileLength = (m_nFilePosition > m_nFileLength) ? m_nFilePosition : m_nFileLength;
	}
	
	public void	WriteU64( ulong data )
	{
		m_file.WriteByte( (byte)((data >> 56) & 0xff));	
		m_file.WriteByte( (byte)((data >> 48) & 0xff));	
		m_file.WriteByte( (byte)((data >> 40) & 0xff));	
		m_file.WriteByte( (byte)((data >> 32) & 0xff));	

		m_file.WriteByte( (byte)((data >> 24) & 0xff));	
		m_file.WriteByte( (byte)((data >> 16) & 0xff));	
		m_file.WriteByte( (byte)((data >> 8 ) & 0xff));	
		m_file.WriteByte( (byte)((data >> 0 ) & 0xff));	

		m_nFilePosition+=8;
		m_nFileLength = (m_nFilePosition > m_nFileLength) ? m_nFilePosition : m_nFileLength;
	}
	
	public void	WriteR64( double data )
	{
		// The double goes into FloatBits64 as m_float, and its m_int field is written as eight
		// big-endian bytes.
		FloatBits64 temp = new FloatBits64();
		temp.m_float = data;
		
		WriteU64( temp.m_int );
	}
	
	public bool	BeginChunk( uint chunkID )
	{
		// When no file is open, nothing is written or pushed, but true is still returned.
		if(isOpen())
		{
			WriteU32(chunkID);
			WriteU32(0);
			sChunkInfo temp = new sChunkInfo();
			temp.chunkID			= chunkID;
			temp.startOffset		= GetPosition();
			m_aChunkStack.Add(temp);
		}
		return true;
	}
	
	public bool	EndChunk()
	{
		if(isOpen())
		{
			if(m_aChunkStack.Count >0)
			{
				sChunkInfo getStack	= m_aChunkStack[m_aChunkStack.Count - 1];
				m_aChunkStack.RemoveAt(m_aChunkStack.Count- 1);
				
				// Rounds up to a multiple of 4: a body ending at 13 is sized to 16, and the 3 pad
				// bytes are written as zeros.
				int pos 			= (GetPosition() + 3) & (~3);
				while( GetPosition() < pos ) WriteU8( 0 );
				// The size includes the padding: a body starting at 8 and padded to 16 gets a size
				// of 8.
				int chunkLength 	= pos - getStack.startOffset;
				
				SetPosition(getStack.startOffset - 4);
				WriteU32( (uint)chunkLength );
				// Returning to pos lets the next write follow the padded chunk, including the next
				// body bytes of an enclosing chunk that is still open.
				SetPosition( pos );
			}
		}
		return true;
	}
	
	// write complete chunks of different types
	public void WriteCU32( uint chunkiD, uint data )
	{
		BeginChunk( chunkiD );
		WriteU32( data );
		EndChunk();
	}

	public void WriteCU64( uint chunkiD, ulong data )
	{
		BeginChunk( chunkiD );
		WriteU64( data );
		EndChunk();
	}

	public void WriteCR64( uint chunkiD, double data )
	{
		BeginChunk( chunkiD );
		WriteR64( data );
		EndChunk();
	}

	public void WriteString( uint chunkID, string pString )
	{
		BeginChunk(chunkID);
		for(int ix = 0; ix < pString.Length; ix++)
			WriteU8((byte)pString[ix]);
		WriteU8(0);
		EndChunk();
	}
}
