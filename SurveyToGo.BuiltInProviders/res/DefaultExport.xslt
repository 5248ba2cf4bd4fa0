<?xml version="1.0" encoding="utf-8"?>
<!-- Default stylesheet of the Word export: turns the export XML (Survey / SurveyResults / Subject /
     Chapter / Questions / Question) into a Word 2003 XML document (WordprocessingML) listing the
     survey's questions and each result's answers. -->
<xsl:stylesheet version="1.0"
    xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:w="http://schemas.microsoft.com/office/word/2003/wordml">
  <xsl:output method="xml" indent="yes" omit-xml-declaration="yes"/>

  <xsl:param name="IsRTL" select="0"/>
  <xsl:param name="tReport" select="'Report '"/>
  <xsl:param name="tOrg" select="'Organization'"/>
  <xsl:param name="tDate" select="'Report Date'"/>
  <xsl:param name="tPage" select="'Page'"/>
  <xsl:param name="tOf" select="'of'"/>
  <xsl:param name="tSubjTitle" select="'Report For Subject: '"/>
  <xsl:param name="tAtcClick" select="'Attachments (CTRL + Click to follow link):'"/>
  <xsl:param name="tAtcLink" select="'Link to attachment'"/>
  <xsl:param name="tScoreTitle" select="&quot;Subject's scores&quot;"/>
  <xsl:param name="tScoreValue" select="'Value'"/>
  <xsl:param name="tScoreName" select="'Name'"/>
  <xsl:param name="tScoreNumber" select="'ID'"/>
  <xsl:param name="tQuestionAnswer" select="'Answer'"/>
  <xsl:param name="tQuestion" select="'Question'"/>
  <xsl:param name="tQuestionIndex" select="'Question ID'"/>
  <xsl:param name="tComment" select="'Comment'"/>
  <xsl:param name="tAttachTitle" select="'Attachments'"/>

  <!-- One paragraph: text, bold or not, with a size in half points (0 keeps the default). -->
  <xsl:template name="Para">
    <xsl:param name="text"/>
    <xsl:param name="bold" select="false()"/>
    <xsl:param name="size" select="0"/>
    <xsl:param name="indent" select="0"/>
    <w:p>
      <w:pPr>
        <xsl:if test="$IsRTL = 1"><w:bidi/></xsl:if>
        <xsl:if test="$indent &gt; 0"><w:ind w:left="{$indent}"/></xsl:if>
      </w:pPr>
      <w:r>
        <w:rPr>
          <xsl:if test="$bold"><w:b/></xsl:if>
          <xsl:if test="$size &gt; 0"><w:sz w:val="{$size}"/></xsl:if>
          <xsl:if test="$IsRTL = 1"><w:rtl/></xsl:if>
        </w:rPr>
        <w:t><xsl:value-of select="$text"/></w:t>
      </w:r>
    </w:p>
  </xsl:template>

  <xsl:template match="/Survey">
    <xsl:processing-instruction name="mso-application">progid="Word.Document"</xsl:processing-instruction>
    <w:wordDocument>
      <w:body>
        <xsl:call-template name="Para">
          <xsl:with-param name="text" select="concat($tReport, @Name)"/>
          <xsl:with-param name="bold" select="true()"/>
          <xsl:with-param name="size" select="36"/>
        </xsl:call-template>
        <xsl:if test="@IncludeTitlePage = 'true'">
          <xsl:if test="normalize-space(@Description) != ''">
            <xsl:call-template name="Para"><xsl:with-param name="text" select="@Description"/></xsl:call-template>
          </xsl:if>
          <xsl:call-template name="Para"><xsl:with-param name="text" select="concat($tOrg, ': ', @Organization)"/></xsl:call-template>
          <xsl:call-template name="Para"><xsl:with-param name="text" select="concat($tDate, ': ', @TimeCreated)"/></xsl:call-template>
        </xsl:if>
        <xsl:apply-templates select="SurveyResults/Subject"/>
      </w:body>
    </w:wordDocument>
  </xsl:template>

  <xsl:template match="Subject">
    <xsl:if test="@HideSubjectInfo != 'true'">
      <xsl:call-template name="Para">
        <xsl:with-param name="text" select="concat($tSubjTitle, @InnerID)"/>
        <xsl:with-param name="bold" select="true()"/>
        <xsl:with-param name="size" select="28"/>
      </xsl:call-template>
    </xsl:if>
    <xsl:apply-templates select="Chapter | Questions"/>
    <xsl:if test="Scores/Score">
      <xsl:call-template name="Para">
        <xsl:with-param name="text" select="$tScoreTitle"/>
        <xsl:with-param name="bold" select="true()"/>
      </xsl:call-template>
      <xsl:for-each select="Scores/Score">
        <xsl:call-template name="Para">
          <xsl:with-param name="text" select="concat($tScoreNumber, ' ', ScoreID, ', ', $tScoreName, ': ', ScoreName, ', ', $tScoreValue, ': ', ScoreValue)"/>
        </xsl:call-template>
      </xsl:for-each>
    </xsl:if>
    <xsl:apply-templates select="Attachments"/>
  </xsl:template>

  <xsl:template match="Chapter">
    <xsl:if test="normalize-space(concat(ChapterName, ' ', ChapterIterationName)) != ''">
      <xsl:call-template name="Para">
        <xsl:with-param name="text" select="normalize-space(concat(ChapterName, ' ', ChapterIterationName))"/>
        <xsl:with-param name="bold" select="true()"/>
        <xsl:with-param name="size" select="24"/>
      </xsl:call-template>
    </xsl:if>
    <xsl:apply-templates select="Questions | Chapter"/>
  </xsl:template>

  <xsl:template match="Questions">
    <xsl:apply-templates select="Question"/>
  </xsl:template>

  <xsl:template match="Question">
    <xsl:call-template name="Para">
      <xsl:with-param name="text" select="concat(Index, '. ', Text)"/>
      <xsl:with-param name="bold" select="true()"/>
    </xsl:call-template>
    <!-- Full answers list every option with a mark; otherwise the answer text itself. -->
    <xsl:for-each select="QuestionAnswer[normalize-space(.) != '']">
      <xsl:call-template name="Para">
        <xsl:with-param name="text">
          <xsl:choose>
            <xsl:when test="@MarkedAnswer = 'true'">[X] </xsl:when>
            <xsl:when test="@MarkedAnswer = 'false'">[  ] </xsl:when>
          </xsl:choose>
          <xsl:value-of select="."/>
        </xsl:with-param>
        <xsl:with-param name="indent" select="360"/>
      </xsl:call-template>
    </xsl:for-each>
    <xsl:for-each select="Topics/Topic">
      <xsl:call-template name="Para">
        <xsl:with-param name="text">
          <xsl:value-of select="concat(Text, ': ')"/>
          <xsl:choose>
            <xsl:when test="TopicAnswer[@MarkedAnswer]">
              <xsl:value-of select="TopicAnswer[@MarkedAnswer = 'true']"/>
            </xsl:when>
            <xsl:otherwise><xsl:value-of select="TopicAnswer"/></xsl:otherwise>
          </xsl:choose>
        </xsl:with-param>
        <xsl:with-param name="indent" select="360"/>
      </xsl:call-template>
      <xsl:if test="QuestionComment">
        <xsl:call-template name="Para">
          <xsl:with-param name="text" select="concat($tComment, ': ', QuestionComment)"/>
          <xsl:with-param name="indent" select="720"/>
        </xsl:call-template>
      </xsl:if>
    </xsl:for-each>
    <xsl:if test="QuestionComment">
      <xsl:call-template name="Para">
        <xsl:with-param name="text" select="concat($tComment, ': ', QuestionComment)"/>
        <xsl:with-param name="indent" select="360"/>
      </xsl:call-template>
    </xsl:if>
    <xsl:apply-templates select="QuestionAttachments | Attachments"/>
  </xsl:template>

  <xsl:template match="Attachments | QuestionAttachments">
    <xsl:if test="Attachment">
      <xsl:call-template name="Para">
        <xsl:with-param name="text" select="$tAtcClick"/>
        <xsl:with-param name="bold" select="true()"/>
      </xsl:call-template>
      <xsl:for-each select="Attachment">
        <w:p>
          <w:pPr><xsl:if test="$IsRTL = 1"><w:bidi/></xsl:if></w:pPr>
          <w:hlink w:dest="{Url}">
            <w:r>
              <w:rPr><w:color w:val="0000FF"/><w:u w:val="single"/></w:rPr>
              <w:t>
                <xsl:choose>
                  <xsl:when test="@UseName = 'true' and normalize-space(Name) != ''"><xsl:value-of select="Name"/></xsl:when>
                  <xsl:otherwise><xsl:value-of select="$tAtcLink"/></xsl:otherwise>
                </xsl:choose>
              </w:t>
            </w:r>
          </w:hlink>
        </w:p>
      </xsl:for-each>
    </xsl:if>
  </xsl:template>
</xsl:stylesheet>
