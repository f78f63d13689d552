<?xml version="1.0" encoding="utf-8"?>
<!-- Keeps the configuration's objects that hold for one country: an Object without a Country
     attribute holds for all, one with it (space-separated keys) only for those listed. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:param name="Country" />
  <xsl:template match="@*|node()">
    <xsl:copy>
      <xsl:apply-templates select="@*|node()" />
    </xsl:copy>
  </xsl:template>
  <xsl:template match="Object">
    <xsl:if test="not(@Country) or contains(concat(' ', @Country, ' '), concat(' ', $Country, ' '))">
      <xsl:copy-of select="." />
    </xsl:if>
  </xsl:template>
</xsl:stylesheet>
