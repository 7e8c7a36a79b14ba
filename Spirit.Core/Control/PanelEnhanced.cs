/*
 * A Panel subclass that adds nothing beyond an empty public constructor.
 */
using System.Windows.Forms;

namespace Spirit.Core.Control
{
    /// <summary>
    /// 提供一个检测大尺寸的载体
    /// </summary>
    public class PanelEnhanced : Panel
    {
        public PanelEnhanced()
        {
        }
    }
}
