<?xml version="1.0"?>
<!-- The e-mail page of a saved invoice or quote: the customer, the items and the totals. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
<xsl:output method="html"/>
<xsl:template match="/invoice">
<html>
<body>
<h2><xsl:choose><xsl:when test="details/@type = '0'">Invoice</xsl:when><xsl:otherwise>Quote</xsl:otherwise></xsl:choose> # <xsl:value-of select="details/@id"/></h2>
<p>
<xsl:value-of select="customer/@name"/><br/>
<xsl:value-of select="customer/@address"/><br/>
<xsl:value-of select="customer/@address2"/><br/>
<xsl:value-of select="customer/@phone"/>
</p>
<table border="1" cellpadding="5">
<tr><th>Qty</th><th>Style</th><th>Description</th><th>Color</th><th>Piece</th><th>Ext</th></tr>
<xsl:for-each select="invoice-item[@style != '']">
<tr>
<td><xsl:value-of select="@totalQty"/></td>
<td><xsl:value-of select="@style"/></td>
<td><xsl:value-of select="@description"/></td>
<td><xsl:value-of select="@color"/></td>
<td align="right"><xsl:value-of select="format-number(@piecePrice, '0.00')"/></td>
<td align="right"><xsl:value-of select="format-number(@extPrice, '0.00')"/></td>
</tr>
</xsl:for-each>
</table>
<table cellpadding="5">
<tr><td>Sub Total</td><td align="right"><xsl:value-of select="format-number(details/@subTotal, '0.00')"/></td></tr>
<tr><td>Discount</td><td align="right"><xsl:choose><xsl:when test="details/@discountSelection = '0'"><xsl:value-of select="floor(details/@discount)"/>%</xsl:when><xsl:otherwise><xsl:value-of select="format-number(details/@discount, '0.00')"/></xsl:otherwise></xsl:choose></td></tr>
<tr><td>Tax</td><td align="right"><xsl:value-of select="format-number(details/@tax, '0.00')"/></td></tr>
<tr><td>Deposit</td><td align="right"><xsl:value-of select="format-number(details/@deposit, '0.00')"/></td></tr>
<tr><td>Shipping</td><td align="right"><xsl:value-of select="format-number(details/@shipping, '0.00')"/></td></tr>
<tr><td><b>Net Total</b></td><td align="right"><b><xsl:value-of select="format-number(details/@netTotal, '0.00')"/></b></td></tr>
</table>
<p><xsl:value-of select="details/@notes"/></p>
</body>
</html>
</xsl:template>
</xsl:stylesheet>
