<p>#Dear# #Name#,</p>
<p>#Message#</p>
<p>#CodeTitle#: <strong>#Code#</strong></p>
<p>#Instruction#</p>
<p>#KindRegards#,<br />#SiteAdministrator#<br />#Email#: <a href="mailto:#AdminEmail#">#AdminEmail#</a><br />#Website#: <a href="#SiteUrl#">#SiteUrl#</a></p>
