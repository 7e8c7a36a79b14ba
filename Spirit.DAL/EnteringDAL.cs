/*
 * Reads and writes answer-sheet recognition results in a SQLite database, where each combination
 * of grade, subject, card template and name-list id has its own table named
 * Current_{grade}_{subject}_{card}_{nameId}. Lookup methods read the History table to list the
 * grades, subjects and cards already used, and several readers return rows of a Current_ table
 * filtered by a WHERE text the caller supplies. ComputeResult and ComputeResultReSave turn a Paper
 * recognition into a flag, an exam number, a score and answer columns, then hand them to
 * InsertData. InsertData matches the student, inserts one row and marks repeated exam numbers.
 * Other methods re-recognize single items, write standard answers into History_Settings, import
 * subjective scores in one batch and store the template in Temp after Des.EncryptString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Spirit.Data;
using System.Data;
using System.Text.RegularExpressions;
using Spirit.Core;
using Newtonsoft.Json;
using Emgu.CV;
using Emgu.CV.Structure;

namespace Spirit.DAL
{
    public class EnteringDAL
    {
        /// <summary>
        /// Connection wrapper from the factory under the key "cs". Every query in the class goes
        /// through it, including the sqlite_master and datetime('now') statements.
        /// </summary>
        readonly IExecuteable db = DatabaseFactory.CreateInstance("cs");
        /// <summary>
        /// Supplies the per-combination settings rows (SettingsInfo) and item definitions
        /// (HistorySettingsInfo) that the recognition methods read.
        /// </summary>
        readonly SettingsDAL settingsDAL = new SettingsDAL();
        /// <summary>
        /// 获取历史记录中的年级
        /// </summary>
        /// <param name="strgrade"></param>
        /// <param name="strname"></param>
        /// <returns></returns>
        public DataTable HistoryGrade(string strgrade,string strname)
        {
            // The caller's name text is bound as a constant second column, so each distinct grade
            // id comes back paired with the same codeName. For example, strname "G1-Name" gives
            // rows (gradeId, "G1-Name").
            string sql = "select Distinct Gradeid,@name as 'codeName' from History "
                    + " left join Temp On History.CardId=Temp.Id "
                    + " where  history.gradeid=@gid "
                    +" Order by History.Id";
            ParameterCollection pc = new ParameterCollection();
            pc.Add("@name", strname);
            pc.Add("@gid", strgrade);
            return db.ExecuteDataTable(sql, pc);
        }

        /// <summary>
        /// 获取历史记录中的年级
        /// </summary>
        /// <returns></returns>
        public DataTable HistoryGradeWithDefault()
        {
            // Builds display text from code and name, so a grade with code "G1" and name "Senior"
            // reads "G1-Senior". Grouping leaves one row per grade that appears in History.
            DataTable dt = db.ExecuteDataTable("select Grade.id,Grade.code||'-'||Grade.name as 'codeName' from History "
                + " left join Grade On History.GradeId = Grade.Id "
                + " left join Subject On History.SubjectId = Subject.Id "
                + " left join Temp On History.CardId=Temp.Id"
                + " Group BY Grade.id,Grade.name,Grade.code Order by History.Id");
            // Puts a placeholder row with id "0" and the text "-Please select-" at position 0,
            // ahead of the real grades. Callers can treat id "0" as "nothing chosen".
            DataRow dr = dt.NewRow();
            dr[0] = "0";
            dr[1] = "-请选择-";
            dt.Rows.InsertAt(dr, 0);
            return dt;
        }
        /// <summary>
        /// 获取历史记录中的科目
        /// </summary>
        /// <param name="gradeId"></param>
        /// <returns></returns>
        public DataTable HistorySubject(string gradeId)
        {
            ParameterCollection pc = new ParameterCollection();
            pc.Add("@gid", gradeId);
            // Returns the subject id twice, as both value and text, with one row per History entry
            // of the grade. Nothing is de-duplicated here, unlike HistorySubjectWithDefault.
            return db.ExecuteDataTable("select Subjectid,Subjectid from History "
                + " left join Temp On History.CardId=Temp.Id "
                + " where History.GradeId=@gid "
                + " Order by History.Id", pc);
        }
        /// <summary>
        /// 获取历史记录中的科目
        /// </summary>
        /// <returns></returns>
        public DataTable HistorySubjectWithDefault(string gradeId)
        {
            ParameterCollection pc = new ParameterCollection();
            pc.Add("@gid", gradeId);
            DataTable dt = db.ExecuteDataTable("select Subject.id,Subject.name from History "
                + " left join Grade On History.GradeId = Grade.Id "
                + " left join Subject On History.SubjectId = Subject.Id "
                + " left join Temp On History.CardId=Temp.Id "
                + " where History.GradeId=@gid"
                + " Group BY Subject.id,Subject.name Order by History.Id", pc);
            // Same "0" placeholder as in HistoryGradeWithDefault, inserted before the grouped
            // subject rows.
            DataRow dr = dt.NewRow();
            dr[0] = "0";
            dr[1] = "-请选择-";
            dt.Rows.InsertAt(dr, 0);
            return dt;
        }
        /// <summary>
        /// 获取历史记录中的卡类别
        /// </summary>
        /// <returns></returns>
        public DataTable HistoryCard(string gradeId,string subjectId)
        {
            ParameterCollection pc = new ParameterCollection();
            pc.Add("@gid", gradeId);
            pc.Add("@sid", subjectId);
            // Lists the card templates (Temp rows) recorded in History for one grade and subject,
            // one row per template.
            return db.ExecuteDataTable("select Temp.id,Temp.name from History "
                + " left join Temp On History.CardId=Temp.Id "
                + " where History.GradeId=@gid "
                + " and History.SubjectId=@sid "
                + " Group BY Temp.id,Temp.name  Order by History.Id", pc);
        }

        /// <summary>
        /// 获取历史记录中的卡类别
        /// </summary>
        /// <returns></returns>
        public DataTable HistoryCardWithDefault(string gradeId, string subjectId)
        {
            ParameterCollection pc = new ParameterCollection();
            pc.Add("@gid", gradeId);
            pc.Add("@sid", subjectId);
            DataTable dt= db.ExecuteDataTable("select Temp.id,Temp.name from History "
                + " left join  Temp On History.CardId=Temp.Id "
                + " where History.GradeId=@gid "
                + " and History.SubjectId=@sid "
                + " Group BY Temp.id,Temp.name  Order by History.Id", pc);
            // Adds the "0" placeholder row at the top of the card list.
            DataRow dr = dt.NewRow();
            dr[0] = "0";
            dr[1] = "-请选择-";
            dt.Rows.InsertAt(dr, 0);
            return dt;
        }
        /// <summary>
        /// 获取当前信息
        /// </summary>
        /// <param name="gradeId"></param>
        /// <param name="subjectId"></param>
        /// <param name="cardId"></param>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public System.Data.DataTable GetInfo(string gradeId, string subjectId, string cardId, string id,string nameId)
        {
            // The four ids are formatted straight into the table name, so "1","2","3","4" gives
            // Current_1_2_3_4. Only the row id is bound as a parameter.
            string tablename = string.Format("Current_{0}_{1}_{2}_{3}", gradeId, subjectId, cardId, nameId);
            string sql = "select * from " + tablename + " where id=@id";
            ParameterCollection pc = new ParameterCollection();
            pc.Add("@id", id);
            return db.ExecuteDataTable(sql, pc);
        }

        /// <summary>
        /// 获取当前信息
        /// </summary>
        /// <param name="gradeId"></param>
        /// <param name="subjectId"></param>
        /// <param name="cardId"></param>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public System.Data.DataTable GetInfoData(string gradeId, string subjectId, string cardId,string flag, string nameId)
        {
            string tablename = string.Format("Current_{0}_{1}_{2}_{3}", gradeId, subjectId, cardId, nameId);
            // The default order is by insertion id. A filter containing "!" (for example
            // "flag!=0") switches to examCode descending and then checkDate.
            string sorder = "id asc";
            if (flag.Contains("!"))
            {
                sorder = "examCode desc,checkDate";
            }
            // The flag argument is a complete WHERE condition, pasted in unchanged; it is not a
            // flag value.
            string sql = "select * from " + tablename + " where " + flag + " order by "+ sorder;
            return db.ExecuteDataTable(sql);
        }
        /// <summary>
        /// 获取当前信息(修改图片用)
        /// </summary>
        /// <param name="gradeId"></param>
        /// <param name="subjectId"></param>
        /// <param name="cardId"></param>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public System.Data.DataTable GetInfoDataUpcj(string gradeId, string subjectId, string cardId, string flag, string nameId)
        {
            string tablename = string.Format("Current_{0}_{1}_{2}_{3}", gradeId, subjectId, cardId, nameId);
            // Returns the rows that match the condition with no ORDER BY, so the row order is
            // whatever the database yields.
            string sql = "select * from " + tablename + " where " + flag ;
            return db.ExecuteDataTable(sql);
        }
        /// <summary>
        /// Same filter and ordering as GetInfoData, but keeps only rows whose upcj column is 0.
        /// </summary>
        public System.Data.DataTable GetInfoDatacj(string gradeId, string subjectId, string cardId, string flag,string nameId)
        {
            string tablename = string.Format("Current_{0}_{1}_{2}_{3}", gradeId, subjectId, cardId, nameId);
            string sorder = "id asc";
            if (flag.Contains("!"))
            {
                sorder = "examCode desc,checkDate";
            }
            string sql = "select * from " + tablename + " where " + flag + "   and  upcj=0 order by " +sorder;
            return db.ExecuteDataTable(sql);
        }
        /// <summary>
        /// Same filter and ordering as GetInfoData, but keeps only rows whose upimage column is 0.
        /// </summary>
        public System.Data.DataTable GetInfoDataimage(string gradeId, string subjectId, string cardId, string flag, string nameId)
        {
            string tablename = string.Format("Current_{0}_{1}_{2}_{3}", gradeId, subjectId, cardId, nameId);
            string sorder = "id asc";
            if (flag.Contains("!"))
            {
                sorder = "examCode desc,checkDate";
            }
            string sql = "select * from " + tablename + " where " + flag + "   and  upimage=0 order by " + sorder;
            return db.ExecuteDataTable(sql);
        }
        /// <summary>
        /// Same query as GetInfoData, without the upcj restriction that GetInfoDatacj adds.
        /// </summary>
        public System.Data.DataTable GetInfoDatacj1(string gradeId, string subjectId, string cardId, string flag, string nameId)
        {
            string tablename = string.Format("Current_{0}_{1}_{2}_{3}", gradeId, subjectId, cardId, nameId);
            string sorder = "id asc";
            if (flag.Contains("!"))
            {
                sorder = "examCode desc,checkDate";
            }
            string sql = "select * from " + tablename + " where " + flag + "  order by " + sorder;
            return db.ExecuteDataTable(sql);
        }
        /// <summary>
        /// Same query as GetInfoData, without the upimage restriction that GetInfoDataimage adds.
        /// </summary>
        public System.Data.DataTable GetInfoDataimage1(string gradeId, string subjectId, string cardId, string flag, string nameId)
        {
            string tablename = string.Format("Current_{0}_{1}_{2}_{3}", gradeId, subjectId, cardId, nameId);
            string sorder = "id asc";
            if (flag.Contains("!"))
            {
                sorder = "examCode desc,checkDate";
            }
            string sql = "select * from " + tablename + " where " + flag + "  order by " + sorder;
            return db.ExecuteDataTable(sql);
        }
        /// <summary>
        /// 获取当前信息(按json格式)
        /// </summary>
        /// <param name="gradeId"></param>
        /// <param name="subjectId"></param>
        /// <param name="cardId"></param>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public System.Data.DataTable GetInfoDataJson(string gradeId, string subjectId, string cardId, string flag, string nameId)
        {
            // Builds the same query as GetInfoData; the rows come back as a DataTable, not as JSON
            // text.
            string tablename = string.Format("Current_{0}_{1}_{2}_{3}", gradeId, subjectId, cardId, nameId);
            string sorder = "id asc";
            if (flag.Contains("!"))
            {
                sorder = "examCode desc,checkDate";
            }
            string sql = "select * from " + tablename + " where " + flag + " order by " + sorder;

            return db.ExecuteDataTable(sql);
        }

        /// <summary>
        /// 保存信息
        /// </summary>
        /// <param name="gradeId"></param>
        /// <param name="cardId"></param>
        /// <param name="subjectId"></param>
        /// <param name="path">路径</param>
        /// <param name="context">识别结果</param>
        /// <param name="errorMsg">错误描述</param>
        /// <param name="flag">错误标志</param>
        /// <param name="num">编号</param>
        /// <param name="score">主观分结果</param>
        /// <param name="objColumn">客观题目字段</param>
        /// <param name="objResult">客观题目结果</param>
        /// <param name="ab"></param>
        /// <param name="check"></param>
        /// <returns></returns>
        public int InsertData(string gradeId, string subjectId, string subject, string cardId,
            string path, string context, string errorMsg, int flag, string num, string score, string objColumn, string objResult, string ab, string check,DataTable dt, string nameId)
        {
            string tablename = string.Format("Current_{0}_{1}_{2}_{3}", gradeId, subjectId, cardId, nameId);
            // objColumn and objResult arrive as comma-terminated lists such as "[S1],[1]," and
            // "'5','A',". The last comma is trimmed, and then a leading comma is added when the
            // list is not empty, giving ",[S1],[1]". The result can be appended straight after
            // "sn" and "@sn". With no answers both stay empty and the column list ends at sn.
            if (objColumn.EndsWith(","))
                objColumn = objColumn.Substring(0, objColumn.Length - 1);
            if (objResult.EndsWith(","))
                objResult = objResult.Substring(0, objResult.Length - 1);
            if (!string.IsNullOrEmpty(objColumn))
                objColumn = "," + objColumn;
            if (!string.IsNullOrEmpty(objResult))
                objResult = "," + objResult;
            // Finds the student in the supplied name list by exam number and grade, doubling
            // single quotes so that DataTable.Select accepts the values. The code reads the list's
            // columns by position: 1 is the student code, 2 the name, 4 the class and 6 the grade.
            DataRow[] rows = dt.Select("code='"+ (num ?? "").Replace("'", "''") +"' and year_id='"+ (gradeId ?? "").Replace("'", "''") +"'");
            string stuCode = "";
            if (rows != null && rows.Length > 0)
            {
                stuCode = rows[0][1].ToString();
            }
            string insertStr = "";
            // No matching student: the row is inserted without the name, class, grade or student
            // code. A flag that was 0 (success) becomes -8 with the message "exam number does not
            // exist". A non-zero flag from recognition is kept.
            if (string.IsNullOrEmpty(stuCode))
            {
                //此学生不在名单中
                insertStr = "Insert Into " + tablename + "(checked,path,context,errormsg,flag,examcode,abType,score,sn" + objColumn + ",nid) Values"
                        + "(@checked,@p,@c,@e,@f,@num,@ab,@s,@sn" + objResult + ", @nid)";
                if (flag == 0)
                {
                    flag = -8;
                    errorMsg = "考号不存在";
                }
            }
            else
            {
                // Matched student: this branch uses INSERT ... SELECT with literal parameters,
                // which adds one row carrying the roster details plus an empty [Index].
                insertStr = "Insert Into " + tablename + "(Name,Class,[Grade],[Index],StuCode,checked,path,context,errormsg,flag,examcode,abType,score,sn" + objColumn + ",nid) Select "
                        + "@name,@class,@grade,'',@stucode"
                        + ",@checked,@p,@c,@e,@f,@num,@ab,@s,@sn" + objResult + ",@nid ";
            }
            ParameterCollection pc = new ParameterCollection();
            pc.Add("@checked", check);
            pc.Add("@p", path);
            pc.Add("@c", context);
            pc.Add("@e", errorMsg);
            pc.Add("@f", flag);
            pc.Add("@num", num);
            pc.Add("@ab", ab);
            pc.Add("@s", score);
            pc.Add("@sn", subject);
            pc.Add("@nid", nameId);
            // These four parameters only exist when a student was found, matching the placeholders
            // of the branch above.
            if (!string.IsNullOrEmpty(stuCode))
            {
                pc.Add("@name", rows[0][2].ToString());
                pc.Add("@class", rows[0][4].ToString());
                pc.Add("@grade", rows[0][6].ToString());
                pc.Add("@stucode", rows[0][1].ToString());
            }
            db.ExecuteNonQuery(insertStr, pc);
            ParameterCollection numPc = new ParameterCollection();
            numPc.Add("@num", num);
            // The count runs after the insert, so it includes the new row. Two sheets with exam
            // number "1234" give count 2, and every row of that number still at flag 0 is set to
            // -9 "duplicate exam number". Rows that already carry an error flag are left alone.
            int count =Convert.ToInt32(db.ExecuteDataTable("select count(1) from " + tablename + " where examcode=@num", numPc).Rows[0][0]);
            if (count > 1)
            {
                ParameterCollection dupPc = new ParameterCollection();
                dupPc.Add("@num", num);
                db.ExecuteNonQuery("Update " + tablename + " set flag='-9',errormsg='考号重复' where examcode=@num and flag='0'", dupPc);
            }
            // Returns 1 whatever the insert affected.
            return 1;
        }

        /// <summary>
        /// 判断是否有数据如果没有执行重建
        /// </summary>
        /// <param name="gradeId"></param>
        /// <param name="subjectId"></param>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public bool IsExist(string gradeId, string subjectId, string cardId, string nameId)
        {
            bool flag = true;
            // Looks the table name up in sqlite_master. A count of 0 means the Current_ table for
            // this combination has not been created yet.
            string sql = string.Format(@"SELECT count(0) FROM sqlite_master WHERE type='table' AND name='Current_{0}_{1}_{2}_{3}' ", gradeId, subjectId, cardId, nameId);
            if (Convert.ToInt32(db.ExecuteDataTable(sql).Rows[0][0]) == 0)
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// 清除结果
        /// </summary>
        /// <param name="gradeId"></param>
        /// <param name="subjectId"></param>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public int ClearResult(string gradeId, string subjectId, string cardId, string nameId)
        {
            // Deletes every row of the combination's table but leaves the table in place.
            string sql = string.Format(@"delete from Current_{0}_{1}_{2}_{3}", gradeId, subjectId, cardId, nameId);
            return db.ExecuteNonQuery(sql);
        }
        /// <summary>
        /// 清除纠错结果
        /// </summary>
        /// <param name="gradeId"></param>
        /// <param name="subjectId"></param>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public int ClearErrorResult(string gradeId, string subjectId, string cardId, string nameId)
        {
            // Deletes only the rows with a non-zero flag, so successfully recognized sheets
            // survive.
            string sql = string.Format(@"delete from Current_{0}_{1}_{2}_{3} where flag!=0", gradeId, subjectId, cardId, nameId);
            return db.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 这里批量导入主观分
        /// </summary>
        /// <param name="gradeId"></param>
        /// <param name="subjectId"></param>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public int UpdateSubjectiveScore(string gradeId, string subjectId, string cardId, DataTable data, string nameId)
        {
            // Every data row adds a numbered pair of parameters (@n0/@s0, @n1/@s1, …) and two
            // statements. The whole text is wrapped in begin/commit so that ExecuteNonQuery runs
            // the batch as one transaction.
            StringBuilder sb = new StringBuilder();
            string tablename = string.Format(@"Current_{0}_{1}_{2}_{3}", gradeId, subjectId, cardId, nameId);
            ParameterCollection pc = new ParameterCollection();
            pc.Add("@gid", gradeId);
            int index = 0;
            sb.Append("begin;");
            foreach (DataRow row in data.Rows)
            {
                // Column 0 of the import row holds the exam number and column 3 the subjective
                // score.
                string number = (row[0] ?? "").ToString();
                string score = (row[3] ?? "").ToString();
                string numberParam = "@n" + index;
                string scoreParam = "@s" + index;
                pc.Add(numberParam, number);
                pc.Add(scoreParam, score);
                index++;

                //为了符合导入规则上一行列索引倒数第二列为主观分
                //如$@200610742@000.00$@03@111.00法律@
                //为了让没有识别出来的学生可以导入必须先在相应的表中创建学生信息
                //修复数据库中没有数据导致分数无法导入的问题
                string insert_sql = "INSERT INTO {0}(Examcode,Name,Class,Grade,[Index],StuCode,Flag,Score)" +
                    "SELECT Examcode,Name,Class,Grade,[Index],StuCode,0,{1} FROM Student WHERE Examcode={2} " +
                    "AND Grade=(SELECT NAME FROM Grade WHERE Id=@gid) AND Examcode NOT IN (SELECT Examcode FROM {0});";
                // Fills {0} with the table, {1} with the score parameter and {2} with the number
                // parameter. The copy from Student only happens when that exam number is not yet
                // in the table and the student belongs to the grade named by @gid.
                insert_sql = string.Format(insert_sql, tablename, scoreParam, numberParam);

                // The update comes before the insert: a row that exists already gets its score,
                // and a missing row is created afterwards with Flag 0 and the score. Each number
                // therefore ends with the imported score in either case.
                sb.Append(string.Format("update {0} set score={1} where examCode={2};", tablename, scoreParam, numberParam));
                sb.Append(insert_sql);
            }
            sb.Append("commit;");
            return db.ExecuteNonQuery(sb.ToString(), pc);
        }
        public DataTable GetSetting(string gradeId, string subjectId, string cardId, string nameId)
        {
            // Returns the item settings of the History entry that matches all four ids. No match
            // gives an empty table.
            string sql = "select * from History_Settings where HistoryId in (select id from History where gradeId=@gid and SubjectId=@sid and CardId=@cid and nameid=@nameid)";
            ParameterCollection pc = new ParameterCollection();
            pc.Add("@gid", gradeId);
            pc.Add("@sid", subjectId);
            pc.Add("@cid", cardId);
            pc.Add("@nameid",nameId);
            return db.ExecuteDataTable(sql, pc);
        }

        /// <summary>
        /// 处理图片
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="gid"></param>
        /// <param name="sid"></param>
        /// <param name="cid"></param>
        /// <param name="paper">模板对象</param>
        /// <param name="percent">缩放比</param>
        /// <param name="path">写入的识别文件地址</param>
        /// <param name="src">读取的识别文件地址</param>
        /// <returns></returns>
        public Paper ComputeResult(DataTable ds, string gid, string sid, string sname, string cid, Paper paper, double percent, string path, Image<Gray, byte>[] srcs,
            int singleDiff, int multiDiff, string nid , string id = "")
        {
            // Row 0 of the settings must exist, because every value below is read from it without
            // a count check.
            string tablename = string.Format(@"Current_{0}_{1}_{2}_{3}", gid, sid, cid, nid);
            Dictionary<string, Result> resultDic = new Dictionary<string, Result>();
            DataTable dtSettings = settingsDAL.SettingsInfo(gid, sid, cid, nid);//这张表是存放考号长度索引之类的基本的必须的值
            string[] settings = dtSettings.Rows[0]["Settings"].ToString().Split(';');//这张表是各种题目
            string checkScore = dtSettings.Rows[0]["CheckScore"].ToString();
            int ScoreCount = dtSettings.Rows[0].IsNull("ScoreCount") ? 0 : Convert.ToInt32(dtSettings.Rows[0]["ScoreCount"]); //主观分组数
            int numLength = Convert.ToInt32(dtSettings.Rows[0]["numLength"]);
            int numIndex = Convert.ToInt32(dtSettings.Rows[0]["numIndex"]);
            // Percent is set before Distinguish, which recognizes the images under these settings,
            // fills resultDic, and returns text of the form "flag:message" where flag 0 means
            // success.
            paper.Percent = percent;
            string result = paper.Distinguish(ref srcs, settings, ref resultDic, singleDiff, multiDiff);
            //这里需要切换一下，解析id号减一，因为你的开始索引是1，后面的长度要减去
            short flag = Convert.ToInt16(result.Split(':')[0]);
            string errorMsg = result.Split(':')[1];
            string num = "";
            float sum = 0;
            //这里objColumn存储题目类型字段
            //objResult存储答案
            string objColumn = "";
            string objResult = "";
            //ab 涂改项
            string ab = "";
            string check = "0";
            // Answers are gathered only when recognition succeeded. Otherwise flag and message
            // pass through, and the row is stored with empty columns and a zero score.
            if (result.StartsWith("0"))
            {
                int count = 0;
                foreach (Result r in resultDic.Values)
                {
                    // ab ends up as the value from the last result, while num keeps the first
                    // non-empty number that any result reports.
                    ab = r.Ab;
                    if (string.IsNullOrEmpty(num))
                        num = r.Number;
                    if (checkScore == "True")
                    {
                        string[] scores = r.GetScores();
                        foreach (var s in scores)
                        {
                            // count is shared across all results, so no more than ScoreCount score
                            // columns are produced in total. For example, ScoreCount 2 and scores
                            // "3","4.5","1" give [S1],[S2] and a sum of 7.5. Text that cannot be
                            // parsed adds 0.
                            if (count == ScoreCount)
                            {
                                break;
                            }
                            objColumn = objColumn + "[S" + (count + 1) + "],";
                            objResult = objResult + "'" + s + "',";
                            float temp;
                            float.TryParse(s, out temp);
                            sum += temp;
                            count++;
                        }
                    }
                    // Each objective item becomes a bracketed column named by its key, with its
                    // answer as a quoted value, in the same order for both lists.
                    objColumn = r.Objective.Keys.Aggregate(objColumn, (current, key) => current + "[" + key + "],");
                    objResult = r.Objective.Values.Aggregate(objResult, (current, value) => current + "'" + value + "',");
                }
            }
            try
            {
                // numIndex counts from 1. "2006107421" with numIndex 3 and numLength 4 gives
                // "0610". If the range runs past the end, the exception is swallowed and num keeps
                // its full value for the length check below.
                num = num.Substring(numIndex - 1, numLength);
            }
            catch
            {

            }
            // A sheet still marked successful becomes -6 "exam number error" when the trimmed
            // number has the wrong length or contains "#", which marks a position that was not
            // read.
            if (flag == 0 && ((num ?? "").Length != numLength || num.Contains("#")))
            {
                flag = -6;
                errorMsg = "考号错误";
            }
            // This test does not require flag 0, so an over-limit subjective sum replaces any
            // earlier flag with -7 "subjective score error".
            if (checkScore == "True" && sum > Convert.ToDouble(dtSettings.Rows[0]["MaxScore"])) //主观题最高分
            {
                flag = -7;
                errorMsg = "主观分错误";
            }
            //更新操作
            if (!string.IsNullOrEmpty(id))
            {
                object checkedValue = TakeChecked(tablename, id);
                if (checkedValue == null)
                {
                    checkedValue = "0";
                }
                check = checkedValue.ToString();
                check = check == "True" ? "1" : "0";
            }
            // The Paper passed in is returned after recognition has run on it; the stored row is
            // the lasting result.
            InsertData(gid, sid, sname, cid, path, result, errorMsg, flag, num, sum.ToString(), objColumn, objResult, ab, check, ds,nid);
            return paper;
        }

        /// <summary>
        /// Reads the row's checked value and then deletes the row, in that order, so the value is
        /// still available to build the replacement. Returns null when no row had that id.
        /// </summary>
        private object TakeChecked(string tablename, string id)
        {
            ParameterCollection selectPc = new ParameterCollection();
            selectPc.Add("@id", id);
            DataTable dt = db.ExecuteDataTable("select checked from " + tablename + " where id=@id", selectPc);
            ParameterCollection deletePc = new ParameterCollection();
            deletePc.Add("@id", id);
            db.ExecuteNonQuery("delete from " + tablename + " where id=@id", deletePc);
            return dt.Rows.Count > 0 ? dt.Rows[0][0] : null;
        }

        /// <summary>
        /// 保存修改后的识别结果
        /// </summary>
        /// <param name="gid"></param>
        /// <param name="sid"></param>
        /// <param name="cid"></param>
        /// <param name="paper">识别结果得到的试卷模板</param>
        /// <param name="percent"></param>
        /// <param name="path"></param>
        /// <param name="resultDic">键值对集合</param>
        /// <param name="result"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public int ComputeResultReSave(DataTable dt, string gid, string sid, string sname, string cid, string path,
            Dictionary<string, Result> resultDic, string result, string nid, string id = "", string examCode ="")
        {
            // Follows the same steps as ComputeResult. Here the recognition text and resultDic
            // come from the caller instead of a new Distinguish run, and the method returns
            // InsertData's result.
            string tablename = string.Format(@"Current_{0}_{1}_{2}_{3}", gid, sid, cid, nid);
            DataTable dtSettings = settingsDAL.SettingsInfo(gid, sid, cid, nid);//这张表是存放考号长度索引之类的基本的必须的值
            string checkScore = dtSettings.Rows[0]["CheckScore"].ToString();
            int ScoreCount = dtSettings.Rows[0].IsNull("ScoreCount") ? 0 : Convert.ToInt32(dtSettings.Rows[0]["ScoreCount"]); //主观分组数
            int numLength = Convert.ToInt32(dtSettings.Rows[0]["numLength"]);
            int numIndex = Convert.ToInt32(dtSettings.Rows[0]["numIndex"]);
            short flag = Convert.ToInt16(result.Split(':')[0]);
            string errorMsg = result.Split(':')[1];
            string num = "";
            float sum = 0;
            //这里objColumn存储题目类型字段
            //objResult存储答案
            string objColumn = "";
            string objResult = "";
            //ab 涂改项
            string ab = "";
            string check = "0";
            if (result.StartsWith("0"))
            {
                int count = 0;
                foreach (Result r in resultDic.Values)
                {
                    ab = r.Ab;
                    if (string.IsNullOrEmpty(num))
                        num = r.Number;
                    if (checkScore == "True")
                    {
                        string[] scores = r.GetScores();
                        foreach (var s in scores)
                        {
                            if (count == ScoreCount)
                            {
                                break;
                            }
                            objColumn = objColumn + "[S" + (count + 1) + "],";
                            objResult = objResult + "'" + s + "',";
                            float temp;
                            float.TryParse(s, out temp);
                            sum += temp;
                            count++;
                        }
                    }
                    // Objective columns follow the score columns, as in ComputeResult, so the
                    // column and value lists stay aligned.
                    objColumn = r.Objective.Keys.Aggregate(objColumn, (current, key) => current + "[" + key + "],");
                    objResult = r.Objective.Values.Aggregate(objResult, (current, value) => current + "'" + value + "',");
                }
            }
            try
            {
                num = num.Substring(numIndex - 1, numLength);
            }
            catch
            {

            }
            if (flag == 0 && ((num ?? "").Length != numLength || num.Contains("#")))
            {
                flag = -6;
                errorMsg = "考号错误";
            }
            if (checkScore == "True" && sum > Convert.ToDouble(dtSettings.Rows[0]["MaxScore"])) //主观题最高分
            {
                flag = -7;
                errorMsg = "主观分错误";
            }
            //更新操作
            if (!string.IsNullOrEmpty(id))
            {
                object checkedValue = TakeChecked(tablename, id);
                if (checkedValue == null)
                {
                    checkedValue = "0";
                }
                check = checkedValue.ToString();
                check = check == "True" ? "1" : "0";
            }

            return InsertData(gid, sid, sname, cid, path, result, errorMsg, flag, num, sum.ToString(), objColumn, objResult, ab, check, dt, nid);
        }

        /// <summary>
        /// 保存待纠正分数变成正确分数
        /// </summary>
        /// <param name="gid"></param>
        /// <param name="sid"></param>
        /// <param name="cid"></param>
        /// <param name="id"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public int ComputeResultReSave2(string gid, string sid, string cid, string id, Dictionary<string, string> result, string nid)
        {
            string tableName = string.Format(@"Current_{0}_{1}_{2}_{3}", gid, sid, cid, nid);
            // Marks the row as checked with the current time and then adds one assignment per
            // dictionary entry. For example {"3":"A","S1":"5"} gives
            // "Checked=1,CheckDate=datetime('now'),[3]=@v0,[S1]=@v1". The keys must be column
            // names of the table.
            string paramStr = " Checked=1,CheckDate=datetime('now')";
            ParameterCollection pc = new ParameterCollection();
            int index = 0;
            foreach (var r in result)
            {
                string key = r.Key;
                string value = r.Value;
                paramStr += ",[" + key + "]=@v" + index;
                pc.Add("@v" + index, value);
                index++;
            }
            string sql = "UPDATE " + tableName + " SET " + paramStr + " WHERE id=@id";
            pc.Add("@id", id);
            return db.ExecuteNonQuery(sql, pc);
        }

        /// <summary>
        /// 对待纠正项进行纠正
        /// </summary>
        /// <param name="gid"></param>
        /// <param name="sid"></param>
        /// <param name="cid"></param>
        /// <param name="tmp">模板</param>
        /// <param name="percent"></param>
        /// <param name="src"></param>
        /// <param name="id">网纹框id</param>
        /// <param name="type"></param>
        /// <returns></returns>
        public Paper ComputeObjectiveResult2(string gid, string sid, string cid, string tmp, double percent,
            Image<Gray, byte>[] srcs, string id, string type, int singleDiff, int multiDiff, string nid)
        {
            string tablename = string.Format(@"Current_{0}_{1}_{2}_{3}", gid, sid, cid, nid);
            // The template JSON is deserialized as it arrives here. ComputeAnswer passes its text
            // through Des.DecryptString first.
            Paper paper = JsonConvert.DeserializeObject<Paper>(tmp);
            Dictionary<string, Result> resultDic = new Dictionary<string, Result>();
            DataTable dtSettings = settingsDAL.SettingsInfo(gid, sid, cid, nid);
            string[] settings = dtSettings.Rows[0]["Settings"].ToString().Split(';');
            // A non-positive percent keeps the scale stored in the template.
            paper.Percent = percent > 0 ? percent : paper.Percent;
            string result = paper.Distinguish(ref srcs, settings, ref resultDic, singleDiff, multiDiff);
            // Only items whose itemType is single choice take part in the checked decision below.
            DataRow[] rows = settingsDAL.HistorySettingsInfo(gid, sid, cid, nid).Select("itemType='单选'");//调整为根据试卷配置文件为准，这样后面新的题型来了，这里也不用改了
            string sql = "";
            string unify = "1";
            if (result.StartsWith("0"))
            {
                // Turns every recognized objective answer into an assignment such as [5]='B', each
                // ending with a comma, so the IsReread and CheckDate assignments can follow.
                sql = resultDic.Values.Aggregate(sql, (current1, r) =>
                                                               r.Objective.Keys.Aggregate(current1,
                                                                                          (current, key) =>
                                                                                          current + "[" + key + "]='" +
                                                                                          r.Objective[key] + "',"));
                sql += "[IsReread]='" + type + "',CheckDate=datetime('now')";
                ParameterCollection infoPc = new ParameterCollection();
                infoPc.Add("@id", id);
                // The current row supplies the stored answers for items that this recognition did
                // not return.
                DataTable info = db.ExecuteDataTable(string.Format("select * from {0} where id=@id", tablename), infoPc);
                // 新识别的答案优先，没有识别到的题取库中原值
                if (rows.Select(row => row["ItemIndex"].ToString()).Select(itemIndex => resultDic.Values.Where(r => r.Objective.ContainsKey(itemIndex)).Select(r => r.Objective[itemIndex]).DefaultIfEmpty(info.Rows[0][itemIndex].ToString()).First()).Any(value => value == "#" || value.Length > 1))
                {
                    unify = "0";
                }
                string updateSql = string.Format("UPDATE {0} SET {1},checked=" + unify + " WHERE Id=@id", tablename, sql);
                ParameterCollection updatePc = new ParameterCollection();
                updatePc.Add("@id", id);
                db.ExecuteNonQuery(updateSql, updatePc);
            }
            // Nothing is written when recognition failed. The deserialized Paper is returned
            // either way.
            return paper;
        }


        /// <summary>
        /// 检查结果
        /// </summary>
        public DataTable GetNewInfo(string gid, string sid, string cid, string nid)
        {
            // Returns the most recently inserted row of the combination, or an empty table.
            string sql = string.Format("select  * from Current_{0}_{1}_{2}_{3} order by id desc limit 1", gid, sid, cid, nid);
            return db.ExecuteDataTable(sql);
        }

        public int UpdateNull(string gid, string sid, string cid, string id, string nid)
        {
            string tablename = string.Format("Current_{0}_{1}_{2}_{3}", gid, sid, cid, nid);
            // The condition 1=2 matches no rows, so this fetches only the column schema of the
            // table.
            DataTable dt = db.ExecuteDataTable("select * from " + tablename + " where 1=2");
            string str = "";
            foreach (DataColumn dc in dt.Columns)
            {
                int x = 0;
                // Columns whose names are integers hold question answers. Each one is reset to
                // "#", the marker used elsewhere for an unread item.
                if (int.TryParse(dc.ColumnName, out x))
                {
                    str += "[" + dc.ColumnName + "]='#',";
                }

            }
            // The no-op flag=flag ends the list, so the trailing comma after the last question
            // column stays valid SQL. With columns "1","2","Name" the text is
            // "[1]='#',[2]='#',flag=flag".
            str += "flag=flag";
            ParameterCollection pc = new ParameterCollection();
            pc.Add("@id", id);
            return db.ExecuteNonQuery("update " + tablename + " set " + str + " where id=@id", pc);
        }

        public Image<Gray, byte>[] ComputeAnswer(string gid, string sid, string cid, string tmp, double percent, Image<Gray, byte>[] srcs, int singleDiff, int multiDiff, string nid)
        {
            // Recognizes a standard answer sheet and writes its answers as the correct answers in
            // History_Settings. The template text goes through Des.DecryptString before
            // deserialization, the reverse of SaveTemplate.
            Paper paper = JsonConvert.DeserializeObject<Paper>(Des.DecryptString(tmp));
            Dictionary<string, Result> resultDic = new Dictionary<string, Result>();
            DataTable dtSettings = settingsDAL.SettingsInfo(gid, sid, cid, nid);
            string[] settings = dtSettings.Rows[0]["Settings"].ToString().Split(';');//这张表是各种题目
            paper.Percent = percent > 0 ? percent : paper.Percent;
            string result = paper.Distinguish(ref srcs, settings, ref resultDic, singleDiff, multiDiff);
            string sql = "";
            ParameterCollection historyPc = new ParameterCollection();
            historyPc.Add("@gid", gid);
            historyPc.Add("@sid", sid);
            historyPc.Add("@cid", cid);
            historyPc.Add("@nid", nid);
            DataTable historyDt = db.ExecuteDataTable("select id from History where gradeid=@gid and subjectid=@sid and cardid=@cid and nameid=@nid", historyPc);
            // Takes the History id of this combination, or an empty string when there is no entry.
            string id = historyDt.Rows.Count > 0 ? (historyDt.Rows[0][0] ?? "").ToString() : "";
            DataTable dt=  settingsDAL.HistorySettingsInfo(gid, sid, cid, nid);
            if (result.StartsWith("0"))
            {
                foreach (Result r in resultDic.Values)
                {
                    // Sheets of type A write to ItemAnswer and every other type to ItemAnswer2.
                    string column = r.Ab == "A" ? "ItemAnswer" : "ItemAnswer2";
                    // Results with no objective answers are skipped, so they do not blank out the
                    // stored answers.
                    if (r.Objective.Count == 0)
                    {
                        continue;
                    }
                    foreach (DataRow row in dt.Rows)
                    {
                        string itemIndex = row["ItemIndex"].ToString();
                        // Every configured item is updated. An item this result did not return is
                        // set to an empty answer.
                        string answer = r.Objective.ContainsKey(itemIndex) ? r.Objective[itemIndex] : "";
                        sql = "update History_Settings set " + column + "=@key where historyId=@hid and itemIndex=@index";
                        ParameterCollection pc = new ParameterCollection();
                        pc.Add("@key", answer);
                        pc.Add("@hid", id);
                        pc.Add("@index", itemIndex);
                        db.ExecuteNonQuery(sql, pc);
                    }
                }

            }
            // Returns null, so callers get nothing back but the History_Settings updates.
            return null;
        }

        /// <summary>
        /// 重新识别后重设置数据
        /// </summary>
        /// <param name="gid"></param>
        /// <param name="sid"></param>
        /// <param name="cid"></param>
        /// <param name="examCode"></param>
        /// <param name="flag"></param>
        /// <param name="ab"></param>
        /// <param name="score"></param>
        /// <param name="id"></param>
        /// <param name="dt"></param>
        /// <param name="nid"></param>
        /// <returns></returns>
        public int UpdateErrorPage(string gid, string sid, string cid, string examCode, string ab, string score, string id, DataTable dt, string nid,string strsql)
        {
            string tablename = string.Format("Current_{0}_{1}_{2}_{3}", gid, sid, cid, nid);
            // flag, errormsg and score go in through string formatting, and strsql is appended as
            // further SET assignments. It must be a non-empty list of assignments, because the
            // preceding comma is fixed.
            string sql = "UPDATE " + tablename + " SET examCode=@test,abType=@ab,Name=@name,class=@class,grade=@grade,[Index]=@index,stucode=@stucode,flag={0},errormsg={1},score={2}," + strsql + " WHERE id=@id";
            string name = "";
            string className = "";
            string grade = "";
            string index = "";
            string stucode = "";
            // When no student row is supplied, flag and errormsg stay as column names, so the
            // update writes flag=flag and errormsg=ErrorMsg and keeps the old values.
            string flag = "flag";
            string errormsg = "ErrorMsg";
            // A matched student clears the error: flag becomes '0' and errormsg becomes empty.
            // Name, class, grade and student code are copied from the first row of dt, and [Index]
            // is set to empty.
            if (dt.Rows.Count > 0)
            {
                name = dt.Rows[0]["name"].ToString();
                className = dt.Rows[0]["grade"].ToString();
                grade = dt.Rows[0]["year_id"].ToString();
                index = "";
                stucode = dt.Rows[0]["Code"].ToString();
                flag = "'0'";
                errormsg = "''";
            }

            sql = string.Format(sql, flag, errormsg, score);
            ParameterCollection pc = new ParameterCollection();
            pc.Add("@test", examCode);
            pc.Add("@ab", ab);
            pc.Add("@name", name);
            pc.Add("@class", className);
            pc.Add("@grade", grade);
            pc.Add("@index", index);
            pc.Add("@stucode", stucode);
            pc.Add("@id", id);
            db.ExecuteNonQuery(sql, pc);
            // 判断题目考号是否有重复
            ParameterCollection countPc = new ParameterCollection();
            countPc.Add("@test", examCode);
            // Unlike InsertData, this count only includes rows already at flag 0. When two or more
            // share the exam number, all of them are set to -9 "duplicate exam number".
            bool isCorrect = Convert.ToInt32(db.ExecuteDataTable("select count(1) from " + tablename + " where examcode=@test and flag=0", countPc).Rows[0][0]) <= 1;
            if (!isCorrect)
            {
                ParameterCollection dupPc = new ParameterCollection();
                dupPc.Add("@test", examCode);
                db.ExecuteNonQuery("Update " + tablename + " set flag='-9',errormsg='考号重复' where examcode=@test and flag='0'", dupPc);
            }
            return 1;
        }

        /// <summary>
        /// 保存图片模板
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="paper"></param>
        /// <returns></returns>
        public bool SaveTemplate(string cardId, Paper paper)
        {
            // The Paper is serialized to JSON and passed through Des.EncryptString before storage.
            // ComputeAnswer reads it back with Des.DecryptString.
            string context = Des.EncryptString(JsonConvert.SerializeObject(paper));
            ParameterCollection pc = new ParameterCollection();
            pc.Add("@context", context);
            pc.Add("@id", cardId);
            // Returns true only when a Temp row with this id was updated.
            return db.ExecuteNonQuery("UPDATE Temp SET Context=@context WHERE id=@id", pc) > 0;
        }

        /// <summary>
        /// 删除选中
        /// </summary>
        /// <param name="gid"></param>
        /// <param name="sid"></param>
        /// <param name="cid"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        public bool DeleteSelected(string gid, string sid, string cid, string ids, string nid)
        {
            string tablename = string.Format("Current_{0}_{1}_{2}_{3}", gid, sid, cid, nid);
            // ids is a comma-separated id list placed inside IN (...), for example "3,7,9".
            // Returns true when at least one row was deleted.
            return db.ExecuteNonQuery("DELETE FROM " + tablename + " WHERE id in (" + ids + ")") > 0;
        }

    }
}
