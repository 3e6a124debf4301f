-- Permissions of accounts and of roles (account types) per module, read by PermissionsService:
-- an account's own rows carry its AccountID, a role's rows have none.
create view [Permissions] as
select ap.[AccountID] as [AccountID], a.[AccountTypeID] as [AccountTypeID], ap.[PermissionTypeID] as [PermissionTypeID],
    ap.[ModuleID] as [ModuleID], l.[LoginUrl] as [LoginUrl]
from [AccountPermissions] ap
    inner join [Accounts] a on a.[AccountID] = ap.[AccountID]
    inner join [AccountTypes] t on t.[AccountTypeID] = a.[AccountTypeID]
    inner join [AuthorityLevels] l on l.[AuthorityLevelID] = t.[AuthorityLevelID]
union all
select null, tp.[AccountTypeID], tp.[PermissionTypeID], tp.[ModuleID], l.[LoginUrl]
from [AccountTypePermissions] tp
    inner join [AccountTypes] t on t.[AccountTypeID] = tp.[AccountTypeID]
    inner join [AuthorityLevels] l on l.[AuthorityLevelID] = t.[AuthorityLevelID]
