/*
 * A form implementing IView whose UpdateView ignores plot updates; its nested Panel subclass
 * overrides OnMouseWheel without calling the base, so the panel neither scrolls on the wheel nor
 * raises MouseWheel events.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Multi3DWinFormControl;
using MovieEditor2005.DataLayer;
using KMovieEngineInteroperation;

namespace MovieEditor2005
{
    public partial class GlobalEditorParamPanel : Form, IView
    {
        public void UpdateView(object sender, PlotEventArg e)
        {
        }

        private class NoneWheelPanel : Panel
        {
            //禁止滚动所带来的影响
            protected override void OnMouseWheel(MouseEventArgs e)
            {
            }
        }
    }
}
