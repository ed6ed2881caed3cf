using System;
using System.IO;

namespace Telvizo.DalteTro.LogViewer
{
    /// <summary>
    /// Reads the changes of a file, outputs a new line for each line of data added.
    /// </summary>
    public class TailFileReader
    {
        /// <summary>
        /// New line handler.
        /// </summary>
        private NewLineFromTail pNewLine = null;

        /// <summary>
        /// FileStream of the watched file.
        /// </summary>
        FileStream fs = null;

        /// <summary>
        /// StreamReader of the watched file. A StreamReader is required for easy acess.
        /// </summary>
        StreamReader sr = null;

        /// <summary>
        /// Watcher of the file's size, until Close.
        /// </summary>
        FileSystemWatcher watcher = null;
       
        /// <summary>
        /// The file name including the path.
        /// </summary>
        string fullfilename = "";

        /// <summary>
        /// True if file size limit is reached in freeware modus.
        /// </summary>
        bool bFreewareMode = false;

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="nl">New Line Handler, invoked when a new line was found.</param>
        public TailFileReader(NewLineFromTail nl)
        {
            pNewLine = nl;
        }

        /// <summary>
        /// Starts watching the file. Each new line is sent to the handler.
        /// </summary>
        /// <param name="filename">File path to watch.</param>
        public void TailFile( string filename )
        {
            // A missing file returns silently here. frmTail checks for existence first and shows
            // the error itself.
            if( false == System.IO.File.Exists(filename) )
                return;

            this.fullfilename = filename;

            // ReadWrite sharing lets the writing process keep the file open and keep appending
            // while this reader holds it. The file is read synchronously: an asynchronous read
            // waits on the thread pool, which the watcher's handlers fill during a burst.
            fs = new FileStream(fullfilename, FileMode.Open, 
                FileAccess.Read,
                FileShare.ReadWrite, 1, false);

            // The size is checked only once, when the file is opened. Later growth never switches
            // this mode on.
            if (false == CLicense.bLicensed && fs.Length > Misc.FileSizeLimitInFreewareMode)
                bFreewareMode = true; 

            // The reader keeps its own position between calls, so each ReadFile continues where
            // the previous one stopped.
            sr = new StreamReader(fs);

            try
            {
                watcher = new FileSystemWatcher();

                string path = "";
                string filter = "";

                // A name without the platform's separator returns before InitTail, so no line is
                // ever delivered.
                int seperator = fullfilename.LastIndexOf(Path.DirectorySeparatorChar);
                if (seperator != -1)
                {
                    path = fullfilename.Substring(0, seperator);
                    filter = fullfilename.Substring(seperator + 1);
                }
                else
                    return;

                watcher.Path = path;
                watcher.Filter = filter;
                
                // Only size changes raise Changed. A rewrite that keeps the same size is not
                // reported.
                watcher.NotifyFilter = NotifyFilters.Size;
                // Changed is raised on a thread-pool thread, so pNewLine can run off the UI
                // thread. Events are raised only after the first read, which runs on the caller's
                // thread.
                watcher.Changed += new FileSystemEventHandler(OnChanged);

                this.InitTail();
                watcher.EnableRaisingEvents = true;
            }
            catch (Exception)
            {
            }
            finally
            {
            }
        }

        /// <summary>
        /// Starts reading the end of the file.
        /// </summary>
        void InitTail()
        {
            // Example: for a 5000 byte file reading starts at 3976. That line is likely cut, so it
            // is skipped. Files of 1024 bytes or less are read from the start, with nothing
            // skipped.
            int offset = 1024;  // 1 Kbyte
            bool skipFirst = false;
            if (offset < fs.Length)
            {
                fs.Position = fs.Length - offset;
                skipFirst = true;
            }
            this.ReadFile(skipFirst);
        }

        /// <summary>
        /// Reads the entire file.
        /// </summary>
        void ReadFile()
        {
            ReadFile(false);
        }

        /// <summary>
        /// Reads the remaining file.
        /// </summary>
        /// <param name="skipFirst">True if first line should be skript</param>
        void ReadFile(bool skipFirst)
        {
            string line = "";
            while ((line = sr.ReadLine()) != null)
            {
                // first line needed if not read from beginning
                if (skipFirst)
                {
                    // Skip first line
                    skipFirst = false;
                }
                else
                {
                    // When the mode is set and the hint check returns true, the line is replaced
                    // by the hint text.
                    if (bFreewareMode && Misc.ShowFreewareModeHint())
                        line = Misc.FreewareModeHint;

                    pNewLine(line);
                }
            }
        }

        /// <summary>
        /// Called when the file was changed.
        /// </summary>
        /// <param name="source">Object</param>
        /// <param name="e">Event Arguments</param>
        public void OnChanged(object source, FileSystemEventArgs e)
        {
            // Each change may be raised on its own thread, so one reads at a time on the one
            // reader. It continues where the last read stopped, so every new line is delivered
            // once. A file cut shorter in place (a rotation by truncation) is read again from its
            // start.
            lock (sr)
            {
                if (fs.Position > fs.Length)
                {
                    fs.Position = 0;
                    sr.DiscardBufferedData();
                }
                ReadFile();
            }
        }

        /// <summary>
        /// Stops watching and closes the file.
        /// </summary>
        public void Close()
        {
            watcher.Dispose();
            sr.Close();
        }

    }
}
