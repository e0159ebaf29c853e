/*
 * Loads a whole file or memory block into a byte buffer and walks it as a sequence of big-endian
 * chunks, each with an 8-byte header holding a 4-byte ID and a 4-byte size. ParseFile sets the
 * shared cursor to 0, checks the outer header through the isStandardIFF and OnSetFileType hooks,
 * or through OnVerifyFile, then hands each chunk body to OnChunck and finishes with OnFileEnd.
 * FindU32 and FindR32 rescan from offset 0 for one chunk ID and put the cursor back afterwards.
 * The buffer must be loaded by OpenFile or OpenFromMemory before any reading.
 */
using UnityEngine;
using System.IO;

public class IFFReader 
{
	private byte[] m_Buffer;
	private int m_iCursor;
	private int m_FileSize;
	
	public IFFReader()
	{
		m_iCursor = 0;
		m_FileSize = 0;
	}

	private int GetDataLength()
	{
		if (m_Buffer == null)
			return 0;
		// Taking the smaller value keeps reads inside the array when the numBytes given to
		// OpenFromMemory is larger than the buffer.
		return Mathf.Min(m_FileSize, m_Buffer.Length);
	}

	private uint GetBytesLeft()
	{
		int left = GetDataLength() - m_iCursor;
		// A negative cursor or one past the end counts as nothing left, so callers need only check
		// one number.
		if (m_iCursor < 0 || left < 0)
			return 0;
		return (uint)left;
	}

	protected bool GetChunkHeader(out uint chunkID, out uint chunkSize)
	{
		uint	ch0, ch1, ch2, ch3;
		uint	cs0, cs1, cs2, cs3;
		
		// On a short read the cursor is not moved and both outputs are 0.
		if (GetBytesLeft() < 8)
		{
			chunkID = 0;
			chunkSize = 0;
			return false;
		}
		
		ch0 = (uint)m_Buffer[m_iCursor++];
		ch1 = (uint)m_Buffer[m_iCursor++];
		ch2 = (uint)m_Buffer[m_iCursor++];
		ch3 = (uint)m_Buffer[m_iCursor++];
		
		cs0 = (uint)m_Buffer[m_iCursor++];
		cs1 = (uint)m_Buffer[m_iCursor++];
		cs2 = (uint)m_Buffer[m_iCursor++];
		cs3 = (uint)m_Buffer[m_iCursor++];
		
		// Big-endian: the bytes 46 4F 52 4D give 0x464F524D, the 'FORM' ID checked in ParseFile.
		chunkID = (ch0 << 24)+(ch1 << 16)+(ch2 << 8)+(ch3 << 0);
		chunkSize = (cs0 << 24)+(cs1 << 16)+(cs2 << 8)+(cs3 << 0);
		
		return true;
	}
	
	protected int GetCursor()
	{
		return m_iCursor;
	}
	
	protected  void  SetCursor(int iCursor )
	{
		m_iCursor = iCursor;
	}
	
	public void GetPascalString(out string pstrDest, int maxChars)
	{
		// Scanning starts at the cursor and does not move it. It takes bytes of 0x20 or above, up
		// to maxChars of them, and stops at the first control or zero byte. Given "ABCD" and
		// maxChars 3, the result is "ABC".
		int pascalLength = m_iCursor;
		int dataLength = GetDataLength();
		pstrDest = string.Empty;
		if (pascalLength < 0)
			return;
		while( pascalLength < dataLength && m_Buffer[pascalLength] >= (int)' ' && --maxChars >= 0)
		{
			pstrDest += (char)m_Buffer[pascalLength++];
		}
	}

	public bool OpenFromMemory( byte[] aMemory, int numBytes)
	{
		if(aMemory == null)
			return false;
		
		// The cursor is not reset here. ParseFile and the Find methods set it to 0 themselves.
		m_Buffer	= aMemory;
		m_FileSize	= numBytes;
		return true;
	}
	
	public bool OpenFile( string pszFileName)
	{
		m_iCursor						= 0;
		string path = string.Empty;
		// A name with a leading '/' is used as a full path. Any other name is taken as relative to
		// Application.persistentDataPath.
		if (pszFileName[0] != '/')
		{
			path = Application.persistentDataPath + "/" ;      
		}
		try
		{
			FileStream file					= new FileStream(path + pszFileName, FileMode.Open);
			m_FileSize						= (int)file.Length;
			m_Buffer 						= new byte[m_FileSize];
			file.Read(m_Buffer, 0, m_FileSize);
			file.Close();
			return true;
		}
		catch (System.Exception e) 
		{
			Debug.LogFormat("Couldn't open '{0}' {1}", path + pszFileName, e.Message);
		}
		return false;
	}
	
	public bool FindU32(uint chunkID, out uint rValue )
	{
		bool	bFinished = false;
		uint	ch, cs;
		int 	StartCursor;
		
		MEMFile	iffBuffer;
		
		StartCursor 	= m_iCursor;
		m_iCursor 		= 0;
		rValue 			= 0;
		
		// Chunks are skipped by exactly their stated size. A size larger than the bytes left ends
		// the search with false.
		while(bFinished == false)
		{
			if( !GetChunkHeader(out ch, out cs) )
				break;

			if( ch==chunkID )
			{
				if( GetBytesLeft() < 4 )
					break;
				// The MEMFile starts at the chunk body and keeps the whole file length as its
				// limit, so ReadU32 reads the first four body bytes.
				iffBuffer = new MEMFile( m_Buffer, (uint)m_FileSize, (uint)m_iCursor);
				rValue = iffBuffer.ReadU32();
				bFinished = true;
			}
			else
			{
				if( cs > GetBytesLeft() )
					break;
				m_iCursor += (int)cs;
			}
		}
		
		// The caller's cursor is restored whether the chunk was found or not.
		m_iCursor 		= StartCursor;
		return bFinished;
	}

	public bool FindR32( uint chunkID, out float rValue )
	{
		bool	bFinished = false;
		uint ch, cs;
		int 	StartCursor;
		
		MEMFile	iffBuffer;
		
		StartCursor 	= m_iCursor;
		m_iCursor 		= 0;
		rValue 			= 0;
		
		while(bFinished == false)
		{
			if( !GetChunkHeader(out ch, out cs) )
				break;

			if( ch==chunkID )
			{
				if( GetBytesLeft() < 4 )
					break;
				iffBuffer			= new MEMFile(m_Buffer, (uint)m_FileSize, (uint)m_iCursor);
				rValue				= iffBuffer.ReadR32();
				bFinished			= true;
			}
			else
			{
				if( cs > GetBytesLeft() )
					break;
				m_iCursor += (int)cs;
			}	
		}
		
		m_iCursor = StartCursor;
		return bFinished;
	}
	
	/// <summary>
	/// Standard files check the outer header and form type first; other files let OnVerifyFile
	/// consume a header. Then each chunk goes to OnChunck until it returns false or data ends.
	/// </summary>
	public virtual bool ParseFile()
	{
		uint ch, cs;
		MEMFile	file;
		
		ch = cs = 0;
		m_iCursor = 0;
		if( isStandardIFF() )
		{
			if( !GetChunkHeader(out ch, out cs) )
				return false;
			
			if( GetBytesLeft() < 4 )
				return false;
			
			uint fileType, fileType0, fileType1, fileType2, fileType3;

			fileType0 = (uint)m_Buffer[m_iCursor++];
			fileType1 = (uint)m_Buffer[m_iCursor++];
			fileType2 = (uint)m_Buffer[m_iCursor++];
			fileType3 = (uint)m_Buffer[m_iCursor++];
			
			fileType = (fileType0 << 24)+(fileType1 << 16)+(fileType2 << 8)+(fileType3 << 0);
			
			// The form type reaches OnSetFileType before the 'FORM' ID is checked. The size in the
			// outer header is read but not used; parsing runs to m_FileSize instead.
			if( OnSetFileType( fileType ) == false )
				return false;
			
			// 'FORM'
			if(ch != 0x464F524D )
				return false;
		}
		else
		{
			file = new MEMFile(m_Buffer, (uint)m_FileSize, (uint)m_iCursor );
			if( OnVerifyFile(file)==false )
				return (false);
			
			// The hook's MEMFile starts at offset 0, and wherever it leaves its pointer becomes
			// the place where chunk parsing starts.
			m_iCursor = file.GetFilePointer();
		}
		
		bool bContinue = true;
		while( bContinue && m_iCursor < m_FileSize)
		{
			if( GetChunkHeader(out ch, out cs) )
			{
				if( cs > GetBytesLeft() )
					return false;
				
				// The limit is set to the end of the body, so OnChunck sees only this chunk's
				// bytes.
				file = new MEMFile(m_Buffer, (uint)m_iCursor + cs, (uint)m_iCursor );
				bContinue = OnChunck(ch, cs, file);
				
				m_iCursor += (int)cs;				
				// Odd sizes are padded to an even offset. A 13-byte body starting at 8 ends at 21,
				// and parsing goes on at 22.
				if((m_iCursor & 1) == 1)
					m_iCursor++;
			}
			else
			{
				// A partial header or an oversized chunk returns false without calling OnFileEnd.
				// An OnChunck result of false stops the loop but still reaches OnFileEnd.
				return false;
			}
		}
		
		return OnFileEnd();
	}
	
	/// <summary>
	/// Each default hook accepts everything. Subclasses override them to check types and store
	/// chunk data.
	/// </summary>
	public virtual bool OnVerifyFile(MEMFile rFile)
	{
		return true;
	}
	
	public virtual bool OnSetFileType( uint typeID)
	{		
		return true;
	}

	public virtual bool OnChunck(uint chunkID, uint size, MEMFile rFile)
	{
		return true;
	}

	public virtual bool OnFileEnd()
	{
		return true;
	}
	
	public virtual bool isStandardIFF()
	{
		return true;
	}
}
