<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" omit-xml-declaration="yes"/>
  <!-- "True" sorts each device's buttons by name; anything else keeps their stored order -->
  <xsl:param name="sortButtons" select="'True'"/>
  <xsl:template match="@*|node()">
    <xsl:copy><xsl:apply-templates select="@*|node()"/></xsl:copy>
  </xsl:template>
  <xsl:template match="/*/activities">
    <xsl:copy>
      <xsl:apply-templates select="@*"/>
      <xsl:apply-templates select="activity">
        <xsl:sort select="@location"/>
        <xsl:sort select="@index" data-type="number"/>
        <xsl:sort select="@name"/>
      </xsl:apply-templates>
      <xsl:apply-templates select="node()[not(self::activity)]"/>
    </xsl:copy>
  </xsl:template>
  <xsl:template match="activity">
    <xsl:copy>
      <xsl:apply-templates select="@*"/>
      <xsl:apply-templates select="device">
        <xsl:sort select="@name"/>
      </xsl:apply-templates>
      <xsl:apply-templates select="node()[not(self::device)]"/>
    </xsl:copy>
  </xsl:template>
  <xsl:template match="buttons">
    <xsl:copy>
      <xsl:apply-templates select="@*"/>
      <xsl:choose>
        <xsl:when test="$sortButtons = 'True'">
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
