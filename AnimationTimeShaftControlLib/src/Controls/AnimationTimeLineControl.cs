/*
 * Draws one vertical line for an animation time line element, from GraphSetting.EmptyPoint down to
 * x = 0 at the full height of the graph manager's sequence canvas, using the shared time line
 * border pen.
 */
using AnimationTimeShaftControlLib.Elements;
using AnimationTimeShaftControlLib.Utils;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


namespace AnimationTimeShaftControlLib.Controls
{
    class AnimationTimeLineControl : UserControl
    {
        //====================================
        AnimationTimeLineElement currentAnimationTimeLineElement;

        //====================================
        #region Public
        public AnimationTimeLineControl(AnimationTimeLineElement aniamtionTimeLineElement)
        {
            this.currentAnimationTimeLineElement = aniamtionTimeLineElement;

            this.Init();
        }
        #endregion
        //====================================
        #region Private
        void Init()
        {
            // Z-index 3 is higher than the values the other controls here set (frame controllers
            // 1, selection mark and node preview 2), so in a shared panel the line draws above
            // them.
            Panel.SetZIndex(this, 3);
        }
        #endregion

        //====================================
        #region Render
        void RenderTimeLine(DrawingContext drawingContext)
        {
            Point linePoint1 = GraphSetting.EmptyPoint;
            Point linePoint2 = new Point(0, currentAnimationTimeLineElement.CurrentGraphManager.SequenceCanvas.Height);

            drawingContext.DrawLine(GraphSetting.AnimationTimeLineBorderPen, linePoint1, linePoint2);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            RenderTimeLine(drawingContext);
        }
        #endregion
    }
}
