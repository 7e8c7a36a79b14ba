/*
 * Provides add, delete, edit and list operations on the subject table. Each runs one parameterized
 * statement through the class's executor and returns the affected-row count or the full table.
 */
using System.Data;
using Spirit.Data;

namespace Spirit.DAL
{
    public class SubjectDAL
    {
        /// <summary>
        /// Executor from the factory key "cs", shared by all methods in the class.
        /// </summary>
        private IExecuteable db = DatabaseFactory.CreateInstance("cs");

        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="code"></param>
        /// <param name="name"></param>
        /// <param name="path"></param>
        /// <param name="temp"></param>
        /// <returns></returns>
        public int SubjectAdd(string code, string name, string path, string temp)
        {

            // All four values are stored exactly as given. The method returns 1 when the insert
            // succeeds.
            string sql = "insert into subject(code,name,path,temp) values(@code,@name,@path,@temp)";
            ParameterCollection p = new ParameterCollection();
            p.Add("@code", code);
            p.Add("@name", name);
            p.Add("@path", path);
            p.Add("@temp", temp);
            return db.ExecuteNonQuery(sql, p);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int SubjectDel(string id)
        {

            ParameterCollection p = new ParameterCollection();
            p.Add("@id", id);
            // Only the subject row is removed; unlike GradeDel, no dependent rows are deleted
            // here.
            return db.ExecuteNonQuery("delete from subject where id=@id", p);
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="id"></param>
        /// <param name="code"></param>
        /// <param name="name"></param>
        /// <param name="path"></param>
        /// <param name="temp"></param>
        /// <returns></returns>
        public int SubjectEdit(string id, string code, string name, string path, string temp)
        {
            string sql = "update subject set code=@code,name=@name,path=@path,temp=@temp where id=@id";
            ParameterCollection p = new ParameterCollection();
            p.Add("@code", code);
            p.Add("@name", name);
            p.Add("@path", path);
            p.Add("@temp", temp);
            p.Add("@id", id);
            // The id parameter selects the row; the method returns 0 when no subject has that id,
            // so nothing changes.
            return db.ExecuteNonQuery(sql, p);
        }

        /// <summary>
        /// 获取全部数据
        /// </summary>
        /// <returns></returns>
        public DataTable SubjectInfo()
        {
            // Returns all columns of every subject row, unfiltered and in the database's default
            // order.
            return db.ExecuteDataTable("select * from subject");
        }


    }
}
