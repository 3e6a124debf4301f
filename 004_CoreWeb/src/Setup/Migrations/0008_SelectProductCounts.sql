-- Per category, the number of products of the given product-ID query (CategoryProductCountService):
-- the products in the category itself or in any category below it.
create procedure [SelectProductCounts]
    @ProductsQuery nvarchar(max)
as
exec (N'with [CategoryTree] ([RootID], [CategoryID]) as (
        select [CategoryID], [CategoryID] from [Categories]
        union all
        select t.[RootID], c.[CategoryID] from [CategoryTree] t inner join [Categories] c on c.[ParentCategoryID] = t.[CategoryID])
    select c.[CategoryID] as [CategoryID], c.[ParentCategoryID] as [ParentCategoryID], c.[Name] as [Name],
        count(distinct pc.[ProductID]) as [ProductsCount], c.[OrderNumber] as [OrderNumber], c.[Enabled] as [Enabled]
    from [CategoryTree] t
        inner join [Categories] c on c.[CategoryID] = t.[RootID]
        inner join [ProductCategories] pc on pc.[CategoryID] = t.[CategoryID]
    where pc.[ProductID] in (' + @ProductsQuery + N')
    group by c.[CategoryID], c.[ParentCategoryID], c.[Name], c.[OrderNumber], c.[Enabled]')
