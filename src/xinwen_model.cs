/*
 * Plain data holder with four string properties: title, body text, link and date. Each is backed
 * by its own private field, with no checks or conversion.
 */
namespace norneto
{
    public class xinwen_model
    {
        private string title;

        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        private string text;

        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        private string url;

        public string Url
        {
            get { return url; }
            set { url = value; }
        }
        private string date;

        public string Date
        {
            get { return date; }
            set { date = value; }
        }
    }
}
