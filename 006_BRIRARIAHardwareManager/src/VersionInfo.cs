/*
 * Turns a comma-separated resource text into an HTML page of collapsible version sections for a
 * WebBrowser control. Lines after the first become rows of a seven-column string DataTable, and
 * the rows are sorted by version descending, then type, then order. The loop then writes one
 * button with a content block per version, a heading each time the change type changes, and a list
 * item per change. It also stores a row count in the application settings and saves them on every
 * call, and ends the page with a script that toggles the sections and opens the first one.
 */
using System;
using System.Data;
using System.Linq;

namespace BRIRARIA.HardwareManager
{
    public class VersionInfo
    {
        /// <summary>
        /// Read version history from the resources, then generate an html code to display in a WebBrowser control
        /// </summary>
        /// <returns></returns>
        public static string ReadVersionHistory()
        {
            var ds = CreateDatatable();
            try
            {
                string str = Properties.Resources.VersionInfoList;
                var count = str.Split('\n').Count();
                var row = 0;
                foreach (var item in str.Split('\n'))
                {
                    try
                    {
                        // Row 0 is the header line and is skipped, and empty lines are skipped
                        // too, though each line still advances row.
                        if (!string.IsNullOrEmpty(item) && row > 0)
                        {
                            ds.Rows.Add();
                            var col = 0;
                            // Fields go into the columns by position in the order CreateDatatable
                            // defines; a line with fewer fields leaves the remaining columns
                            // empty, and an eighth field throws into the inner catch after the row
                            // has been added with the fields already written.
                            foreach (string vr in item.Split(','))
                            {
                                ds.Rows[ds.Rows.Count - 1][col++] = vr;
                            }
                        }
                        row++;
                    }
                    catch { }
                }
            }
            catch { }
            // nextVersion holds the version of the previous row so a new section starts when it
            // changes, and current holds the previous type inside a section.
            var nextVersion = string.Empty;
            var current = string.Empty;
            var current2 = string.Empty;
            var subCurrent = string.Empty;
            var ind = 0;
            // The body is right-to-left, and the CSS hides each content block until its button is
            // clicked.
            var header = "<!DOCTYPE html>\r\n" +
                                "                                <html><head>\r\n" +
                                "                                <meta charset='UTF-8'> <meta http-equiv='X-UA-Compatible' content='IE=edge'>\r\n" +
                                "                                <style>\r\n" +
                                "                                .collapsible { font-family: tahoma; background-color: #777;  color: white;  cursor: pointer; /*padding: 0 18px; */  width: 100%;  border: 1px;  text-align: right; outline: none; margin-top: 5px; font-size: 15px; border-radius:5px;height: 40px;}\r\n" +
                                "                                .active, .collapsible:hover {  background-color: #555;}\r\n" +
                                "                                .content {  font-family: tahoma; padding: 0 18px;  display: none;overflow: hidden;background-color: #f1f1f1; padding: 30px;font-size: 13px;line-height: 22px;}\r\n" +
                                "                                .collapsible:after {  content: '\\02795'; /* Unicode character for 'plus' sign (+) */  font-size: 13px;  color: white;  float: right;  margin-left: 5px;}\r\n" +
                                "                                .active:after {  content: '\\2796'; /* Unicode character for 'minus' sign (-) */}\r\n" +
                                "                                </style>\r\n" +
                                "                                </head>\r\n" +
                                "                                <body dir='rtl'>";
            var sb = new System.Text.StringBuilder();
            sb.Append(header);
            // Stores the number of data rows plus one, so ten parsed rows store 11, and saves the
            // settings at once.
            BRIRARIA.HardwareManager.Properties.Settings.Default.VersionChangeRowsCount = ds != null ? ds.Rows.Count + 1 : 0;
            BRIRARIA.HardwareManager.Properties.Settings.Default.Save();
            // Every column is typed string, so the sort compares text values; column names here
            // resolve regardless of case.
            ds.DefaultView.Sort = "ver desc, [Type], order ";
            // ToTable copies the rows in view order so the loop below reads them sorted.
            ds = ds.DefaultView.ToTable();
            foreach (System.Data.DataRow drVersionChange in ds.Rows)
            {
                // A new version closes the previous content block, opens a button and content
                // block for this version, and clears current so the type heading repeats inside
                // each version.
                if (drVersionChange["Ver"].ToString() != nextVersion)
                {
                    sb.Append("</div>" + "<button type='button' class='collapsible'> تغییرات نسخه : " + drVersionChange["Ver"].ToString() + "</button><div class='content'>");
                    nextVersion = drVersionChange["Ver"].ToString();
                    ind++;
                    current = string.Empty;

                }
                // A type of "bug", in any letter case, gets the bug-fix heading, and any other
                // type gets the other heading.
                if (drVersionChange["Type"].ToString().Trim() != current)
                {
                    current2 = "امکان جدید";
                    if (drVersionChange["Type"].ToString().Trim().ToLower() == "bug")
                        current2 = "رفع خطا";
                    sb.Append("<h4>" + current2 + "</h4><hr/>");
                    current = drVersionChange["Type"].ToString().Trim();

                }
                // Level "1" gives the title a yellow background; Trim lets a trailing carriage
                // return from the resource lines still match.
                subCurrent = drVersionChange["Level"].ToString().Trim() == "1" ? "background-color: yellow;" : "string.Empty";

                sb.Append("<li><b style='" + subCurrent + "'>" + drVersionChange["Title"].ToString() + "</b>" + ": " + drVersionChange["Description"].ToString() + "</li>");
            }
            // Closes the content block of the last version.
            sb.Append("</ul></div>");
            // Each button toggles the display of the element right after it, its content block,
            // and the closing click opens the first section, which is the highest version after
            // the sort.
            var footer = "<script>\r\n" +
                                "                                var coll = document.getElementsByClassName('collapsible');\r\n" +
                                "                                var i;\r\n" +
                                "\r\n" +
                                "                                for (i = 0; i < coll.length; i++) {\r\n" +
                                "                                  coll[i].addEventListener('click', function() {\r\n" +
                                "                                    this.classList.toggle('active');\r\n" +
                                "                                    var content = this.nextElementSibling;\r\n" +
                                "                                    if (content.style.display === 'block') {\r\n" +
                                "                                      content.style.display = 'none';\r\n" +
                                "                                    } else {\r\n" +
                                "                                      content.style.display = 'block';\r\n" +
                                "                                    }\r\n" +
                                "                                  });\r\n" +
                                "                                }\r\n" +
                                "                                coll[0].click();\r\n" +
                                "                                </script>";
            sb.Append(footer);
            sb.Append("</body></html>");
            return sb.ToString();
        }

        /// <summary>
        /// Seven string columns whose order matches the field positions in each resource line.
        /// </summary>
        private static DataTable CreateDatatable()
        {
            var table = new DataTable();
            table.Columns.AddRange(new[] {
                new DataColumn("Id",typeof(string)),
                new DataColumn("Ver",typeof(string)),
                new DataColumn("Type",typeof(string)),
                new DataColumn("Title",typeof(string)),
                new DataColumn("Description",typeof(string)),
                new DataColumn("Order",typeof(string)),
                new DataColumn("Level",typeof(string))
            });
            return table;
        }
    }
}
