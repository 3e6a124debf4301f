<p>#Dear# #Name#,</p>
<p>#Message#</p>
<p>#KindRegards#,<br />#SiteAdministrator#<br />#Email#: <a href="mailto:#AdminEmail#">#AdminEmail#</a><br />#Website#: <a href="#SiteUrl#">#SiteUrl#</a></p>
