using System;
using System.Windows.Forms;

namespace Spirit.UI
{
    public partial class FormGraySettings : Form
    {
        public FormGraySettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 以当前的识别参数打开设置窗口
        /// </summary>
        public static FormGraySettings Instance(double percent, int singleDiff, int multiDiff)
        {
            FormGraySettings frm = new FormGraySettings();
            // NumericUpDown throws when a value lies outside its range, so percent must be 0 to 1
            // and both thresholds 0 to 255.
            frm.nudPercent.Value = Convert.ToDecimal(percent);
            frm.nudSingle.Value = singleDiff;
            frm.nudMulti.Value = multiDiff;
            return frm;
        }

        /// <summary>
        /// 判断填涂率
        /// </summary>
        public double Percent
        {
            // Read after ShowDialog returns OK; the caller ignores these values on Cancel.
            get { return Convert.ToDouble(nudPercent.Value); }
        }

        /// <summary>
        /// 单选判断填涂的灰度阈值
        /// </summary>
        public int SingleMaxDiff
        {
            get { return Convert.ToInt32(nudSingle.Value); }
        }

        /// <summary>
        /// 多选判断填涂的灰度阈值
        /// </summary>
        public int MultiMaxDiff
        {
            get { return Convert.ToInt32(nudMulti.Value); }
        }
    }
}
