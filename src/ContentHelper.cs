/*
 * Turns the server's JSON array text into Content lists and prepares article text for display.
 * GetContentsFromJsonString parses the text and hands each array element to
 * ConvertContentFromJsonValue, which writes "" for every missing key. Fields read through
 * ToString() come back as serialized JSON, so the code removes quotes and escapes by hand. Fields
 * cast with (string) arrive unquoted. ConvertExtendedASCII is applied by ContentPage just before
 * the article is shown in the browser.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Json;
namespace torriVel
{
    public class ContentHelper
    {
        /// <summary>
        /// Each char above 127 becomes a decimal character reference and ASCII passes through: 'é'
        /// (233) becomes "&amp;#233;". A null argument throws at HTML.Length.
        /// </summary>
        public static string ConvertExtendedASCII(string HTML)
        {

            StringBuilder stringBuilder = new StringBuilder();

            for (int i = 0; i < HTML.Length; i++)
            {

                char letter = HTML[i];


                if (System.Convert.ToInt32(letter) > 127)
                {

                    stringBuilder.Append("&#" + System.Convert.ToInt32(letter) + ";");

                }

                else
                {

                    stringBuilder.Append(letter);

                }

            }

            return stringBuilder.ToString();

        }

        public static List<Content> GetContentsFromJsonArray(JsonArray array)
        {
            List<Content> list = new List<Content>();

            foreach (JsonValue jv in array)
            {
                list.Add(ConvertContentFromJsonValue(jv));
            }
            return list;
        }
        public static Content ConvertContentFromJsonValue(JsonValue jv)
        {
            Content c = new Content();

            c.Author = jv["author"] == null ? "" : (string)jv["author"];
            // ToString on a JSON string yields its quoted form, so "\"42\"" becomes 42; a JSON
            // number has no quotes and passes through unchanged.
            c.Cat_id = jv["cat_id"] == null ? "" : jv["cat_id"].ToString().Replace("\"", "");
            c.Content_id = jv["content_id"] == null ? "" : jv["content_id"].ToString().Replace("\"", "");
            c.Error = jv["error"] == null ? "" : jv["error"].ToString().Replace("\"", "");
            // Kept in serialized form, with surrounding quotes and escapes intact; ContentPage
            // unwraps it later.
            c.Fulltext = jv["fulltext"] == null ? "" : jv["fulltext"].ToString();
            // Example: serialized "\"img\\/a.jpg\"" loses its quotes, then "\/" becomes "/",
            // giving img/a.jpg.
            c.Image_path = jv["image_path"] == null ? "" : jv["image_path"].ToString().Replace("\"", "").Replace("\\/", "/").Replace("\\r\\n", "").Replace("\\\"","\"");
            c.Introtext = jv["introtext"] == null ? "" : (string)jv["introtext"];
            c.Modified = jv["modified"] == null ? "" : jv["modified"].ToString().Replace("\"", "");
            c.Ordering = jv["ordering"] == null ? "" : jv["ordering"].ToString().Replace("\"", "");
            c.Publish_time = jv["publish_time"] == null ? "" : jv["publish_time"].ToString().Replace("\"", "");
            c.Status = jv["status"] == null ? "" : jv["status"].ToString().Replace("\"", "");
            c.Subject = jv["subject"] == null ? "" : (string)jv["subject"];
            c.Thumb_path = jv["thumb_path"] == null ? "" : jv["thumb_path"].ToString().Replace("\"", "").Replace("\\/", "/").Replace("\\r\\n", "").Replace("\\\"", "\""); 

            // Replace here removes any quote still left in the id.
            c.Content_uri = String.Format(@"/torriVel;component/views/ContentPage.xaml?content_id={0}",c.Content_id.Replace("\"",""));

            return c;
        }
        public static List<Content> GetContentsFromJsonString(string str)
        {


            // A top-level value that is not an array throws InvalidCastException on this cast.
            JsonArray array = (JsonArray)JsonValue.Parse(str);
            return GetContentsFromJsonArray(array);
        }

    }
}
