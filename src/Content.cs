/*
 * Holds one news item as plain string properties, filled by ContentHelper from a server JSON
 * object. Every field is a string, including ids, times and ordering, so lookups compare text, not
 * numbers. Lists of these are kept in page state and isolated storage, and the article page finds
 * an item by Content_id. Content_uri is built by the helper rather than read from JSON.
 */
namespace torriVel
{
    public class Content
    {
        /// <summary>
        /// Fields stay null until assigned; ContentHelper writes "" for any key missing from the
        /// JSON, so converted items have no null fields.
        /// </summary>
        public Content()
        {
        }
        /// <summary>
        /// ContentPage compares this with == against the "content_id" state value, which is why
        /// ContentHelper strips the JSON quotes before storing it.
        /// </summary>
        private string content_id;

        public string Content_id
        {
            get { return content_id; }
            set { content_id = value; }
        }
        private string subject;

        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }
        private string introtext;

        public string Introtext
        {
            get { return introtext; }
            set { introtext = value; }
        }
        private string fulltext;

        public string Fulltext
        {
            get { return fulltext; }
            set { fulltext = value; }
        }
        private string publish_time;

        public string Publish_time
        {
            get { return publish_time; }
            set { publish_time = value; }
        }
        private string ordering;

        public string Ordering
        {
            get { return ordering; }
            set { ordering = value; }
        }
        private string cat_id;

        public string Cat_id
        {
            get { return cat_id; }
            set { cat_id = value; }
        }
        private string author;

        public string Author
        {
            get { return author; }
            set { author = value; }
        }
        private string image_path;

        public string Image_path
        {
            get { return image_path; }
            set { image_path = value; }
        }
        private string thumb_path;

        public string Thumb_path
        {
            get { return thumb_path; }
            set { thumb_path = value; }
        }
        private string status;

        public string Status
        {
            get { return status; }
            set { status = value; }
        }
        /// <summary>
        /// Filled from the "error" key with quotes removed; no shown code reads it.
        /// </summary>
        private string error;

        public string Error
        {
            get { return error; }
            set { error = value; }
        }
        private string modified;

        public string Modified
        {
            get { return modified; }
            set { modified = value; }
        }

        /// <summary>
        /// Derived from Content_id as a relative page address carrying content_id as its query.
        /// </summary>
        private string content_uri;

        public string Content_uri
        {
            get { return content_uri; }
            set { content_uri = value; }
        }
    }
}
