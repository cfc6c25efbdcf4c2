<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" omit-xml-declaration="yes"/>
  <!-- Only the ip servers, each copied whole, by type and then name -->
  <xsl:template match="/*">
    <xsl:copy>
      <ipservers>
        <xsl:for-each select="ipservers/server">
          <xsl:sort select="@type"/>
          <xsl:sort select="@name"/>
          <xsl:copy-of select="."/>
        </xsl:for-each>
      </ipservers>
    </xsl:copy>
  </xsl:template>
</xsl:stylesheet>
