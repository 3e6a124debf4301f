<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>#SiteTitle#</title></head>
<body>
<h2><a href="#ApplicationPath#">#CompanyName#</a></h2>
<p>#ClientName#</p>
<p>#ClientAddress#</p>
#Orders#
<hr />
<p>#CompanyAddress#</p>
<p>#CompanyName#. #AllRightsReserved#</p>
</body>
</html>
