using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI.WebControls;
using norteNia.Controls.Collections.Config;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Model;
using norteNia.DAL.Queries.Expressions;

namespace norteNia.Controls.Collections
{
    /// <summary>
    /// Serves for adds items from Entity's values and structure
    /// </summary>
    /// <typeparam name="T">Entity item</typeparam>
    public partial class ParentDropDownList<T> : Inputs.DropDownList where T : class, IBusinessObject, new() 
    {

        /// <summary>
        /// Level prefixes
        /// </summary>
        private string levelPrefix = Config<TreeControlConfig>.Current.ParentListLevelPrefix;

        /// <summary>
        /// Paddings between levels of tree
        /// </summary>
        private string levelPadding = Config<TreeControlConfig>.Current.ParentListLevelPadding;

        /// <summary>
        /// Defines the behavior structured output or not
        /// </summary>
        private bool needStructure;

        /// <summary>
        /// Represents a FK for parent's structure
        /// </summary>
        private string parentFKPropertyName;

        /// <summary>
        /// Represents a model of tree structure
        /// </summary>
        private Tree<T> treeModel;

        /// <summary>
        /// Definess the maximum capacity for depth's level of structured collection
        /// </summary>
        private readonly int currentLevelMaxCapacity = 500;

        /// <summary>
        /// Represents padding's level of structure
        /// </summary>
        private StringBuilder currentLevel;

        /// <summary>
        /// Represents a list parent ID
        /// </summary>
        private int parentId;

        /// <summary>
        /// Gets or sets the needStructure for generation structured values
        /// </summary>
        public bool NeedStructure
        {
            get { return needStructure; }
            set { needStructure = value; }
        }

        /// <summary>
        /// Gets or sets the levelPrefix
        /// </summary>
        public string LevelPrefix
        {
            get { return levelPrefix; }
            set { levelPrefix = value; }
        }

        /// <summary>
        /// Gets or sets the levelPadding
        /// </summary>
        public string LevelPadding
        {
            get { return levelPadding; }
            set { levelPadding = value; }
        }

        /// <summary>
        /// Gets or sets the parent ID
        /// </summary>
        public int ParentID
        {
            get { return parentId; }
            set { parentId = value; }
        }

        /// <summary>
        /// Gets or sets treeModel
        /// </summary>
        public Tree<T> TreeModel
        {
            get { return treeModel; }
            set { treeModel = value; }
        }

        /// <summary>
        /// Gets or sets the parentFKPropertyName
        /// </summary>
        public string ParentFKPropertyName
        {
            get { return parentFKPropertyName; }
            set { parentFKPropertyName = value; }
        }

        /// <summary>
        /// Adds items
        /// </summary>
        public override void DataBind()
        {
            // Items are rebuilt only on the first request, when the list is empty, or when the
            // template forces a rebind; on other postbacks the items restored from view state are
            // kept, so the posted selection survives.
            if (!this.Page.IsPostBack || this.IsEmpty || this.Template.IsForceDataBind)
            {
                // A disabled list is never rebuilt, so it keeps whatever items it already had.
                if (this.Enabled)
                {
                    // Clearing first keeps a forced rebind from adding every record a second time.
                    this.Items.Clear();

                    if (DefaultItemEnabled)
                    {
                        this.Items.Add(new ListItem(DefaultItemText, DefaultItemValue));
                    }

                    if (this.TreeModel != null)
                    {
                        // Used only by the flat branch; the structured branch reads from the
                        // database again, starting from TreeModel.Root.
                        List<T> itemsList = TreeModel.GetNonChildValues(ParentID);

                        if (this.needStructure)
                        {
                            // The indent buffer must be reset before each structured build,
                            // because every recursive step adds its padding and then takes it off
                            // again.
                            currentLevel = new StringBuilder(currentLevelMaxCapacity);
                            BuildStructuredItems(TreeModel.Root.Value);
                        }
                        else
                        {
                            BuildNonStructuredItems(itemsList);
                        }
                    }
                    else
                    {
                        if (this.needStructure)
                        {
                            currentLevel = new StringBuilder(currentLevelMaxCapacity);
                            // A null start node means the walk begins with the records whose
                            // parent key is null, which are the top level.
                            BuildStructuredItems(default(T));
                        }
                        else
                        {
                            BuildNonStructuredItems(Factory<T>.Current.GetAll());
                        }
                    }

                    SetSelectedValue();
                }
            }
        }

        /// <summary>
        /// Adds one item per entity, without indent: the TextField value as text and the primary
        /// key as value.
        /// </summary>
        private void BuildNonStructuredItems(IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                Items.Add(new ListItem(Convert.ToString(item.GetProperty(TextField)), item.PrimaryKeyValue.ToString()));
            }
        }

        /// <summary>
        /// Builds recursively structured items
        /// </summary>
        /// <param name="node">Structure's node</param>
        private void BuildStructuredItems(T node)
        {
            if (node != null)
            {
                // The text is the current indent followed by the TextField value, and the value is
                // the primary key, so SetSelectedValue can match on the key.
                Items.Add(new ListItem(currentLevel.ToString() + node.GetProperty(TextField), node.PrimaryKeyValue.ToString()));
            }

            ICriterion expression = null;

            // With no ParentFKPropertyName set, no children are looked up, and only the start node
            // itself (if any) is listed.
            if (!string.IsNullOrEmpty(ParentFKPropertyName))
            {
                // A node without a primary key is treated like the root, so its children are taken
                // to be the records whose parent key is null.
                if (node == null || !node.PrimaryKeyValue.HasValue)
                {
                    expression = Expression.Equal(ParentFKPropertyName, (IValueableExpression)null);
                }
                else
                {
                    expression = Expression.Equal(ParentFKPropertyName, (object)node.PrimaryKeyValue);
                }
            }

            if (expression != null)
            {
                List<T> notParentNodesList = Factory<T>.Current.GetItems(expression);

                foreach (T current in notParentNodesList)
                {
                    // Direct children of the root get levelPrefix; each deeper level adds
                    // levelPadding in front of it. With prefix "-" and padding "  ", depth 3 shows
                    // as "    -".
                    if (currentLevel.Length == 0)
                    {    
                        currentLevel.Insert(0, levelPrefix);
                        BuildStructuredItems(current);
                        // Taking off exactly what was inserted puts the indent back for the next
                        // sibling. The buffer is shared by every call, so the insert and the
                        // remove have to stay paired.
                        currentLevel.Remove(0, levelPrefix.Length);
                    }
                    else
                    {
                        currentLevel.Insert(0, levelPadding);
                        BuildStructuredItems(current);
                        currentLevel.Remove(0, levelPadding.Length);
                    }
                }
            }
        }
    }
}
