-- The shop's database (Microsoft SQL Server): the tables of the mapped entities (the [Table] and [Column]
-- attributes of 003_CoreDBO) and the rows the code needs to start. The setup wizard (CreateDatabaseCommand)
-- sends this file as one batch; the views and the stored procedure follow from Setup\Migrations, one file
-- each, since SQL Server takes "create view" and "create procedure" only at the start of a batch.
-- The code deletes an address, a product, an order or a role alone, so the rows that only link it to something
-- else or belong to it (its customers' links, its categories, attributes, images, discount codes, related products;
-- an order's items and their kit items, notifications and discounts; a role's permissions) go with it.

create table [MailingPeriods] (
    [MailingPeriodID] int not null primary key,
    [Name] nvarchar(max) null
);

create table [AccountInvoiceMailingLogs] (
    [AccountInvoiceMailingLogID] int identity(1, 1) not null primary key,
    [IsDebugObject] bit not null default 0,
    [InvoicePeriodStartDate] datetime null,
    [InvoicePeriodEndDate] datetime null,
    [MailingPeriodID] int null references [MailingPeriods] ([MailingPeriodID]),
    [SiteID] int null
);

create table [AuthorityLevels] (
    [AuthorityLevelID] int not null primary key,
    [Name] nvarchar(50) null,
    [LoginUrl] nvarchar(255) null,
    [Priority] int null
);

create table [AccountTypes] (
    [AccountTypeID] int identity(1, 1) not null primary key,
    [Name] nvarchar(50) null,
    [AuthorityLevelID] int null references [AuthorityLevels] ([AuthorityLevelID]),
    [SiteID] int null,
    [IsEditable] bit null
);

create table [Accounts] (
    [AccountID] int identity(1, 1) not null primary key,
    [AccountTypeID] int null references [AccountTypes] ([AccountTypeID]),
    [Login] nvarchar(50) null,
    [Hash] nvarchar(256) null,
    [Salt] nvarchar(256) null,
    [Email] nvarchar(255) null,
    [CreationDate] datetime null,
    [LastLoginDate] datetime null,
    [IncorrectPasswordAttempt] int null,
    [SiteID] int null
);

create table [PermissionTypes] (
    [PermissionTypeID] int not null primary key,
    [Name] nvarchar(255) null,
    [Description] nvarchar(255) null
);

create table [Modules] (
    [ModuleID] int not null primary key,
    [Title] nvarchar(256) null,
    [Name] nvarchar(256) null,
    [IsPermissionsEditable] bit null,
    [IsDisablingAvailable] bit null,
    [Enabled] bit null,
    [Description] nvarchar(1000) null,
    [ShortDescription] nvarchar(256) null,
    [ImagePath] nvarchar(1000) null
);

create table [AccountPermissions] (
    [AccountPermissionID] int identity(1, 1) not null primary key,
    [AccountID] int null references [Accounts] ([AccountID]),
    [PermissionTypeID] int null references [PermissionTypes] ([PermissionTypeID]),
    [ModuleID] int null references [Modules] ([ModuleID])
);

create table [AccountTypePermissions] (
    [AccountTypePermissionID] int identity(1, 1) not null primary key,
    [ModuleID] int null references [Modules] ([ModuleID]),
    [AccountTypeID] int null references [AccountTypes] ([AccountTypeID]) on delete cascade,
    [PermissionTypeID] int null references [PermissionTypes] ([PermissionTypeID])
);

create table [Countries] (
    [CountryID] int identity(1, 1) not null primary key,
    [Name] nvarchar(50) null,
    [Code] nvarchar(10) null,
    [OrderNumber] int null,
    [IsDebugObject] bit not null default 0
);

create table [Counties] (
    [CountyID] int identity(1, 1) not null primary key,
    [Name] nvarchar(50) null,
    [CountryID] int null references [Countries] ([CountryID]),
    [IsDebugObject] bit not null default 0
);

create table [Towns] (
    [TownID] int identity(1, 1) not null primary key,
    [Name] nvarchar(50) null,
    [CountyID] int null references [Counties] ([CountyID]),
    [IsDebugObject] bit not null default 0,
    [SiteID] int null
);

create table [Addresses] (
    [AddressID] int identity(1, 1) not null primary key,
    [TownID] int null references [Towns] ([TownID]),
    [AddressLine1] nvarchar(256) null,
    [AddressLine2] nvarchar(256) null,
    [Postcode] nvarchar(50) null,
    [IsDebugObject] bit not null default 0
);

create table [Titles] (
    [TitleID] int not null primary key,
    [Name] nvarchar(max) null
);

create table [Currencies] (
    [CurrencyID] int identity(1, 1) not null primary key,
    [CurrencyCode] nvarchar(3) null,
    [Name] nvarchar(50) null,
    [Description] nvarchar(255) null,
    [IsDebugObject] bit not null default 0,
    [SymbolIsBeforeValue] bit not null default 0,
    [CurrencySymbol] nvarchar(50) null,
    [SpacesNumber] int not null default 0
);

create table [CustomerProfiles] (
    [CustomerProfileID] int identity(1, 1) not null primary key,
    [TownID] int null references [Towns] ([TownID]),
    [FirstName] nvarchar(30) null,
    [LastName] nvarchar(30) null,
    [Postcode] nvarchar(256) null,
    [Address] nvarchar(256) null,
    [Address2] nvarchar(256) null,
    [Company] nvarchar(256) null,
    [Phone] nvarchar(max) null,
    [Mobile] nvarchar(max) null,
    [Fax] nvarchar(max) null,
    [TitleID] int null references [Titles] ([TitleID]),
    [Website] nvarchar(255) null,
    [Notes] nvarchar(1000) null,
    [CurrencyID] int null references [Currencies] ([CurrencyID]),
    [IsDebugObject] bit not null default 0
);

create table [AdvertisementSources] (
    [AdvertisementSourceID] int identity(1, 1) not null primary key,
    [Title] nvarchar(50) null,
    [Count] int not null default 0,
    [IsDebugObject] bit not null default 0,
    [IsDeleted] bit not null default 0,
    [SiteID] int null
);

create table [Customers] (
    [CustomerID] int identity(1, 1) not null primary key,
    [CustomerProfileID] int null references [CustomerProfiles] ([CustomerProfileID]),
    [IsSubscriber] bit null,
    [Balance] decimal(18, 4) null,
    [HasAccount] bit not null default 0,
    [AccountID] int null references [Accounts] ([AccountID]),
    [AdvertisementSourceID] int null references [AdvertisementSources] ([AdvertisementSourceID]),
    [IsDebugObject] bit not null default 0
);

create table [AddressCustomers] (
    [AddressCustomerID] int identity(1, 1) not null primary key,
    [IsDeliveryAddress] bit not null default 0,
    [IsMain] bit not null default 0,
    [AddressID] int null references [Addresses] ([AddressID]) on delete cascade,
    [CustomerID] int null references [Customers] ([CustomerID]),
    [IsDebugObject] bit not null default 0
);

create table [Administrators] (
    [AdministratorID] int identity(1, 1) not null primary key,
    [FirstName] nvarchar(255) null,
    [LastName] nvarchar(255) null,
    [AccountID] int null references [Accounts] ([AccountID])
);

create table [ProductTypes] (
    [ProductTypeID] int not null primary key,
    [Name] nvarchar(max) null
);

create table [StockPeriods] (
    [StockPeriodID] int identity(1, 1) not null primary key,
    [Name] nvarchar(max) null,
    [OrderNumber] int null
);

create table [Manufacturers] (
    [ManufacturerID] int identity(1, 1) not null primary key,
    [Title] nvarchar(255) null,
    [ContactName] nvarchar(255) null,
    [ContactPhone] nvarchar(max) null,
    [Email] nvarchar(255) null,
    [Url] nvarchar(50) null,
    [Notes] nvarchar(1000) null,
    [IsDebugObject] bit not null default 0,
    [SiteID] int null
);

create table [Suppliers] (
    [SupplierID] int identity(1, 1) not null primary key,
    [Title] nvarchar(255) null,
    [ContactName] nvarchar(255) null,
    [ContactPhone] nvarchar(max) null,
    [Email] nvarchar(255) null,
    [Notes] nvarchar(1000) null,
    [Url] nvarchar(50) null,
    [StockPeriodID] int null references [StockPeriods] ([StockPeriodID]),
    [IsDebugObject] bit not null default 0,
    [SiteID] int null
);

create table [Products] (
    [ProductID] int identity(1, 1) not null primary key,
    [Title] nvarchar(255) null,
    [Summary] nvarchar(1000) null,
    [Description] nvarchar(max) null,
    [Reference] nvarchar(50) null,
    [Quantity] int not null default 0,
    [Price] decimal(18, 4) not null default 0,
    [Url] nvarchar(50) null,
    [MetaTitle] nvarchar(255) null,
    [MetaKeywords] nvarchar(4000) null,
    [MetaDescription] nvarchar(4000) null,
    [Featured] bit not null default 0,
    [SpecialOffer] bit not null default 0,
    [OutOfStock] bit not null default 0,
    [ConstantStockLevel] bit not null default 0,
    [IncludeVAT] bit null,
    [SubscriptionOnly] bit not null default 0,
    [GoogleBaseID] nvarchar(max) null,
    [BoughtCount] int not null default 0,
    [ProductTypeID] int null references [ProductTypes] ([ProductTypeID]),
    [StockPeriodID] int null references [StockPeriods] ([StockPeriodID]),
    [ManufacturerID] int null references [Manufacturers] ([ManufacturerID]),
    [SupplierID] int null references [Suppliers] ([SupplierID]),
    [IsDebugObject] bit not null default 0
);

create table [AlsoBoughtProducts] (
    [AlsoBoughtProductID] int identity(1, 1) not null primary key,
    [FirstProductID] int null,
    [SecondProductID] int null references [Products] ([ProductID]),
    [IsDebugObject] bit not null default 0
);

create table [Attributes] (
    [AttributeID] int identity(1, 1) not null primary key,
    [Name] nvarchar(50) null,
    [Description] nvarchar(255) null,
    [IsCustomerAttribute] bit not null default 0,
    [ParentAttributeID] int null references [Attributes] ([AttributeID]),
    [IsDebugObject] bit not null default 0,
    [SiteID] int null
);

create table [CategoryImages] (
    [CategoryImageID] int identity(1, 1) not null primary key,
    [FileName] nvarchar(max) null,
    [Title] nvarchar(max) null,
    [IsDebugObject] bit not null default 0
);

create table [Categories] (
    [CategoryID] int identity(1, 1) not null primary key,
    [ParentCategoryID] int null references [Categories] ([CategoryID]),
    [Name] nvarchar(255) null,
    [MetaTitle] nvarchar(255) null,
    [MetaKeywords] nvarchar(4000) null,
    [MetaDescription] nvarchar(4000) null,
    [Url] nvarchar(50) null,
    [SubscriptionOnly] bit not null default 0,
    [IsDebugObject] bit not null default 0,
    [OrderNumber] int null,
    [Enabled] bit null,
    [CategoryImageID] int null references [CategoryImages] ([CategoryImageID]),
    [SiteID] int null
);

create table [AttributeCategories] (
    [AttributeCategoryID] int identity(1, 1) not null primary key,
    [AttributeID] int null references [Attributes] ([AttributeID]),
    [CategoryID] int null references [Categories] ([CategoryID]),
    [IsDebugObject] bit not null default 0
);

create table [AttributeValues] (
    [AttributeValueID] int identity(1, 1) not null primary key,
    [Value] nvarchar(50) null,
    [AttributeID] int null,
    [ParentAttributeValueID] int null references [AttributeValues] ([AttributeValueID]),
    [IsDebugObject] bit not null default 0
);

create table [AutoCompletionKeywords] (
    [AutoCompletionKeywordID] int identity(1, 1) not null primary key,
    [Text] nvarchar(100) null,
    [Enabled] bit not null default 0,
    [IsDebugObject] bit not null default 0
);

create table [AutoCompletedCategories] (
    [AutoCompletedCategoryID] int identity(1, 1) not null primary key,
    [AutoCompletionKeywordID] int null references [AutoCompletionKeywords] ([AutoCompletionKeywordID]),
    [CategoryID] int null references [Categories] ([CategoryID])
);

create table [ContentPages] (
    [ContentPageID] int identity(1, 1) not null primary key,
    [ParentContentPageID] int null references [ContentPages] ([ContentPageID]),
    [Title] nvarchar(255) null,
    [Header] nvarchar(255) null,
    [Content] nvarchar(max) null,
    [MetaTitle] nvarchar(255) null,
    [MetaKeywords] nvarchar(255) null,
    [Reference] int null,
    [MetaDescription] nvarchar(255) null,
    [Url] nvarchar(50) null,
    [SubscriptionOnly] bit not null default 0,
    [IsDebugObject] bit not null default 0,
    [CanBeDeleted] bit not null default 0,
    [SiteID] int null
);

create table [AutoCompletedContentPages] (
    [AutoCompletedContentPageID] int identity(1, 1) not null primary key,
    [AutoCompletionKeywordID] int null references [AutoCompletionKeywords] ([AutoCompletionKeywordID]),
    [ContentPageID] int null references [ContentPages] ([ContentPageID])
);

create table [AutoCompletedProducts] (
    [AutoCompletedProductID] int identity(1, 1) not null primary key,
    [ProductID] int null references [Products] ([ProductID]),
    [AutoCompletionKeywordID] int null references [AutoCompletionKeywords] ([AutoCompletionKeywordID])
);

create table [RateUpdateTypes] (
    [RateUpdateTypeID] int not null primary key,
    [Name] nvarchar(50) null
);

create table [CurrencyRates] (
    [CurrencyRateID] int identity(1, 1) not null primary key,
    [SourceCurrencyID] int null references [Currencies] ([CurrencyID]),
    [DestinationCurrencyID] int null references [Currencies] ([CurrencyID]),
    [ExchangeRate] decimal(18, 6) not null default 0,
    [LastUpdateTime] datetime null,
    [RateUpdateTypeID] int null references [RateUpdateTypes] ([RateUpdateTypeID]),
    [IsDebugObject] bit not null default 0
);

create table [CustomerAttributeValues] (
    [CustomerAttributeValueID] int identity(1, 1) not null primary key,
    [AttributeValueID] int null references [AttributeValues] ([AttributeValueID]),
    [CustomerProfileID] int null references [CustomerProfiles] ([CustomerProfileID]),
    [IsDebugObject] bit not null default 0
);

create table [Subscriptions] (
    [SubscriptionID] int identity(1, 1) not null primary key,
    [Title] nvarchar(255) null,
    [Description] nvarchar(max) null,
    [IsDebugObject] bit not null default 0,
    [SiteID] int null
);

create table [CustomerSubscriptions] (
    [CustomerSubscriptionID] int identity(1, 1) not null primary key,
    [SubscriptionID] int null references [Subscriptions] ([SubscriptionID]),
    [CustomerID] int null references [Customers] ([CustomerID]),
    [ExpiryDate] datetime null,
    [PaymentOrderID] int null,
    [IsActive] bit not null default 0,
    [Length] int not null default 0,
    [IsDebugObject] bit not null default 0
);

create table [DeliveryMethods] (
    [DeliveryMethodID] int not null primary key,
    [Name] nvarchar(max) null
);

create table [DeliveryCharges] (
    [DeliveryChargeID] int identity(1, 1) not null primary key,
    [IntervalStartPrice] decimal(18, 4) null,
    [IntervalEndPrice] decimal(18, 4) null,
    [Price] decimal(18, 4) null,
    [DeliveryMethodID] int null references [DeliveryMethods] ([DeliveryMethodID]),
    [IsDebugObject] bit not null default 0,
    [SiteID] int null
);

create table [DiscountTypes] (
    [DiscountTypeID] int not null primary key,
    [Name] nvarchar(255) null,
    [IsDebugObject] bit not null default 0
);

create table [DiscountCodes] (
    [DiscountCodeID] int identity(1, 1) not null primary key,
    [Code] nvarchar(50) null,
    [ExpiryDate] datetime null,
    [DiscountTypeID] int null references [DiscountTypes] ([DiscountTypeID]),
    [Single] bit not null default 0,
    [IsDebugObject] bit not null default 0,
    [Amount] decimal(18, 4) not null default 0,
    [SiteID] int null
);

create table [DiscountCodeCategories] (
    [DiscountCodeCategoryID] int identity(1, 1) not null primary key,
    [DiscountCodeID] int null references [DiscountCodes] ([DiscountCodeID]),
    [CategoryID] int null references [Categories] ([CategoryID]),
    [IsDebugObject] bit not null default 0
);

create table [DiscountCodeCustomers] (
    [DiscountCodeCustomerID] int identity(1, 1) not null primary key,
    [DiscountCodeID] int null references [DiscountCodes] ([DiscountCodeID]),
    [CustomerID] int null references [Customers] ([CustomerID]),
    [IsDebugObject] bit not null default 0
);

create table [DiscountCodeProducts] (
    [DiscountCodeProductID] int identity(1, 1) not null primary key,
    [DiscountCodeID] int null references [DiscountCodes] ([DiscountCodeID]),
    [ProductID] int null references [Products] ([ProductID]) on delete cascade,
    [IsDebugObject] bit not null default 0
);

create table [EmailStatuses] (
    [EmailStatusID] int not null primary key,
    [Name] nvarchar(max) null
);

create table [EmailLetters] (
    [EmailLetterID] int identity(1, 1) not null primary key,
    [Subject] nvarchar(max) null,
    [Text] nvarchar(max) null,
    [EmailStatusID] int null references [EmailStatuses] ([EmailStatusID]),
    [Attachment] nvarchar(max) null,
    [IsPlainText] bit not null default 0,
    [SenderName] nvarchar(max) null,
    [SenderEmail] nvarchar(255) null,
    [CCName] nvarchar(max) null,
    [CCEmail] nvarchar(255) null,
    [BCCName] nvarchar(max) null,
    [BCCEmail] nvarchar(255) null,
    [IsDebugObject] bit not null default 0,
    [SiteID] int null
);

create table [EmailReceipients] (
    [EmailReceipientsID] int identity(1, 1) not null primary key,
    [CustomerProfileID] int null references [CustomerProfiles] ([CustomerProfileID]),
    [EmailLetterID] int null references [EmailLetters] ([EmailLetterID]),
    [IsDebugObject] bit not null default 0
);

create table [Faqs] (
    [FaqID] int identity(1, 1) not null primary key,
    [Title] nvarchar(256) null,
    [ShortDescription] nvarchar(256) null,
    [Content] nvarchar(max) null,
    [IsDebugObject] bit not null default 0
);

create table [GiftVouchers] (
    [GiftVoucherID] int identity(1, 1) not null primary key,
    [ProductID] int null references [Products] ([ProductID]),
    [IsDebugObject] bit not null default 0
);

create table [GiftVoucherInstances] (
    [GiftVoucherInstanceID] int identity(1, 1) not null primary key,
    [GiftVoucherID] int null references [GiftVouchers] ([GiftVoucherID]),
    [CustomerID] int null references [Customers] ([CustomerID]),
    [Code] nvarchar(255) null,
    [Balance] decimal(18, 4) not null default 0,
    [IsDebugObject] bit not null default 0
);

create table [HelpArticleTypes] (
    [HelpArticleTypeID] int not null primary key,
    [Name] nvarchar(256) null
);

create table [HelpArticles] (
    [HelpArticleID] int identity(1, 1) not null primary key,
    [Title] nvarchar(256) null,
    [ShortDescription] nvarchar(256) null,
    [Content] nvarchar(max) null,
    [IsDebugObject] bit not null default 0,
    [HelpArticleTypeID] int null references [HelpArticleTypes] ([HelpArticleTypeID])
);

create table [LoggableEntityTypes] (
    [LoggableEntityTypeID] int not null primary key,
    [Name] nvarchar(max) null
);

create table [ModificationTypes] (
    [ModificationTypeID] int not null primary key,
    [Name] nvarchar(max) null
);

create table [LogRecords] (
    [LogRecordID] int identity(1, 1) not null primary key,
    [LoggableEntityTypeID] int null references [LoggableEntityTypes] ([LoggableEntityTypeID]),
    [ModificationTypeID] int null references [ModificationTypes] ([ModificationTypeID]),
    [EntityID] int null,
    [ModificationTime] datetime null,
    [IsDebugObject] bit not null default 0,
    [AccountID] int null references [Accounts] ([AccountID]),
    [Title] nvarchar(max) null
);

create table [MediaCategoryTypes] (
    [MediaCategoryTypeID] int not null primary key,
    [Title] nvarchar(max) null
);

create table [MediaCategories] (
    [MediaCategoryID] int identity(1, 1) not null primary key,
    [Title] nvarchar(255) null,
    [ParentMediaCategoryID] int null references [MediaCategories] ([MediaCategoryID]),
    [MediaCategoryTypeID] int null references [MediaCategoryTypes] ([MediaCategoryTypeID]),
    [IsDebugObject] bit not null default 0,
    [SiteID] int null
);

create table [MediaFiles] (
    [MediaFileID] int identity(1, 1) not null primary key,
    [Title] nvarchar(255) null,
    [FileName] nvarchar(255) null,
    [IsDebugObject] bit not null default 0,
    [SiteID] int null
);

create table [MediaFileMediaCategories] (
    [MediaFileMediaCategoryID] int identity(1, 1) not null primary key,
    [MediaFileID] int null references [MediaFiles] ([MediaFileID]),
    [MediaCategoryID] int null references [MediaCategories] ([MediaCategoryID]),
    [IsDebugObject] bit not null default 0
);

create table [ModuleFaqs] (
    [ModuleFaqID] int identity(1, 1) not null primary key,
    [ModuleID] int null references [Modules] ([ModuleID]),
    [FaqID] int null references [Faqs] ([FaqID])
);

create table [ModuleHelpArticles] (
    [ModuleHelpArticleID] int identity(1, 1) not null primary key,
    [ModuleID] int null references [Modules] ([ModuleID]),
    [HelpArticleID] int null references [HelpArticles] ([HelpArticleID]),
    [IsDebugObject] bit not null default 0
);

create table [Notes] (
    [NoteID] int identity(1, 1) not null primary key,
    [Description] nvarchar(max) null,
    [Date] datetime null,
    [IsDone] bit not null default 0,
    [IsDebugObject] bit not null default 0,
    [AccountID] int null references [Accounts] ([AccountID])
);

create table [PaymentOrderStatuses] (
    [PaymentOrderStatusID] int not null primary key,
    [Name] nvarchar(max) null
);

create table [PaymentTypes] (
    [PaymentTypeID] int not null primary key,
    [Name] nvarchar(max) null,
    [Description] nvarchar(max) null
);

create table [PaymentOrders] (
    [PaymentOrderID] int identity(1, 1) not null primary key,
    [TransactionID] nvarchar(max) null,
    [Email] nvarchar(max) null,
    [PaymentOrderStatusID] int null references [PaymentOrderStatuses] ([PaymentOrderStatusID]),
    [Total] decimal(18, 4) not null default 0,
    [Discount] decimal(18, 4) null,
    [DeliveryChargesPrice] decimal(18, 4) null,
    [VAT] decimal(18, 4) null,
    [PostedDate] datetime null,
    [GiftVouchersAmount] decimal(18, 4) not null default 0,
    [GrandTotal] decimal(18, 4) not null default 0,
    [IsDebugObject] bit not null default 0,
    [CustomerProfileID] int null references [CustomerProfiles] ([CustomerProfileID]),
    [PaymentTypeID] int null references [PaymentTypes] ([PaymentTypeID]),
    [DeliveryChargeID] int null references [DeliveryCharges] ([DeliveryChargeID]),
    [AddressID] int null references [Addresses] ([AddressID]),
    [SiteID] int null,
    [CurrencyID] int null references [Currencies] ([CurrencyID])
);

create table [OrderDiscounts] (
    [OrderDiscountID] int identity(1, 1) not null primary key,
    [PaymentOrderID] int null references [PaymentOrders] ([PaymentOrderID]) on delete cascade,
    [DiscountCodeID] int null references [DiscountCodes] ([DiscountCodeID]),
    [IsDebugObject] bit not null default 0
);

create table [OrderNotificationTypes] (
    [OrderNotificationTypeID] int not null primary key,
    [Name] nvarchar(max) null
);

create table [OrderNotifications] (
    [OrderNotificationID] int identity(1, 1) not null primary key,
    [OrderNotificationTypeID] int null references [OrderNotificationTypes] ([OrderNotificationTypeID]),
    [SendDate] datetime null,
    [PaymentOrderID] int null references [PaymentOrders] ([PaymentOrderID]) on delete cascade,
    [IsDebugObject] bit not null default 0
);

create table [OrderTypes] (
    [OrderTypeID] int not null primary key,
    [Name] nvarchar(max) null
);

create table [PaymentOrderItems] (
    [PaymentOrderItemID] int identity(1, 1) not null primary key,
    [PaymentOrderID] int null references [PaymentOrders] ([PaymentOrderID]) on delete cascade,
    [ProductID] int null references [Products] ([ProductID]),
    [Reference] nvarchar(max) null,
    [Title] nvarchar(max) null,
    [Description] nvarchar(max) null,
    [Quantity] int not null default 0,
    [Price] decimal(18, 4) not null default 0,
    [DiscountAmount] decimal(18, 4) not null default 0,
    [IsDigital] bit not null default 0,
    [IsComplex] bit not null default 0,
    [IncludeVAT] bit null,
    [IsDebugObject] bit not null default 0
);

create table [ProductCategories] (
    [ProductCategoryID] int identity(1, 1) not null primary key,
    [ProductID] int null references [Products] ([ProductID]) on delete cascade,
    [CategoryID] int null references [Categories] ([CategoryID]),
    [IsDebugObject] bit not null default 0
);

create table [ProductFileDownloadTokens] (
    [ProductFileDownloadTokenID] int identity(1, 1) not null primary key,
    [Token] nvarchar(256) null,
    [ExpiryDate] datetime null,
    [ProductFileID] int null,
    [IsDebugObject] bit not null default 0
);

create table [ProductFiles] (
    [ProductFileID] int identity(1, 1) not null primary key,
    [FileName] nvarchar(255) null,
    [Title] nvarchar(255) null,
    [IsPreview] bit not null default 0,
    [IsDebugObject] bit not null default 0,
    [ProductID] int null
);

create table [ProductImages] (
    [ProductImageID] int identity(1, 1) not null primary key,
    [FileName] nvarchar(max) null,
    [Title] nvarchar(max) null,
    [ProductID] int null references [Products] ([ProductID]) on delete cascade,
    [IsMain] bit null,
    [IsDebugObject] bit not null default 0
);

create table [ProductKitAssemblyItems] (
    [ProductKitAssemblyItemID] int identity(1, 1) not null primary key,
    [PaymentOrderItemID] int null references [PaymentOrderItems] ([PaymentOrderItemID]) on delete cascade,
    [ProductID] int null references [Products] ([ProductID]),
    [Reference] nvarchar(max) null,
    [Title] nvarchar(max) null,
    [Description] nvarchar(max) null,
    [Quantity] int not null default 0,
    [Price] decimal(18, 4) not null default 0,
    [IsDigital] bit not null default 0,
    [IncludeVAT] bit null,
    [IsDebugObject] bit not null default 0
);

create table [ProductKits] (
    [ProductKitID] int identity(1, 1) not null primary key,
    [ProductID] int null references [Products] ([ProductID]),
    [IsDebugObject] bit not null default 0
);

create table [ProductKitCategories] (
    [ProductKitCategoryID] int identity(1, 1) not null primary key,
    [ProductKitID] int null references [ProductKits] ([ProductKitID]),
    [CategoryID] int null references [Categories] ([CategoryID]),
    [OrderNumber] int null,
    [IsDebugObject] bit not null default 0
);

create table [ProductKitItems] (
    [ProductKitItemID] int identity(1, 1) not null primary key,
    [ProductKitID] int null references [ProductKits] ([ProductKitID]),
    [ProductID] int null references [Products] ([ProductID]),
    [CategoryID] int null references [Categories] ([CategoryID]),
    [Title] nvarchar(255) null,
    [Price] decimal(18, 4) not null default 0,
    [Quantity] int not null default 0,
    [IsDefault] bit not null default 0,
    [IsDebugObject] bit not null default 0
);

create table [ProductsAttributes] (
    [ProductAttributeID] int identity(1, 1) not null primary key,
    [ProductID] int null references [Products] ([ProductID]) on delete cascade,
    [AttributeID] int null references [Attributes] ([AttributeID]),
    [AttributeValueID] int null references [AttributeValues] ([AttributeValueID]),
    [IsDebugObject] bit not null default 0
);

create table [Ranks] (
    [RankID] int identity(1, 1) not null primary key,
    [RankValue] int not null default 0,
    [ProductID] int null,
    [AccountID] int null,
    [IsDebugObject] bit not null default 0
);

create table [RelatedProducts] (
    [RelatedProductID] int identity(1, 1) not null primary key,
    [FirstProductID] int null,
    [SecondProductID] int null references [Products] ([ProductID]) on delete cascade,
    [IsDebugObject] bit not null default 0
);

create table [Reviews] (
    [ReviewID] int identity(1, 1) not null primary key,
    [Text] nvarchar(1000) null,
    [ProductID] int null references [Products] ([ProductID]),
    [AccountID] int null,
    [CustomerProfileID] int null references [CustomerProfiles] ([CustomerProfileID]),
    [AdministratorID] int null references [Administrators] ([AdministratorID]),
    [CreationDate] datetime null,
    [IsDebugObject] bit not null default 0
);

create table [Settings] (
    [SettingID] int not null primary key,
    [Title] nvarchar(max) null,
    [Value] nvarchar(max) null
);

create table [SiteOptionValues] (
    [SiteOptionValueID] int not null primary key,
    [Value] nvarchar(max) null
);

create table [SiteOptions] (
    [SiteOptionID] int not null primary key,
    [Name] nvarchar(max) null,
    [SiteOptionValueID] int null references [SiteOptionValues] ([SiteOptionValueID]),
    [ModuleID] int null references [Modules] ([ModuleID])
);

create table [SiteOptionHints] (
    [SiteOptionHintID] int identity(1, 1) not null primary key,
    [Title] nvarchar(256) null,
    [ShortDescription] nvarchar(256) null,
    [Content] nvarchar(max) null,
    [IsDebugObject] bit not null default 0,
    [SiteOptionID] int null references [SiteOptions] ([SiteOptionID]),
    [ModuleID] int null references [Modules] ([ModuleID])
);

create table [SitemapChangeFrequencies] (
    [SitemapChangeFrequencyID] int not null primary key,
    [Name] nvarchar(max) null,
    [Value] nvarchar(max) null
);

create table [SitemapPageTypes] (
    [SitemapPageTypeID] int not null primary key,
    [Name] nvarchar(256) null,
    [SitemapChangeFrequencyID] int null references [SitemapChangeFrequencies] ([SitemapChangeFrequencyID]),
    [Priority] decimal(18, 4) null,
    [FileName] nvarchar(256) null,
    [MaxRecordsCountPerFile] int null
);

create table [Sites] (
    [SiteID] int identity(1, 1) not null primary key,
    [Address] nvarchar(255) null,
    [Domen] nvarchar(255) null,
    [Name] nvarchar(255) null,
    [DefaultSite] bit not null default 0,
    [ShowInLanguageSelector] bit not null default 0,
    [FtpServer] nvarchar(255) null,
    [FtpUser] nvarchar(255) null,
    [FtpPassword] nvarchar(255) null,
    [LastSyncDate] datetime null
);

create table [SubscriptionCategories] (
    [SubscriptionCategoryID] int identity(1, 1) not null primary key,
    [SubscriptionID] int null references [Subscriptions] ([SubscriptionID]),
    [CategoryID] int null references [Categories] ([CategoryID])
);

create table [SubscriptionContentPages] (
    [SubscriptionContentPageID] int identity(1, 1) not null primary key,
    [SubscriptionID] int null references [Subscriptions] ([SubscriptionID]),
    [ContentPageID] int null references [ContentPages] ([ContentPageID])
);

create table [SubscriptionOffers] (
    [SubscriptionOfferID] int identity(1, 1) not null primary key,
    [ProductID] int null references [Products] ([ProductID]),
    [SubscriptionID] int null references [Subscriptions] ([SubscriptionID]),
    [Length] int not null default 0,
    [IsDebugObject] bit not null default 0
);

create table [SubscriptionProducts] (
    [SubscriptionProductID] int identity(1, 1) not null primary key,
    [SubscriptionID] int null references [Subscriptions] ([SubscriptionID]),
    [ProductID] int null references [Products] ([ProductID])
);

create table [UnitTypes] (
    [UnitTypeID] int not null primary key,
    [Name] nvarchar(255) null
);

create table [Units] (
    [UnitID] int identity(1, 1) not null primary key,
    [Name] nvarchar(255) null,
    [UnitTypeID] int null references [UnitTypes] ([UnitTypeID]),
    [SiteID] int null
);

create table [WishListPriorities] (
    [WishListPriorityID] int not null primary key,
    [Name] nvarchar(255) null
);

create table [WishItems] (
    [WishItemID] int identity(1, 1) not null primary key,
    [ProductID] int null references [Products] ([ProductID]),
    [CustomerID] int null references [Customers] ([CustomerID]),
    [WishListPriorityID] int null references [WishListPriorities] ([WishListPriorityID]),
    [CreationDate] datetime null,
    [Comments] nvarchar(255) null,
    [IsDebugObject] bit not null default 0
);

create table [message_queue] (
    [Id] int identity(1, 1) not null primary key,
    [Sent] bit not null default 0,
    [From_name] nvarchar(max) null,
    [From_email] nvarchar(max) null,
    [To_name] nvarchar(max) null,
    [To_email] nvarchar(max) null,
    [Cc_name] nvarchar(max) null,
    [Cc_email] nvarchar(max) null,
    [Bcc_name] nvarchar(max) null,
    [Bcc_email] nvarchar(max) null,
    [Subject] nvarchar(max) null,
    [Plain_body] nvarchar(max) null,
    [Html_body] nvarchar(max) null,
    [Attempts] int null,
    [File_name] nvarchar(max) null,
    [Project_flag] nvarchar(max) null
);

-- Rows the code finds by fixed IDs: the enums of 003_CoreDBO/src/Static, norteNia.Core.Security.PermissionTypes
-- and norteNia.BLL.Security.AuthorityLevels.

insert into [DeliveryMethods] ([DeliveryMethodID], [Name]) values
    (1, N'Courier'),
    (2, N'Mail'),
    (3, N'Download');

insert into [DiscountTypes] ([DiscountTypeID], [Name]) values
    (1, N'Absolute'),
    (2, N'Percent');

insert into [EmailStatuses] ([EmailStatusID], [Name]) values
    (1, N'Created'),
    (2, N'Sent'),
    (3, N'Sending Error');

insert into [HelpArticleTypes] ([HelpArticleTypeID], [Name]) values
    (1, N'FAQ'),
    (2, N'Do You Know');

insert into [LoggableEntityTypes] ([LoggableEntityTypeID], [Name]) values
    (1, N'Content Page'),
    (2, N'Category'),
    (3, N'Customer'),
    (4, N'Product'),
    (5, N'Order'),
    (7, N'Product Image'),
    (8, N'Media File');

insert into [MailingPeriods] ([MailingPeriodID], [Name]) values
    (1, N'Monthly'),
    (2, N'Weekly'),
    (3, N'Daily');

insert into [MediaCategoryTypes] ([MediaCategoryTypeID], [Title]) values
    (1, N'Private'),
    (2, N'Public');

insert into [ModificationTypes] ([ModificationTypeID], [Name]) values
    (1, N'Creation'),
    (2, N'Update'),
    (3, N'Deletion'),
    (4, N'File Upload');

insert into [OrderNotificationTypes] ([OrderNotificationTypeID], [Name]) values
    (1, N'Order Created'),
    (2, N'Order Pending'),
    (3, N'Order Dispatched'),
    (4, N'Order Canceled'),
    (5, N'Links Resent');

insert into [OrderTypes] ([OrderTypeID], [Name]) values
    (0, N'Product'),
    (1, N'Subscription');

insert into [PaymentOrderStatuses] ([PaymentOrderStatusID], [Name]) values
    (1, N'Canceled'),
    (2, N'Pending'),
    (3, N'Dispatched'),
    (4, N'Not Confirmed');

insert into [ProductTypes] ([ProductTypeID], [Name]) values
    (1, N'Inventory'),
    (2, N'Digital'),
    (3, N'Kit'),
    (4, N'Gift Voucher'),
    (5, N'Subscription');

insert into [RateUpdateTypes] ([RateUpdateTypeID], [Name]) values
    (1, N'Automatic'),
    (2, N'Manual');

insert into [SiteOptionValues] ([SiteOptionValueID], [Value]) values
    (1, N'Disabled'),
    (2, N'Enabled');

insert into [Titles] ([TitleID], [Name]) values
    (1, N'Dr'),
    (2, N'Mr'),
    (3, N'Mrs'),
    (4, N'Miss'),
    (5, N'Ms');

insert into [UnitTypes] ([UnitTypeID], [Name]) values
    (1, N'Weight'),
    (2, N'Dimensions'),
    (3, N'Volume'),
    (4, N'Currency');

insert into [WishListPriorities] ([WishListPriorityID], [Name]) values
    (1, N'High'),
    (2, N'Medium'),
    (3, N'Low');

insert into [PermissionTypes] ([PermissionTypeID], [Name], [Description]) values
    (0, N'Denied', N'Denied'),
    (1, N'Temporarily', N'Temporarily'),
    (2, N'Read', N'Read'),
    (3, N'Write', N'Write'),
    (4, N'Full', N'Full');

insert into [AuthorityLevels] ([AuthorityLevelID], [Name], [LoginUrl], [Priority]) values
    (1, N'Global Administrator', N'Admin/Login.aspx', 1),
    (2, N'Administrator', N'Admin/Login.aspx', 2),
    (3, N'Customer', N'Authorization.aspx', 3);

insert into [Modules] ([ModuleID], [Title], [Name], [IsPermissionsEditable], [IsDisablingAvailable], [Enabled], [ShortDescription], [ImagePath]) values
    (-1, N'Default', N'Default', 0, 0, 1, N'Default', N'Default.png'),
    (1, N'Back Office Default', N'BackOfficeDefault', 0, 0, 1, N'Back Office Default', N'BackOfficeDefault.png'),
    (2, N'Options Management', N'OptionsManagement', 1, 0, 1, N'Options Management', N'OptionsManagement.png'),
    (3, N'Administrator Profile', N'AdministratorProfile', 0, 0, 1, N'Administrator Profile', N'AdministratorProfile.png'),
    (4, N'Content Page Management', N'ContentPageManagement', 1, 0, 1, N'Content Page Management', N'ContentPageManagement.png'),
    (5, N'Administrator Management', N'AdministratorManagement', 1, 0, 1, N'Administrator Management', N'AdministratorManagement.png'),
    (6, N'Advertisement Source Management', N'AdvertisementSourceManagement', 1, 1, 1, N'Advertisement Source Management', N'AdvertisementSourceManagement.png'),
    (7, N'Attribute Management', N'AttributeManagement', 1, 0, 1, N'Attribute Management', N'AttributeManagement.png'),
    (8, N'Country Management', N'CountryManagement', 1, 0, 1, N'Country Management', N'CountryManagement.png'),
    (9, N'County Management', N'CountyManagement', 1, 0, 1, N'County Management', N'CountyManagement.png'),
    (10, N'Town Management', N'TownManagement', 1, 0, 1, N'Town Management', N'TownManagement.png'),
    (11, N'Product Management', N'ProductManagement', 1, 0, 1, N'Product Management', N'ProductManagement.png'),
    (12, N'Customer Management', N'CustomerManagement', 1, 0, 1, N'Customer Management', N'CustomerManagement.png'),
    (13, N'Permission Management', N'PermissionManagement', 1, 0, 1, N'Permission Management', N'PermissionManagement.png'),
    (14, N'Category Management', N'CategoryManagement', 1, 0, 1, N'Category Management', N'CategoryManagement.png'),
    (16, N'Discount Code Management', N'DiscountCodeManagement', 1, 0, 1, N'Discount Code Management', N'DiscountCodeManagement.png'),
    (18, N'Order Management', N'OrderManagement', 1, 0, 1, N'Order Management', N'OrderManagement.png'),
    (21, N'Module Management', N'ModuleManagement', 1, 0, 1, N'Module Management', N'ModuleManagement.png'),
    (24, N'Delivery Charge Management', N'DeliveryChargeManagement', 1, 0, 1, N'Delivery Charge Management', N'DeliveryChargeManagement.png'),
    (25, N'XML Sitemap Management', N'XMLSitemapManagement', 1, 1, 1, N'XML Sitemap Management', N'XMLSitemapManagement.png'),
    (26, N'Help Article Management', N'HelpArticleManagement', 1, 1, 1, N'Help Article Management', N'HelpArticleManagement.png'),
    (28, N'Role Management', N'RoleManagement', 1, 0, 1, N'Role Management', N'RoleManagement.png'),
    (29, N'Media Categories Management', N'MediaCategoriesManagement', 1, 1, 1, N'Media Categories Management', N'MediaCategoriesManagement.png'),
    (30, N'Media File Management', N'MediaFileManagement', 1, 1, 1, N'Media File Management', N'MediaFileManagement.png'),
    (32, N'Customer Review Management', N'CustomerReviewManagement', 1, 1, 1, N'Customer Review Management', N'CustomerReviewManagement.png'),
    (33, N'Manufacturer Management', N'ManufacturerManagement', 1, 1, 1, N'Manufacturer Management', N'ManufacturerManagement.png'),
    (34, N'Supplier Management', N'SupplierManagement', 1, 1, 1, N'Supplier Management', N'SupplierManagement.png'),
    (35, N'Subscription Management', N'SubscriptionManagement', 1, 1, 1, N'Subscription Management', N'SubscriptionManagement.png'),
    (37, N'Autocomplete Keywords Management', N'AutocompleteKeywordsManagement', 1, 1, 1, N'Autocomplete Keywords Management', N'AutocompleteKeywordsManagement.png'),
    (42, N'Product Images Management', N'ProductImagesManagement', 1, 0, 1, N'Product Images Management', N'ProductImagesManagement.png'),
    (43, N'Product Files Management', N'ProductFilesManagement', 1, 0, 1, N'Product Files Management', N'ProductFilesManagement.png'),
    (44, N'Attribute Values Management', N'AttributeValuesManagement', 1, 0, 1, N'Attribute Values Management', N'AttributeValuesManagement.png'),
    (45, N'Order Items Management', N'OrderItemsManagement', 1, 0, 1, N'Order Items Management', N'OrderItemsManagement.png'),
    (46, N'Subscription Offer Management', N'SubscriptionOfferManagement', 1, 1, 1, N'Subscription Offer Management', N'SubscriptionOfferManagement.png'),
    (47, N'Delivery Address Management', N'DeliveryAddressManagement', 1, 0, 1, N'Delivery Address Management', N'DeliveryAddressManagement.png'),
    (48, N'Site Options Management', N'SiteOptionsManagement', 1, 0, 1, N'Site Options Management', N'SiteOptionsManagement.png'),
    (49, N'Common Setting Management', N'CommonSettingManagement', 1, 0, 1, N'Common Setting Management', N'CommonSettingManagement.png'),
    (50, N'Product Setting Management', N'ProductSettingManagement', 1, 0, 1, N'Product Setting Management', N'ProductSettingManagement.png'),
    (51, N'Unit Setting Management', N'UnitSettingManagement', 1, 0, 1, N'Unit Setting Management', N'UnitSettingManagement.png'),
    (52, N'Style Setting Management', N'StyleSettingManagement', 1, 0, 1, N'Style Setting Management', N'StyleSettingManagement.png'),
    (53, N'Payment Settings Management', N'PaymentSettingsManagement', 1, 0, 1, N'Payment Settings Management', N'PaymentSettingsManagement.png'),
    (54, N'Meta Data Settings Management', N'MetaDataSettingsManagement', 1, 0, 1, N'Meta Data Settings Management', N'MetaDataSettingsManagement.png'),
    (55, N'Product Kit Management', N'ProductKitManagement', 1, 1, 1, N'Product Kit Management', N'ProductKitManagement.png'),
    (56, N'Gift Voucher Management', N'GiftVoucherManagement', 1, 1, 1, N'Gift Voucher Management', N'GiftVoucherManagement.png'),
    (57, N'Site Management', N'SiteManagement', 1, 1, 1, N'Site Management', N'SiteManagement.png'),
    (58, N'Currency Management', N'CurrencyManagement', 1, 1, 1, N'Currency Management', N'CurrencyManagement.png'),
    (22, N'Front End', N'FrontEnd', 0, 0, 1, N'Front End', N'FrontEnd.png');

insert into [SiteOptions] ([SiteOptionID], [Name], [SiteOptionValueID], [ModuleID]) values
    (1, N'Product Attributes Enabled', 2, 7),
    (2, N'Featured Product Enabled', 2, 11),
    (3, N'Related Product Enabled', 2, 11),
    (4, N'Also Bought Product Enabled', 2, 11),
    (5, N'Out Of Stock Enabled', 2, 11),
    (6, N'Customer Profile Enabled', 2, 12),
    (7, N'Customer Discount Enabled', 2, 12),
    (8, N'Customer Export Enabled', 2, 12),
    (10, N'Payment By Invoice Enabled', 2, 53),
    (11, N'Google Product Export Enabled', 2, 11),
    (12, N'Use Email As Login', 1, 12),
    (13, N'Address As Text', 1, 12),
    (14, N'Downloadable Products Enabled', 2, 11),
    (15, N'Delivered Products Enabled', 2, 11),
    (16, N'Subscription On Registration Enabled', 1, 35),
    (17, N'Checkout Without Registration', 2, 18),
    (18, N'Account Payment Enabled', 2, 53),
    (19, N'Best Seller Section Enabled', 2, 11),
    (20, N'Pay Pal Payment Enabled', 2, 53),
    (21, N'World Pay Payment Enabled', 2, 53),
    (22, N'Prot X Payment Enabled', 2, 53),
    (23, N'Google Checkout Payment Enabled', 2, 53),
    (24, N'Address Service Enabled', 2, 12),
    (25, N'Customer Attributes Enabled', 2, 12),
    (26, N'Show Attribute Filters On Product Listing', 2, 7),
    (27, N'Chrono Pay Payment Enabled', 2, 53),
    (28, N'Enter New Orders', 2, 18);

set identity_insert [Sites] on;
insert into [Sites] ([SiteID], [Address], [Domen], [Name], [DefaultSite], [ShowInLanguageSelector]) values
    (1, N'http://localhost/', N'localhost', N'Store', 1, 0);
set identity_insert [Sites] off;

-- Roles: the non-editable role of each authority level is its default role (RoleService.GetDefaultRole).
set identity_insert [AccountTypes] on;
insert into [AccountTypes] ([AccountTypeID], [Name], [AuthorityLevelID], [SiteID], [IsEditable]) values
    (1, N'Global Administrator', 1, 1, 0),
    (2, N'Administrator', 2, 1, 0),
    (3, N'Customer', 3, 1, 0);
set identity_insert [AccountTypes] off;

-- Administrators may do everything; customers use the storefront (as RoleService.GenerateInitialPermissions).
insert into [AccountTypePermissions] ([ModuleID], [AccountTypeID], [PermissionTypeID])
    select [ModuleID], 1, 4 from [Modules];
insert into [AccountTypePermissions] ([ModuleID], [AccountTypeID], [PermissionTypeID])
    select [ModuleID], 2, 4 from [Modules];
insert into [AccountTypePermissions] ([ModuleID], [AccountTypeID], [PermissionTypeID])
    select [ModuleID], 3, 4 from [Modules] where [ModuleID] in (-1, 22);

insert into [SitemapChangeFrequencies] ([SitemapChangeFrequencyID], [Name], [Value]) values
    (1, N'Daily', N'daily'),
    (2, N'Weekly', N'weekly'),
    (3, N'Monthly', N'monthly');

insert into [SitemapPageTypes] ([SitemapPageTypeID], [Name], [SitemapChangeFrequencyID], [Priority], [FileName], [MaxRecordsCountPerFile]) values
    (1, N'Content Pages', 3, 0.5, N'sitemap_contentpages', 50000),
    (2, N'Categories', 2, 0.8, N'sitemap_categories', 50000),
    (3, N'Products', 1, 1.0, N'sitemap_products', 50000);

insert into [PaymentTypes] ([PaymentTypeID], [Name], [Description]) values
    (0, N'Unknown', N'Not chosen'),
    (1, N'Invoice', N'Pay by invoice'),
    (2, N'WorldPay', N'WorldPay'),
    (3, N'PayPal', N'PayPal'),
    (4, N'Account', N'Pay from account balance'),
    (5, N'ProtX', N'ProtX'),
    (6, N'Google Checkout', N'Google Checkout'),
    (7, N'ChronoPay', N'ChronoPay');

-- WorldPay's purchase form (Payment/WorldPayPayment.aspx) posts to this address. Global checks WorldPay's notices
-- as the site's own payment emulator sends them (EmulatorCheckPaymentCommand), so the address is that emulator.
insert into [Settings] ([SettingID], [Title], [Value]) values
    (37, N'World Pay Payment Url', N'/Payment/PaymentEmulator.aspx');

-- Pages the code finds by Reference (Core.DBO.Static.ContentPages).
insert into [ContentPages] ([Reference], [Title], [Header], [Url], [Content], [MetaTitle], [SubscriptionOnly], [IsDebugObject], [CanBeDeleted], [SiteID]) values
    (1, N'Home', N'Welcome', N'home', N'<p>Welcome to our store.</p>', N'Home', 0, 0, 0, 1),
    (2, N'Contact Us', N'Contact Us', N'contact-us', N'<p>Send us a message with the form below.</p>', N'Contact Us', 0, 0, 0, 1),
    (3, N'About Us', N'About Us', N'about-us', N'<p>About our store.</p>', N'About Us', 0, 0, 0, 1),
    (4, N'Advanced Search', N'Advanced Search', N'advanced-search', N'', N'Advanced Search', 0, 0, 0, 1),
    (5, N'Delivery and Returns', N'Delivery and Returns', N'delivery-and-returns', N'<p>Delivery and returns.</p>', N'Delivery and Returns', 0, 0, 0, 1),
    (6, N'Error', N'Error', N'error', N'<p>Sorry, an error has occurred.</p>', N'Error', 0, 0, 0, 1),
    (8, N'Partner Links', N'Partner Links', N'partner-links', N'', N'Partner Links', 0, 0, 0, 1),
    (9, N'Privacy Policy', N'Privacy Policy', N'privacy-policy', N'<p>Privacy policy.</p>', N'Privacy Policy', 0, 0, 0, 1),
    (11, N'Registration', N'Registration', N'registration', N'', N'Registration', 0, 0, 0, 1),
    (12, N'Site Map', N'Site Map', N'site-map', N'', N'Site Map', 0, 0, 0, 1),
    (13, N'Site Security', N'Site Security', N'site-security', N'<p>Site security.</p>', N'Site Security', 0, 0, 0, 1),
    (14, N'Terms and Conditions', N'Terms and Conditions', N'terms-and-conditions', N'<p>Terms and conditions.</p>', N'Terms and Conditions', 0, 0, 0, 1),
    (15, N'Forgot Password', N'Forgot Password', N'forgot-password', N'', N'Forgot Password', 0, 0, 0, 1),
    (16, N'Send Link to a Friend', N'Send Link to a Friend', N'send-link-to-friend', N'', N'Send Link to a Friend', 0, 0, 0, 1),
    (17, N'Thank You', N'Thank You', N'thank-you', N'<p>Thank you for your order.</p>', N'Thank You', 0, 0, 0, 1);

-- The default currency (locale/defaultCurrencyCode of nortenia.config) and two more to choose from.
set identity_insert [Currencies] on;
insert into [Currencies] ([CurrencyID], [CurrencyCode], [Name], [Description], [IsDebugObject], [SymbolIsBeforeValue], [CurrencySymbol], [SpacesNumber]) values
    (1, N'GBP', N'Pound sterling', N'Pound sterling', 0, 1, N'£', 0),
    (2, N'USD', N'US dollar', N'US dollar', 0, 1, N'$', 0),
    (3, N'EUR', N'Euro', N'Euro', 0, 1, N'€', 0);
set identity_insert [Currencies] off;

insert into [CurrencyRates] ([SourceCurrencyID], [DestinationCurrencyID], [ExchangeRate], [LastUpdateTime], [RateUpdateTypeID], [IsDebugObject]) values
    (1, 2, 1.27, '2024-01-01 00:00:00', 2, 0),
    (1, 3, 1.17, '2024-01-01 00:00:00', 2, 0),
    (2, 1, 0.787402, '2024-01-01 00:00:00', 2, 0),
    (3, 1, 0.854701, '2024-01-01 00:00:00', 2, 0);
