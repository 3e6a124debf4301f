-- A role's permissions with the name and state of their module; a row is numbered by its permission.
create view [ModuleAccountTypePermissions] as
select p.[AccountTypePermissionID] as [Number], p.[ModuleID] as [ModuleID], p.[AccountTypeID] as [AccountTypeID],
    p.[PermissionTypeID] as [PermissionTypeID], m.[Enabled] as [Enabled], m.[Name] as [Name]
from [AccountTypePermissions] p
    inner join [Modules] m on m.[ModuleID] = p.[ModuleID]
