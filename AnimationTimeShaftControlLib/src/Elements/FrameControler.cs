/*
 * Represents a frame marker inside a NodeElement, storing its frame relative to the node's begin
 * frame and deriving the absolute frame from it. It keeps a fixed-size render rectangle whose x
 * follows that frame. Moves are limited to the node's begin and end frames, and each position
 * change asks the node to redraw its frame controllers. The relative frame is saved along with the
 * base data.
 */
using System.Collections.Generic;
using System.Windows;
using AnimationTimeShaftControlLib.Managers;
using AnimationTimeShaftControlLib.Utils;
using Helper = AnimationTimeShaftControlLib.Utils.Helper;

namespace AnimationTimeShaftControlLib.Elements
{
    public class FrameControler : BaseElement
    {
        private int relevateFrame = 0;
        /// <summary>
        /// Absolute frame captured by UpdateFrameBeforeMove, so callers can compare against it
        /// after moving.
        /// </summary>
        private int frameBeforeMove = 0;

        private Rect renderRect = new Rect();

        private NodeElement currentNode = null;

        public FrameControler(int id, NodeElement nodeElement)
            : base(id)
        {
            currentNode = nodeElement;
            Init();
        }

        public NodeElement CurrentNode
        {
            get { return currentNode; }
        }

        public int CurrentFrame
        {
            // With BeginFrame 10 and relevateFrame 3 this returns 13, and the result follows the
            // node when its begin frame changes.
            get { return relevateFrame + currentNode.BeginFrame; }
        }

        public int FrameBeforeMove
        {
            get { return frameBeforeMove; }
        }

        public Rect RenderRect
        {
            get { return renderRect; }
        }

        public GraphManager CurrentGraphManager { get { return currentNode.CurrentGraphManager; } }

        /// <summary>
        /// Y is set only here, centred in the default node canvas height and raised by the border
        /// width; later moves change only x.
        /// </summary>
        void Init()
        {
            // init y
            centerPosition.Y = (GraphSetting.NodeCanvasDefaultHeight - GraphSetting.FrameControlerSize.Height) / 2 - GraphSetting.BorderWidth;
            renderRect = new Rect(centerPosition, GraphSetting.FrameControlerSize);
        }

        protected override void HandleSelectedChanged()
        {
            if(currentNode != null)
                currentNode.RefreshFrameControlerControl();
        }

        protected override void HandleVisibleChanged()
        {
            if (currentNode != null)
                currentNode.RefreshFrameControlerControl();
        }

        internal override void Uninit()
        {
            if (uninited)
                return;

            currentNode = null;

            base.Uninit();
        }



        public bool PointInElement(Point p)
        {
            return renderRect.Contains(p);
        }

        internal void UpdateFrameBeforeMove()
        {
            frameBeforeMove = CurrentFrame;
        }

        internal void AdjustPosition()
        {
            UpdatePosition(relevateFrame);
        }

        /// <summary>
        /// Both ends are inclusive: with begin 10, end 20 and current frame 18, offsets from -8 to
        /// +2 are allowed.
        /// </summary>
        public bool CanMove(int frameOffset)
        {
            int enableFrame = CurrentFrame + frameOffset;
            if (enableFrame < currentNode.BeginFrame || enableFrame > currentNode.EndFrame)
                return false;

            return true;
        }

        public bool Move(int frameOffset)
        {
            // A zero offset returns false, so true means the marker really changed frame.
            if (frameOffset == 0 || !CanMove(frameOffset))
                return false;

            int newFrame = CurrentFrame + frameOffset;
            MoveTo(newFrame);

            return true;
        }

        public void MoveTo(int newFrame)
        {
            // Stores the offset from the node start, so frame 15 with BeginFrame 10 stores 5;
            // unlike Move, no range check is made.
            relevateFrame = newFrame - currentNode.BeginFrame;
            UpdatePosition(relevateFrame);
        }

        void UpdatePosition(int frame)
        {
            // The relative frame is converted, so x is measured from the node's begin frame;
            // subtracting half the marker width centres the rectangle on that frame.
            double newX = Helper.Frame2RenderValue(CurrentGraphManager, frame);
            centerPosition.X = newX - GraphSetting.FrameControlerSize.Width/2;

            UpdateRenderRect();
            if(currentNode != null)
                currentNode.RefreshFrameControlerControl();
        }

        void UpdateRenderRect()
        {
            renderRect.X = centerPosition.X;
        }

        internal override void SetData(Dictionary<string, object> elementData)
        {
            base.SetData(elementData);

            relevateFrame = (int)elementData["relevateFrame"];
        }

        internal override Dictionary<string, object> GetData()
        {
            var p = base.GetData();
            p["relevateFrame"] = relevateFrame;

            return p;
        }

        System.Windows.Media.Brush GetBackgroundBrush()
        {
            if (Selected)
                return GraphSetting.FrameControlerBackgroundSelectedBrush;

            return GraphSetting.FrameControlerBackgroundNormalBrush;
        }

        public void Render(System.Windows.Media.DrawingContext drawingContext)
        {
            if (!visible)
                return;

            System.Windows.Media.Brush backgroundBrush = GetBackgroundBrush();
            drawingContext.DrawRectangle(backgroundBrush, GraphSetting.FrameControlerBorderPen, renderRect);
        }
    }
}
