/*
 * Manages the Temp table: add, delete, edit, and listing either all rows or one row by id. Adding
 * a row sets its code to its own id. Deleting a row also removes the History and History_Settings
 * rows whose CardId equals that id.
 */
using System.Data;
using Spirit.Data;
using Spirit.Core;

namespace Spirit.DAL
{
    public class TempDAL
    {
        /// <summary>
        /// Executor from the factory key "cs", shared by every method in the class.
        /// </summary>
        private IExecuteable db = DatabaseFactory.CreateInstance("cs");

        /// <summary>
        /// 添加试卷
        /// </summary>
        /// <param name="name"></param>
        /// <param name="length"></param>
        /// <param name="count"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        public int TempAdd(string name, int length, int count, string text, int maxNumLength, int maxObjectLength, string oil, string pageType, int scoreCount)
        {

            // After the insert, code is set to the highest id in temp, which is the row just
            // inserted when no larger id exists, e.g. a new row with id 7 gets code 7. The
            // returned count covers the whole two-statement batch.
            string sql = "Insert Into Temp(name,size,count,context,maxNumLength,maxObjectLength,objectiveItemLength,pageType,scoreCount) values(@name,@length,@count,@text,@mn,@mo,@oil,@pt,@sc);update Temp set code=(select max(id) from temp) where id=(select max(id) from temp);";
            ParameterCollection p = new ParameterCollection();
            p.Add("@text", text);
            p.Add("@mo", maxObjectLength);
            p.Add("@mn", maxNumLength);
            p.Add("@name", name);
            p.Add("@length", length);
            p.Add("@count", count);
            p.Add("@pt", pageType);
            p.Add("@oil", oil);
            p.Add("@sc", scoreCount);
            return db.ExecuteNonQuery(sql, p);
        }

        /// <summary>
        /// 删除试卷
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int TempDel(string id)
        {

            ParameterCollection p = new ParameterCollection();
            p.Add("@id", id);
            // The Temp row is deleted first, then item rows of History entries whose CardId equals
            // the id, then those History entries. The settings delete must come before the History
            // delete, because its subquery reads History.
            return db.ExecuteNonQuery("delete from Temp where id=@id;delete from History_Settings where HistoryId in (select id from History where CardId=@id);delete from History where CardId=@id;", p);
        }

        /// <summary>
        /// 修改试卷
        /// </summary>
        /// <param name="id"></param>
        /// <param name="code"></param>
        /// <param name="name"></param>
        /// <param name="length"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public int TempEdit(string id, string code, string name, string length, string count)
        {
            // code is reset to the row's own id, the same rule TempAdd applies. The name, size and
            // count come from the parameters.
            string sql = "update Temp set code=id,name=@name,size=@length,count=@count where id=@id";
            ParameterCollection p = new ParameterCollection();
            p.Add("@code", code);
            p.Add("@name", name);
            p.Add("@length", length);
            p.Add("@count", count);
            p.Add("@id", id);
            return db.ExecuteNonQuery(sql, p);
        }

        /// <summary>
        /// 获取试卷
        /// </summary>
        /// <returns></returns>
        public DataTable TempInfo()
        {
            return db.ExecuteDataTable("select * from Temp");
        }
        /// <summary>
        /// Returns the matching row by id, or an empty table when none exists.
        /// </summary>
        public DataTable TempInfo(string id)
        {
            ParameterCollection p = new ParameterCollection();
            p.Add("@id", id);
            return db.ExecuteDataTable("select * from Temp where id=@id", p);
        }
    }
}
