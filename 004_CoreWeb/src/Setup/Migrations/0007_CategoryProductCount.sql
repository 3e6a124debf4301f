-- Categories with the number of products in them.
create view [CategoryProductCount] as
select c.[CategoryID] as [CategoryID], c.[ParentCategoryID] as [ParentCategoryID], c.[Name] as [Name],
    (select count(*) from [ProductCategories] pc where pc.[CategoryID] = c.[CategoryID]) as [ProductsCount],
    c.[OrderNumber] as [OrderNumber], c.[Enabled] as [Enabled], c.[IsDebugObject] as [IsDebugObject]
from [Categories] c
