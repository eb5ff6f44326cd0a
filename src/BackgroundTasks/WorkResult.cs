/*
 * Immutable pair of an untyped result value and a success flag. The value is returned as given,
 * even when the flag is false.
 */
namespace BackgroundTasks
{
    public class WorkResult
    {
        private object value;
        private bool success;

        public WorkResult(object value, bool success)
        {
            this.value = value;
            this.success = success;
        }

        public object Value
        {
            get { return this.value; }
        }

        public bool IsCompletedSuccessfully()
        {
            return this.success;
        }
    }
}
