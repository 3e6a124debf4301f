-- Categories with the number of their products bought.
create view [MostPopularCategories] as
select c.[CategoryID] as [CategoryID], c.[Name] as [Name], c.[MetaTitle] as [MetaTitle], c.[MetaKeywords] as [MetaKeywords],
    c.[MetaDescription] as [MetaDescription], cast(null as datetime) as [CreationDate], cast(null as datetime) as [LastModifyDate],
    c.[SubscriptionOnly] as [SubscriptionOnly], c.[IsDebugObject] as [IsDebugObject], c.[Enabled] as [Enabled],
    (select coalesce(sum(p.[BoughtCount]), 0) from [ProductCategories] pc inner join [Products] p on p.[ProductID] = pc.[ProductID]
        where pc.[CategoryID] = c.[CategoryID]) as [BoughtProductsCount]
from [Categories] c
