-- Each account with each module, the name and state of the module and the account's own permission
-- there (null where it has none); rows are numbered by account, then module.
create view [ModuleAccountPermissions] as
select cast(row_number() over (order by a.[AccountID], m.[ModuleID]) as int) as [Number], m.[ModuleID] as [ModuleID],
    a.[AccountID] as [AccountID], p.[PermissionTypeID] as [PermissionTypeID], m.[Enabled] as [Enabled], m.[Name] as [Name]
from [Accounts] a
    cross join [Modules] m
    left join [AccountPermissions] p on p.[ModuleID] = m.[ModuleID] and p.[AccountID] = a.[AccountID]
