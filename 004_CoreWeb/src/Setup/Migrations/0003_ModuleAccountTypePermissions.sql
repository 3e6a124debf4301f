-- Each role with each module, the name and state of the module and the role's permission there
-- (null where it has none yet); rows are numbered by role, then module.
create view [ModuleAccountTypePermissions] as
select cast(row_number() over (order by t.[AccountTypeID], m.[ModuleID]) as int) as [Number], m.[ModuleID] as [ModuleID],
    t.[AccountTypeID] as [AccountTypeID], p.[PermissionTypeID] as [PermissionTypeID], m.[Enabled] as [Enabled], m.[Name] as [Name]
from [AccountTypes] t
    cross join [Modules] m
    left join [AccountTypePermissions] p on p.[ModuleID] = m.[ModuleID] and p.[AccountTypeID] = t.[AccountTypeID]
