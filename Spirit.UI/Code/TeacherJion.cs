namespace Spirit.UI.Code
{
    /// <summary>
    /// 老师类
    /// </summary>
    public struct TeacherJion
    {
        /// <summary>
        /// 学生集合
        /// </summary>
        public content content;

        /// <summary>
        /// 错误编号
        /// </summary>
        public string errorCode { get; set; }

        /// <summary>
        /// 信息
        /// </summary>
        public string msg { get; set; }
    }
}
