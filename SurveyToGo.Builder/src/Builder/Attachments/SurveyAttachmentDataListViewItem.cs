/*
 * A list row for one attachment data header: the row text is the header's Platform number shown as
 * its client platform enum name, and one added subitem shows Version; RefreshView rewrites both.
 */
using System;

namespace SurveyToGo.Builder.Attachments {
  class SurveyAttachmentDataListViewItem : System.Windows.Forms.ListViewItem {
    public SurveyAttachmentDataListViewItem(
      WebServices.Services.DBMain.SurveyAttachmentDataHeaderWire inItem) {
      mHeader = inItem;
      // Creates subitem 1 before RefreshView writes the version into it.
      SubItems.Add(String.Empty);
      RefreshView();
    }

    public WebServices.Services.DBMain.SurveyAttachmentDataHeaderWire Header { get { return mHeader; } }

    public void RefreshView() {
      Text = ((ServerClientEnums.eClientPlatform)mHeader.Platform).ToString();
      SubItems[1].Text = mHeader.Version.ToString();
    }

    private WebServices.Services.DBMain.SurveyAttachmentDataHeaderWire mHeader;
  }
}
