using System;
using System.Windows.Forms;

namespace Spirit.Examples
{
    static class Program
    {
        /// <summary>
        /// 用法：PaintTabExample.exe 试卷图像1 [试卷图像2 ...]
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("用法：PaintTabExample.exe 试卷图像1 [试卷图像2 ...]");
                return;
            }
            Application.EnableVisualStyles();
            Application.Run(new FormPaintTab(args));
        }
    }
}
