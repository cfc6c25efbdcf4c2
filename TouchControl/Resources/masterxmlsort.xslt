<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" omit-xml-declaration="yes"/>
  <!-- "0" sorts each device's buttons by name; anything else keeps their stored order -->
  <xsl:param name="buttonSort" select="'0'"/>
  <xsl:template match="@*|node()">
    <xsl:copy><xsl:apply-templates select="@*|node()"/></xsl:copy>
  </xsl:template>
  <xsl:template match="/*/locations">
    <xsl:copy>
      <xsl:apply-templates select="@*"/>
      <xsl:apply-templates select="location">
        <xsl:sort select="@index" data-type="number"/>
        <xsl:sort select="@name"/>
      </xsl:apply-templates>
      <xsl:apply-templates select="node()[not(self::location)]"/>
    </xsl:copy>
  </xsl:template>
  <xsl:template match="/*/activities | /*/devices">
    <xsl:copy>
      <xsl:apply-templates select="@*"/>
      <xsl:apply-templates select="*">
        <xsl:sort select="@name"/>
      </xsl:apply-templates>
    </xsl:copy>
  </xsl:template>
  <xsl:template match="/*/devices/device/buttons">
    <xsl:copy>
      <xsl:apply-templates select="@*"/>
      <xsl:choose>
        <xsl:when test="$buttonSort = '0'">
          <xsl:apply-templates select="button">
            <xsl:sort select="@name"/>
          </xsl:apply-templates>
        </xsl:when>
        <xsl:otherwise>
          <xsl:apply-templates select="button"/>
        </xsl:otherwise>
      </xsl:choose>
      <xsl:apply-templates select="node()[not(self::button)]"/>
    </xsl:copy>
  </xsl:template>
</xsl:stylesheet>
