/*
 * Contract a row-based grid exposes for per-row editing: row mode, validation, save and delete
 * keyed by a nullable row id, per-item click, select and delete checks, input ID lookup, and sort
 * direction by column name.
 */
using System.Collections.Generic;
using System.Web.UI.WebControls;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Commands;
using norteNia.Controls.Inputs;
using norteNia.DAL.MetaData;
using norteNia.Core.Validation;
using norteNia.Controls.Collections.InputColumns;

namespace norteNia.Controls.Collections
{
    public interface IRowCollection
    {
        SortDirection GetSortDirection(string columnName);

        void SetRowMode(int? id, GridRowMode mode);

        GridRowMode GetRowMode(int? id);

        bool Validate(int? id);

        /// <summary>
        /// Save and Delete return a CommandResultInfo, while Validate returns only a bool.
        /// </summary>
        CommandResultInfo Save(int? id);

        CommandResultInfo Delete(int? id);

        bool IsClickable(IBusinessObject item);

        bool IsSelectable(IBusinessObject item);

        bool IsDeleteable(IBusinessObject item);

        IValidationProvider ValidatorProvider { get; set; }

        string ValidationRuleSet { get; set; }

        string GetValidationGroupName(int? id);

        string GetInputID(IBusinessObject item, string propertyName);

        Dictionary<string, InputColumn> InputRowMap { get; }

        void InitializeControl(IBusinessObject item, IRichInput input);

        void RetrieveData();
    }
}
