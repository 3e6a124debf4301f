/*
 * Gives TreeView<T> the sorting, row-mode, saving, validation and input members, each of which
 * throws NotSupportedException, so a caller that treats a tree as an editable grid fails at the
 * call instead of getting a default value.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using norteNia.Controls.Collections.InputColumns;
using norteNia.Controls.Inputs;
using norteNia.Core.Commands;
using norteNia.Core.Validation;
using norteNia.DAL.BusinessObjects;

namespace norteNia.Controls.Collections
{
    /// <summary>
    /// The in-place editing members of IRowCollection: a tree has no sortable columns and no
    /// editable rows, so they are not supported.
    /// </summary>
    public partial class TreeView<T>
    {
        public SortDirection GetSortDirection(string columnName)
        {
            throw new NotSupportedException();
        }

        public void SetRowMode(int? id, GridRowMode mode)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// No result is produced for any id, null included; the call throws before any
        /// CommandResultInfo exists.
        /// </summary>
        public CommandResultInfo Save(int? id)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Both accessors throw, so even reading the provider to test it for null fails.
        /// </summary>
        public IValidationProvider ValidatorProvider
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public string ValidationRuleSet
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public string GetValidationGroupName(int? id)
        {
            throw new NotSupportedException();
        }

        public string GetInputID(IBusinessObject item, string propertyName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Code that builds inputs from this map must not reach a tree; the getter throws instead
        /// of returning an empty map.
        /// </summary>
        public Dictionary<string, InputColumn> InputRowMap
        {
            get { throw new NotSupportedException(); }
        }

        public void InitializeControl(IBusinessObject item, IRichInput input)
        {
            throw new NotSupportedException();
        }
    }
}
