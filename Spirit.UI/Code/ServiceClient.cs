/*
 * Sends a file's bytes through the FileUpload web reference at the configured server URL. The file
 * is named by its path relative to the application's Image folder. ConvertToBinary reads the whole
 * file into memory before the call.
 */
using System;
using System.Windows.Forms;

namespace Spirit.UI.Code
{
    public class ServiceClient
    {
        public static bool UploadFile(string path)
        {
            string basepath = System.IO.Path.Combine(Application.StartupPath, "Image");
            // The relative name keeps its leading backslash, e.g. <StartupPath>\Image\a.jpg
            // becomes \a.jpg.
            string Imageurl = path.Replace(basepath, "");

            if (System.IO.File.Exists(path))
            {
                Spirit.UI.WebReference.FileUpload fileupload = new WebReference.FileUpload();
                fileupload.Url = General.SportFileUploadServerUrl;

                byte[] upload = ConvertToBinary(path);

                return fileupload.UploadFile(upload, Imageurl);
            }

            // A path with no file returns true without any upload.
            return true;

        }

        /// <summary>
        /// 文件转字节码
        /// </summary>
        /// <param name="Path">物理路径</param>
        /// <returns>字节码返回</returns>
        public static byte[] ConvertToBinary(string Path)
        {
            System.IO.FileStream fs = new System.IO.FileInfo(Path).OpenRead();
            byte[] buffer = new Byte[fs.Length];
            fs.Read(buffer, 0, System.Convert.ToInt32(fs.Length));
            fs.Close();
            fs = null;
            return buffer;

        }
    }
}
