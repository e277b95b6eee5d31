/*
 * Holds one block of an article's body as read from JSON. The "body" key maps to Text and "_id"
 * maps to Id, while ContentType stays a plain string.
 */
namespace VelviNia.UserSupport.Model
{
    public class ArticleBody
    {
        public ArticleBody()
        {

        }

        [JsonSerializable("_id")]
        public string Id
        {
            get;
            set;
        }

        [JsonSerializable("contentType")]
        public string ContentType
        {
            get;
            set;
        }

        [JsonSerializable("body")]
        public string Text
        {
            get;
            set;
        }
    }
}
