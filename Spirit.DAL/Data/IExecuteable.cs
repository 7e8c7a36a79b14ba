/*
 * Runs SQL with optional named parameters and returns a scalar, an affected-row count or a filled
 * DataTable.
 */
using System.Data;

namespace Spirit.Data
{
    /// <summary>
    /// 执行SQL的数据库
    /// </summary>
    public interface IExecuteable
    {
        object ExecuteScalar(string sql, ParameterCollection pc = null);

        int ExecuteNonQuery(string sql, ParameterCollection pc = null);

        DataTable ExecuteDataTable(string sql, ParameterCollection pc = null);
    }
}
