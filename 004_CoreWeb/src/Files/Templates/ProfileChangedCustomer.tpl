<p>#Dear# #FirstName#,</p>
<p>#PersonalDetailsChangedText#</p>
<table>
<tr><td>#TitleText#</td><td>#Title#</td></tr>
<tr><td>#FirstNameText#</td><td>#FirstName#</td></tr>
<tr><td>#LastNameText#</td><td>#LastName#</td></tr>
<tr><td>#EmailText#</td><td>#Email#</td></tr>
<tr><td>#PhoneText#</td><td>#Phone#</td></tr>
<tr><td>#MobileText#</td><td>#Mobile#</td></tr>
<tr><td>#FaxText#</td><td>#Fax#</td></tr>
<tr><td>#AdvertisementSourceText#</td><td>#AdvertisementSource#</td></tr>
<tr><td>#RecieveEmailsText#</td><td>#RecieveEmails#</td></tr>
</table>
<h3>#BillingAddressSection#</h3>
<table>
<tr><td>#CompanyText#</td><td>#Company#</td></tr>
<tr><td></td><td>#Address1#<br />#Address2#</td></tr>
<tr><td>#TownText#</td><td>#Town#</td></tr>
<tr><td>#CountyText#</td><td>#County#</td></tr>
<tr><td>#PostcodeText#</td><td>#Postcode#</td></tr>
<tr><td>#CountryText#</td><td>#Country#</td></tr>
</table>
<h3>#DeliveryAddressSection#</h3>
<table>
<tr><td></td><td>#BillingAddress1#<br />#BillingAddress2#</td></tr>
<tr><td>#TownText#</td><td>#BillingTown#</td></tr>
<tr><td>#CountyText#</td><td>#BillingCounty#</td></tr>
<tr><td>#PostcodeText#</td><td>#BillingPostcode#</td></tr>
<tr><td>#CountryText#</td><td>#BillingCountry#</td></tr>
</table>
<p>#KindRegards#,<br />#Administrator# (<a href="mailto:#AdminEmail#">#AdminTitle#</a>)<br /><a href="#SiteUrl#">#SiteTitle#</a></p>
