<?xml version="1.0" encoding="utf-8"?>
<!-- Shows a patch log (PatchLog, written by Logger.WriteXML) as a page. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/PatchLog">
    <html>
      <head><title><xsl:value-of select="@PatchName"/></title></head>
      <body>
        <h2><xsl:value-of select="@PatchName"/>&#160;<xsl:value-of select="@PatchVersion"/> (build <xsl:value-of select="@PatchSuiteBuild"/>)</h2>
        <p>Started <xsl:value-of select="@StartTime"/>, ended <xsl:value-of select="@EndTime"/></p>
        <table border="1" cellpadding="3">
          <tr><th>Time</th><th>Type</th><th>Message</th></tr>
          <xsl:for-each select="LogEntries/LogEntry">
            <tr><td><xsl:value-of select="EntryTime"/></td><td><xsl:value-of select="EntryType"/></td><td><xsl:value-of select="Message"/></td></tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
