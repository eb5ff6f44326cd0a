/*
 * Holds a display text and a URL string that the constructor sets once and that two getters read
 * back without change.
 */
namespace Localization
{
    public class LanguageInfo
    {
        private string text;
        private string url;

        public LanguageInfo(string text, string url)
        {
            this.text = text;
            this.url = url;
        }

        public string GetText()
        {
            return this.text;
        }

        public string GetUrl()
        {
            return this.url;
        }
    }
}
