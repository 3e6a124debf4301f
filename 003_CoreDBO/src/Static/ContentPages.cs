/*
 * Content page numbers are explicit and skip 7 and 10, so code must not assume the values run
 * without gaps.
 */
namespace Core.DBO.Static
{
    public enum ContentPages
    {
        Default = 1,
        ContactUs = 2,
        AboutUs = 3,
        AdvancedSearch = 4,
        DeliveryAndReturns = 5,
        Error = 6,
        PartnerLinks = 8,
        PrivacyPolicy = 9,
        Registration = 11,
        SiteMap = 12, 
        SiteSecurity = 13,
        TermsAndConditions = 14,  
        ForgotPassword = 15,
        SendLinkToFriend = 16,
        ThankYou = 17
    }
}
