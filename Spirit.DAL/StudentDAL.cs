/*
 * Maintains the student table through single-row add, edit and delete by id, filtered listing,
 * clearing, and bulk import from a DataTable. Writes use named parameters and return
 * ExecuteNonQuery's count. The bulk import builds one begin/commit batch with numbered parameters
 * for each row.
 */
using System.Data;
using Spirit.Data;
using System.Text;

namespace Spirit.DAL
{
    public class StudentDAL
    {
        /// <summary>
        /// Executor from the factory key "cs", used for every statement in the class.
        /// </summary>
        private IExecuteable db = DatabaseFactory.CreateInstance("cs");

        /// <summary>
        /// 添加学生信息
        /// </summary>
        /// <param name="examCode"></param>
        /// <param name="name"></param>
        /// <param name="className"></param>
        /// <param name="grade"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public int StudentAdd(string examCode, string name, string className, string grade, string index, string stuCode)
        {

            // index is bracketed because INDEX is an SQL keyword, so the bare name cannot be used
            // as a column.
            string sql = "insert into student(examcode,name,class,grade,[index],stuCode) values(@code,@name,@class,@grade,@index,@stuCode)";
            ParameterCollection p = new ParameterCollection();
            p.Add("@code", examCode);
            p.Add("@name", name);
            p.Add("@class", className);
            p.Add("@grade", grade);
            p.Add("@index", index);
            p.Add("@stuCode", stuCode);
            return db.ExecuteNonQuery(sql, p);
        }

        /// <summary>
        /// 删除学生信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int StudentDel(string id)
        {
            ParameterCollection p = new ParameterCollection();
            p.Add("@id", id);
            // Returns 0 when no student has that id.
            return db.ExecuteNonQuery("delete from student where id=@id", p);
        }

        /// <summary>
        /// 修改学生信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="examCode"></param>
        /// <param name="name"></param>
        /// <param name="className"></param>
        /// <param name="grade"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public int StudentEdit(string id, string examCode, string name, string className, string grade, string index, string stuCode)
        {

            string sql = "update student set examcode=@code,name=@name,class=@class,grade=@grade,[index]=@index,[stuCode]=@stuCode where id=@id";
            ParameterCollection p = new ParameterCollection();
            p.Add("@id", id);
            p.Add("@code", examCode);
            p.Add("@name", name);
            p.Add("@class", className);
            p.Add("@grade", grade);
            p.Add("@index", index);
            p.Add("@stuCode", stuCode);
            return db.ExecuteNonQuery(sql, p);
        }

        /// <summary>
        /// 获取学生信息
        /// </summary>
        /// <returns></returns>
        public DataTable StudentInfo(string where = "1=1")
        {
            // The where argument is inserted verbatim as the SQL condition. The default 1=1
            // returns every row.
            return db.ExecuteDataTable("select * from student where " + where);
        }

        /// <summary>
        /// 清空学生基本信息表
        /// </summary>
        /// <returns></returns>
        public int StudentClear()
        {
            // Removes every student row, regardless of grade, and returns how many were deleted.
            return db.ExecuteNonQuery("delete from student");
        }

        /// <summary>
        /// 导入学生基本表
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public int StudentInsert(DataTable data, string grade)
        {
            // Every kept row becomes one insert inside a single begin/commit batch, run by one
            // call. The grade is shared by all rows through @g.
            StringBuilder sb = new StringBuilder();
            sb.Append("begin;");
            ParameterCollection p = new ParameterCollection();
            p.Add("@g", grade);
            int n = 0;
            bool hasStuCode = false;
            bool hasIndex = false;
            // Columns are read by position: 0 exam code, 1 name, 2 class, then an optional 3
            // student code and 4 index. With only three columns, both optional values are stored
            // as empty strings.
            if (data.Columns.Count > 3) hasStuCode = true;
            if (data.Columns.Count > 4) hasIndex = true;
            foreach (DataRow dr in data.Rows)
            {
                // A null, DBNull or empty exam code yields an empty string, so that row is skipped
                // and uses no parameter number.
                string examCode = (dr[0] ?? "").ToString();
                if (string.IsNullOrEmpty(examCode))
                {
                    continue;
                }
                string name = (dr[1] ?? "").ToString();
                string stuCode = "";
                if (hasStuCode)
                    stuCode = (dr[3] ?? "").ToString();
                string className = (dr[2] ?? "").ToString();

                string index = "";
                if (hasIndex)
                    index = (dr[4] ?? "").ToString();

                // The n suffix keeps each row's parameter names distinct, e.g. the third kept row
                // uses @e2, @n2, @c2, @i2 and @s2.
                sb.Append("insert into student(examcode,name,class,grade,[index],stucode) values(@e" + n + ",@n" + n + ",@c" + n + ",@g,@i" + n + ",@s" + n + ");");
                p.Add("@e" + n, examCode);
                p.Add("@n" + n, name);
                p.Add("@c" + n, className);
                p.Add("@i" + n, index);
                p.Add("@s" + n, stuCode);
                n++;

            }
            sb.Append("commit;");
            // A table with no usable rows still runs "begin;commit;" with only @g bound.
            return db.ExecuteNonQuery(sb.ToString(), p);
        }


    }
}
