/*
 * Holds the client's shared state in static fields, along with the calls that fill it: server URLs
 * built from configuration, the logged-in teacher, and the exam-room and template lists. Login
 * posts credentials through WebResponseJson and stores the reply in TeacherJions.
 * InitialPersonList then uses that user's uid to fetch exam rooms and templates, saves any new
 * templates to the local database and rebuilds Temp. BindSelectors binds combo boxes to these
 * lists. The calls must run in that order, since each reads fields the one before sets.
 * List2DataTable and Distinct are standalone DataTable helpers.
 */
using Newtonsoft.Json;
using Spirit.Core;
using Spirit.DAL;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using TwainDotNet.TwainNative;

namespace Spirit.UI.Code
{
    public class General
    {
        /// <summary>
        /// Static initializers run in declaration order, so ServerIP is set before the URL fields
        /// below read it. The URLs are fixed once the class loads and do not follow later changes
        /// to ServerIP.
        /// </summary>
        public static string ServerIP = ConfigurationManager.AppSettings["ServerIP"] ?? "203.0.113.10:8003";
        public static string SportFileUploadServerUrl = string.Format("http://{0}/FileUpload.asmx", ServerIP);
        public static string ScoreServerUrl = string.Format("http://{0}/Score.ashx", ServerIP);
        public static string LoginServerUrl = string.Format("http://{0}/Login.ashx", ServerIP);
        public static string NameTestServerUrl = string.Format("http://{0}/NameTest.ashx", ServerIP);
        public static string TempServerUrl = string.Format("http://{0}/Temp.ashx", ServerIP);
        public static List<Teacher> TeaList;
        public static TeacherJion TeacherJions;
        public static List<Nametest> TestList;
        public static NameTestList NameTestList;
        public static TempList TempList;
        public static List<Temp> Temp;
        public static importData importData;
        public static checkPath checkPath;
        /// <summary>
        /// 初始化用户数据
        /// </summary>
        public static void InitialPersonList()
        {
            // This needs a successful Login first, since TeacherJions is only set there. The same
            // uid body is posted to both the exam-room and template endpoints.
            string uid = "{\"uid\":\"" + TeacherJions.content.uid + "\"}";
            NameTestList = JSON.Parse<NameTestList>(WebResponseJson(NameTestServerUrl, uid));
            TempList = JSON.Parse<TempList>(WebResponseJson(TempServerUrl, uid));

            TempDAL tempDal = new TempDAL();
            // dt is read once before the loop, so if two remote templates share a name that is
            // missing locally, both are added.
            DataTable dt = tempDal.TempInfo();
            foreach (Tempinfo item in TempList.content)
            {
                // 本地没有的模板才保存
                if (dt.Rows.Cast<DataRow>().Any(r => r["name"].ToString() == item.name))
                {
                    continue;
                }
                // The stored context stays encrypted. It is decrypted only to derive the summary
                // columns: the largest TestLength, the sum of ObjectiveLength, all OptionLength
                // values joined into one string, and the page type AB or A.
                Paper paper = JsonConvert.DeserializeObject<Paper>(Des.DecryptString(item.context));
                tempDal.TempAdd(item.name, paper.Length, paper.PageCount, item.context,
                    paper.TemplateA.Max(x => x.TestLength), paper.TemplateA.Sum(x => x.ObjectiveLength),
                    string.Concat(paper.TemplateA.Select(x => x.OptionLength)), paper.IsAb ? "AB" : "A", paper.ScoreGroupCount);
            }

            // Temp is reread from the database after the inserts, so it lists both the earlier
            // local templates and the ones just saved.
            Temp = new List<Temp>();
            foreach (DataRow row in tempDal.TempInfo().Rows)
            {
                Temp.Add(new Temp
                {
                    id = row["id"].ToString(),
                    Code = row["code"].ToString(),
                    Name = row["name"].ToString(),
                    Size = Convert.ToInt32(row["size"]),
                    Count = row["count"].ToString(),
                    Context = row["context"].ToString(),
                    MaxNumLength = row["maxNumLength"].ToString(),
                    MaxObjectLength = row["maxObjectLength"].ToString(),
                    ObjectiveItemLength = row["objectiveItemLength"].ToString(),
                    pageType = row["pageType"].ToString(),
                    ScoreCount = row["scoreCount"].ToString()
                });
            }
        }

        /// <summary>
        /// 登录，成功返回空，失败返回提示信息
        /// </summary>
        public static string Login(string username, string password)
        {
            LoginUser user = new LoginUser { username = username, password = password };
            string result = WebResponseJson(LoginServerUrl, JSON.Stringify(user));
            // WebResponseJson reports failures as text with this prefix instead of throwing, so
            // the message goes straight back to the caller.
            if (result.StartsWith("错误："))
            {
                return result;
            }
            TeacherJions = JSON.Parse<TeacherJion>(result);
            // Only errorCode "0" counts as success; otherwise the server's msg is returned.
            // TeacherJions is overwritten even when the server rejects the login.
            return TeacherJions.errorCode == "0" ? "" : TeacherJions.msg;
        }

        /// <summary>
        /// 绑定考试卡、年级、科目和考场下拉框（标答录入、试卷录入、上传数据共用）
        /// </summary>
        public static void BindSelectors(ComboBox cbxCard, ComboBox cbxGrade, ComboBox cbxSubject, ComboBox cbxName)
        {
            //绑定考试卡
            cbxCard.DataSource = Temp;

            //绑定年级
            cbxGrade.DataSource = new BindingSource(TeacherJions.content, null);
            // Grade and subject each get their own BindingSource over the same list, so a choice
            // in one box does not move the other. Setting SelectedIndex to 0 throws
            // ArgumentOutOfRangeException if the bound list is empty.
            cbxGrade.SelectedIndex = 0;
            cbxGrade.DisplayMember = "year";
            cbxGrade.ValueMember = "year_id";

            //绑定科目
            cbxSubject.DataSource = new BindingSource(TeacherJions.content, null);
            cbxSubject.SelectedIndex = 0;
            cbxSubject.DisplayMember = "subject";
            cbxSubject.ValueMember = "subject_id";

            //绑定考场
            cbxName.DataSource = new BindingSource(NameTestList.content, null);
            cbxName.SelectedIndex = 0;
            cbxName.DisplayMember = "name";
            cbxName.ValueMember = "test_id";
        }

        /// <summary>
        /// 以输入json格式流的方式提交数据
        /// </summary>
        /// <param name="Url"></param>
        /// <param name="Jsonparam"></param>
        /// <returns></returns>
        public static string WebResponseJson(string Url, string Jsonparam)
        {
            string retString = "";
            // This method never throws. The outer catch covers a malformed Url in
            // HttpWebRequest.Create, and the inner one covers network and server errors. Both
            // return the message prefixed with 错误：, which Login checks for.
            try
            {
                HttpWebRequest hwr = (HttpWebRequest)HttpWebRequest.Create(Url);
                hwr.Method = "POST";
                // The JSON text is sent as the raw body under a form-urlencoded content type.
                hwr.ContentType = "application/x-www-form-urlencoded";
                Encoding encoding = Encoding.UTF8;
                // ContentLength is the byte count, which for Chinese text exceeds the character count.
                byte[] postdata = encoding.GetBytes(Jsonparam);
                hwr.ContentLength = postdata.Length;
                try
                {
                    using (Stream newStream = hwr.GetRequestStream())
                    {
                        newStream.Write(postdata, 0, postdata.Length);
                    }

                    using (WebResponse response = hwr.GetResponse())
                    {
                        Stream stream = response.GetResponseStream();
                        // The reply is decoded as UTF-8 whatever charset the response declares.
                        StreamReader sr = new StreamReader(stream, System.Text.Encoding.UTF8);
                        StringBuilder sb = new StringBuilder();
                        sb.Append(sr.ReadToEnd());
                        retString = sb.ToString();
                    }
                }
                catch (System.Exception e)
                {
                    retString = "错误：" + e.Message;
                }
            }
            catch (System.Exception e)
            {
                retString = "错误：" + e.Message;
            }
            return retString;
        }

        /// <summary>
        /// 泛型集合转换为DataTable
        /// </summary>
        /// <typeparam name="TEntity">对象类型</typeparam>
        /// <param name="entities">泛型集合</param>
        public static DataTable List2DataTable<TEntity>(List<TEntity> entities)
        {
            // A null list throws. An empty list returns a table with columns but no rows.
            if (entities == null)
            {
                throw new ArgumentNullException("转换的集合为空");
            }

            Type entityType = typeof(TEntity);
            // Columns follow the public properties of TEntity, each typed as its property.
            // DataColumn rejects Nullable<T> types with NotSupportedException, so a property of
            // such a type makes the column add throw.
            PropertyInfo[] entityProperties = entityType.GetProperties();
            DataTable dt = new DataTable(entityType.Name);
            foreach (PropertyInfo propertyInfo in entityProperties)
            {
                dt.Columns.Add(new DataColumn(propertyInfo.Name) { DataType = propertyInfo.PropertyType });
            }


            foreach (TEntity entity in entities)
            {
                DataRow dr = dt.NewRow();
                foreach (PropertyInfo propertyInfo in entityProperties)
                {
                    dr[propertyInfo.Name] = propertyInfo.GetValue(entity, null);
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }

        //去除dataTable重复的行
        public static DataTable Distinct(DataTable dt, string[] fieldNames)
        {
            // DefaultView keeps any RowFilter or Sort set on it elsewhere, so those apply here.
            // The result, named Dist, has only the listed columns and one row per distinct
            // combination of their values.
            DataView dv = dt.DefaultView;
            return dv.ToTable("Dist", true, fieldNames);
        }
    }
}
