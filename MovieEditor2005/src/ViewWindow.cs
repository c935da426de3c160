/*
 * Hosts one scene output view as a borderless form and turns mouse, wheel and keyboard input into
 * scene actions, camera moves and editor-state changes. Mouse events arrive on the fill panel,
 * which packs the cursor position with MakeLParam and forwards it to the owning SceneForm through
 * SceneExecAction. Key events arrive on the form itself and are split between _OnKeyDown and
 * _OnKeyUp, and both pass movement keys on to _OnKey. Fields carry state from one event to the
 * next: the last cursor position for brush sizing, whether a right-drag happened, and the last key
 * held, so that a focus loss can send its release.
 */
using DevComponents.DotNetBar;
using MovieEditor2005.DataLayer;
using System;
using System.Drawing;
using System.Windows.Forms;
using EXEACTION = MovieEditor.ResourceExplorer.EXEACTION;

namespace MovieEditor2005
{
    public class ViewWindow : Form
    {
        /// <summary>
        /// Receives every forwarded action. It is set by the constructor, and only OnMouseWheel
        /// checks it for null.
        /// </summary>
        private SceneForm                       m_SceneForm         = null;
        /// <summary>
        /// Last cursor position, updated on mouse down and mouse move. The bracket keys read it to
        /// size the brush.
        /// </summary>
        private int								m_nMouseX			= 0;
        private int								m_nMouseY			= 0;
		/// <summary>
		/// Passed to SetCurOutputWindow on mouse enter. It stays -1 until a caller sets
		/// OutputWindowID.
		/// </summary>
		private int                             m_nOutputWindowId   = -1;

        /// <summary>
        /// Lets ViewWindow_Leave send a matching release when focus goes while a key is held. Only
        /// the most recent key is kept.
        /// </summary>
        private bool                            m_bKeyDown = false;
        private Keys                            m_keyCode  = Keys.None;
		/// <summary>
		/// A right-drag rotation in MouseMove clears it, and every button release sets it back to
		/// true.
		/// </summary>
		private bool							m_bChangeState								= true;	//在 为TRUE的时候, 如果没有移动过, 在鼠标弹起的时候会改变状态

        private System.ComponentModel.IContainer components = null;
        private Bar bar1;
        private PanelEx panelEx1;
		
		public int OutputWindowID
		{
			get { return m_nOutputWindowId; }
			set { m_nOutputWindowId = value; }
		}

        public PanelEx PanelView
        {
            get { return panelEx1; }
        }

        /// <summary>
        /// Packs x into the low 16 bits and y into the high 16 bits. For example (100, 50) gives
        /// 50*65536+100 = 3276900. A negative x such as -1 is masked to a low word of 0xFFFF.
        /// </summary>
        private static int MakeLParam(int loWord, int hiWord)
        {
            return ((hiWord << 16) | (loWord & 0xffff));
        }

        /// <summary>
        /// LostFocus here and Leave in InitializeComponent both call ViewWindow_Leave. The
        /// m_bKeyDown guard means a second call only clears the focus form.
        /// </summary>
        public ViewWindow( SceneForm SceneFrm )
		{
			InitializeComponent();
            m_SceneForm = SceneFrm;
            this.LostFocus += ViewWindow_Leave;
        }

		private void panelEx1_MouseEnter(object sender, EventArgs e)
		{
            m_SceneForm.SetCurOutputWindow(m_nOutputWindowId);
            // Takes focus so that keyboard events reach this form's KeyDown and KeyUp handlers.
            this.Focus();
            EditorLayer.CurFocusFrm = m_SceneForm;
            EngineLayer.atlEngine.ReloadTexture();  //有时候，当视图结束以后，贴图可能会丢失，重新加载从而重新产生贴图
		}

		private void panelEx1_MouseDown(object sender, MouseEventArgs e)
		{
			m_nMouseX = e.X;
			m_nMouseY = e.Y;

            int Value = MakeLParam((int)e.X, (int)e.Y);

            if (e.Button == MouseButtons.Left)
            {
                // The modifier tests use exact equality, so combinations such as Ctrl+Alt, or
                // Shift alone, fall through to the plain press.
                if (Control.ModifierKeys == (Keys.Control) || Control.ModifierKeys == (Keys.Shift | Keys.Control))		//故意的,点击CTRL+SHIFT表示非玩家物体被意外选到了，需要加入选择队列
                {
                    m_SceneForm.SceneExecAction(EXEACTION.SELECTION_ADD, 1, 0, Value);
                }
                else if (Control.ModifierKeys == (Keys.Alt))
                {
                    m_SceneForm.SceneExecAction(EXEACTION.SELECTION_SUTRACT, 1, 0, Value);
                }
                else
                {
                    // The second argument 1 marks the press. MouseUp sends the same action with 0
                    // to end it.
                    m_SceneForm.SceneExecAction(EXEACTION.LEFE_KEY_DOWN, 1, 0, Value);
                }
			}
		}

		private void panelEx1_MouseMove(object sender, MouseEventArgs e)
		{
			m_nMouseX = e.X;
			m_nMouseY = e.Y;

            int Value = MakeLParam(e.X, e.Y);

            if (e.Button == MouseButtons.Middle)
            {
                // Panning happens only while no modifier key is held.
                if (Control.ModifierKeys == Keys.None)
				{
                    m_SceneForm.SceneExecAction(EXEACTION.PAN_VIEW, 1, 0, Value);
				}
			}
            else if (e.Button == MouseButtons.Right)
            {
                if (Control.ModifierKeys == Keys.None)
                {
                    // Records that a drag happened, so that releasing the right button does not
                    // switch to the select state.
                    m_bChangeState = false;
                    m_SceneForm.SceneExecAction(EXEACTION.ROTATE_VIEW, 1, 0, Value);
                }
                else if (Control.ModifierKeys == Keys.Control)
                {
                    m_bChangeState = false;
                    m_SceneForm.SceneExecAction(EXEACTION.ROTATE_CAMERA, 1, 0, Value);
                }
            }

            // Sent on every move, whatever buttons are held.
            m_SceneForm.SceneExecAction(EXEACTION.MOUSE_MOVE, 1, 0, Value);
            
            if (e.Button == MouseButtons.Left)
            {
                // While the left button is held, the pressed action is repeated with each new
                // position, which carries the drag along.
                m_SceneForm.SceneExecAction(EXEACTION.LEFE_KEY_DOWN, 1, 0, Value);
            }
		}

		private void panelEx1_MouseUp(object sender, MouseEventArgs e)
		{
			int Value = MakeLParam((int)e.X, (int)e.Y);

			if (e.Button == MouseButtons.Left)
			{
				m_SceneForm.SceneExecAction(EXEACTION.LEFE_KEY_DOWN, 0, 0, Value);
			}
			else if (e.Button == MouseButtons.Right)
			{
				// Ctrl plus a right release opens the context menu. A plain right click without a
				// drag returns the editor to the select state.
				if (Control.ModifierKeys == Keys.Control)
				{
					m_SceneForm.ShowContextMenu();
				}
				else if (m_bChangeState)
				{
					PlotDataManager.Instance.ChangeMovieEditorState(null, EnumMovieEditorState.MES_SELECT, true);
				}
			}

			// Reset after every button, so the next right click starts from the default.
			m_bChangeState = true;
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			if (m_SceneForm != null)
			{
				// Scrolling toward the user (negative delta) sends 0 as the third argument and
				// scrolling away sends 1. A zero delta sends nothing.
				if (e.Delta < 0)
				{
                    m_SceneForm.SceneExecAction(EXEACTION.MOUSE_WHEEL, (int)1, (int)0, (int)1);
				}
				else if (e.Delta > 0)
				{
                    m_SceneForm.SceneExecAction(EXEACTION.MOUSE_WHEEL, (int)1, (int)1, (int)1);
				}
			}

			base.OnMouseWheel(e);
		}

		/// <summary>
		/// Uses independent checks, so a key matches at most one movement. nPress is 1 on key down
		/// and 0 on key up.
		/// </summary>
		private void _OnKey( Keys KeyCode, int nPress)
		{
			if (KeyCode == Keys.W)
			{
				m_SceneForm.MoveCamera(EXEACTION.GO_FORWARD, nPress);
			}

			if (KeyCode == Keys.S)
			{
				m_SceneForm.MoveCamera(EXEACTION.GO_BACKWARD, nPress);
			}

			if (KeyCode == Keys.A)
			{
				m_SceneForm.MoveCamera(EXEACTION.MOV_LEFT, nPress);
			}

			if (KeyCode == Keys.D)
			{
				m_SceneForm.MoveCamera(EXEACTION.MOV_RIGHT, nPress);
			}

			if (KeyCode == Keys.Q)
			{
				m_SceneForm.MoveCamera(EXEACTION.MOV_UP, nPress);
			}

			if (KeyCode == Keys.E)
			{
				m_SceneForm.MoveCamera(EXEACTION.MOV_DOWN, nPress);
			}
			if (KeyCode == Keys.Add)
			{
				m_SceneForm.MoveCamera( EXEACTION.SPEED_UP, nPress);
			}

			if (KeyCode == Keys.Subtract)
			{
				m_SceneForm.MoveCamera( EXEACTION.SPEED_DOWN, nPress);
			}
		}

		private void _OnKeyDown(Keys KeyCode)
		{
			bool bCtrlPressed = Helper.IsCtrlPressed();
			bool bAltPressed = Helper.IsAltPressed();
			bool bShitPressed = Helper.IsShitPressed();

			// Movement starts only without modifiers, so shortcuts like Ctrl+C do not move the
			// camera. _OnKeyUp sends the release unconditionally, so movement still stops if a
			// modifier is pressed midway.
			if (!bCtrlPressed && !bAltPressed && !bShitPressed)
			{
				_OnKey(KeyCode, 1);
			}

			switch (KeyCode)
			{
			case Keys.Escape:
                {
                    PlotEventArg args = new PlotEventArg( ViewEventId.ExitFullScreen, null );
                    PlotDataManager.Instance.UpdateAllView( null, args );
                }
				break;
			// In terrain mode, holding Ctrl or Shift turns invert or smooth on while the key is
			// held. _OnKeyUp sends the matching 0.
			case Keys.ControlKey:
				{
					if (PlotDataManager.Instance.EditorState == EnumMovieEditorState.MES_TERRAIN)
						m_SceneForm.SceneExecAction(EXEACTION.INVERT_ACTION, 1, 0, 0);
				}
				break;
			case Keys.ShiftKey:
				{
                    if (PlotDataManager.Instance.EditorState == EnumMovieEditorState.MES_TERRAIN)
						m_SceneForm.SceneExecAction(EXEACTION.SMOOTH_TERRAIN, 1, 0, 0);
				}
				break;
			case Keys.X:
				// Alt+X broadcasts full screen to every view, and Escape above broadcasts the
				// exit.
				if (bAltPressed)
				{
                    {
                        PlotEventArg args = new PlotEventArg( ViewEventId.FullScreen, null );
                        PlotDataManager.Instance.UpdateAllView( null, args );
                    }
				}
                else	//放到地上
                {
					CommandHelper.ObjectDropToFloor();
                }
				break;
			case Keys.OemOpenBrackets:		//减小笔刷

                if (PlotDataManager.Instance.EditorState == EnumMovieEditorState.MES_TERRAIN)
				{
					// Sends the cursor position moved by one pixel on each axis to both circle
					// actions. For example, a cursor at (200, 150) sends (199, 149), while ']'
					// sends (201, 151).
					int value = MakeLParam( m_nMouseX - 1, m_nMouseY - 1 );
                    m_SceneForm.SceneExecAction(EXEACTION.INNER_CIRCLE, 1, 0, value);
                    m_SceneForm.SceneExecAction(EXEACTION.OUTTER_CIRCLE, 1, 0, value);
				}

				break;
			case Keys.OemCloseBrackets:		//增加笔刷
				{
                    if (PlotDataManager.Instance.EditorState == EnumMovieEditorState.MES_TERRAIN)
					{
						int nValue = MakeLParam(m_nMouseX + 1, m_nMouseY + 1);
                        m_SceneForm.SceneExecAction(EXEACTION.INNER_CIRCLE, 1, 0, nValue);
                        m_SceneForm.SceneExecAction(EXEACTION.OUTTER_CIRCLE, 1, 0, nValue);
					}
				}
				break;
			}
        }

		/// <summary>
		/// Mode switches, delete and copy/paste fire on release rather than on press.
		/// </summary>
		private void _OnKeyUp(Keys KeyCode)
		{
			_OnKey(KeyCode, 0);

			switch (KeyCode)
			{
			case Keys.D1:
				PlotDataManager.Instance.ChangeMovieEditorState(null, EnumMovieEditorState.MES_SELECT, true);
				break;

			case Keys.D2:
				PlotDataManager.Instance.ChangeMovieEditorState(null, EnumMovieEditorState.MES_MOVE, true);
				break;

			case Keys.D3:
				PlotDataManager.Instance.ChangeMovieEditorState(null, EnumMovieEditorState.MES_ROTATE, true);
				break;

			case Keys.D4:
				 PlotDataManager.Instance.ChangeMovieEditorState(null, EnumMovieEditorState.MES_SCALE, true);
				 break;

			case Keys.D5:
				// Resets the time shaft to 0 before entering the stop state.
				PlotDataManager.Instance.ChangeTimeShaft(this, 0, true);
                PlotDataManager.Instance.ChangeMovieEditorState(null, EnumMovieEditorState.MES_STOP, true);
				break;

			case Keys.Delete:
				{
					bool bCtrlPressed = Helper.IsCtrlPressed();
					bool bAltPressed = Helper.IsAltPressed();
					bool bShitPressed = Helper.IsShitPressed();

					if (!bCtrlPressed && !bAltPressed && !bShitPressed)
					{
						// Delete works only when no modifier key is held.
						m_SceneForm.SceneExecAction(EXEACTION.DELETE, 0, 0, 0);
					}
				}
				break;

			case Keys.ControlKey:
				{
                    if (PlotDataManager.Instance.EditorState == EnumMovieEditorState.MES_TERRAIN)
						m_SceneForm.SceneExecAction(EXEACTION.INVERT_ACTION, 0, 0, 0);
				}
				break;

			case Keys.ShiftKey:
				{
                    if (PlotDataManager.Instance.EditorState == EnumMovieEditorState.MES_TERRAIN)
						m_SceneForm.SceneExecAction(EXEACTION.SMOOTH_TERRAIN, 0, 0, 0);
				}
				break;

			case Keys.L:
				CommandHelper.OnSetCoodMode(0);
				break;
			case Keys.K:
				CommandHelper.OnSetCoodMode(1);
				break;

			case Keys.C:
				// Ctrl+C copies the scene's SelectedElements, and a plain C synchronizes the
				// camera instead.
				if (Helper.IsCtrlPressed())
				{
					KCopyManager.Instance.Copy(m_SceneForm.SelectedElements);
				}
				else
				{
					m_SceneForm.SynchronizeCamera();
				}
				break;

			case Keys.V:
				if (Helper.IsCtrlPressed())
				{
					KCopyManager.Instance.Paste();
				}
				else
				{
					m_SceneForm.SetCameraVisible();
				}
				break;
			}
		}

        private void ViewWindow_KeyDown( object sender, KeyEventArgs e )
        {
            // A second key pressed while another is held overwrites the remembered key.
            m_bKeyDown = true;
            m_keyCode = e.KeyCode;
            _OnKeyDown( e.KeyCode );
        }

        private void ViewWindow_KeyUp( object sender, KeyEventArgs e )
        {
            m_bKeyDown = false;
            m_keyCode = Keys.None;
            _OnKeyUp( e.KeyCode );
        }

        private void ViewWindow_Leave( object sender, EventArgs e )
        {
            // Sends the release of the held key, so camera movement or a terrain modifier does not
            // stay on after focus leaves.
            if ( m_bKeyDown )
            {
                m_bKeyDown = false;
                _OnKeyUp( m_keyCode );
            }

            // Undoes the assignment made on mouse enter.
            EditorLayer.CurFocusFrm = null;
        }

        private void panelEx1_MouseDoubleClick( object sender, MouseEventArgs e )
        {
            // A right double-click returns to the select state.
            if ( e.Button == MouseButtons.Right )
            {
                PlotDataManager.Instance.ChangeMovieEditorState( null, EnumMovieEditorState.MES_SELECT, true );
            }
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Lays out a hidden bar and a panel that fills the form. The panel gets the mouse
        /// handlers, and the form gets the key and Leave handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.bar1 = new Bar();
            this.panelEx1 = new PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.SuspendLayout();
            // 
            // bar1
            // 
            this.bar1.Dock = DockStyle.Top;
            this.bar1.Location = new Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.Size = new Size(439, 25);
            this.bar1.Stretch = true;
            this.bar1.Style = eDotNetBarStyle.Office2007;
            this.bar1.TabIndex = 0;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            this.bar1.Visible = false;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = Color.FromArgb(60, 60, 60);
            this.panelEx1.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.panelEx1.Dock = DockStyle.Fill;
            this.panelEx1.Location = new Point(0, 25);
            this.panelEx1.Margin = new Padding(0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new Size(439, 297);
            this.panelEx1.Style.Alignment = StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = Color.FromArgb(60, 60, 60);
            this.panelEx1.Style.BackColor2.Color = Color.FromArgb(60, 60, 60);
            this.panelEx1.Style.BorderColor.Color = Color.FromArgb(22, 22, 22);
            this.panelEx1.Style.ForeColor.Color = Color.Silver;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 1;
            this.panelEx1.Text = "Loading...";
            this.panelEx1.MouseMove += new MouseEventHandler(this.panelEx1_MouseMove);
            this.panelEx1.MouseDoubleClick += new MouseEventHandler(this.panelEx1_MouseDoubleClick);
            this.panelEx1.MouseDown += new MouseEventHandler(this.panelEx1_MouseDown);
            this.panelEx1.MouseUp += new MouseEventHandler(this.panelEx1_MouseUp);
            this.panelEx1.MouseEnter += new EventHandler(this.panelEx1_MouseEnter);
            // 
            // ViewWindow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(439, 322);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.bar1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "ViewWindow";
            this.Text = "ViewWindow";
            this.Leave += new EventHandler(this.ViewWindow_Leave);
            this.KeyUp += new KeyEventHandler(this.ViewWindow_KeyUp);
            this.KeyDown += new KeyEventHandler(this.ViewWindow_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
