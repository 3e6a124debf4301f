<tr><td colspan="2"><strong>#GrandTotalText#</strong></td><td>#Count#</td><td><strong>#GrandTotal#</strong></td></tr>
