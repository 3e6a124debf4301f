-- Per category, the number of products of the given product-ID query (CategoryProductCountService):
-- the products in the category itself, as its listing (ProductService.BuildCategoryProductsCondition) shows them.
create procedure [SelectProductCounts]
    @ProductsQuery nvarchar(max)
as
exec (N'select c.[CategoryID] as [CategoryID], c.[ParentCategoryID] as [ParentCategoryID], c.[Name] as [Name],
        count(distinct pc.[ProductID]) as [ProductsCount], c.[OrderNumber] as [OrderNumber], c.[Enabled] as [Enabled]
    from [Categories] c
        inner join [ProductCategories] pc on pc.[CategoryID] = c.[CategoryID]
    where pc.[ProductID] in (' + @ProductsQuery + N')
    group by c.[CategoryID], c.[ParentCategoryID], c.[Name], c.[OrderNumber], c.[Enabled]')
