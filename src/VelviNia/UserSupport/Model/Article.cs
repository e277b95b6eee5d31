/*
 * Holds one support article as read from JSON, and each attribute names the JSON key its property
 * maps to. The timestamps stay as strings.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace VelviNia.UserSupport.Model
{
    public class Article
    {
        public Article()
        {

        }

        [JsonSerializable("title")]
        public string Title
        { 
            get;
            set;
        }

        [JsonSerializable("updatedAt")]
        public string UpdatedAt
        {
            get;
            set;
        }

        [JsonSerializable("createdAt")]
        public string CreatedAt
        {
            get;
            set;
        }

        /// <summary>
        /// The typeof argument names ArticleBody as the element type of the list.
        /// </summary>
        [JsonSerializable("body", typeof(ArticleBody))]
        public List<ArticleBody> Body
        {
            get;
            set;
        }

        [JsonSerializable("order")]
        public int Order
        {
            get;
            set;
        }

        [JsonSerializable("hidden")]
        public bool Hidden
        {
            get;
            set;
        }
    }
}
