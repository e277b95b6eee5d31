/*
 * Holds a named group of support articles, and it is the type that Articles builds from the
 * "categories" array.
 */
using System.Collections.Generic;

namespace VelviNia.UserSupport.Model
{
    public class Category
    {
        public Category()
        {

        }

        [JsonSerializable("name")]
        public string Name
        {
            get;
            set;
        }

        [JsonSerializable("articles", typeof(Article))]
        public List<Article> Articles
        {
            get;
            set;
        }
    }
}
