using System.Drawing;
using System.Windows.Forms;
using com.rennebex.kybernetes.data.DAO;

namespace com.rennebex.kybernetes.view
{
    /// <summary>
    /// Builds a single-label row 16 pixels high for the index display; the label is one pixel
    /// narrower than the panel.
    /// </summary>
    class IndexPanelController
    {
        public Panel createRow(string contents,int totalSize,int yPoint,Color frColor)
        {
            Panel panel = new Panel();

            panel.Controls.Add(new CustomLabel(contents, frColor, FontStyle.Regular,9,0, totalSize-1, 16));


            panel.Location = new Point(0, yPoint);
            panel.Size = new Size(totalSize, 16);

            panel.TabStop = false;

           
            return panel;
        }

        
    }
}
