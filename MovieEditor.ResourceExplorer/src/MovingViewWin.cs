/*
 * ViewWindow is a borderless render window that turns mouse and keyboard input into numbered
 * actions, sent to a KGSceneCLR through ExecAction(action, flag, wparam, lparam). When the mouse
 * enters, its OutputWindowID becomes the scene's current output and the window takes focus, so
 * keystrokes reach it. Camera moves and pans carry the speed set on the toolbar slider, and cursor
 * positions travel packed into one int by MakeLParam.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MovieEngineCLR;

namespace MovieEditor.ResourceExplorer
{
    /// <summary>
    /// Standard Win32 message numbers for key down, key up and character input.
    /// </summary>
    public class WM
    {
        public static int WM_KEYDOWN = 0x100;
        public static int WM_KEYUP = 0x0101;
        public static int WM_CHAR = 0x0102;
    }

    public class ViewWindow : DevComponents.DotNetBar.Office2007Form
    {
        public long OutputWindowID
        {
            set { m_nOutputWindowId = value; }
            get { return m_nOutputWindowId; }
        }
        public Form PanelView
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Packs the low 16 bits of each value like Win32 MAKELPARAM: (300, 200) gives
        /// 200*65536+300 = 13107500; a negative coordinate wraps, so -1 becomes 0xFFFF.
        /// </summary>
        private static int MakeLParam(int loWord, int hiWord)
        {
            return ((int)(((ushort)(loWord)) | ((uint)((ushort)(hiWord))) << 16));
        }

        private KGSceneCLR m_Scene = null;
        private long m_nOutputWindowId = -1;
        /// <summary>
        /// Speed passed with moves and pans; it follows the slider, whose range is 1 to 250.
        /// </summary>
        private int m_CameraSpeed = 100;

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.SliderItem sliderItem_CameraSpeed;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem1;

        /// <summary>
        /// Every handler except the wheel handler calls the scene without a null check, so Scene
        /// must not be null.
        /// </summary>
        public ViewWindow(KGSceneCLR Scene)
        {
            InitializeComponent();
            m_Scene = Scene;
        }

        /// <summary>
        /// The third argument gives the direction: 0 for a downward roll and 1 for upward; a zero
        /// delta sends nothing.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (m_Scene != null)
            {
                if (e.Delta < 0)
                {
                    m_Scene.ExecAction((int)EXEACTION.ZOOM_VIEW, 1, 0, 1);
                }
                else if (e.Delta > 0)
                {
                    m_Scene.ExecAction((int)EXEACTION.ZOOM_VIEW, 1, 1, 1);
                }
            }
            base.OnMouseWheel(e);
        }

        /// <summary>
        /// nPress is 1 on key down and 0 on key up, so the scene can keep moving while a key is
        /// held; A and D map to sideways moves, and Q and E to up and down.
        /// </summary>
        private void OnKey(Keys KeyCode, short nPress)
        {
            if (KeyCode == Keys.W)
            {
                m_Scene.ExecAction((int)EXEACTION.GO_FORWARD, nPress, m_CameraSpeed, 0);
            }
            if (KeyCode == Keys.S)
            {
                m_Scene.ExecAction((int)EXEACTION.GO_BACKWARD, nPress, m_CameraSpeed, 0);
            }
            if (KeyCode == Keys.A)
            {
                m_Scene.ExecAction((int)EXEACTION.MOV_LEFT, nPress, m_CameraSpeed, 0);
            }
            if (KeyCode == Keys.D)
            {
                m_Scene.ExecAction((int)EXEACTION.MOV_RIGHT, nPress, m_CameraSpeed, 0);
            }
            if (KeyCode == Keys.Q)
            {
                m_Scene.ExecAction((int)EXEACTION.MOV_UP, nPress, m_CameraSpeed, 0);
            }
            if (KeyCode == Keys.E)
            {
                m_Scene.ExecAction((int)EXEACTION.MOV_DOWN, nPress, m_CameraSpeed, 0);
            }
        }

        private void ViewWindow_KeyDown(object sender, KeyEventArgs e)
        {
            OnKey(e.KeyCode, 1);
            // Sent on key down only; the key-up event goes to OnKey, which ignores Z.
            if (e.KeyCode == Keys.Z)
            {
                m_Scene.ExecAction((int)EXEACTION.ZOOM_TO_OBJECT_FROM_SKY, 0, 0, 0);
            }
        }

        private void ViewWindow_KeyUp(object sender, KeyEventArgs e)
        {
            OnKey(e.KeyCode, 0);
        }

        private void ViewWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Left button down sends 1 and button up sends 0 under the same action, with the cursor
        /// position in lparam.
        /// </summary>
        private void ViewWindow_MouseDown(object sender, MouseEventArgs e)
        {
            int Lparam = MakeLParam(e.X, e.Y);
            if (e.Button == MouseButtons.Left)
            {
                m_Scene.ExecAction((int)EXEACTION.LEFE_KEY_DOWN, 1, 0, Lparam);
            }
        }

        private void ViewWindow_MouseEnter(object sender, EventArgs e)
        {
            m_Scene.SetCurOutputWindow(m_nOutputWindowId);
            Focus();
        }

        private void ViewWindow_MouseMove(object sender, MouseEventArgs e)
        {
            int Lparam = MakeLParam(e.X, e.Y);

            // Panning needs the middle button with no modifier keys; the speed goes in the low
            // word of wparam.
            if (e.Button == MouseButtons.Middle)
            {
                if (Control.ModifierKeys == Keys.None)
                {
                    int Wparam = MakeLParam(m_CameraSpeed, 0);
                    m_Scene.ExecAction((int)EXEACTION.PAN_VIEW, 1, Wparam, Lparam);
                }
            }
            else if (e.Button == MouseButtons.Right && Control.ModifierKeys == Keys.None)
            {
                m_Scene.ExecAction((int)EXEACTION.ROTATE_CAMERA, 1, 0, Lparam);
            }
            // Sent on every move, including while panning or rotating.
            m_Scene.ExecAction((int)EXEACTION.MOUSE_MOVE, 1, 0, Lparam);
        }

        private void ViewWindow_MouseUp(object sender, MouseEventArgs e)
        {
            int Lparam = MakeLParam(e.X, e.Y);

            if (e.Button == MouseButtons.Left)
            {
                m_Scene.ExecAction((int)EXEACTION.LEFE_KEY_DOWN, 0, 0, Lparam);
            }
        }

        private void CameraSpeedChanged(object sender, EventArgs e)
        {
            m_CameraSpeed = sliderItem_CameraSpeed.Value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewWindow));
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.sliderItem_CameraSpeed = new DevComponents.DotNetBar.SliderItem();
            this.controlContainerItem1 = new DevComponents.DotNetBar.ControlContainerItem();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.SuspendLayout();
            // 
            // bar1
            // 
            resources.ApplyResources(this.bar1, "bar1");
            this.bar1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.bar1.ColorScheme.BarBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.BarBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.BarCaptionBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.BarCaptionBackground2 = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.bar1.ColorScheme.BarCaptionInactiveBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.BarCaptionInactiveBackground2 = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.bar1.ColorScheme.BarCaptionInactiveText = System.Drawing.Color.FromArgb(192, 192, 192);
            this.bar1.ColorScheme.BarDockedBorder = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.bar1.ColorScheme.BarFloatingBorder = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.bar1.ColorScheme.BarPopupBackground = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.bar1.ColorScheme.BarPopupBorder = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.bar1.ColorScheme.BarStripeColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.bar1.ColorScheme.DockSiteBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.DockSiteBackColor2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.ExplorerBarBackground = System.Drawing.Color.FromArgb(22, 22, 22);
            this.bar1.ColorScheme.ExplorerBarBackground2 = System.Drawing.Color.FromArgb(22, 22, 22);
            this.bar1.ColorScheme.ItemBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.ItemBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.ItemCheckedBackground = System.Drawing.Color.FromArgb(113, 113, 113);
            this.bar1.ColorScheme.ItemCheckedBackground2 = System.Drawing.Color.FromArgb(84, 84, 84);
            this.bar1.ColorScheme.ItemCheckedBorder = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.ItemCheckedText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bar1.ColorScheme.ItemDesignTimeBorder = System.Drawing.Color.FromArgb(22, 22, 22);
            this.bar1.ColorScheme.ItemHotBackground = System.Drawing.Color.FromArgb(113, 113, 113);
            this.bar1.ColorScheme.ItemHotBackground2 = System.Drawing.Color.FromArgb(84, 84, 84);
            this.bar1.ColorScheme.ItemHotBorder = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.ItemHotText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bar1.ColorScheme.ItemPressedBackground = System.Drawing.Color.FromArgb(45, 45, 45);
            this.bar1.ColorScheme.ItemPressedBackground2 = System.Drawing.Color.FromArgb(28, 28, 28);
            this.bar1.ColorScheme.ItemPressedBorder = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.ItemPressedText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bar1.ColorScheme.ItemSeparator = System.Drawing.Color.FromArgb(52, 52, 52);
            this.bar1.ColorScheme.ItemText = System.Drawing.Color.FromArgb(220, 220, 220);
            this.bar1.ColorScheme.MenuBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.MenuBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.MenuBarBackground = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.bar1.ColorScheme.MenuBorder = System.Drawing.Color.FromArgb(22, 22, 22);
            this.bar1.ColorScheme.MenuSide = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.MenuSide2 = System.Drawing.Color.FromArgb(27, 27, 27);
            this.bar1.ColorScheme.PanelBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.PanelBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.PanelBorder = System.Drawing.Color.FromArgb(22, 22, 22);
            this.bar1.ColorScheme.PanelText = System.Drawing.Color.FromArgb(192, 192, 192);
            this.bar1.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.Office2003SingleDot;
            this.bar1.IsMaximized = false;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.sliderItem_CameraSpeed});
            this.bar1.Name = "bar1";
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.bar1.TabStop = false;
            // 
            // sliderItem_CameraSpeed
            // 
            this.sliderItem_CameraSpeed.LabelWidth = 120;
            this.sliderItem_CameraSpeed.Maximum = 250;
            this.sliderItem_CameraSpeed.Minimum = 1;
            this.sliderItem_CameraSpeed.Name = "sliderItem_CameraSpeed";
            resources.ApplyResources(this.sliderItem_CameraSpeed, "sliderItem_CameraSpeed");
            this.sliderItem_CameraSpeed.TextColor = System.Drawing.Color.White;
            this.sliderItem_CameraSpeed.Value = 100;
            this.sliderItem_CameraSpeed.Width = 300;
            this.sliderItem_CameraSpeed.ValueChanged += new System.EventHandler(this.CameraSpeedChanged);
            // 
            // controlContainerItem1
            // 
            this.controlContainerItem1.AllowItemResize = false;
            this.controlContainerItem1.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem1.Name = "controlContainerItem1";
            // 
            // ViewWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.Controls.Add(this.bar1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ViewWindow";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ViewWindow_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ViewWindow_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ViewWindow_KeyUp);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ViewWindow_MouseDown);
            this.MouseEnter += new System.EventHandler(this.ViewWindow_MouseEnter);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ViewWindow_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ViewWindow_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
