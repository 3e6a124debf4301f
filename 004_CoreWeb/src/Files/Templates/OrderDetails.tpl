<table>
<tr><th>#ProductCode#</th><th>#ProductName#</th><th>#Quantity#</th><th>#Price#</th></tr>
#OrderItems#
#OrderSummary#
</table>
