namespace SearchModel
{
    /// <summary>
    /// One match: start and length place it, while line and lineText serve only for display.
    /// </summary>
    public class TextRange
    {
        private int start;
        private int length;
        private int line;
        private string lineText;

        public TextRange(int start, int length, int line, string lineText)
        {
            this.start = start;
            this.length = length;
            this.line = line;
            this.lineText = lineText;
        }

        public int GetStart()
        {
            return start;
        }

        public int GetLength()
        {
            return length;
        }

        public override string ToString()
        {
            return string.Format("({0}) {1}", line, lineText);
        }
    }
}
