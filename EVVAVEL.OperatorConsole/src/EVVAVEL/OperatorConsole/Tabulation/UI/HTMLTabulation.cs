/*
 * Renders a tabulation's HTML fragment as native controls: each top-level p becomes a bold title
 * and each table a read-only grid, stacked top to bottom in a scrolling panel. Setting
 * HtmlTablulation stores the text and rebuilds everything through Render, and CreateGrid turns one
 * table into one grid. When the fragment is not well-formed XML, the raw text is shown in a
 * read-only text box instead.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace EVVAVEL.OperatorConsole.Tabulation.UI
{
    /// <summary>
    /// Shows the HTML of the tabulations (the titles and tables that Tabulations writes), each
    /// table in a grid, one under the other.
    /// </summary>
    public class HTMLTabulation : UserControl
    {
        private string mHtml;
        private FlowLayoutPanel mPanel;

        public HTMLTabulation()
        {
            mPanel = new FlowLayoutPanel();
            mPanel.Dock = DockStyle.Fill;
            mPanel.AutoScroll = true;
            mPanel.FlowDirection = FlowDirection.TopDown;
            // Without wrapping the titles and grids form one column that scrolls vertically.
            mPanel.WrapContents = false;
            Controls.Add(mPanel);
        }

        [DefaultValue(null)]
        public string HtmlTablulation
        {
            get { return mHtml; }
            set
            {
                mHtml = value;
                // Every assignment rebuilds the panel, even when the text is the same.
                Render();
            }
        }

        private void Render()
        {
            mPanel.SuspendLayout();
            // Old titles and grids are removed first, so null or empty text leaves the panel
            // empty.
            mPanel.Controls.Clear();
            if (!string.IsNullOrEmpty(mHtml))
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external references in the text are not fetched while loading.
                doc.XmlResolver = null;
                try
                {
                    // The fragment can have several top-level elements, so it is wrapped in one
                    // root to load as XML.
                    doc.LoadXml("<html>" + mHtml + "</html>");
                    // Only direct children are read; elements other than p and table are skipped.
                    foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                    {
                        if (node.Name == "p")
                        {
                            Label title = new Label();
                            title.AutoSize = true;
                            title.Font = new Font(Font, FontStyle.Bold);
                            title.Margin = new Padding(3, 12, 3, 3);
                            title.Text = node.InnerText;
                            mPanel.Controls.Add(title);
                        }
                        else if (node.Name == "table")
                        {
                            mPanel.Controls.Add(CreateGrid(node));
                        }
                    }
                }
                catch (XmlException)
                {
                    TextBox text = new TextBox();
                    text.Multiline = true;
                    text.ReadOnly = true;
                    // Sized to the control less a margin, but never smaller than 200 by 100.
                    text.Size = new Size(Math.Max(200, Width - 30), Math.Max(100, Height - 30));
                    text.Text = mHtml;
                    mPanel.Controls.Add(text);
                }
            }
            mPanel.ResumeLayout();
        }

        private DataGridView CreateGrid(XmlNode inTable)
        {
            DataGridView grid = new DataGridView();
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            XmlNodeList rows = inTable.SelectNodes("tr");
            if (rows.Count > 0)
            {
                XmlNodeList headers = rows[0].ChildNodes;
                // Cell 0 of each row is the row label, so the header row's first cell is skipped
                // and header cell c becomes grid column c-1.
                for (int c = 1; c < headers.Count; c++)
                {
                    grid.Columns.Add("c" + c, headers[c].InnerText);
                }
                for (int r = 1; r < rows.Count; r++)
                {
                    XmlNodeList cells = rows[r].ChildNodes;
                    // A row with n cells gives n-1 values, and a row with no cells gives an empty
                    // array rather than a negative size.
                    object[] values = new object[Math.Max(0, cells.Count - 1)];
                    for (int c = 1; c < cells.Count; c++)
                    {
                        values[c - 1] = cells[c].InnerText;
                    }
                    int index = grid.Rows.Add(values);
                    grid.Rows[index].HeaderCell.Value = cells.Count > 0 ? cells[0].InnerText : string.Empty;
                    // The answers' texts are the row headers: wide enough for the longest.
                    grid.RowHeadersWidth = Math.Max(grid.RowHeadersWidth, TextRenderer.MeasureText(cells.Count > 0 ? cells[0].InnerText : string.Empty, grid.Font).Width + 30);
                }
            }
            // The height is 60 plus 23 per row, header included, so a table of 4 rows gets 152
            // pixels. The width is never under 300.
            grid.Size = new Size(Math.Max(300, Width - 40), 60 + 23 * Math.Max(1, rows.Count));
            return grid;
        }
    }
}
