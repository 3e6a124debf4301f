<hr />
<p>#CompanyAddress#</p>
<p>#CompanyName#. #AllRightsReserved#</p>
</body>
</html>
