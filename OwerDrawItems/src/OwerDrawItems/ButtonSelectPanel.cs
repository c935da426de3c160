using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace OwerDrawItems
{
    /// <summary>
    /// Panel of owner-drawn buttons placed by ButtonElement.rect in panel units: (X, Y) is the
    /// button's centre, the panel spans -1..1 on both axes with (0, 0) in the middle and Y up, and
    /// Width/Height are in the same units. One button is selected at a time.
    /// </summary>
    public class ButtonSelectPanel : AutoSizePanel
    {
        public delegate void Selected(BindData data);

        /// <summary>
        /// Raised with the bind data of the button the user selects; not raised by ChangeSelect.
        /// </summary>
        public event Selected OnButtonSelected;

        private List<ButtonElement> m_elements = new List<ButtonElement>();
        private ButtonElement m_selected;    //最后选中的按钮
        private bool m_bChangingSelect;      //ChangeSelect 中不回传选择

        public void AddButton(ButtonElement ele)
        {
            m_elements.Add(ele);
            ele.button.OnSelected += ButtonSelected;
            Controls.Add(ele.button);
            PlaceButton(ele);
        }

        public void AddButton(RectangleF rect)
        {
            ButtonElement ele = new ButtonElement();
            ele.rect = rect;
            ele.button = new OwnerDrawButton();
            AddButton(ele);
        }

        public void SetLastButtonEdge(ButtonEdge edge)
        {
            if (m_elements.Count > 0)
                m_elements[m_elements.Count - 1].button.Edge = edge;
        }

        public void SetLastButtonStyle(ButtonStyle style)
        {
            if (m_elements.Count > 0 && style != null)
                m_elements[m_elements.Count - 1].button.Style = style;
        }

        /// <summary>
        /// Takes geometry, shape, style and bind data from ele into the button with the same bind
        /// name, or, after a rename, into the last selected button.
        /// </summary>
        public void SetSelectedButton(ButtonElement ele)
        {
            if (ele == null)
                return;
            ButtonElement target = Find(ele.button.m_bindData.name) ?? m_selected;
            if (target == null)
                return;
            target.rect = ele.rect;
            target.button.m_bindData = ele.button.m_bindData;
            target.button.Style = ele.button.Style;
            if (ele.button.Edge != null)
                target.button.Edge = ele.button.Edge;
            PlaceButton(target);
            target.button.Invalidate();
        }

        /// <summary>
        /// Selects the named button and unselects the rest without raising OnButtonSelected.
        /// </summary>
        public void ChangeSelect(string name)
        {
            m_bChangingSelect = true;
            foreach (ButtonElement ele in m_elements)
            {
                bool bSelect = ele.button.m_bindData.name == name;
                if (ele.button.ifSelected != bSelect)
                    ele.button.ifSelected = bSelect;
                if (bSelect)
                    m_selected = ele;
            }
            m_bChangingSelect = false;
        }

        /// <summary>
        /// Gives every button the style its config names now; a button whose style is gone goes
        /// back to the default style.
        /// </summary>
        public void ReloadStyle(CfgManger cfg)
        {
            foreach (ButtonElement ele in m_elements)
            {
                ButtonStyle style = cfg.GetStyle(cfg.GetButtonCfg(ele.button.m_bindData.name).style_name);
                ele.button.Style = style ?? ButtonStyles.DefaultStyle;
            }
        }

        public void DeleteButton(string name)
        {
            ButtonElement ele = Find(name);
            if (ele == null)
                return;
            m_elements.Remove(ele);
            Controls.Remove(ele.button);
            ele.button.Dispose();
            if (m_selected == ele)
                m_selected = null;
        }

        protected override void OnResize(System.EventArgs eventargs)
        {
            base.OnResize(eventargs);
            foreach (ButtonElement ele in m_elements)
                PlaceButton(ele);
        }

        private ButtonElement Find(string name)
        {
            return m_elements.Find(delegate(ButtonElement e) { return e.button.m_bindData.name == name; });
        }

        private void PlaceButton(ButtonElement ele)
        {
            int w = (int)(ele.rect.Width * Width / 2);
            int h = (int)(ele.rect.Height * Height / 2);
            int x = (int)((ele.rect.X + 1) * Width / 2) - w / 2;
            int y = (int)((1 - ele.rect.Y) * Height / 2) - h / 2;
            ele.button.Bounds = new Rectangle(x, y, w, h);
        }

        private void ButtonSelected(OwnerDrawButton button)
        {
            if (m_bChangingSelect)
                return;
            m_bChangingSelect = true;
            foreach (ButtonElement ele in m_elements)
            {
                if (ele.button == button)
                    m_selected = ele;
                else if (ele.button.ifSelected)
                    ele.button.ifSelected = false;
            }
            m_bChangingSelect = false;
            if (OnButtonSelected != null)
                OnButtonSelected(button.m_bindData);
        }
    }
}
