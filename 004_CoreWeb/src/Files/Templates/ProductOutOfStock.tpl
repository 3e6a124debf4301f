<p>#OutOfStockMessage##ProductTitle#</p>
<table>
<tr><td>#Title#</td><td>#ProductTitle#</td></tr>
<tr><td>#Reference#</td><td>#ProductReference#</td></tr>
</table>
