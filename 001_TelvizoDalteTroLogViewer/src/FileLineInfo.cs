/*
 * Pairs one line's text with the offset where it starts. The reader returns these, and
 * ReadPriorLine caches clones of them keyed by the following line's offset.
 */
namespace Telvizo.DalteTro.LogViewer
{
    public class FileLineInfo
    {
        /// <summary>
        /// The copy shares the same immutable content string.
        /// </summary>
        public FileLineInfo Clone()
        {
            FileLineInfo newInst = new FileLineInfo();
            newInst.line_offset = line_offset;
            newInst.line_content = line_content;

            return newInst;
        }

        public long line_offset = -1;
        public string line_content = null;

        public FileLineInfo()
        { }

        public FileLineInfo(long offset, string line)
        {
            line_offset = offset;
            line_content = line;
        }
    }
}
