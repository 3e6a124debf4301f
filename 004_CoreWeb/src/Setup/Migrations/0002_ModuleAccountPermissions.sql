-- An account's permissions with the name and state of their module; a row is numbered by its permission.
create view [ModuleAccountPermissions] as
select p.[AccountPermissionID] as [Number], p.[ModuleID] as [ModuleID], p.[AccountID] as [AccountID],
    p.[PermissionTypeID] as [PermissionTypeID], m.[Enabled] as [Enabled], m.[Name] as [Name]
from [AccountPermissions] p
    inner join [Modules] m on m.[ModuleID] = p.[ModuleID]
