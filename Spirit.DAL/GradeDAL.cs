/*
 * Provides add, delete, edit and list operations on the Grade table, each running through the
 * class's executor and returning either the affected-row count or a DataTable. Each write method
 * builds a parameter collection for its statement. Deleting a grade first removes the students
 * whose grade column holds that grade's name.
 */
using System.Data;
using Spirit.Data;

namespace Spirit.DAL
{
    public class GradeDAL
    {
        /// <summary>
        /// Executor created from the factory key "cs". Every method of the class runs its SQL
        /// through this one instance.
        /// </summary>
        private IExecuteable db = DatabaseFactory.CreateInstance("cs");

        /// <summary>
        /// 添加年级
        /// </summary>
        /// <param name="code"></param>
        /// <param name="name"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public int GradeAdd(string code, string name, string path)
        {

            string sql = "insert into Grade(code,name,path) values(@code,@name,@path)";
            ParameterCollection p = new ParameterCollection();
            p.Add("@code", code);
            p.Add("@name", name);
            p.Add("@path", path);
            return db.ExecuteNonQuery(sql, p);
        }

        /// <summary>
        /// 删除年级
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int GradeDel(string id)
        {
            ParameterCollection p = new ParameterCollection();
            p.Add("@id", id);
            // Students reference a grade by its name, not its id, so they are removed through a
            // subquery on that name. This must run while the grade row still exists, or the
            // subquery finds nothing. The row count of this statement is discarded.
            db.ExecuteNonQuery("delete from Student where grade=(SELECT `name` from Grade where id=@id)", p);
            ParameterCollection p2 = new ParameterCollection();
            p2.Add("@id", id);
            // Only the grade delete's count is returned, e.g. 1 when the id existed and 0
            // otherwise.
            return db.ExecuteNonQuery("delete from grade where id=@id", p2);
        }

        /// <summary>
        /// 修改年级
        /// </summary>
        /// <param name="id"></param>
        /// <param name="code"></param>
        /// <param name="name"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public int GradeEdit(string id, string code, string name, string path)
        {

            string sql = "update grade set code=@code,name=@name,path=@path where id=@id";
            ParameterCollection p = new ParameterCollection();
            p.Add("@code", code);
            p.Add("@name", name);
            p.Add("@path", path);
            p.Add("@id", id);
            return db.ExecuteNonQuery(sql, p);
        }

        /// <summary>
        /// 获取年级信息
        /// </summary>
        /// <returns></returns>
        public DataTable GradeInfo()
        {
            // codeName joins code and name with SQLite's || operator, e.g. code "01" and name "G7"
            // give "01-G7".
            return db.ExecuteDataTable("select *,code||'-'||name as 'codeName' from grade");
        }


    }
}
