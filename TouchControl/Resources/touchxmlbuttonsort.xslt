<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" omit-xml-declaration="yes"/>
  <xsl:param name="location"/>
  <xsl:param name="activity"/>
  <!-- The buttons of one activity, flattened, each with the name of its device, front-most (index 0) first -->
  <xsl:template match="/">
    <buttons>
      <xsl:for-each select="/*/activities/activity[@name = $activity and @location = $location]/device/buttons/button">
        <xsl:sort select="@index" data-type="number"/>
        <button>
          <xsl:copy-of select="@*"/>
          <xsl:attribute name="device"><xsl:value-of select="../../@name"/></xsl:attribute>
          <xsl:copy-of select="node()"/>
        </button>
      </xsl:for-each>
    </buttons>
  </xsl:template>
</xsl:stylesheet>
