/*
 * Converts objects to and from JSON text with DataContractJsonSerializer, and turns a DataTable
 * into a JSON array fragment. Parse and Stringify stand alone and share no state; both pass the
 * text as UTF-8 through a MemoryStream. DataToJson first drops a fixed set of columns from the
 * table it is given. It then walks the rows and columns, cleaning each cell in place and writing
 * it with JsonConvert.ToString. The caller's table is changed by the call and keeps those removals
 * and edits afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;
using System.Data;
using Newtonsoft.Json;

namespace Spirit.UI.Code
{
    class JSON
    {

        /// <summary>
        /// 将json字符串转换为实体
        /// </summary>
        /// <typeparam name="T">所转换的实体</typeparam>
        /// <param name="jsonString">json字符串</param>
        public static T Parse<T>(string jsonString)
        {
            // The string is encoded as UTF-8 bytes for the serializer to read, and the using block
            // disposes the stream once ReadObject returns or throws.
            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(jsonString)))
            {
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
                return (T)serializer.ReadObject(stream);
            }
        }

        /// <summary>
        /// 将集合对象转换为json字符串
        /// </summary>
        /// <param name="jsonObject">需要转换的集合对象</param>
        public static string Stringify(object jsonObject)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // The serializer is built from the runtime type, so a derived object is written
                // with its own members; a null argument fails here at GetType before anything is
                // written.
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(jsonObject.GetType());
                serializer.WriteObject(stream, jsonObject);
                // ToArray copies all written bytes whatever the stream position, and they are
                // decoded as UTF-8 because that is what WriteObject on a stream produces by
                // default.
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// 将Datatable转json
        /// </summary>
        public static string DataToJson(DataTable dt, int count)
        {
            // Path.Combine adds no trailing separator, so stripping this prefix later leaves the
            // leading backslash of the relative part.
            string basepath = System.IO.Path.Combine(Application.StartupPath, "Image");
            StringBuilder jsonBuilder = new StringBuilder();
            // The output is a "data":[...] property fragment rather than a complete JSON document,
            // so the caller has to place it inside an object.
            jsonBuilder.Append("\"data\":[");
            // With a null table the result is just "data":[].
            if (dt != null)
            {
                // Removing by name throws ArgumentException when a column is absent, so the table
                // must carry all eighteen of these columns; they are dropped from the caller's own
                // table.
                dt.Columns.Remove("Id");
                dt.Columns.Remove("Name");
                dt.Columns.Remove("Class");
                dt.Columns.Remove("Grade");
                dt.Columns.Remove("Index");
                dt.Columns.Remove("Stucode");
                dt.Columns.Remove("Context");
                dt.Columns.Remove("Flag");
                dt.Columns.Remove("ErrorMsg");
                dt.Columns.Remove("ABType");
                dt.Columns.Remove("Checked");
                dt.Columns.Remove("IsReread");
                dt.Columns.Remove("Score");
                dt.Columns.Remove("checkdate");
                dt.Columns.Remove("sn");
                dt.Columns.Remove("upcj");
                dt.Columns.Remove("upimage");
                dt.Columns.Remove("nid");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each row after the first is preceded by a comma and CRLF, so two rows give
                    // "data":[{...},\r\n{...}].
                    if (i > 0)
                    {
                        jsonBuilder.Append(",\r\n");
                        jsonBuilder.Append("{");
                        foreach (DataColumn column in dt.Columns)
                        {
                            // Column 0 is written with no leading comma and each later column gets
                            // one, which separates the members without leaving a trailing comma.
                            if (dt.Columns.IndexOf(column) > 0)
                            {
                                // Renaming changes the table's column itself, so from the first
                                // row on its key is written as "0", and later rows already find it
                                // under that name.
                                if (column.ColumnName == "ExamCode")
                                {
                                    column.ColumnName = "0";
                                }
                                // A cell holding only "#" after trimming is overwritten with an
                                // empty string in the table, and so it is written as "".
                                if (dt.Rows[i][column.ColumnName].ToString().Trim() == "#")
                                {
                                    dt.Rows[i][column.ColumnName] = "";
                                }
                                jsonBuilder.Append(",");
                                if (column.ColumnName == "Path")
                                {
                                    // All occurrences of the Image folder prefix are removed and
                                    // backslashes become slashes under the fixed key "path": a
                                    // cell holding <StartupPath>\Image\2\a.jpg is written as
                                    // "/2/a.jpg".
                                    string Imageurl = dt.Rows[i][column.ColumnName].ToString().Trim().Replace(basepath, "");
                                    Imageurl = Imageurl.Replace("\\", "/");
                                    jsonBuilder.Append("\"path\":" + JsonConvert.ToString(Imageurl));
                                }
                                else
                                {
                                    // Every value is written as a trimmed, escaped JSON string,
                                    // whatever the column type.
                                    jsonBuilder.Append("\"" + column.ColumnName + "\":" + JsonConvert.ToString(dt.Rows[i][column.ColumnName].ToString().Trim()));
                                }
                            }
                            else
                            {
                                if (column.ColumnName == "ExamCode")
                                {
                                    column.ColumnName = "0";
                                }
                                if (dt.Rows[i][column.ColumnName].ToString().Trim() == "#")
                                {
                                    dt.Rows[i][column.ColumnName] = "";
                                }
                                if (column.ColumnName == "Path")
                                {
                                    string Imageurl = dt.Rows[i][column.ColumnName].ToString().Trim().Replace(basepath, "");
                                    Imageurl = Imageurl.Replace("\\", "/");
                                    jsonBuilder.Append("\"path\":" + JsonConvert.ToString(Imageurl));
                                }
                                else
                                {
                                    jsonBuilder.Append("\"" + column.ColumnName + "\":" + JsonConvert.ToString(dt.Rows[i][column.ColumnName].ToString().Trim()));
                                }
                            }
                        }
                        jsonBuilder.Append("}");
                    }
                    else
                    {
                        // The first row gets the same per-column handling as the rows above, only
                        // without a separator in front.
                        jsonBuilder.Append("{");
                        foreach (DataColumn column in dt.Columns)
                        {
                            if (dt.Columns.IndexOf(column) > 0)
                            {
                                if (column.ColumnName == "ExamCode")
                                {
                                    column.ColumnName = "0";
                                }
                                if (dt.Rows[i][column.ColumnName].ToString().Trim() == "#")
                                {
                                    dt.Rows[i][column.ColumnName] = "";
                                }
                                jsonBuilder.Append(",");
                                if (column.ColumnName == "Path")
                                {
                                    string Imageurl = dt.Rows[i][column.ColumnName].ToString().Trim().Replace(basepath, "");
                                    Imageurl = Imageurl.Replace("\\", "/");
                                    jsonBuilder.Append("\"path\":" + JsonConvert.ToString(Imageurl));
                                }
                                else
                                {
                                    jsonBuilder.Append("\"" + column.ColumnName + "\":" + JsonConvert.ToString(dt.Rows[i][column.ColumnName].ToString().Trim()));
                                }
                            }
                            else
                            {
                                if (column.ColumnName == "ExamCode")
                                {
                                    column.ColumnName = "0";
                                }
                                if (dt.Rows[i][column.ColumnName].ToString().Trim() == "#")
                                {
                                    dt.Rows[i][column.ColumnName] = "";
                                }
                                if (column.ColumnName == "Path")
                                {
                                    string Imageurl = dt.Rows[i][column.ColumnName].ToString().Trim().Replace(basepath, "");
                                    Imageurl = Imageurl.Replace("\\", "/");
                                    jsonBuilder.Append("\"path\":" + JsonConvert.ToString(Imageurl));
                                }
                                else
                                {
                                    jsonBuilder.Append("\"" + column.ColumnName + "\":" + JsonConvert.ToString(dt.Rows[i][column.ColumnName].ToString().Trim()));
                                }
                            }
                        }
                        jsonBuilder.Append("}");
                    }
                }
            }
            // Closing the array here also gives "data":[] for a table with no rows.
            jsonBuilder.Append("]");
            return jsonBuilder.ToString();
        }
    }
}
