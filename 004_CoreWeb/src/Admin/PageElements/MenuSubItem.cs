/*
 * Holds one admin menu entry: its module, its section, its URL and an optional title override.
 * MenuConfig creates these entries.
 */
using System;
using Core.DBO.Static;
using Core.Web.Objects;

namespace Core.Web.Admin.PageElements
{
    [Serializable]
    public class MenuSubItem
    {
        private Modules module;
        private ManagementSection managementSection;
        private string url;
        public Modules Module
        {
            get { return module; }
            set { module = value; }
        }

        public ManagementSection ManagementSection
        {
            get { return managementSection; }
            set { managementSection = value; }
        }

        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        /// <summary>
        /// Shown in the menu in place of the module's title, where set.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Leaves Url and Title null and the enum fields at their default values. Serializers that
        /// need a parameterless constructor rely on it.
        /// </summary>
        public MenuSubItem()
        {
        }

        /// <summary>
        /// Title is not set here and stays null until it is assigned.
        /// </summary>
        public MenuSubItem(Modules module, ManagementSection managementSection, string url)
        {
            this.module = module;
            this.managementSection = managementSection;
            this.url = url;
        }
    }
}
