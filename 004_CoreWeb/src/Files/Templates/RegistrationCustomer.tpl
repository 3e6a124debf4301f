<p>#Dear# #FirstName#,</p>
<p>#ThanksForRegistrationText#</p>
<p>#UsernameText#: #UserName#<br />#PasswordText#: #Password#</p>
<p>#QuestionsText# <a href="mailto:#SupportEmail#">#SupportEmail#</a> (#EmailSupportText#).</p>
<p>#KindRegards#,<br />#Administrator# (<a href="mailto:#AdminEmail#">#AdminTitle#</a>)<br /><a href="#SiteUrl#">#SiteTitle#</a></p>
