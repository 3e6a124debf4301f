<p>#Dear# #Name#,</p>
<p>#EmailWithPersonalDetails#</p>
<p>#UseFollowingDetailsToLogin#</p>
<p>#LoginTitle#: #Login#<br />#PasswordTitle#: #Password#</p>
<p>#KindRegards#,<br />#SiteAdministrator#<br />#Email#: <a href="mailto:#AdminEmail#">#AdminEmail#</a><br />#Website#: <a href="#SiteUrl#">#SiteUrl#</a></p>
