/*
 * Data access for one kind of business object, described by its PropertyMapping. Reads go by id in
 * int or string form, by a full SelectQuery, or by criterion. The criterion reads can add an
 * order, and paging by start row index and maximum row count. GetUniqueResult returns one object
 * and GetCount returns a number. Writes either run at once and return a CommandResultInfo, or are
 * added as commands to a CommonCommandManager.
 */
using System.Collections;
using norteNia.Core.Commands;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries.Orders;

namespace norteNia.DAL.BusinessObjects
{
    public interface IFactory
    {
        IPropertyMapping PropertyMapping { get; }

        IBusinessObject GetByID(int? id);

        IBusinessObject GetByID(string stringID);

        IList GetAll();

        IList GetItems(SelectQuery query);

        IList GetItems(ICriterion criterion);

        IList GetItems(ICriterion criterion, IOrderExpression order);

        IList GetItems(ICriterion criterion, IOrderExpression order, int startRowIndex, int maximumRowsCount);

        IBusinessObject GetUniqueResult(SelectQuery query);

        IBusinessObject GetUniqueResult(ICriterion criterion);

        IBusinessObject GetUniqueResult(ICriterion criterion, IOrderExpression order);

        int GetCount();

        int GetCount(ICriterion criterion);

        CommandResultInfo Save(IBusinessObject item);

        void BuildSaveCommands(IBusinessObject item, CommonCommandManager commandManager);

        CommandResultInfo Delete(IBusinessObject item);

        CommandResultInfo Delete(int id);

        CommandResultInfo Delete(ICriterion condition);

        CommandResultInfo DeleteAll();

        void BuildDeleteCommands(IBusinessObject item, CommonCommandManager commandManager);
    }
}
