/*
 * Builds one sequence row: a fixed-width label docked on the left and, to its right, a vertical
 * stack holding the base node canvas and a nested stack of extra canvases. A canvas's index is
 * both its Tag and its position: index 0 is baseNodeCanvas and index n is child n-1 of the extra
 * stack. AddNodeCanvas, GetNodeCanvas and RemoveEmptyPlusNodeCanvas all keep that mapping. The
 * owning SequenceElement supplies the context menus and the Selected, Activated and
 * ParameterVisible flags. The control does not watch those flags, so UpdateBorderBrush and
 * UpdatePlusNodeCanvasVisible must be called again whenever they change, and never after Uninit.
 */
using AnimationTimeShaftControlLib.Elements;
using AnimationTimeShaftControlLib.Utils;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AnimationTimeShaftControlLib.Controls
{
    /// <summary>
    /// 一个序列的行: 左侧是序列组颜色标签, 右侧是基础节点画布(序号0)和展开时的附加节点画布(序号1起)
    /// </summary>
    public class SequenceControl : UserControl
    {
        //==============================
        SequenceElement currentSequenceElement;

        Border controlBorder = new Border();
        Label sequenceGroupLabel = new Label();
        /// <summary>
        /// Created in Init rather than here so that CreateNodeCanvas can give it index 0.
        /// </summary>
        Canvas baseNodeCanvas;
        /// <summary>
        /// Holds only Canvas children; GetNodeCanvas and RemoveEmptyPlusNodeCanvas cast each child
        /// to Canvas.
        /// </summary>
        StackPanel plusNodeCanvasStackPanel = new StackPanel();

        //==============================
        #region Public
        public SequenceControl(SequenceElement sequenceElement)
        {
            this.currentSequenceElement = sequenceElement;

            Init();
        }

        internal Control SequenceGroupLabel { get { return sequenceGroupLabel; } }

        /// <summary>
        /// The count of extra canvases only, so the next new canvas gets this value plus 1.
        /// </summary>
        internal int PlusNodeCanvasCount { get { return plusNodeCanvasStackPanel.Children.Count; } }
        #endregion

        //==============================
        #region Private
        void Init()
        {
            sequenceGroupLabel.Width = GraphSetting.SequenceLabelWidth;
            sequenceGroupLabel.Padding = new Thickness(0);
            // This is the same group menu that SequenceGroupControl puts on its header, so the
            // label and the group header offer the same menu.
            sequenceGroupLabel.ContextMenu = currentSequenceElement.CurrentGraphManager.SequenceGroupContextMenu;
            // The DockPanel fills with its last child, so the canvas stack added after the label
            // takes all the remaining width.
            DockPanel.SetDock(sequenceGroupLabel, Dock.Left);

            baseNodeCanvas = CreateNodeCanvas(0);
            // This top gap of three border widths is the separator height that
            // ElementManager.GetHeight adds when the extra canvases are shown.
            plusNodeCanvasStackPanel.Margin = new Thickness(0, GraphSetting.BorderWidth * 3, 0, 0);

            StackPanel nodeCanvasStackPanel = new StackPanel();
            nodeCanvasStackPanel.Children.Add(baseNodeCanvas);
            nodeCanvasStackPanel.Children.Add(plusNodeCanvasStackPanel);

            DockPanel dockPanel = new DockPanel();
            dockPanel.Children.Add(sequenceGroupLabel);
            dockPanel.Children.Add(nodeCanvasStackPanel);

            // 左边不画边框: 节点画布从 SequenceLabelWidth 开始, 与 NodeElement.CanvasX 一致
            controlBorder.BorderThickness = new Thickness(0, GraphSetting.BorderWidth, GraphSetting.BorderWidth, GraphSetting.BorderWidth);
            controlBorder.Child = dockPanel;
            this.Content = controlBorder;

            // A background makes the empty parts of the row hit-testable, so mouse and drop events
            // reach the row.
            this.Background = GraphSetting.ControlBackgroundBrush;
            // Lets the row raise DragEnter and Drop.
            this.AllowDrop = true;
            this.ContextMenu = currentSequenceElement.CurrentGraphManager.SequenceContextMenu;

            // Applies the element's current selection and parameter state once; later changes need
            // explicit calls.
            UpdateBorderBrush();
            UpdatePlusNodeCanvasVisible();
        }

        Canvas CreateNodeCanvas(int index)
        {
            Canvas canvas = new Canvas();
            canvas.Height = GraphSetting.NodeCanvasDefaultHeight;
            // Node controls that reach past the canvas edge are cut off instead of overlapping the
            // next canvas.
            canvas.ClipToBounds = true;
            // A transparent rather than null background lets clicks on empty canvas area be
            // hit-tested.
            canvas.Background = Brushes.Transparent;
            // 节点画布序号, SequenceElement 以装箱的 int 读取
            canvas.Tag = index;
            return canvas;
        }

        internal void Uninit()
        {
            // Only the element reference is dropped; canvases and their node controls stay in the
            // tree.
            currentSequenceElement = null;
        }

        internal void UpdateBorderBrush()
        {
            // Selected wins over Activated, and Activated wins over the normal brush.
            if (currentSequenceElement.Selected)
                controlBorder.BorderBrush = GraphSetting.BorderSelectedBrush;
            else if (currentSequenceElement.Activated)
                controlBorder.BorderBrush = GraphSetting.BorderActivatedBrush;
            else
                controlBorder.BorderBrush = GraphSetting.BorderNormalBrush;
        }

        internal void UpdatePlusNodeCanvasVisible()
        {
            // Uses the same condition as ElementManager.GetHeight, so the computed height matches
            // what is shown.
            bool plusVisible = currentSequenceElement.ParameterVisible && PlusNodeCanvasCount > 0;
            plusNodeCanvasStackPanel.Visibility = plusVisible ? Visibility.Visible : Visibility.Collapsed;
        }

        //==============================
        #region Node Canvas
        internal Canvas AddNodeCanvas()
        {
            // Example: with two extra canvases present, the new one gets Tag 3, and
            // GetNodeCanvas(3) returns child 2 of the stack.
            Canvas canvas = CreateNodeCanvas(PlusNodeCanvasCount + 1);
            plusNodeCanvasStackPanel.Children.Add(canvas);
            UpdatePlusNodeCanvasVisible();
            return canvas;
        }

        internal Canvas GetNodeCanvas(int index)
        {
            if (index == 0)
                return baseNodeCanvas;
            // A negative index or one past the count gives null; UpdateNodeCanvas treats null as a
            // missing canvas.
            if (index < 1 || index > PlusNodeCanvasCount)
                return null;
            return plusNodeCanvasStackPanel.Children[index - 1] as Canvas;
        }

        internal void AddNodeControl(NodeControl nodeControl)
        {
            // This overload always targets the base canvas (index 0).
            baseNodeCanvas.Children.Add(nodeControl);
        }

        internal void AddNodeControl(Canvas nodeCanvas, NodeControl nodeControl)
        {
            nodeCanvas.Children.Add(nodeControl);
        }

        internal void RemoveNodeControl(Canvas nodeCanvas, NodeControl nodeControl)
        {
            if (nodeCanvas != null)
                nodeCanvas.Children.Remove(nodeControl);
        }

        /// <summary>
        /// 删除空的附加画布, 余下画布重新编号, 其中节点的 CanvasIndex 随之更新
        /// </summary>
        internal void RemoveEmptyPlusNodeCanvas()
        {
            // Runs backwards so that RemoveAt does not shift the children that are still to be
            // checked.
            for (int i = plusNodeCanvasStackPanel.Children.Count - 1; i >= 0; i--)
            {
                Canvas canvas = plusNodeCanvasStackPanel.Children[i] as Canvas;
                if (canvas.Children.Count == 0)
                    plusNodeCanvasStackPanel.Children.RemoveAt(i);
            }
            // Example: from canvases 1, 2 and 3 with canvas 2 empty, the old canvas 3 becomes Tag
            // 2, and its nodes get CanvasIndex 2.
            for (int i = 0; i < plusNodeCanvasStackPanel.Children.Count; i++)
            {
                Canvas canvas = plusNodeCanvasStackPanel.Children[i] as Canvas;
                canvas.Tag = i + 1;
                foreach (UIElement child in canvas.Children)
                {
                    NodeControl nodeControl = child as NodeControl;
                    // Preview-mode nodes keep their old CanvasIndex.
                    if (nodeControl != null && nodeControl.CurrentElement != null && !nodeControl.CurrentElement.PreviewMode)
                        nodeControl.CurrentElement.CanvasIndex = i + 1;
                }
            }
            // Collapses the panel if no extra canvas is left.
            UpdatePlusNodeCanvasVisible();
        }

        /// <summary>
        /// 把节点控件移到序号为 canvasIndex 的画布上; 画布不存在时返回 false
        /// </summary>
        internal bool UpdateNodeCanvas(NodeControl nodeControl, int canvasIndex)
        {
            Canvas canvas = GetNodeCanvas(canvasIndex);
            if (canvas == null)
                return false;
            // Already on the target canvas, so nothing moves and the result is still true.
            if (nodeControl.Parent == canvas)
                return true;

            // A WPF element can have only one parent, so it must be removed from its old canvas
            // before it is added to the new one.
            Canvas oldCanvas = nodeControl.Parent as Canvas;
            if (oldCanvas != null)
                oldCanvas.Children.Remove(nodeControl);
            canvas.Children.Add(nodeControl);
            return true;
        }
        #endregion
        #endregion
    }
}
