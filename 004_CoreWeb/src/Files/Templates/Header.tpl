<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>#SiteTitle#</title></head>
<body>
<h2><a href="#ApplicationPath#">#CompanyName#</a></h2>
