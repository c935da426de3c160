/*
 * A push button that can take a custom shape from a ButtonEdge and toggles between a waiting and a
 * selected state on each click. The edge's path is used both as the window Region, which limits
 * where the button is shown and receives clicks, and as the shape that is filled and outlined in
 * OnPaint. A ButtonStyle supplies separate pen and brush pairs for the waiting, hover and selected
 * states. Mouse and selection handlers only swap the current pen and brush, and paint reads them
 * later. SelectChanged sets the pair for the new selection state and, on selection, raises
 * OnSelected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace OwerDrawItems
{
    public class OwnerDrawButton : System.Windows.Forms.Button
    {
        #region Private Multi_Types
        /// <summary>
        /// Signature of the OnSelected callback, which receives the button that became selected.
        /// </summary>
        public delegate void Selected(OwnerDrawButton selectButton);
        #endregion

        #region Private Properties
        private ButtonEdge   m_Edge;         //按钮样式
        private ButtonStyle  m_ButtonStyle = ButtonStyles.DefaultStyle;
        private Pen   m_drawPen_Current;      //当前画笔
        private Brush m_drawBrush_Current;    //当前笔刷
        /// <summary>
        /// Changed by clicks and by ifSelected; the hover handlers check it so a selected button
        /// keeps its selected colours.
        /// </summary>
        private bool m_bSelected;            //是否被选择


        #endregion

        #region Public Properties
        /// <summary>
        /// 自定义外形的属性
        /// </summary>
        public ButtonEdge Edge
        {
            // Sizes the edge to the current Width and Height right away, so the Region matches the
            // control; later size changes are handled in OnResize.
            set
            {
                m_Edge = value;
                m_Edge.SetRect(new Rectangle(0, 0, Width, Height));
                this.Region = new Region(m_Edge.EdgePath);
            }
            get { return m_Edge; }
        }

        /// <summary>
        /// 是否被选中
        /// </summary>
        public bool ifSelected
        {
            get { return m_bSelected; }
            // Goes through SelectChanged, so setting true raises OnSelected even if the button was
            // already selected.
            set
            {
                m_bSelected = value;
                SelectChanged();
            }
        }

        /// <summary>
        /// 按钮的样式
        /// </summary>
        public ButtonStyle Style
        {
            // Chooses the waiting or selected pair from the selection state alone.
            set
            {
                m_ButtonStyle = value;

                if (!m_bSelected)
                {
                    m_drawPen_Current = m_ButtonStyle.Pen_Waiting;
                    m_drawBrush_Current = m_ButtonStyle.Brush_Waiting;
                }
                else
                {
                    m_drawPen_Current = m_ButtonStyle.Pen_Selected;
                    m_drawBrush_Current = m_ButtonStyle.Brush_Selected;
                }
            }
            get { return m_ButtonStyle; }
        }

        #endregion
        /// <summary>
        /// 存储绑定数据
        /// </summary>
        public BindData m_bindData = new BindData();

        /// <summary>
        /// 按钮被选中的事件
        /// </summary>
        public Selected OnSelected;

       public OwnerDrawButton()
        {
            // The field initializer has already run, so the default style is in place here.
            m_drawPen_Current = m_ButtonStyle.Pen_Waiting;
            m_drawBrush_Current = m_ButtonStyle.Brush_Waiting;
            m_bSelected = false;
        }

        #region Override Methods
        protected override void OnPaint(PaintEventArgs pevent)
        {
           if (m_Edge != null)
            {
                // Shifts drawing by the edge's offsets, so the path is drawn where the edge places
                // it rather than at its raw coordinates.
                pevent.Graphics.TranslateTransform(m_Edge.OffsetX, m_Edge.OffsetY);

                pevent.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                // The fill comes first and the outline after it, so the outline is painted on top
                // of the fill.
                pevent.Graphics.FillPath(m_drawBrush_Current, m_Edge.EdgePath);

                pevent.Graphics.DrawPath(m_drawPen_Current, m_Edge.EdgePath);
            }
            else
                base.OnPaint(pevent);
        }

        /// <summary>
        /// Hover colours apply only to an unselected button; OnMouseLeave returns it to the waiting
        /// pair.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            if (!m_bSelected)
            {
                m_drawPen_Current = m_ButtonStyle.Pen_MoveOn;
                m_drawBrush_Current = m_ButtonStyle.Brush_MoveOn;
            }
 
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (!m_bSelected)
            {
                m_drawPen_Current = m_ButtonStyle.Pen_Waiting;
                m_drawBrush_Current = m_ButtonStyle.Brush_Waiting;
            }

        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Each click flips the state: one click selects, the next deselects.
            m_bSelected = !m_bSelected;

            SelectChanged();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // For a size of 5 pixels or less in either direction, the edge and Region keep their
            // previous shape.
            if (m_Edge != null && Width > 5 && Height > 5)
            {
                m_Edge.SetRect(new Rectangle(0, 0, Width, Height));

                this.Region = new Region(m_Edge.EdgePath);
            }
        }
        #endregion


        #region Private Methods

        private void SelectChanged()
        {
            if (!m_bSelected)
            {
                m_drawPen_Current = m_ButtonStyle.Pen_Waiting;
                m_drawBrush_Current = m_ButtonStyle.Brush_Waiting;
                Invalidate();
            }
            else
            {
                // The callback runs before the selected pen and brush are set, so the button still
                // has its earlier colours while the handler runs.
                if (OnSelected != null)
                    OnSelected(this);

                m_drawPen_Current = m_ButtonStyle.Pen_Selected;
                m_drawBrush_Current = m_ButtonStyle.Brush_Selected;

                Invalidate();
            }
        }
        #endregion
   
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // OwnerDrawButton
            // 
            this.ResumeLayout(false);

        }
        #endregion

    }
}
