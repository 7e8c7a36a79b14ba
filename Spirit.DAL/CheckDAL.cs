/*
 * Reads and edits rows of one answer table, named from grade, subject, card and name IDs, through
 * an executor made by DatabaseFactory for "cs". GetErrorData picks a WHERE clause by type and
 * returns rows newest CheckDate first: "0" takes flag '0' rows, "1" and "2" add unchecked rows
 * whose numeric-named columns match a pattern or whose isReread equals the type, and "3" takes
 * checked rows. UpdateItem writes one cell and restamps checkdate.
 */
using System;
using System.Data;
using System.Text;
using Spirit.Data;

namespace Spirit.DAL {
    public class CheckDAL {
        IExecuteable db = DatabaseFactory.CreateInstance("cs");
        public DataTable GetErrorData(string gradeId,string subjectId,string cardId,string type,string nameId) {
            StringBuilder sb = new StringBuilder();
            
            string whText = "";

            if(type=="0") {
                whText = " flag='0' ";
            }

            if(type=="1") {
                // The 1=2 condition returns no rows, so only the column list is read, to find the
                // numbered item columns.
                string sql = "SELECT * FROM  {0} WHERE flag='0' AND 1=2";
                DataTable dt = db.ExecuteDataTable(string.Format(sql, TableName(gradeId,subjectId, cardId,nameId)));
                foreach(DataColumn dc in dt.Columns) {
                    int i = 0;
                    if(int.TryParse(dc.ColumnName, out i)) {
                        whText += string.Format(" [{0}]='#' or", i);
                    }
                }
                //去掉最后的or
                if(whText.EndsWith("or")) {

                    // Drops the trailing "or". For columns "1" and "2" the text " [1]='#' or
                    // [2]='#' or" becomes " [1]='#' or [2]='#' ", which is then wrapped in
                    // parentheses.
                    whText = whText.Substring(0, whText.Length - 2);
                    whText = "flag='0' and checked=0 and ("+whText+" OR isReread='"+type+"')";
                }
            }
            if(type=="2") {
                // Starting with "1=2 or" gives the ORs something to attach to, so whText always
                // ends in "or" and is trimmed and wrapped, even with no single-choice column.
                whText = " 1=2 or";
                string sql = "SELECT * FROM  {0} WHERE 1=2";
                DataTable dt = db.ExecuteDataTable(string.Format(sql, TableName(gradeId,subjectId, cardId,nameId)));

                DataTable hDt = new SettingsDAL().HistorySettingsInfo(gradeId,subjectId,cardId,nameId);
                foreach(DataColumn dc in dt.Columns) {
                    int i = 0;
                    if(int.TryParse(dc.ColumnName, out i)) {
                        // Indexing [0] throws if the history settings lack a row for this
                        // itemIndex.
                        string dataType = hDt.Select(" itemIndex='" + i + "'")[0]["ItemType"].ToString();
                    if(dataType == "单选") {
                            whText += string.Format(" ([{0}]!='#' and LENGTH([{0}])!=1) or", i);

                        }
                    }
                }
                //去掉最后的or
                if(whText.EndsWith("or")) {
                    whText = whText.Substring(0, whText.Length - 2);
                    whText = " flag='0' and checked=0 and ("+whText+" OR isReread='"+type+"')";
                }
            }
            if(type=="3") {
                whText = " flag='0' and checked='1'";
            }
            sb.Append("SELECT * FROM  {0} WHERE {1} order by CheckDate desc");
            return db.ExecuteDataTable(string.Format(sb.ToString(), TableName(gradeId, subjectId,cardId,nameId), whText));
        }
        public int UpdateItem(string gradeId,string subjectId,string cardId,string  id,string index,string value,string nameId) {
            string sql = "update {0} SET {1}='{2}',checkdate=datetime('now') WHERE id='{3}'";
           // The column name is quoted as an identifier, and the value and id have single quotes
           // doubled, before being formatted into the statement.
           return db.ExecuteNonQuery(string.Format(sql, TableName(gradeId, subjectId,cardId,nameId), QuoteIdentifier(index), EscapeLiteral(value), EscapeLiteral(id)));
        }
        private static string TableName(string gradeId,string subjectId,string cardId,string nameId) {
            // For IDs 7, 2, 1 and a this yields "Current_7_2_1_a", wrapped in double quotes.
            return QuoteIdentifier(string.Format("Current_{0}_{1}_{2}_{3}", gradeId, subjectId, cardId, nameId));
        }
        private static string QuoteIdentifier(string s) {
            // Embedded double quotes are doubled, and null becomes an empty identifier.
            return "\"" + (s ?? "").Replace("\"", "\"\"") + "\"";
        }
        private static string EscapeLiteral(string s) {
            // Null stays null, which string.Format renders as empty.
            return s == null ? null : s.Replace("'", "''");
        }
    }
}
