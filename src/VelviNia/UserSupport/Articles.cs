/*
 * Fetches support articles from the cloud and keeps them grouped into categories. Load runs the
 * fetch on this object's own fiber, and a caller that needs to wait can yield LoadAndAwait
 * instead. Once the response arrives, its "categories" array is converted into Category objects
 * and Loaded is raised. GetEntries returns null until that has happened.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cloud;
using LitJson;
using VelviNia.UserSupport.Cloud;
using VelviNia.UserSupport.Model;
using UnityEngine;
using Fibers;

namespace VelviNia.UserSupport
{
    public class Articles
    {
        private IUserSupportCloud userSupportCloud;
        private List<Category> categories;

        /// <summary>
        /// Starts with an empty handler so it can be raised without a null check.
        /// </summary>
        public event Action Loaded = () => { };

        private readonly Fiber fiber = new Fiber();

        public Articles(IUserSupportCloud userSupportCloud)
        {
            this.userSupportCloud = userSupportCloud;
        }

        public void Load()
        {
            fiber.Start(this.LoadAndAwait());
        }

        public IEnumerator LoadAndAwait()
        {
            Response response = new Response();
            yield return userSupportCloud.GetArticles(response);
            categories = Parse<Category>(response.data);
            Loaded();
        }

        private List<T> Parse<T>(Hashtable jsonData)
        {
            // Whatever T is, the list is read from the "categories" key.
            ArrayList categoryCollection = (ArrayList)jsonData["categories"];
            List<T> parsedList = JsonSerializer.ArrayListToGenericList<T>(categoryCollection);
            return parsedList;
        }
        
        public List<Category> GetEntries()
        {
            return categories;
        }
    }
}
