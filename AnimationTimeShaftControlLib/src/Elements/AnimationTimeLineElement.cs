/*
 * Keeps the playhead of the sequence canvas as an element with fixed id 0. It owns one
 * AnimationTimeLineControl on the graph manager's sequence canvas and stores its render x and
 * current frame. It moves that control horizontally through Canvas.Left. The element starts
 * hidden, and Uninit detaches the control from the canvas.
 */
using System.Windows;
using System.Windows.Controls;
using AnimationTimeShaftControlLib.Controls;
using AnimationTimeShaftControlLib.Managers;


namespace AnimationTimeShaftControlLib.Elements
{
    internal class AnimationTimeLineElement : BaseElement
    {
        /// <summary>
        /// Move raises this by one per call, and MoveTo then overwrites it with the frame it is
        /// given.
        /// </summary>
        private int currentFrame = 0;
        private AnimationTimeLineControl currentAnimationTimeLineControl = null;
        private GraphManager currentGraphManager = null;

        public AnimationTimeLineElement(GraphManager graphManager)
            : base(0)
        {
            currentGraphManager = graphManager;
            Init();
        }

        internal int CurrentFrame
        {
            get { return currentFrame; }
        }

        internal double X
        {
            get { return centerPosition.X; }
        }

        internal GraphManager CurrentGraphManager
        {
            get { return currentGraphManager; }
        }

        void Init()
        {
            InitControl();
        }

        void InitControl()
        {
            // The control must exist before Visible is set to false, because the visible-changed
            // handler writes to it; the base default is true, so that assignment does run the
            // handler.
            currentAnimationTimeLineControl = new AnimationTimeLineControl(this);

            // default not visible
            Visible = false;
            currentGraphManager.AddToSequenceCanvas(currentAnimationTimeLineControl);
        }

        internal override void Uninit()
        {
            if (uninited)
                return;

            // Removal from the canvas needs both references, so it runs before they are cleared;
            // the uninited check above makes a second call do nothing.
            currentGraphManager.RemoveFromSequenceCanvas(currentAnimationTimeLineControl);
            currentAnimationTimeLineControl = null;

            currentGraphManager = null;

            base.Uninit();
        }

        protected override void HandleVisibleChanged()
        {
            // control render visible
            currentAnimationTimeLineControl.Visibility = visible ? Visibility.Visible : Visibility.Hidden;
        }


        void UpdateControlPosition()
        {
            Canvas.SetLeft(currentAnimationTimeLineControl, centerPosition.X);
        }

        /// <summary>
        /// Changes only the control's visibility and leaves the visible field untouched, so Visible
        /// can differ from what is drawn.
        /// </summary>
        public void SetControlVisible(bool visible)
        {
            currentAnimationTimeLineControl.Visibility = visible ? Visibility.Visible : Visibility.Hidden;
        }

        public override void RefreshControl()
        {
            currentAnimationTimeLineControl.InvalidateVisual();
        }

        public void Move(double moveOffset)
        {
            double newX = centerPosition.X + moveOffset;
            centerPosition.X = newX;

            // update control position
           UpdateControlPosition();
            currentFrame++;
        }
        /// <summary>
        /// Turns the absolute x into an offset: at x 100, MoveTo(160, 7) moves by 60, and Move
        /// raises the frame by one before the next line sets it to 7.
        /// </summary>
        public void MoveTo(double newX, int newFrame)
        {
            double moveOffset = newX - centerPosition.X;

            Move(moveOffset);
            currentFrame = newFrame;
        }
    }
}
