// Stand-in for the school server that the program signs in to, on this machine only.
// A small HttpListener console program on 127.0.0.1 (port from the first argument, default 8003)
// that answers from the data files beside it:
//   POST /Login.ashx       LoginUser JSON -> TeacherJion (teacher.json; wrong user or password -> errorCode 1 and msg)
//   POST /NameTest.ashx    -> NameTestList (nametest.json)
//   POST /Temp.ashx        -> TempList (temp.json; each context names a Paper JSON file, sent Des-encrypted)
//   POST /Score.ashx       {"uid","test_id","data":[{"0":exam code,...}]} -> appended to score.txt;
//                          replies checkPath listing the exam codes that are not among the students
//   POST /FileUpload.asmx  SOAP 1.1 UploadFile(byte[], string) -> writes the bytes under Upload\ at the name; true
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using Spirit.Core;

namespace SchoolServer
{
    /// <summary>
    /// Serves requests one at a time in a single loop. Each body is read whole as UTF-8, the
    /// handler is chosen by URL path alone (the HTTP method is only logged), and the reply is JSON,
    /// or SOAP XML for uploads. The data files are read again on every request, so editing them
    /// changes later replies without a restart. Any exception becomes a 500 reply whose body is the
    /// exception message, and an unknown path gets 404 with an empty body.
    /// </summary>
    class Program
    {
        static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;

        static void Main(string[] args)
        {
            string port = args.Length > 0 ? args[0] : "8003";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("SchoolServer listening on http://127.0.0.1:" + port + "/ (data in " + Folder + ")");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string path = context.Request.Url.AbsolutePath;
                string body;
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                Console.WriteLine(context.Request.HttpMethod + " " + path);
                string reply;
                string contentType = "application/json; charset=utf-8";
                try
                {
                    switch (path)
                    {
                        case "/Login.ashx": reply = Login(body); break;
                        case "/NameTest.ashx": reply = Read("nametest.json"); break;
                        case "/Temp.ashx": reply = TempList(); break;
                        case "/Score.ashx": reply = Score(body); break;
                        case "/FileUpload.asmx": reply = UploadFile(body); contentType = "text/xml; charset=utf-8"; break;
                        default: context.Response.StatusCode = 404; reply = ""; break;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    context.Response.StatusCode = 500;
                    reply = e.Message;
                }
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                context.Response.ContentType = contentType;
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        static string Read(string file)
        {
            return File.ReadAllText(Path.Combine(Folder, file), Encoding.UTF8);
        }

        static string Login(string body)
        {
            JObject user = JObject.Parse(body);
            JObject teacher = JObject.Parse(Read("teacher.json"));
            JObject reply = new JObject();
            if ((string)user["username"] == (string)teacher["username"] && (string)user["password"] == (string)teacher["password"])
            {
                reply["content"] = teacher["content"];
                reply["errorCode"] = "0";
                reply["msg"] = "登录成功";
            }
            else
            {
                reply["errorCode"] = "1";
                reply["msg"] = "用户名或密码错误";
            }
            return reply.ToString();
        }

        static string TempList()
        {
            JObject list = JObject.Parse(Read("temp.json"));
            foreach (JObject item in list["content"])
            {
                item["context"] = Des.EncryptString(Read((string)item["context"]));
            }
            return list.ToString();
        }

        static string Score(string body)
        {
            File.AppendAllText(Path.Combine(Folder, "score.txt"), body + Environment.NewLine);
            JObject posted = JObject.Parse(body);
            var students = JObject.Parse(Read("teacher.json"))["content"]["student"].Select(x => (string)x["code"]).ToList();
            JArray refused = new JArray();
            foreach (JObject row in posted["data"])
            {
                string code = (string)row["0"];
                if (!students.Contains(code))
                {
                    refused.Add(new JObject { ["code"] = code });
                }
            }
            return new JObject { ["errorCode"] = "0", ["msg"] = "", ["content"] = refused }.ToString();
        }

        static string UploadFile(string body)
        {
            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
            XElement call = XDocument.Parse(body).Root.Element(soap + "Body").Elements().First();
            XElement[] parameters = call.Elements().ToArray();
            byte[] bytes = Convert.FromBase64String(parameters[0].Value);
            string name = parameters[1].Value.Replace('\\', '/').TrimStart('/');
            string file = Path.Combine(Folder, "Upload", name);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllBytes(file, bytes);
            XNamespace ns = call.Name.Namespace;
            return new XDocument(new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap),
                new XElement(soap + "Body", new XElement(ns + "UploadFileResponse", new XElement(ns + "UploadFileResult", "true"))))).ToString();
        }
    }
}
