<tr><td>#ProductCode#</td><td>#Description#</td><td>#Quantity#</td><td>#Price#</td></tr>
