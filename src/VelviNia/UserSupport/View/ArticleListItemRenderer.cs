/*
 * Shows one article's title in a list row and reports that article through Selected when its
 * button is pressed. Render stores the article and points the button, taken from the instantiator,
 * at OnSelected by message name.
 */
using System;
using JetBrains.Annotations;
using VelviNia.UserSupport.Model;
using UnityEngine;

namespace VelviNia.UserSupport.View
{
    public class ArticleListItemRenderer : MonoBehaviour
    {
        public event Action<Article> Selected = articleClicked => { };

        protected Article article;

        [SerializeField]
        protected UILabel titleLabel;

        [SerializeField]
        protected UIInstantiator buttonInstanciator;
        
        public virtual void Render(Article article)
        {
            this.article = article;
            this.buttonInstanciator.GetInstance<UIButton>().Receiver = new Instantiator.MethodReference { receiver = gameObject, message = "OnSelected" };
            this.titleLabel.text = article.Title;
        }

        /// <summary>
        /// The button reaches this method through the "OnSelected" string set in Render, so
        /// renaming it stops clicks from arriving.
        /// </summary>
        [UsedImplicitly]
        protected virtual void OnSelected(UIEvent evt)
        {
            Selected(article);
        }
    }
}
