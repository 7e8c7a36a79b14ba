namespace Spirit.UI.Code
{
    /// <summary>
    /// 用户体
    /// </summary>
    public class LoginUser
    {
        /// <summary>
        /// 用户名
        /// </summary>
        public string username { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string password { get; set; }
    }
}
