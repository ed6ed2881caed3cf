using System;
using System.Text;
using System.IO;
using System.Collections;
using System.ComponentModel;

namespace Telvizo.DalteTro.LogViewer
{
    internal class AdvFileReader
    {
         /// <summary>
         /// Opened read-only but with FileShare.ReadWrite, so a log another process is still
         /// writing can be viewed.
         /// </summary>
         FileStream fs;
         bool bEOF=false;
         /// <summary>
         /// Byte position just past the last character consumed; line offsets are derived from it,
         /// so every consumed byte must advance it exactly once.
         /// </summary>
         long offset = 0;
         bool bFreewareMode = false;
         int bufferSize = 1024 * 8;
         /// <summary>
         /// Holds one char per file byte, because ReadNextBlock widens each byte on its own, so
         /// char indexes match byte offsets.
         /// </summary>
         char[] buffer;
         int bufferPos = 0;
         /// <summary>
         /// Set false by ReadPriorLine, which leaves the stream away from the last line handed out;
         /// ReadNextLine uses it to reposition first.
         /// </summary>
         bool lastReadDirectionDown = true;

         public bool EOF
         {
             get
             {
                 return bEOF;
             }
         }
         
         public long Length
         {
             get
             {
                 return fs.Length;
             }
         
         }
         
         public long Position
         {
             get
             {
                 return offset;
             }
         }

         /// <summary>
         /// this buffer is only used in ReadPrior!
         /// </summary>
         Hashtable priorLineBuffer = new Hashtable();

         public AdvFileReader(string file)
         {
             Init(file);
         }

         /// <summary>
         /// note that the search allways starts at the current position
         /// </summary>
         /// <param name="searchStr">the string to search for</param>
         /// <param name="ignoreCase">ignore the case?</param>
         /// <returns></returns>
         public long Search(string searchStr,bool ignoreCase)
         {
             return Search(searchStr, ignoreCase,false,null,null);             
         }

         /// <summary>
         /// search the file with encapsulation to ReadNextLine / ReadPriorLine
         /// </summary>
         /// <param name="searchStr"></param>
         /// <param name="ignoreCase"></param>
         /// <param name="readUp">move up? readBeforeThisOnlyForSearchUp is needed!</param>
         /// <param name="readBeforeThisOnlyForSearchUp">the offset where the search starts before</param>
         /// <param name="worker">the search stops unfound once it is cancelled; null for none</param>
         /// <returns></returns>
         public long Search(string searchStr, bool ignoreCase,bool readUp,FileLineInfo readBeforeThisOnlyForSearchUp,BackgroundWorker worker)
         {
             FileLineInfo flf;
             long l = -1;
             
             StringComparison sc = StringComparison.Ordinal;

             if (ignoreCase)
                 sc = StringComparison.OrdinalIgnoreCase;

             
             if (readUp)
             {
                 if (readBeforeThisOnlyForSearchUp == null)                 
                     return -2;
                 
                 flf = ReadPriorLine(readBeforeThisOnlyForSearchUp);
             }
             else
             {
                 flf = ReadNextLineFromFile();
             }

             while (flf != null && (worker == null || !worker.CancellationPending))
             {
                 if (flf.line_content.IndexOf(searchStr, sc) > -1)
                 {
                     l = flf.line_offset;
                     break;
                 }

                 if (readUp)
                 {
                     flf = ReadPriorLine(flf);
                 }
                 else
                 {
                     flf = ReadNextLineFromFile();
                 }
             }
             return l;
         }

         /// <summary>
         /// read the next line after a known line
         /// </summary>
         /// <param name="readAfterThis"></param>
         /// <returns></returns>
         public FileLineInfo ReadNextLine(FileLineInfo readAfterThis)
         {
             // After reading upwards the stream is not at readAfterThis, so seek back to its start
             // and consume it before returning the following line.
             if (!lastReadDirectionDown)
             {
                 Seek(readAfterThis.line_offset, SeekOrigin.Begin);
                 // this reads already the line we want to have
                 // so we skip it

                 ReadNextLineFromFile();
             }
             lastReadDirectionDown = true;
             return ReadNextLineFromFile();
         }

         /// <summary>
         /// jumb close to end (4096 bytes backwards) of the file
         /// </summary>
         /// <returns>true if a line could be read there</returns>
         public bool JumbCloseToEnd()
         {
             bool ret=true;
             // The line found near the end is consumed here, so the next downward read starts on a
             // whole line; with 4096 bytes or less the stream is left where it was and only the
             // next line is consumed.
             lastReadDirectionDown = true;
             if (Length > 4096)
             {
                 Seek(Length - 4096, SeekOrigin.Begin);                 
             }

             if (ReadNextLineFromFile() == null)
             {
                 ret = false;
             }

             return ret;
         }

         /// <summary>
         /// read the prior line before a known line. it uses a buffer which contains all known lines(bufferSize)
         /// </summary>
         /// <param name="readBeforeThis"></param>
         /// <returns></returns>
         public FileLineInfo ReadPriorLine(FileLineInfo readBeforeThis)
         {
             lastReadDirectionDown = false;

             if (readBeforeThis.line_offset == 0)
                 return null;

             if (priorLineBuffer.ContainsKey(readBeforeThis.line_offset))
             {
                 return (FileLineInfo)priorLineBuffer[readBeforeThis.line_offset];
             }
             else
             {
                 priorLineBuffer.Clear();

                 // Rescan one buffer's worth of bytes before the target, e.g. target 20000 gives a
                 // start of 11808, clamped to 0 near the file start.
                 offset = readBeforeThis.line_offset - bufferSize;

                 if (offset < 0)
                     offset = 0;

                 Seek(offset, SeekOrigin.Begin);

                 // A line starting before the scan window would get a wrong offset, so it is
                 // dropped; at offset 0 the first line is whole.
                 if (offset > 0)
                 {
                     // first line could be incomplete(or completed)
                     ReadNextLineFromFile();
                 }
                 

                 FileLineInfo flfN = null;
                 FileLineInfo flf = null;
                 while ((flfN = ReadNextLineFromFile()) != null)
                 {
                     if (flf != null)
                     {
                         // Each line is stored under the offset of the line after it, which is
                         // what the lookups below ask for.
                         priorLineBuffer.Add(flfN.line_offset, flf);
                     }

                     flf = flfN.Clone();

                     // offset is the read position after flfN, so the scan stops once it has gone
                     // past the target line.
                     if (offset > readBeforeThis.line_offset)
                     {
                         break;
                     }
                 }

                 if (priorLineBuffer.ContainsKey(readBeforeThis.line_offset))
                 {
                     return (FileLineInfo)priorLineBuffer[readBeforeThis.line_offset];
                 }

                 // Null when the target lies farther back than bufferSize bytes allow, e.g. a
                 // single line longer than the window.
                 return null;

             }
         }

         /// <summary>
         /// EXACTLY says what it does (no friendly readings and then seek)
         /// </summary>
         /// <param name="offset"></param>
         /// <param name="origin"></param>
         /// <returns></returns>
         public long Seek(long offset, SeekOrigin origin)
         {
             return Seek(offset, origin, false);
         }

         /// <summary>
         /// EXACTLY says what it does (no friendly readings)
         /// </summary>
         /// <param name="offset"></param>
         /// <param name="origin"></param>
         /// <param name="ensureFullFirstLine">read over the first won (incomplete?) line? false as default should be used if not in your special cases!</param>
         /// <returns></returns>
         public long Seek(long offset, SeekOrigin origin,bool ensureFullFirstLine)
         {
             // Set before reading so offsets of lines read next are counted from the new position.
             this.offset = offset;
             long ret = fs.Seek(offset, origin);
             bEOF = false;

             // Refills the buffer from the new position; bufferPos is reset to 0 there.
             ReadNextBlock();

             if (ensureFullFirstLine)
                ReadNextLineFromFile();

             lastReadDirectionDown = true;
             return ret;
         }

         /// <summary>
         /// Closes the file; no line is read after it.
         /// </summary>
         public void Close()
         {
             fs.Close();
         }

         void Init(string file)
         {
             // File buffer size 1 leaves all buffering to the 8 KB block read below.
             fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1, true);
             buffer = new char[bufferSize];

             if (CLicense.bLicensed == false)
             {
                 // Only unlicensed copies on files above the size limit switch to replacing lines
                 // with the hint.
                 if (this.Length > Misc.FileSizeLimitInFreewareMode)
                     bFreewareMode = true;
             }

             ReadNextBlock();
         }

         int ReadNextBlock()
         {
             bufferPos = 0;
             // A new array is zero-filled, so bytes past iRead reach the buffer as '\0', which
             // ReadNextLineFromFile treats as end of file.
             byte[] arrBuf = new byte[bufferSize];
             int iRead = fs.Read(arrBuf, 0, bufferSize);
             for (int i = 0; i < arrBuf.Length; i++)
             {
                 buffer[i] = (char)arrBuf[i];
             }
             return iRead;
         }

         FileLineInfo ReadNextLineFromFile()
         {

             if (fs == null || bEOF)
             {                 
                 return null;                 
             }

             #region buffer handling
             // Buffer used up by the previous line; load the next block, or stop at end of stream.
             if (bufferPos == bufferSize)
             {

                 if (ReadNextBlock() == 0)
                 {
                     return null;
                 }

             }
             #endregion

             StringBuilder builder = new StringBuilder();
             do
             {
                 
                 for (int i = bufferPos; i < bufferSize; i++)
                 {
                     switch (buffer[i])
                     {
                         case '\n':
                         case '\r':
                             #region line handling
                             // The line started builder.Length bytes before the break, e.g.
                             // "ab\r\ncd" gives offset 0 for "ab" and 4 for "cd".
                             long newOffset = offset - builder.Length;
                             bufferPos=i + 1;
                             
                             offset++;
                             if (buffer[i] == '\r')
                             {
                                 // A "\r\n" pair counts as one break even when the '\n' starts the
                                 // next block.
                                 if (bufferPos < bufferSize || ReadNextBlock() > 0)
                                 {
                                     if (buffer[bufferPos] == '\n')
                                     {
                                         bufferPos++;
                                         offset++;
                                     }
                                 }
                             }

                             // The notice replaces only the content; the line offset stays real so
                             // navigation still works.
                             if (bFreewareMode && Misc.ShowFreewareModeHint())
                                 builder = new StringBuilder(Misc.FreewareModeHint);

                             return new FileLineInfo(newOffset, builder.ToString());
                         #endregion

                         // Any '\0', including the zero padding after a short read, ends the file;
                         // the partial line read so far is still returned.
                         case '\0':
                             bEOF = true;

                             return new FileLineInfo(offset - builder.Length,builder.ToString());                             

                         default:
                             builder.Append(buffer[i]);                             
                             offset++;
                             break;

                     }
                 }

                 
             }
             while (ReadNextBlock() > 0);

             // A last line without a break that fills the last block ends the file as '\0' does.
             if (builder.Length > 0)
             {
                 bEOF = true;
                 return new FileLineInfo(offset - builder.Length, builder.ToString());
             }
             return null;
         }
    }
}
