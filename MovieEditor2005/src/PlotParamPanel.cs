/*
 * Dark settings form with two checkboxes; the constructor lays them out, then runs Init, whose
 * body is empty.
 */
using System.Windows.Forms;
using MovieEditor2005.DataLayer;
using DevComponents.DotNetBar;
using MovieEditor2005.Property;

namespace MovieEditor2005
{
    public partial class PlotParamPanel : Office2007Form
    {
        public PlotParamPanel()
        {
            InitializeComponent();
            Init();
        }

        void Init()
        {
         
        }
    }
}
