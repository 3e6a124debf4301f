<tr><td>#ElementTitle#:</td><td>#ElementValue#</td></tr>
