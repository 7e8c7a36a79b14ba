/*
 * Adds a Twain extension that starts a scan with default ScanSettings except for page rotation,
 * which is parsed from a string.
 */
using System;
using TwainDotNet;

namespace Spirit.UI.Code
{
    public static class TwainExtensions
    {
        /// <summary>
        /// 按程序的默认设置开始扫描
        /// </summary>
        /// <param name="twain"></param>
        /// <param name="rotation">每页旋转的角度（app setting "rotation"）</param>
        public static void DefaultStartScanning(this Twain twain, string rotation)
        {
            ScanSettings settings = new ScanSettings();
            // Convert.ToInt32 turns a null setting into 0 and throws FormatException on
            // non-numeric text.
            settings.Rotation = Convert.ToInt32(rotation);
            twain.StartScanning(settings);
        }
    }
}
