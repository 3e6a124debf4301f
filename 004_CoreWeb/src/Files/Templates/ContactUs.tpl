#Message#
<table>
#ClientDetails#
</table>
<h3>#MessageTitle#</h3>
<p>#Text#</p>
