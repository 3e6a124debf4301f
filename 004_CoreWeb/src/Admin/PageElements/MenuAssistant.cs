/*
 * Data carried by the admin menu. MenuItem holds a management section, a title and a CSS class.
 * GroupMenuItem adds a list of sub-items and can be built from a MenuItem by copying those three
 * values; MainMenu binds a list of GroupMenuItem to its repeater and serializes it.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;

using norteNia.Core;
using norteNia.Core.Config;
using norteNia.DAL.BusinessObjects;

using Core.DBO.Service;
using Core.DBO.Static;
using Core.Web.Objects.Utility;
using Core.Web.Objects;

using Constants = Core.Web.Constants.Constants;

namespace Core.Web.Admin.PageElements
{
    /// <summary>
    /// The parameterless constructor leaves the section at its default and the title and CSS class
    /// null.
    /// </summary>
    [Serializable]
    public class MenuItem
    {
        private ManagementSection managementSection;
        private string title;
        private string cssClass;

        public ManagementSection ManagementSection
        {
            get { return managementSection; }
            set { managementSection = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public string CssClass
        {
            get
            {
                return cssClass;
            }
            set
            {
                cssClass = value;
            }
        }

        public MenuItem()
        { 
        }

        public MenuItem(ManagementSection managementSection, string title, string cssClass)
        {
            this.managementSection = managementSection;
            this.title = title;
            this.cssClass = cssClass;
        }
    }

    public class GroupMenuItem : MenuItem
    {
        public GroupMenuItem()
        { 
        }

        /// <summary>
        /// Copies the three values only; sub-items start as a new empty list.
        /// </summary>
        public GroupMenuItem(MenuItem menuItem) : base(menuItem.ManagementSection, menuItem.Title, menuItem.CssClass)
        { 
        }
        /// <summary>
        /// Starts as an empty list, so SubItems is non-null unless the setter assigns null.
        /// </summary>
        private List<MenuSubItem> subItems = new List<MenuSubItem>();
        public List<MenuSubItem> SubItems
        {
            get { return subItems; }
            set { subItems = value; }
        }
    }
}
