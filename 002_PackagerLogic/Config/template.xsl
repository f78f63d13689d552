<?xml version="1.0" encoding="utf-8"?>
<!-- Shows a package's summary (the PackageStructure manifest) as a page. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" />
  <xsl:template match="/PackageStructure">
    <html>
      <body>
        <h1><xsl:value-of select="Info/Solution/SolutionName" /></h1>
        <p>Version <xsl:value-of select="Info/Solution/Version" />, created <xsl:value-of select="@CreateTime" />, country <xsl:value-of select="@Country" /></p>
        <p>Provided by <xsl:value-of select="Info/ISV/CompanyName" />, <xsl:value-of select="Info/ISV/ContactPerson" />, <xsl:value-of select="Info/ISV/Email" /></p>
        <h2>Tables (<xsl:value-of select="Tables/@Total" />)</h2>
        <table>
          <xsl:for-each select="Tables/Table">
            <tr><td><xsl:value-of select="@Name" /></td><td><xsl:value-of select="@Description" /></td><td><xsl:value-of select="@Record" /></td></tr>
          </xsl:for-each>
        </table>
        <h2>Add-ons (<xsl:value-of select="Addons/@Total" />)</h2>
        <xsl:for-each select="Addons/Addon">
          <p><xsl:value-of select="@Name" /><xsl:text> </xsl:text><xsl:value-of select="@Version" /></p>
        </xsl:for-each>
        <h2>Solution objects</h2>
        <p>Tables <xsl:value-of select="ISVObjects/@Tables" />, views <xsl:value-of select="ISVObjects/@View" />, procedures <xsl:value-of select="ISVObjects/@Proc" />, functions <xsl:value-of select="ISVObjects/@Func" />, scripts <xsl:value-of select="ISVObjects/@Script" />, databases <xsl:value-of select="ISVDBs/@Count" /></p>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
