/*
 * Stores an answer-card configuration for each grade, subject, card and name id combination, and
 * reads it back. SettingsSave replaces any History row for that key with a new one. It writes one
 * History_Settings row per question index parsed from the settings string. It then recreates a
 * Current_{grade}_{subject}_{card}_{name} results table whose columns depend on those indexes and
 * the score count. The read methods query History and History_Settings by the same four ids, the
 * Update methods set flags in the generated table, and the GetTop methods return ids from the
 * newest History row, falling back to "0".
 */
using System;
using System.Linq;
using Spirit.Data;
using System.Data;
using Spirit.Core;
using Newtonsoft.Json;

namespace Spirit.DAL
{
    public class SettingsDAL
    {
        /// <summary>
        /// Executor from the factory key "cs", shared by every method of the class.
        /// </summary>
        private IExecuteable db = DatabaseFactory.CreateInstance("cs");


        /// <summary>
        /// 保存科目设置
        /// </summary>
        /// <param name="gradeId"></param>
        /// <param name="subjectId"></param>
        /// <param name="cardId"></param>
        /// <param name="settings"></param>
        /// <returns></returns>
        public int SettingsSave(string subName, bool checkAB, bool checkScore, int numIndex, int numLength, string gradeId, string subjectId, string cardId, string settings, double maxSubScore, int scoreCount, string nameId, string length, string pageTypes)
        {

            ParameterCollection hp = new ParameterCollection();
            hp.Add("@gid", gradeId);
            hp.Add("@sid", subjectId);
            hp.Add("@cid", cardId);
            hp.Add("@nid", nameId);
            // ExecuteScalar yields null when no History row matches the four ids; that case is
            // treated as id 0 below.
            object objHisId = db.ExecuteScalar("select id from History where GradeId=@gid and SubjectId=@sid AND CardId=@cid AND  NameId=@nid", hp);
            if (objHisId == null)
            {
                objHisId = 0;
            }
            int historyId = Convert.ToInt32(objHisId);
            // The existing configuration is removed first, its item rows and then the History row,
            // so the insert below does not add a second configuration for the same key.
            if (historyId > 0)
            {
                ParameterCollection dp = new ParameterCollection();
                dp.Add("@gid", gradeId);
                dp.Add("@sid", subjectId);
                dp.Add("@cid", cardId);
                dp.Add("@nid", nameId);
                // historyId is an int, so it is written into the SQL text directly. The key
                // columns go through parameters.
                db.ExecuteNonQuery("delete from History_Settings where historyId='" + historyId + "';delete from History where GradeId=@gid and SubjectId=@sid AND CardId=@cid AND  NameId=@nid;", dp);
            }

            // The History insert and "select max(id)" run as one batch, so ExecuteScalar returns
            // the new row's id, which every item row then references.
            ParameterCollection p = new ParameterCollection();
            p.Add("@gid", gradeId);
            p.Add("@sid", subjectId);
            p.Add("@cid", cardId);
            p.Add("@cab", checkAB);
            p.Add("@cs", checkScore);
            p.Add("@ni", numIndex);
            p.Add("@nl", numLength);
            p.Add("@set", settings);
            p.Add("@ms", maxSubScore);
            p.Add("@sc", scoreCount);
            p.Add("@nid", nameId);

            // 插入卡的配置以及科目信息
            historyId = Convert.ToInt32(db.ExecuteScalar("insert into History(GradeId,SubjectId,CardId,CheckAB,CheckScore,NumIndex,NumLength,settings,maxScore,scoreCount,NameId) Values(@gid,@sid,@cid,@cab,@cs,@ni,@nl,@set,@ms,@sc,@nid);select max(id) from History", p));
            // 获取所有答题区域的配置
            string inSql = "begin;";

            // These parameters are shared by every item row: subject name, page types and name id.
            // Each settings segment k adds its own @pro{k} and @sub{k}.
            ParameterCollection ip = new ParameterCollection();
            ip.Add("@hsn", subName);
            ip.Add("@hpt", pageTypes);
            ip.Add("@hnid", nameId);
            int k = 0;

            // Accumulates one VARCHAR column defaulting to '#' per question index, e.g. a segment
            // from 1 to 3 yields columns [1], [2] and [3].
            string Current_Field = "";
            // Ends as the end index of the last segment processed, not the largest end seen. It is
            // stored as Objlength.
            int maxIndex = 0;
            // Each ';'-separated segment holds six comma-separated fields: start index, end index,
            // item type, child subject, max score and partial score, e.g. "1,5,t,s,2,1" covers
            // items 1 to 5. A segment with fewer fields or non-numeric numbers throws, and by then
            // the new History row has already been inserted.
            foreach (string r in settings.Split(';'))
            {
                int start = Convert.ToInt32(r.Split(',')[0]);
                int end = Convert.ToInt32(r.Split(',')[1]);
                string proT = r.Split(',')[2];
                string subT = r.Split(',')[3];
                double maxS = Convert.ToDouble(r.Split(',')[4]);
                double partS = Convert.ToDouble(r.Split(',')[5]);
                ip.Add("@pro" + k, proT);
                ip.Add("@sub" + k, subT);
                // The range is inclusive. A start greater than its end adds no rows and no columns
                // for that segment.
                for (int i = start; i <= end; i++)
                {
                    Current_Field += "[" + i + "] VARCHAR DEFAULT '#',";
                    // Looks up this index's entry in the length string, giving 0 when it has none.
                    int len = GetLength(length, i.ToString());
                    // Numeric values are concatenated as quoted literals, while text values go
                    // through parameters. ItemAnswer starts empty and can later be set by
                    // AnswerSave.
                    inSql += "insert into History_Settings(HistoryId,ItemIndex,ItemMaxScore,ItemPartScore,ItemType,ItemAnswer,ItemSubject,ItemChlidSubject,ItemLength,pageType,NameId) Values('" + historyId + "','" + i + "','" + maxS + "','" + partS + "',@pro" + k + ",'" + "" + "',@hsn,@sub" + k + ",'" + len + "',@hpt,@hnid);";
                }
                maxIndex = end;
                k++;
            }
            // The commit closes the item inserts only. The table rebuild in the field string runs
            // after it.
            inSql += "commit;";

            string cur_score = "";
            // Score columns are added only when checkScore is set, e.g. scoreCount 3 gives S1, S2
            // and S3 as REAL columns defaulting to 0; with 0 or a negative count none are added.
            if (checkScore)
            {
                for (int i = 0; i < scoreCount; i++)
                {
                    cur_score += "S" + (i + 1) + " REAL DEFAULT (0),";
                }
            }

            // This batch stores maxIndex as Objlength, drops and recreates the results table with
            // fixed student columns plus the item and score columns built above, empties it, and
            // resets its AUTOINCREMENT counter in sqlite_sequence. Current_Field and cur_score
            // each end in a comma, which the following Flag column completes.
            string field = string.Format("update history set Objlength={0} where id={1};Drop TABLE IF EXISTS Current_{2}_{3}_{4}_{5};CREATE TABLE IF NOT EXISTS Current_{2}_{3}_{4}_{5} ( Id INTEGER PRIMARY KEY AUTOINCREMENT,ExamCode VARCHAR,Name     VARCHAR,Class    VARCHAR,Grade    VARCHAR,[Index]  INT,StuCode  VARCHAR,Context  TEXT,{6}{7}Flag     INT,ErrorMsg TEXT,Path     TEXT,ABType   VARCHAR,Score    REAL DEFAULT (0),CheckDate DATETIME DEFAULT (datetime('now')),Checked   BOOLEAN  DEFAULT (0),SN TEXT,IsReread INT DEFAULT (-1),nid VARCHAR,UpCj INT DEFAULT (0),UpImage INT DEFAULT (0));DELETE FROM Current_{2}_{3}_{4}_{5};UPDATE sqlite_sequence SET seq = 0 WHERE name = 'Current_{2}_{3}_{4}_{5}';", maxIndex, historyId, gradeId, subjectId, cardId, nameId, Current_Field, cur_score);
            // The item batch and the table rebuild go out as one call sharing ip; the method
            // returns what ExecuteNonQuery reports for the combined text.
            return db.ExecuteNonQuery(inSql + field, ip);
        }

        /// <summary>
        /// 获取科目信息
        /// </summary>
        /// <param name="graId"></param>
        /// <param name="subId"></param>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public DataTable SettingsInfo(string graId, string subId, string cardId, string nameId)
        {
            // Returns every History row for the four-id key; this is empty when SettingsSave has
            // not run for it.
            return db.ExecuteDataTable("select * from history where GradeId=@gid and SubjectId=@sid AND CardId=@cid AND  NameId=@nid", IdParameters(graId, subId, cardId, nameId));
        }

        /// <summary>
        /// 获取题目信息
        /// </summary>
        /// <param name="graId"></param>
        /// <param name="subId"></param>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public DataTable HistorySettingsInfo(string graId, string subId, string cardId, string nameId)
        {
            // Returns the item rows of every History row that matches the key, in whatever order
            // the database returns them.
            return db.ExecuteDataTable("select * from history_Settings where historyId in (select id from history where GradeId=@gid and SubjectId=@sid AND CardId=@cid AND NameId=@nid)", IdParameters(graId, subId, cardId, nameId));
        }

        private static ParameterCollection IdParameters(string graId, string subId, string cardId, string nameId)
        {
            ParameterCollection p = new ParameterCollection();
            p.Add("@gid", graId);
            p.Add("@sid", subId);
            p.Add("@cid", cardId);
            p.Add("@nid", nameId);
            return p;
        }

        /// <summary>
        /// 重置生成的表需要传的状态
        /// </summary>
        /// <param name="graId"></param>
        /// <param name="subId"></param>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public int UpdateStuInfo(string graId, string subId, string cardId, string nameId, string strcode)
        {
            // The table name is formed exactly as in SettingsSave, so the same id strings must be
            // passed to reach the generated table.
            string table = string.Format("Current_{0}_{1}_{2}_{3}", graId, subId, cardId, nameId);

            // An empty code list sets the flag on every row.
            if (strcode == "")
            {
                return db.ExecuteNonQuery("update " + table + " set upcj=1");
            }
            ParameterCollection p = CodeParameters(strcode);
            // Otherwise rows whose ExamCode is in the list keep their value and all other rows get
            // upcj=1, e.g. "101,102" becomes NOT IN (@c0,@c1).
            return db.ExecuteNonQuery("update " + table + " set upcj=1  where ExamCode not in (" + string.Join(",", p.Keys) + ")", p);
        }

        /// <summary>
        /// 重置生成的表需要传的图片标记位状态
        /// </summary>
        /// <param name="graId"></param>
        /// <param name="subId"></param>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public int UpdateStuImageInfo(string graId, string subId, string cardId, string nameId, string strcode)
        {
            string table = string.Format("Current_{0}_{1}_{2}_{3}", graId, subId, cardId, nameId);

            if (strcode == "")
            {
                return db.ExecuteNonQuery("update " + table + " set UpImage=1");
            }
            ParameterCollection p = CodeParameters(strcode);
            // Same rule as UpdateStuInfo, applied to the UpImage flag.
            return db.ExecuteNonQuery("update " + table + " set UpImage=1  where ExamCode not in (" + string.Join(",", p.Keys) + ")", p);
        }

        /// <summary>
        /// 逗号分隔的考号，每个考号一个参数
        /// </summary>
        private static ParameterCollection CodeParameters(string strcode)
        {
            ParameterCollection p = new ParameterCollection();
            // Codes are split on commas without trimming, so " 101" does not match "101", and
            // empty segments become empty-string parameters.
            foreach (string code in strcode.Split(','))
            {
                // p.Count grows with each Add, so the names run @c0, @c1, and so on, matching the
                // Keys joined by the callers.
                p.Add("@c" + p.Count, code);
            }
            return p;
        }

        /// <summary>
        /// Parses length strings of the form "3-2|4-5". It returns the number after the dash in the
        /// first '|' segment that starts with index followed by '-', e.g. index 4 gives 5, and
        /// returns 0 when no segment matches. The dash in the prefix keeps index 1 from matching
        /// "12-3".
        /// </summary>
        private int GetLength(string text, string index)
        {
            foreach (string r in text.Split('|'))
            {
                if (r.StartsWith(index + "-"))
                {
                    return Convert.ToInt32(r.Split('-')[1]);
                }
            }
            return 0;
        }

        /// <summary>
        /// 保存历史信息的答案
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int AnswerSave(string id, string answerA, string answerB, string maxScore, string partScore)
        {
            ParameterCollection p = new ParameterCollection();
            p.Add("@a", answerA);
            p.Add("@b", answerB);
            p.Add("@ms", maxScore);
            p.Add("@ps", partScore);
            p.Add("@id", id);
            // Targets a single History_Settings row by its own id. It stores two answers,
            // itemAnswer and itemAnswer2, along with that item's scores.
            return db.ExecuteNonQuery("update history_settings set itemAnswer=@a,itemAnswer2=@b,ItemMaxScore=@ms,ItemPartScore=@ps where id=@id", p);
        }

        /// <summary>
        /// 获取最近一次的年级
        /// </summary>
        /// <returns></returns>
        public string GetTopGrade()
        {
            // The newest History row is the one with the highest id. The method returns "0" when
            // the table is empty.
            object gradeid = db.ExecuteScalar("select Gradeid from History order by id desc limit 1");
            return (gradeid ?? "0").ToString();
        }

        /// <summary>
        /// 获取最近一次的科目
        /// </summary>
        /// <param name="gradeId"></param>
        /// <returns></returns>
        public string GetTopSubject(string gradeId)
        {
            ParameterCollection p = new ParameterCollection();
            p.Add("@gid", gradeId);
            // The same newest-row rule, limited to the given grade.
            object subjectId = db.ExecuteScalar("select SubjectId from History where gradeId=@gid order by id desc limit 1", p);
            return (subjectId ?? "0").ToString();
        }

        /// <summary>
        /// 获取最近一次的试卷
        /// </summary>
        /// <param name="gradeId"></param>
        /// <param name="subjectId"></param>
        /// <returns></returns>
        public string GetTopCard(string gradeId, string subjectId)
        {
            ParameterCollection p = new ParameterCollection();
            p.Add("@gid", gradeId);
            p.Add("@sid", subjectId);
            object cardId = db.ExecuteScalar("select CardId from History where gradeId=@gid and SubjectId=@sid order by id desc limit 1", p);
            // A null result, meaning no match, is turned into "0", as in the other GetTop methods.
            if (cardId == null)
            {
                cardId = "0";
            }
            return cardId.ToString();
        }

        /// <summary>
        /// 获取客观题目的最大索引
        /// </summary>
        /// <param name="gradeId"></param>
        /// <param name="subjectId"></param>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public int GetObjMaxIndex(string gradeId, string subjectId, string cardId, string nameId)
        {
            ParameterCollection p = new ParameterCollection();
            p.Add("@gid", gradeId);
            p.Add("@sid", subjectId);
            p.Add("@cid", cardId);
            p.Add("@nid", nameId);
            // Objlength is set by SettingsSave to its maxIndex. Convert.ToInt32 turns a null
            // result, meaning no matching row, into 0.
            return Convert.ToInt32(db.ExecuteScalar("select objLength from history where gradeId=@gid and subjectId=@sid and cardId=@cid and  NameId=@nid", p));
        }

        /// <summary>
        /// 获取准考证的长度
        /// </summary>
        /// <param name="gradeId"></param>
        /// <param name="subjectId"></param>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public int GetNumMaxIndex(string gradeId, string subjectId, string cardId, string nameId)
        {
            ParameterCollection p = new ParameterCollection();
            p.Add("@gid", gradeId);
            p.Add("@sid", subjectId);
            p.Add("@cid", cardId);
            p.Add("@nid", nameId);
            // NumLength is the numLength value passed to SettingsSave; a null result for a missing
            // row becomes 0.
            return Convert.ToInt32(db.ExecuteScalar("select NumLength from history where gradeId=@gid and subjectId=@sid and cardId=@cid and  NameId=@nid", p));
        }
    }
}
