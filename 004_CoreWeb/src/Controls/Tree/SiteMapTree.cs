/*
 * Builds a site map tree from the database and renders each node as a link. The constructor builds
 * the whole tree at once: a Home node for the default content page, then enabled categories nested
 * by parent, then content pages nested by parent page. Every node is keyed by a string ID, "C"
 * plus the category ID or "CP" plus the content page ID, and the indexer and ContainsNode look
 * nodes up by those keys. Delimiter flags go on the Home node, on the last top-level node after
 * the categories are added, and on the last undeletable root content page.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;

using norteNia.Controls;
using norteNia.Controls.Collections;
using norteNia.Controls.Model;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Orders;

using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Content;
using Core.DBO.Service.Categories;
using Core.DBO.Service.Content;
using Core.Web.Objects.Presentation;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;

namespace Core.Web.Controls.Tree
{
    public class SiteMapTree : StaticTree<SitePage>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SiteMapTree()
        {
            CssClass = "siteMapTree";

            // The tree is filled during construction, so creating the control already queries the
            // category and content page services.
            BuildTree();
        }
        /// <summary>
        /// Реалізація методу для побудови дерева.
        /// </summary>
        private void BuildTree()
        {
           Root = new SitePage("Root");

            SitePage page = new SitePage(GetPageID(ContentPageManager.Default), "Home", UrlBuilder.Home);
            page.IsDelimiterNode = true;
            AddNode(page, Root);

            // Categories must come before content pages, because MarkLastRootPageAsDelimiter
            // inside AddCategories flags whatever is last under Root at that moment.
            AddCategories();
            AddContentPages();           
        }

        private void AddCategories()
        {
            List<Category> categories = GetCategories();

            AddChildrenCategories(categories, null);

            MarkLastRootPageAsDelimiter();
        }

        /// <summary>
        /// Places categories level by level and returns those it never placed. Each pass adds the
        /// categories whose parent matches and defers the rest. It then recurses once for each
        /// category just added, passing along whatever is still deferred. Example: with A (no
        /// parent), B (parent A) and C (parent B), the first pass adds A and defers B and C. The
        /// call for A adds B and defers C, and the call for B adds C and returns an empty list. A
        /// category whose parent is not in the list stays deferred and is never shown.
        /// </summary>
        private List<Category> AddChildrenCategories(IEnumerable<Category> categories, Category parent)
        {
            List<Category> deferredCategories = new List<Category>();
            List<Category> skippedCategories = new List<Category>();

            foreach (Category category in categories)
            {
                bool noParent = CheckParent(category, parent);
                if (!noParent)
                {
                    deferredCategories.Add(category);
                    continue;
                }

                SitePage page = new SitePage(GetPageID(category), category.Name, UrlBuilder.GetCategoryUrl(category));
                SitePage parentPage = GetPage(parent);

                AddNode(page, parentPage);

                skippedCategories.Add(category);
            }

            foreach (Category category in skippedCategories)
            {
                deferredCategories = AddChildrenCategories(deferredCategories, category);
            }

            return deferredCategories;
        }     
        
        /// <summary>
        /// Returns true when neither side has a category ID, or when the category's parent ID
        /// equals the given parent's ID. When only one side has an ID, it returns false.
        /// </summary>
        private bool CheckParent(Category category, Category parent)
        {
            bool categoryHasParent = category.ParentCategory == null || category.ParentCategory.CategoryID == null;
            bool parentIsNull = parent == null || parent.CategoryID == null;

            if (categoryHasParent != parentIsNull)
            {
                return false;
            }

            if (categoryHasParent && parentIsNull)
            {
                return true;
            }

            // Reached only when both parent objects and their category IDs are non-null.
            return category.ParentCategory.CategoryID == parent.CategoryID;
        }

        private SitePage GetPage(Category category)
        {
            if (category == null)
            {
                return Root;
            }
            
            // Recursion passes only categories that were already added through AddNode, so the
            // parent's node is found here.
            return this[GetPageID(category)];         
        }
        /// <summary>
        /// Метод для получения списка категорий.
        /// </summary>
        private List<Category> GetCategories()
        {
            SelectQuery query = new SelectQuery
            {
                Where = CategoryService.Instance.BuildEnabledCriterion(),
                Order = Order.Asc("OrderNumber")
            };

            List<Category> categories = CategoryService.Instance.GetItems(query);

            return categories;
        }

        /// <summary>
        /// The prefixes keep category and content page keys apart when they share a numeric ID, for
        /// example 12 gives "C12" and "CP12".
        /// </summary>
        private static string GetPageID(Category category)
        {
            return "C" + category.CategoryID;
        }

        private static string GetPageID(ContentPage contentPage)
        {
            return "CP" + contentPage.ContentPageID;
        }

        private void AddContentPages()
        {
            List<ContentPage> undeletableRootContentPages = ContentPageService.Instance.GetItems
                (ContentPageService.Instance.GetUndeletableRootPagesCriterion(), 
                Order.Asc("Header"));

            // The undeletable list must hold at least one page, because indexing Count - 1 on an
            // empty list throws.
            ContentPage lastUndeletableRootcontentPage =
                undeletableRootContentPages[undeletableRootContentPages.Count - 1];         

            List<ContentPage> deletableRootContentPages = ContentPageService.Instance.GetItems
                (ContentPageService.Instance.GetDeletableOrNotRootPagesCriterion(),
                Order.Asc("Header"));

            List<ContentPage> contentPages = new List<ContentPage>(undeletableRootContentPages);
            contentPages.AddRange(deletableRootContentPages);

            AddContentPages(contentPages);

            MarkContentPageAsDelimiter(lastUndeletableRootcontentPage);
        }

        private void AddContentPages(List<ContentPage> contentPages)
        {
            TreeNodeCollection<ContentPage> sortedContent = new TreeNodeCollection<ContentPage>(contentPages);

            foreach (ContentPage contentPage in sortedContent.SortedNodes)
            {
                // The default page already has a node, the Home node, so it is not added a second
                // time.
                if (contentPage.ContentPageID.Equals(ContentPageManager.Default.ContentPageID))
                {
                    continue;
                }

                SitePage newPage = new SitePage(GetPageID(contentPage), contentPage.Header, UrlBuilder.GetContentPageUrl(contentPage.Url));
                SitePage parent = Root;

                // The Home node carries the default page's key, so children of the default page
                // are nested under Home. Any other page is nested only if its parent's node was
                // added earlier in this loop; otherwise it goes under Root.
                if (contentPage.ParentContentPage != null && ContainsNode(GetPageID(contentPage.ParentContentPage)))
                {
                    parent = this[GetPageID(contentPage.ParentContentPage)];
                }                

                AddNode(newPage, parent);
            }
        }

        private void MarkContentPageAsDelimiter(ContentPage page)
        {
            string pageID = GetPageID(page);

            // Leaves the tree unchanged when no node has this key.
            if (!ContainsNode(pageID))
            {
                return;
            }
            
            SitePage sourcePage = this[pageID];
            sourcePage.IsDelimiterNode = true;
        }

        private void MarkLastRootPageAsDelimiter()
        {
            if (Root == null || Root.Children == null || Root.Children.Count == 0)
            {
                return;
            }

            // After AddCategories, this is the last top-level category, or Home when there are no
            // categories.
            SitePage lastChild = Root.Children[Root.Children.Count - 1] as SitePage;
            if (lastChild != null)
            {
                lastChild.IsDelimiterNode = true;
            }
        }        

        protected override void RenderLink(HtmlTextWriter writer, SitePage node)
        {
            writer.AddAttribute("href", node.Url);
            writer.RenderBeginTag("a");

            writer.AddAttribute("class", "cursor-hand");
            writer.RenderBeginTag("span");

            writer.Write(norteNia.Core.Utilities.TextUtility.FormatText(node.Title));

            // Closes the span first and then the anchor, matching the order in which they were
            // opened.
            writer.RenderEndTag();                       
            
            writer.RenderEndTag();
        }
    }
}
