using System.Collections.Generic;

namespace Spirit.Data
{
    /// <summary>
    /// SQL参数集合：参数名（与SQL中的写法一致，如"@id"）和值
    /// </summary>
    public class ParameterCollection : Dictionary<string, object>
    {
    }
}
