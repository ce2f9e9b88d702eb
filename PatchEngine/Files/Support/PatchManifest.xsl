<?xml version="1.0" encoding="utf-8"?>
<!-- Shows a patch manifest (Patch, as Patch.WriteXML writes it) as a page: the products and their files. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/Patch">
    <html>
      <head><title><xsl:value-of select="Name"/></title></head>
      <body>
        <h2><xsl:value-of select="Name"/>&#160;<xsl:value-of select="PatchVersion"/></h2>
        <p>Applies to <xsl:value-of select="AppliesTo"/></p>
        <xsl:for-each select="Products/Product">
          <h3><xsl:value-of select="Name"/>&#160;<xsl:value-of select="Version"/> (found: <xsl:value-of select="Found"/>)</h3>
          <table border="1" cellpadding="3">
            <tr><th>File</th><th>Target</th><th>Min</th><th>Max</th><th>Update</th><th>Installed</th><th>Deployed</th></tr>
            <xsl:for-each select="Files/PatchFile">
              <tr><td><xsl:value-of select="SourceFile"/></td><td><xsl:value-of select="TargetFolder"/></td><td><xsl:value-of select="MinVersion"/></td><td><xsl:value-of select="MaxVersion"/></td><td><xsl:value-of select="SourceVersion"/></td><td><xsl:value-of select="TargetVersion"/></td><td><xsl:value-of select="Deployed"/></td></tr>
            </xsl:for-each>
          </table>
        </xsl:for-each>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
