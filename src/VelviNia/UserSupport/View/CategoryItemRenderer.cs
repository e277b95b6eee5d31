/*
 * Shows one category's name and raises CategorySelected with that category when OnCategoryClicked
 * is called. Render must run before any click, or the event carries null.
 */
using System;
using JetBrains.Annotations;
using VelviNia.UserSupport.Model;
using UnityEngine;

namespace VelviNia.UserSupport.View
{
    public class CategoryItemRenderer : UIView
    {
        public event Action<Category> CategorySelected = category => { };

        [SerializeField]
        protected UILabel titleField;

        private Category category;

        public virtual void Render(Category category)
        {
            this.category = category;

            this.titleField.text = category.Name;
        }

        [UsedImplicitly]
        public void OnCategoryClicked(UIEvent evt)
        {
            CategorySelected(category);
        }
    }
}
