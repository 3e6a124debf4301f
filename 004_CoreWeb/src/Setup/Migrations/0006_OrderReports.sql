-- Orders for the order reports, with the role of the customer's account.
create view [OrderReports] as
select o.[PaymentOrderID] as [PaymentOrderID], o.[Email] as [Email], o.[PostedDate] as [PostedDate],
    o.[PaymentOrderStatusID] as [PaymentOrderStatusID], o.[PaymentTypeID] as [PaymentTypeID], o.[GrandTotal] as [GrandTotal],
    o.[VAT] as [VAT], a.[AccountTypeID] as [AccountTypeID], o.[IsDebugObject] as [IsDebugObject]
from [PaymentOrders] o
    left join [Customers] c on c.[CustomerProfileID] = o.[CustomerProfileID]
    left join [Accounts] a on a.[AccountID] = c.[AccountID]
