<?xml version="1.0"?>
<!-- The QuickBooks InvoiceAdd request of a saved invoice: its customer, number and items. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
<xsl:output method="xml" omit-xml-declaration="yes"/>
<xsl:template match="/invoice">
<xsl:processing-instruction name="qbxml">version="3.0"</xsl:processing-instruction>
<QBXML>
<QBXMLMsgsRq onError="continueOnError">
<InvoiceAddRq requestID="0">
<InvoiceAdd>
<CustomerRef><FullName><xsl:value-of select="customer/@name"/></FullName></CustomerRef>
<RefNumber><xsl:value-of select="details/@id"/></RefNumber>
<PONumber><xsl:value-of select="details/@poNumber"/></PONumber>
<Memo><xsl:value-of select="details/@notes"/></Memo>
<xsl:for-each select="invoice-item[@style != '']">
<InvoiceLineAdd>
<ItemRef><FullName><xsl:value-of select="@style"/></FullName></ItemRef>
<Desc><xsl:value-of select="@description"/></Desc>
<Quantity><xsl:value-of select="@totalQty"/></Quantity>
<Rate><xsl:value-of select="format-number(@piecePrice, '0.00')"/></Rate>
</InvoiceLineAdd>
</xsl:for-each>
</InvoiceAdd>
</InvoiceAddRq>
</QBXMLMsgsRq>
</QBXML>
</xsl:template>
</xsl:stylesheet>
