/*
 * Holds a message and kind, as FileSearcher sends them through ReportProgress, and replays them
 * into Logger.Log2 when Apply runs.
 */
namespace BackgroundTasks
{
    public class ProgressReport
    {
        private string message;
        private Logger.MessageKind kind;

        public ProgressReport(string message, Logger.MessageKind kind)
        {
            this.message = message;
            this.kind = kind;
        }

        public void Apply()
        {
            Logger.Log2(this.message, this.kind);
        }
    }
}
