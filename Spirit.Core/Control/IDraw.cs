/*
 * Declares the single drawing operation that a drawable shape implements for a given Graphics
 * surface and scale.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Spirit.Core.Control
{
    interface IDraw
    {
        void Draw(Graphics graphics, float scale);
    }
}
