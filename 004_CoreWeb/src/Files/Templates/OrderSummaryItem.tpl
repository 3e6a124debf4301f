<tr><td colspan="3">#Title#</td><td>#Value#</td></tr>
