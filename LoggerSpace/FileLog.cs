using System;
using System.IO;
using System.Diagnostics;

namespace LoggerSpace
{
	/// <summary>
	///  The FileLog class which derives from Log to log to a file.
	/// </summary>
	/// 
	class FileLog : Log, IDisposable
	{
		
		/// <summary>
		/// m_filename; Log file name
		/// m_sw; StreamWriter for writing to the log file
		/// m_fileStream; FileStream for controlling the log file
		/// </summary>
		/// 
		private String      m_filename;
		private StreamWriter  m_sw;
		private FileStream  m_fileStream;

		//  m_maxSize; Limiting the size of the log file.
		//
		private long m_maxSize;

		//  m_fileOpen; Is the file open for writing?
		private bool m_fileOpen;

		//---------------------------------------------------------------------
		/// <summary>
		/// Constructs the FileLog allowing the log file to be the specified
		/// size
		/// </summary>
		// fileName -- the log file name
		// maxSize  -- the maximum size for the log file
		
		public FileLog( String fileName, long  maxSize, ref int result)  
		{
			// Each catch below replaces this with its own code. The first catch also reports the
			// path to the debugger.
			result = WinConst.ERROR_SUCCESS;
			
			try 
			{
				m_fileOpen = false;
				m_filename = fileName;

				// Open or create the file - no Append option in FileMode
				m_fileStream = new FileStream( fileName ,
												FileMode.OpenOrCreate ,
												FileAccess.ReadWrite,        
												FileShare.ReadWrite ); // We are the only writer to the log file

				// Go to the end of the file.  Equivalent of old: file open, seek end.
				m_fileStream.Seek(0, SeekOrigin.End);

				//
				// default file encoding is UTF-8
				m_sw = new StreamWriter(m_fileStream);

				// Explicitly set autoflush.  We don't actually care about performance
				// in this implementation, and we want to duplicate the prior functionality
				// that flushed on every write
				m_sw.AutoFlush = true;

				// ResizeIfNeeded cuts at a CR LF, so lines end with CR LF on every platform.
				m_sw.NewLine = "\r\n";

				// This is set only after the writer exists, so close() touches m_sw only when
				// construction got this far.
				m_fileOpen = true;				// the file is open now.
				//
				// Log only the last m_maxSize bytes
				m_maxSize = maxSize;
			}
			catch(DirectoryNotFoundException e)  // Path not found.
			{
				result = WinConst.ERROR_PATH_NOT_FOUND;
					
				// There is no support for the console in the Win32 Services
	            // therefore, we are using the debugger for now
				//
				Debug.WriteLine(String.Format("Logger DLL: Path not found: {0}" , m_filename));
				ErrorReporter.LogFileException(e, ref result);
			}
			catch(UnauthorizedAccessException e) // Permission error.
			{
				result = WinConst.ERROR_ACCESS_DENIED;
				ErrorReporter.LogFileException(e, ref result);
			}
			catch(ArgumentException  e) 
			{
				// Argument, path-length and unsupported-path failures all return the same code.
				result = 160;
				ErrorReporter.LogFileException(e, ref result);
			}
			catch(PathTooLongException e) 
			{
				result = 160;
				ErrorReporter.LogFileException(e, ref result);
			}
			catch(NotSupportedException e) 
			{
				result = 160;
				ErrorReporter.LogFileException(e, ref result);
			}
			catch(Exception e) 
			{
		        result = WinConst.ERROR_EXCEPTION_IN_SERVICE;
				ErrorReporter.LogFileException( e, ref result);
			}
		}
		
		// LogStringLocked -- Actually log the string to m_fileName using the
		// appropriate appenders.
		//
		protected override void LogStringLocked(String strToLog, ref int result)
		{
			
			result = WinConst.ERROR_SUCCESS;
			
			try
			{
				// We are in a critical section.  These steps need to be covered:
				// Obtain the log file lock.
				// Find out how large the log file is.
				// Resize the log file if needed.  Truncate the log after
				// Appending string to log file.
				// Release the lock on the log file.
                
                long curSize = m_fileStream.Seek(0, SeekOrigin.End);
				// The trim runs before the write, so the file can grow past m_maxSize by one line
				// before the next call trims it. ResizeIfNeeded leaves the position at the end, so
				// the new line is appended.
				ResizeIfNeeded(curSize);
				m_sw.WriteLine(strToLog);
				m_sw.Flush();
			}
			catch(Exception e)
			{
				ErrorReporter.LogFileException(e, ref result);
			}
		}
		
		
		// private close() 
		//
		// Flushes and closes the file.  It has no return value.
	
		private void close()
		{
			try
			{
			
				if ( m_fileOpen==true ) 
				{
					m_sw.Close();
					m_fileOpen = false;
				}
			}
			catch (ObjectDisposedException e)
			{
				// Only an ObjectDisposedException with exactly this message text is reported. Any
				// other one is dropped here.
				if (String.Compare("Cannot access a closed file.", e.Message) == 0)
				{

                    ErrorReporter.LogFileException(e);
				}
			}
			catch(Exception e)
			{
				ErrorReporter.LogFileException(e);
			}
		}

		//---------------------------------------------------------------------
		/// <summary>
		// DefaultLogMaxSize.
		//
		// Returns the default Log file max size
		//
		// Parameter;
		//
		//	NONE
		//
		// Returns:
		//	long	-- The default log max size in bytes (10 MB)
		/// </summary>

		public static long DefaultLogMaxSize()
		{
			// 10 x 1024 x 1024 bytes.
			return 10485760L;
		}


        // ResizeIfNeeded.
        // Private function - resize the the file to 1/2 max if it is too big
        //
        // Returns:
        //  NONE
        
        private void ResizeIfNeeded( long curSize )
        {
            try
            {
                long eraseTill;
                long writeTill;
                    
                // Trimming happens only once the file has reached m_maxSize. The aim is about half
                // of m_maxSize, measured back from the current end. Example: m_maxSize 10485760
                // and curSize 10485800 give newSize 5242880 and eraseTill 5242920.
                if (curSize >= m_maxSize)
                {
                    // Get approximate new target file size
                    long newSize = m_maxSize/2;
                    eraseTill = curSize - newSize;

                    // Seek to the approximate point to begin reading from.
                    m_fileStream.Seek(eraseTill, SeekOrigin.Begin);
                    writeTill = 0;

                    // Fine tune the point to begin reading from (and hence the
                    // file size) to start at a \r or \n (heuristic as to the
                    // start of a line).
                    while( 1 == 1 )
                    {
                        // This loop stops only just after a CR followed by LF. A lone CR or LF
                        // does not stop it, so the kept part always begins at the start of a line.
                        int b = m_fileStream.ReadByte();
                        if (b == -1)
                        {
                            // No CR LF left: the whole old part is dropped.
                            break;
                        }
                        if (b == 13)
                        {
                            int next = m_fileStream.ReadByte();
                            if (next == 10 || next == -1)
                            {
                                break;
                            }
                            else
                            {
                                // Steps back one byte so that a CR read in place of the expected
                                // LF is tested again as the start of a pair.
                                m_fileStream.Seek(-1, SeekOrigin.Current);
                            }
                        }
                    }
                    
                    // Get the exact point to begin reading from
                    // and perform the actual erase
                    {
                        // The read position is now just past the CR LF. Everything before it is
                        // dropped.
                        eraseTill = m_fileStream.Seek(0, SeekOrigin.Current);
                        newSize = curSize - eraseTill;
                    
                        // 
                        // Copy file in BUF_SIZE chunks until we reach the end of the
                        // file.  We won't break up data being read by fscanf, because
                        // eraseTill is guaranteed not to be in the middle of a number
                        // which has been broken up via line wrap.
                        // 
                        {
                            int fileBufSize = 1024 * 1024;
                            int readSize;
                            long sizeToCopy;

                            // There are faster ways whereby we could use relocation or
                            // the WinCopiers.  If we can show that writing the log file
                            // does not present a performance problem, we will leave this
                            // as is.
                            //
                            Byte[] buf = new Byte[fileBufSize];
                            while (1 == 1)
                            {
                                // The chunk size is at most fileBufSize, so the cast to int when
                                // reading cannot overflow.
                                long remainder = curSize - eraseTill;
                                sizeToCopy = fileBufSize < remainder ? fileBufSize : remainder; 

                                m_fileStream.Seek(eraseTill, SeekOrigin.Begin);
                                readSize = m_fileStream.Read(buf, 0, (int) sizeToCopy);
                            
                                // writeTill always stays behind eraseTill, so copying forward
                                // never overwrites bytes that have not been read yet.
                                m_fileStream.Seek(writeTill, SeekOrigin.Begin);
                                m_fileStream.Write(buf, 0, readSize);

                                eraseTill += readSize;
                                writeTill += readSize;

                                if (eraseTill >= curSize)
                                {
                                    // Truncate the file to the current position.
                                    m_fileStream.Flush();
                                    // This cuts off the now-duplicated tail. newSize is curSize
                                    // minus the dropped prefix, which is where writeTill ends up.
                                    m_fileStream.SetLength(newSize);

                                    //
                                    m_fileStream.Seek(0, SeekOrigin.End);	// Back to the end to append.
                                    break;
                                }
                            }
                        }
                    }

                }

            }
            catch(Exception e)
            {
		        ErrorReporter.LogFileException(e);
                
            }
        }

		// Dispose() calls Dispose(true)
		protected virtual void Dispose (Boolean fDisposing) 
		{
			// Only an explicit Dispose closes the file. A call with false does nothing.
			if (fDisposing) 
				// Explicit Dispose call
				close();
		}

		public void Dispose() 
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	
	}// end class FileLog
}
