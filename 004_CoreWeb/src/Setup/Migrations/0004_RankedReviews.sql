-- Reviews with the rank their author gave the product.
create view [RankedReviews] as
select r.[ReviewID] as [ReviewID], r.[Text] as [Text], r.[ProductID] as [ProductID], r.[AccountID] as [AccountID],
    r.[CustomerProfileID] as [CustomerProfileID], r.[AdministratorID] as [AdministratorID],
    r.[CreationDate] as [CreationDate], r.[IsDebugObject] as [IsDebugObject],
    (select max(k.[RankValue]) from [Ranks] k where k.[ProductID] = r.[ProductID] and k.[AccountID] = r.[AccountID]) as [RankValue]
from [Reviews] r
