/*
 * Holds a teacher's id, grade and class together with an error code, a message and a list of
 * students. Each value sits in a public field that a matching public property reads and writes
 * directly, so both views share one storage slot. The only way to build one is the six-argument
 * constructor, which assigns every field from its arguments.
 */
using System.Collections.Generic;

namespace Spirit.UI.Code
{
    /// <summary>
    /// 老师类
    /// </summary>
    public class Teacher
    {
        #region 老师属性
        /// <summary>
        /// 老师ID
        /// </summary>
        public string teauid;
        /// <summary>
        /// 授课年级
        /// </summary>
        public string teagrade;
        /// <summary>
        /// 授课班级
        /// </summary>
        public string teaclass;

        /// <summary>
        /// 老师ID
        /// </summary>
        public string Teauid
        {
            // Field and property are both public and share storage, so a write through either one
            // is seen by the other.
            get
            {
                return teauid;
            }
            set
            {
                teauid = value;
            }
        }

        /// <summary>
        /// 授课年级
        /// </summary>
        public string Teagrade
        {
            get
            {
                return teagrade;
            }
            set
            {
                teagrade = value;
            }
        }

        /// <summary>
        /// 授课班级
        /// </summary>
        public string Teaclass
        {
            get
            {
                return teaclass;
            }
            set
            {
                teaclass = value;
            }
        }
        /// <summary>
        /// 错误编号
        /// </summary>
        public string errorCode;

        /// <summary>
        /// 错误编号
        /// </summary>
        public string ErrorCode
        {
            get
            {
                return errorCode;
            }
            set
            {
                errorCode = value;
            }
        }

        /// <summary>
        /// 信息
        /// </summary>
        public string msg;

        /// <summary>
        /// 信息
        /// </summary>
        public string Msg
        {
            get
            {
                return msg;
            }
            set
            {
                msg = value;
            }
        }

        /// <summary>
        /// 学生集合
        /// </summary>
        public List<student> StuList;

        #endregion 老师属性

        /// <param name="teauid">老师id</param>
        /// <param name="teagrade">年级</param>
        /// <param name="teaclass">班级</param>
        public Teacher(string teauid, string teagrade, string teaclass, string errorCode, string msg, List<student> StuList)
        {
            // No parameterless constructor is declared, so every instance comes from here. The
            // student list is stored as the same reference the caller passed, so later changes to
            // that list show through StuList.
            this.teauid = teauid;
            this.teagrade = teagrade;
            this.teaclass = teaclass;
            this.errorCode = errorCode;
            this.msg = msg;
            this.StuList = StuList;
        }
    }
}
