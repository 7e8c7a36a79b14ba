/*
 * Static helpers for batching data. SplitDataTable deals the rows of one DataTable out to several
 * groups and lays those groups side by side as sets of columns in a new table. GetImageFileStrings
 * lists the image files in a folder, and FilterImageBag cuts such a list into fixed-size batches.
 * The methods share no state. The array GetImageFileStrings returns can be passed straight to
 * FilterImageBag.
 */
using System;
using System.Collections.Concurrent;
using System.Data;
using System.IO;
using System.Linq;

namespace Spirit.UI.Code
{
    public static class Common
    {
        /// <summary>
        /// 拆分DataTable
        /// </summary>
        /// <param name="src"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static DataTable SplitDataTable(DataTable src, int count)
        {
            var source = new DataSet();
            DataTable table = new DataTable();
            table.TableName = src.TableName;
            for (int i = 0; i < count; i++)
            {
                var part = src.Clone();
                part.Clear();
                foreach (var col in part.Columns.OfType<DataColumn>())
                {
                    // Output column names carry the group index: a column named A becomes A0, A1
                    // and so on, while a column whose name parses as an integer, say 3, becomes
                    // 3[0], 3[1]. Columns are added by name only, so they take the default string
                    // type.
                    int temp = 0;
                    if (int.TryParse(col.ColumnName, out temp))
                    {
                        table.Columns.Add(col.ColumnName + "[" + i + "]");
                    }
                    else
                    {
                        table.Columns.Add(col.ColumnName + i);
                    }

                }
                part.TableName = src.TableName + i;
                source.Tables.Add(part);
            }
            // This is the ceiling of rows divided by count: 5 rows with count 2 gives 3. A count
            // of 0 throws DivideByZeroException here. Since rowsPerGroup * count covers every row,
            // one pass of the while loop empties src.
            var rowsPerGroup = src.Rows.Count % count == 0 ? src.Rows.Count / count : src.Rows.Count / count + 1;
            while (src.Rows.Count > 0)
            {
                for (var i = 0; i < count; i++)
                {
                    for (var j = 0; j < rowsPerGroup; j++)
                    {
                        if (src.Rows.Count == 0)
                        {
                            break;
                        }
                        source.Tables[i].ImportRow(src.Rows[0]);
                        // Rows are removed from src itself, so the caller's table is empty after
                        // the call.
                        src.Rows.RemoveAt(0);
                    }
                }
            }
            for (int i = 0; i < source.Tables.Count; i++)
            {
                for (int j = 0; j < source.Tables[i].Rows.Count; j++)
                {
                    // Group 0 is filled first and holds the most rows, so it creates each output
                    // row and later groups write into the row with the same index. With 5 rows and
                    // count 2, the output has 3 rows, and the third row's group-1 columns stay
                    // empty.
                    var row = i == 0 ? table.NewRow() : table.Rows[j];
                    foreach (DataColumn col in source.Tables[i].Columns)
                    {
                        int temp = 0;
                        // Columns with integer names get output columns, but their values are not
                        // copied, so those cells stay DBNull.
                        if (!int.TryParse(col.ColumnName, out temp))
                        {
                            row[col.ColumnName + i] = source.Tables[i].Rows[j][col.ColumnName];
                        }

                    }
                    if (i == 0)
                    {
                        table.Rows.Add(row);
                    }
                }
            }
            return table;
        }

        public static string[] GetImageFileStrings(string path)
        {
            // Only files directly in path are listed, not those in subfolders, and .tif, .tiff,
            // .jpg, .jpeg, .gif and .png are matched regardless of letter case.
            return Directory.GetFiles(path).Where(x => x.EndsWith(".tif", StringComparison.OrdinalIgnoreCase) || x.EndsWith(".tiff", StringComparison.OrdinalIgnoreCase) || x.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase) || x.EndsWith(".jpeg", StringComparison.OrdinalIgnoreCase) || x.EndsWith(".gif", StringComparison.OrdinalIgnoreCase) || x.EndsWith(".png", StringComparison.OrdinalIgnoreCase)).ToArray();
        }

        public static ConcurrentBag<string[]> FilterImageBag(string[] files, int length)
        {
            // ConcurrentBag does not keep insertion order, so batches may come back in any order.
            var bags = new ConcurrentBag<string[]>();
            // Only full batches are made: 10 files with length 4 give files 0-3 and 4-7, and the
            // last 2 files are left out. A length of 0 throws DivideByZeroException.
            for (var i = 0; i < files.Length / length; i++)
            {
                bags.Add(files.Take((i + 1) * length).Skip(i * length).ToArray());
            }
            return bags;
        }
    }
}
