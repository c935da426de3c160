/*
 * Edits two sets of named configs held in m_cfg. Buttons each have a rectangle, name, label text,
 * shape, direction and style name. Styles each have a pen width and six colours. Picking a list
 * item copies its config into the text boxes with m_bColsInit set. After that, each TextChanged on
 * those boxes runs ButtonChange or StyleChange, which read every box back into the selected config
 * and update the layout panel or the style preview. The step, shape, direction and colour buttons
 * only change a box or a field, then rely on that same write-back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using OwerDrawItems;

namespace cstest
{
    /// <summary>
    /// Editor form: the left pane holds the layout panel, and the right pane holds the edit boxes,
    /// the lists and the style preview. Every edit is written straight into m_cfg.
    /// </summary>
    public class EditForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Horizontal split. Its top pane holds splitContainer2. Its bottom pane holds textBox_res
        /// and starts collapsed.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Multiline output box. button_refresh fills it with the code text of both config sets.
        /// </summary>
        private System.Windows.Forms.TextBox textBox_res;
        /// <summary>
        /// The left pane receives m_Panel in the constructor. The right pane holds every editing
        /// control, lists and preview.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer2;
        /// <summary>
        /// Coarse position buttons: each click moves Y or X by 0.02 through the text boxes.
        /// </summary>
        private System.Windows.Forms.Button button_up;
        private System.Windows.Forms.Button button_down;
        private System.Windows.Forms.Button button_right;
        private System.Windows.Forms.Button button_left;
        /// <summary>
        /// Besides naming the button, this box renames its config key and list item as the user
        /// types.
        /// </summary>
        private System.Windows.Forms.TextBox textBox_buttonName;
        /// <summary>
        /// Single-select list of style keys. Items made by New or by a rename have no key, while
        /// loaded items use the name as key.
        /// </summary>
        private System.Windows.Forms.ListView listView_style;
        /// <summary>
        /// Single-select list of button names, each added with the name as key, so IndexOfKey and
        /// RemoveByKey can find it.
        /// </summary>
        private System.Windows.Forms.ListView listView_button;
        /// <summary>
        /// Each colour box holds one channel as decimal text and is read with StringToInt. pw, pm
        /// and ps are pen waiting, moveon and selected; bw, bm and bs are the same three for the
        /// brush.
        /// </summary>
        private System.Windows.Forms.TextBox textBox_bmR;
        /// <summary>
        /// Position and size boxes are read with StringToFloat into the selected button's rect.
        /// </summary>
        private System.Windows.Forms.TextBox textBox_Height;
        private System.Windows.Forms.TextBox textBox_Y;
        private System.Windows.Forms.TextBox textBox_Width;
        private System.Windows.Forms.TextBox textBox_X;
        /// <summary>
        /// Typing here renames the selected style's key once the text differs from the list item.
        /// </summary>
        private System.Windows.Forms.TextBox textBox_styleName;
        private System.Windows.Forms.TextBox textBox_bsG;
        private System.Windows.Forms.TextBox textBox_bsB;
        private System.Windows.Forms.TextBox textBox_bsR;
        private System.Windows.Forms.TextBox textBox_bwG;
        private System.Windows.Forms.TextBox textBox_bwB;
        private System.Windows.Forms.TextBox textBox_bwR;
        private System.Windows.Forms.TextBox textBox_psG;
        private System.Windows.Forms.TextBox textBox_psB;
        private System.Windows.Forms.TextBox textBox_psR;
        private System.Windows.Forms.TextBox textBox_pmG;
        private System.Windows.Forms.TextBox textBox_pmB;
        private System.Windows.Forms.TextBox textBox_pmR;
        private System.Windows.Forms.TextBox textBox_pwG;
        private System.Windows.Forms.TextBox textBox_pwB;
        private System.Windows.Forms.TextBox textBox_pwR;
        private System.Windows.Forms.TextBox textBox_bmG;
        private System.Windows.Forms.TextBox textBox_bmB;
        /// <summary>
        /// The two New buttons share m_add, so they never produce the same generated name.
        /// </summary>
        private System.Windows.Forms.Button button_StyleNew;
        private System.Windows.Forms.Button button_buttonNew;
        /// <summary>
        /// Shape buttons set m_type, and the four direction buttons below set m_direction. Each
        /// then calls ButtonChange.
        /// </summary>
        private System.Windows.Forms.Button button_Rectangle;
        private System.Windows.Forms.Button button_Ellipse;
        private System.Windows.Forms.Button button_Arrow;
        private System.Windows.Forms.Button button_Triangle;
        private System.Windows.Forms.Button button_Rhomb;
        private System.Windows.Forms.Button button_HalfEllipse;
        private System.Windows.Forms.Button button_dir_down;
        private System.Windows.Forms.Button button_dir_right;
        private System.Windows.Forms.Button button_dir_left;
        private System.Windows.Forms.Button button_dir_up;

        /// <summary>
        /// Holds every button and style config by name. The lists, the layout panel and the preview
        /// all look entries up here by that name.
        /// </summary>
        public CfgManger m_cfg = new CfgManger();
        /// <summary>
        /// Layout panel for the left pane. Shapes come from m_cfg elements and are added with
        /// AddButton and removed by name with DeleteButton.
        /// </summary>
        public ButtonSelectPanel m_Panel = new ButtonSelectPanel();
        /// <summary>
        /// Direction and shape that ButtonChange applies. They are loaded from the selected button,
        /// so a plain text edit keeps that button's own values instead of the last ones clicked.
        /// </summary>
        public GraphicDirection m_direction = GraphicDirection.Direction_None;
        /// <summary>
        /// Starts as Rectangle, the same shape button_buttonNew gives every new button.
        /// </summary>
        public GraphicType m_type = GraphicType.Rectangle;
        /// <summary>
        /// Counter behind generated names. It is shared by new buttons and new styles, so names
        /// made in one session never repeat across the two lists.
        /// </summary>
        private Int32 m_add = 0;
        /// <summary>
        /// True while the form fills text boxes from a config. ButtonChange and StyleChange then
        /// return at once, so the TextChanged raised by each box does not write a half-filled
        /// config back.
        /// </summary>
        private bool m_bColsInit = false;
        /// <summary>
        /// Set while handling a pick on the layout panel, so the list handler does not send that
        /// selection back to the panel.
        /// </summary>
        private bool m_bSelectFromPanel = false;
        /// <summary>
        /// Set while the list drives the selection, so a selection event the panel raises meanwhile
        /// does not reselect in the list.
        /// </summary>
        private bool m_bSelectFromList = false;
        /// <summary>
        /// Assigns the selected style's name to the selected button.
        /// </summary>
        private Button button_selectStyle;
        private Button button_refresh;
        /// <summary>
        /// Label text for the selected button, stored as its bindstr.
        /// </summary>
        private TextBox textBox_bindStr;
        /// <summary>
        /// Read with StringToFloat into the style's penwidth.
        /// </summary>
        private TextBox textBox_penWidth;
        /// <summary>
        /// Fine position buttons, stepping by 0.002 instead of 0.02.
        /// </summary>
        private Button button_left_m;
        private Button button_right_m;
        private Button button_down_m;
        private Button button_up_m;
        /// <summary>
        /// File buttons pass a chosen path to m_cfg; .bcfg for buttons and .scfg for styles.
        /// </summary>
        private Button button_LoadButtonCfg;
        private Button button_SaveButtonCfg;
        private Button button_LoadStyleCfg;
        private Button button_SaveStyleCfg;
        /// <summary>
        /// Host for m_panelStylePrview, which the constructor adds to it.
        /// </summary>
        private Panel panel_stylePreview;
        private Label label1;
        /// <summary>
        /// Clear and delete buttons each ask for OK before removing anything.
        /// </summary>
        private Button button_clearButton;
        private Button button_clearStyle;

        /// <summary>
        /// Preview holding a single shape whose style is swapped for the style selected in the
        /// list.
        /// </summary>
        private ButtonSelectPanel m_panelStylePrview = new ButtonSelectPanel();
        private Button button_delStyle;
        private Button button_delButton;
        /// <summary>
        /// Coarse size buttons, stepping Width or Height by 0.02.
        /// </summary>
        private Button button_lessHeight;
        private Button button_lessWidth;
        private Button button_moreHeight;
        private Button button_moreWidth;
        private Label label2;
        private Label label3;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        /// <summary>
        /// Each picker opens the dialog for its slot and writes the chosen RGB into that slot's
        /// three boxes.
        /// </summary>
        private Button button_colorPicker_PenWait;
        private Label label8;
        private Button button_colorPicker_BrushSelect;
        private Button button_colorPicker_BrushMoveon;
        private Button button_colorPicker_BrushWait;
        private Button button_colorPicker_PenSelect;
        private Button button_colorPicker_PenMoveon;
        /// <summary>
        /// A separate dialog for each colour slot, so each one keeps its own custom colours between
        /// openings.
        /// </summary>
        private ColorDialog m_colorDlg_pw = new ColorDialog();
        private ColorDialog m_colorDlg_pm = new ColorDialog();
        private ColorDialog m_colorDlg_ps = new ColorDialog();
        private ColorDialog m_colorDlg_bw = new ColorDialog();
        private ColorDialog m_colorDlg_bm = new ColorDialog();
        private ColorDialog m_colorDlg_bs = new ColorDialog();
        private Label label9;
        private Label label14;
        private Label label13;
        private Label label12;
        private Label label11;
        private Label label10;
        /// <summary>
        /// Fine size buttons, stepping by 0.002.
        /// </summary>
        private Button button_moreHeightmin;
        private Button button_moreWidthmin;
        private Button button_lessHeightmin;
        private Button button_lessWidthmin;
        private Label label16;
        private Label label15;
        /// <summary>
        /// Shows the selected style's list text beside the preview. It starts empty.
        /// </summary>
        private Label label_previewText;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Builds the designer controls first, then places both ButtonSelectPanel instances, which
		/// are not part of the designer code, into their host panels.
		/// </summary>
		public EditForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // m_fAspectRadio is 0.5 here and 1.0 for the preview below.
            m_Panel.m_fAspectRadio = 0.5f;
            // Added in code after InitializeComponent, so it is not among the designer-created
            // controls.
            this.splitContainer2.Panel1.Controls.Add(m_Panel);
            // Shape picks on the layout panel arrive at ButtonSelect.
            m_Panel.OnButtonSelected += new ButtonSelectPanel.Selected(ButtonSelect);

            // The preview's value, 1.0, differs from the 0.5 given to the layout panel above.
            m_panelStylePrview.m_fAspectRadio = 1.0f;
            // The preview has no style until a style is selected or edited, when
            // SetLastButtonStyle gives it one.
            this.panel_stylePreview.Controls.Add(m_panelStylePrview);
            // This is the preview's only shape. SetLastButtonEdge and SetLastButtonStyle act on it
            // because it is the last one added.
            m_panelStylePrview.AddButton(new RectangleF(0,0,1.2f,1.2f));
            // The edge is set once, to a rectangle. The shape buttons change button configs, never
            // this preview shape.
            m_panelStylePrview.SetLastButtonEdge(new ButtonEdge_Rectangle());
            //init colordlg
            InitColorDlg(m_colorDlg_pw);
            InitColorDlg(m_colorDlg_pm);
            InitColorDlg(m_colorDlg_ps);
            InitColorDlg(m_colorDlg_bw);
            InitColorDlg(m_colorDlg_bm);
            InitColorDlg(m_colorDlg_bs);
		}

        /// <summary>
        /// Opens the custom-colour section at once and allows any colour, so the chosen RGB can go
        /// straight into the boxes.
        /// </summary>
        private void InitColorDlg(ColorDialog dlg)
        {
            dlg.AllowFullOpen = true;
            dlg.FullOpen = true;
            dlg.AnyColor = true;
        }


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is false when the call comes from a finalizer, and then only the base
			// class runs.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// base.Dispose also disposes the form's child controls, including the two panels added
			// in the constructor.
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            splitContainer1 = new SplitContainer();
            splitContainer2 = new SplitContainer();
            button_lessHeightmin = new Button();
            button_lessWidthmin = new Button();
            button_moreHeightmin = new Button();
            button_moreWidthmin = new Button();
            label14 = new Label();
            label13 = new Label();
            label12 = new Label();
            label11 = new Label();
            label10 = new Label();
            label9 = new Label();
            label8 = new Label();
            button_colorPicker_BrushSelect = new Button();
            button_colorPicker_BrushMoveon = new Button();
            button_colorPicker_BrushWait = new Button();
            button_colorPicker_PenSelect = new Button();
            button_colorPicker_PenMoveon = new Button();
            button_colorPicker_PenWait = new Button();
            label7 = new Label();
            label6 = new Label();
            label5 = new Label();
            label4 = new Label();
            label3 = new Label();
            label2 = new Label();
            button_moreHeight = new Button();
            button_moreWidth = new Button();
            button_lessHeight = new Button();
            button_lessWidth = new Button();
            button_delStyle = new Button();
            button_delButton = new Button();
            button_clearStyle = new Button();
            button_clearButton = new Button();
            label1 = new Label();
            panel_stylePreview = new Panel();
            button_SaveStyleCfg = new Button();
            button_LoadStyleCfg = new Button();
            button_SaveButtonCfg = new Button();
            button_LoadButtonCfg = new Button();
            button_left_m = new Button();
            button_right_m = new Button();
            button_down_m = new Button();
            button_up_m = new Button();
            textBox_penWidth = new TextBox();
            textBox_bindStr = new TextBox();
            button_refresh = new Button();
            button_selectStyle = new Button();
            button_Arrow = new Button();
            button_Triangle = new Button();
            button_Rhomb = new Button();
            button_HalfEllipse = new Button();
            button_dir_down = new Button();
            button_dir_right = new Button();
            button_dir_left = new Button();
            button_dir_up = new Button();
            button_Ellipse = new Button();
            button_Rectangle = new Button();
            button_StyleNew = new Button();
            button_buttonNew = new Button();
            textBox_bsG = new TextBox();
            textBox_bsB = new TextBox();
            textBox_bsR = new TextBox();
            textBox_bwG = new TextBox();
            textBox_bwB = new TextBox();
            textBox_bwR = new TextBox();
            textBox_psG = new TextBox();
            textBox_psB = new TextBox();
            textBox_psR = new TextBox();
            textBox_pmG = new TextBox();
            textBox_pmB = new TextBox();
            textBox_pmR = new TextBox();
            textBox_pwG = new TextBox();
            textBox_pwB = new TextBox();
            textBox_pwR = new TextBox();
            textBox_bmG = new TextBox();
            textBox_bmB = new TextBox();
            textBox_bmR = new TextBox();
            textBox_Height = new TextBox();
            textBox_Y = new TextBox();
            textBox_Width = new TextBox();
            textBox_X = new TextBox();
            textBox_styleName = new TextBox();
            textBox_buttonName = new TextBox();
            listView_style = new ListView();
            listView_button = new ListView();
            button_down = new Button();
            button_right = new Button();
            button_left = new Button();
            button_up = new Button();
            textBox_res = new TextBox();
            label15 = new Label();
            label16 = new Label();
            label_previewText = new Label();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.AutoScroll = true;
            splitContainer1.Panel2.Controls.Add(textBox_res);
            splitContainer1.Panel2Collapsed = true;
            splitContainer1.Size = new Size(956, 639);
            splitContainer1.SplitterDistance = 596;
            splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            splitContainer2.BorderStyle = BorderStyle.Fixed3D;
            splitContainer2.Dock = DockStyle.Fill;
            splitContainer2.Location = new Point(0, 0);
            splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel2
            // 
            splitContainer2.Panel2.AutoScroll = true;
            splitContainer2.Panel2.Controls.Add(label_previewText);
            splitContainer2.Panel2.Controls.Add(label16);
            splitContainer2.Panel2.Controls.Add(label15);
            splitContainer2.Panel2.Controls.Add(button_lessHeightmin);
            splitContainer2.Panel2.Controls.Add(button_lessWidthmin);
            splitContainer2.Panel2.Controls.Add(button_moreHeightmin);
            splitContainer2.Panel2.Controls.Add(button_moreWidthmin);
            splitContainer2.Panel2.Controls.Add(label14);
            splitContainer2.Panel2.Controls.Add(label13);
            splitContainer2.Panel2.Controls.Add(label12);
            splitContainer2.Panel2.Controls.Add(label11);
            splitContainer2.Panel2.Controls.Add(label10);
            splitContainer2.Panel2.Controls.Add(label9);
            splitContainer2.Panel2.Controls.Add(label8);
            splitContainer2.Panel2.Controls.Add(button_colorPicker_BrushSelect);
            splitContainer2.Panel2.Controls.Add(button_colorPicker_BrushMoveon);
            splitContainer2.Panel2.Controls.Add(button_colorPicker_BrushWait);
            splitContainer2.Panel2.Controls.Add(button_colorPicker_PenSelect);
            splitContainer2.Panel2.Controls.Add(button_colorPicker_PenMoveon);
            splitContainer2.Panel2.Controls.Add(button_colorPicker_PenWait);
            splitContainer2.Panel2.Controls.Add(label7);
            splitContainer2.Panel2.Controls.Add(label6);
            splitContainer2.Panel2.Controls.Add(label5);
            splitContainer2.Panel2.Controls.Add(label4);
            splitContainer2.Panel2.Controls.Add(label3);
            splitContainer2.Panel2.Controls.Add(label2);
            splitContainer2.Panel2.Controls.Add(button_moreHeight);
            splitContainer2.Panel2.Controls.Add(button_moreWidth);
            splitContainer2.Panel2.Controls.Add(button_lessHeight);

            splitContainer2.Panel2.Controls.Add(button_lessWidth);
            splitContainer2.Panel2.Controls.Add(button_delStyle);
            splitContainer2.Panel2.Controls.Add(button_delButton);
            splitContainer2.Panel2.Controls.Add(button_clearStyle);
            splitContainer2.Panel2.Controls.Add(button_clearButton);
            splitContainer2.Panel2.Controls.Add(label1);
            splitContainer2.Panel2.Controls.Add(panel_stylePreview);
            splitContainer2.Panel2.Controls.Add(button_SaveStyleCfg);
            splitContainer2.Panel2.Controls.Add(button_LoadStyleCfg);
            splitContainer2.Panel2.Controls.Add(button_SaveButtonCfg);
            splitContainer2.Panel2.Controls.Add(button_LoadButtonCfg);
            splitContainer2.Panel2.Controls.Add(button_left_m);
            splitContainer2.Panel2.Controls.Add(button_right_m);
            splitContainer2.Panel2.Controls.Add(button_down_m);
            splitContainer2.Panel2.Controls.Add(button_up_m);
            splitContainer2.Panel2.Controls.Add(textBox_penWidth);
            splitContainer2.Panel2.Controls.Add(textBox_bindStr);
            splitContainer2.Panel2.Controls.Add(button_refresh);
            splitContainer2.Panel2.Controls.Add(button_selectStyle);
            splitContainer2.Panel2.Controls.Add(button_Arrow);
            splitContainer2.Panel2.Controls.Add(button_Triangle);
            splitContainer2.Panel2.Controls.Add(button_Rhomb);
            splitContainer2.Panel2.Controls.Add(button_HalfEllipse);
            splitContainer2.Panel2.Controls.Add(button_dir_down);
            splitContainer2.Panel2.Controls.Add(button_dir_right);
            splitContainer2.Panel2.Controls.Add(button_dir_left);
            splitContainer2.Panel2.Controls.Add(button_dir_up);
            splitContainer2.Panel2.Controls.Add(button_Ellipse);
            splitContainer2.Panel2.Controls.Add(button_Rectangle);
            splitContainer2.Panel2.Controls.Add(button_StyleNew);
            splitContainer2.Panel2.Controls.Add(button_buttonNew);
            splitContainer2.Panel2.Controls.Add(textBox_bsG);
            splitContainer2.Panel2.Controls.Add(textBox_bsB);
            splitContainer2.Panel2.Controls.Add(textBox_bsR);
            splitContainer2.Panel2.Controls.Add(textBox_bwG);
            splitContainer2.Panel2.Controls.Add(textBox_bwB);
            splitContainer2.Panel2.Controls.Add(textBox_bwR);
            splitContainer2.Panel2.Controls.Add(textBox_psG);
            splitContainer2.Panel2.Controls.Add(textBox_psB);
            splitContainer2.Panel2.Controls.Add(textBox_psR);
            splitContainer2.Panel2.Controls.Add(textBox_pmG);
            splitContainer2.Panel2.Controls.Add(textBox_pmB);
            splitContainer2.Panel2.Controls.Add(textBox_pmR);
            splitContainer2.Panel2.Controls.Add(textBox_pwG);
            splitContainer2.Panel2.Controls.Add(textBox_pwB);
            splitContainer2.Panel2.Controls.Add(textBox_pwR);
            splitContainer2.Panel2.Controls.Add(textBox_bmG);
            splitContainer2.Panel2.Controls.Add(textBox_bmB);
            splitContainer2.Panel2.Controls.Add(textBox_bmR);
            splitContainer2.Panel2.Controls.Add(textBox_Height);
            splitContainer2.Panel2.Controls.Add(textBox_Y);
            splitContainer2.Panel2.Controls.Add(textBox_Width);
            splitContainer2.Panel2.Controls.Add(textBox_X);
            splitContainer2.Panel2.Controls.Add(textBox_styleName);
            splitContainer2.Panel2.Controls.Add(textBox_buttonName);
            splitContainer2.Panel2.Controls.Add(listView_style);
            splitContainer2.Panel2.Controls.Add(listView_button);
            splitContainer2.Panel2.Controls.Add(button_down);
            splitContainer2.Panel2.Controls.Add(button_right);
            splitContainer2.Panel2.Controls.Add(button_left);
            splitContainer2.Panel2.Controls.Add(button_up);
            splitContainer2.Size = new Size(956, 639);
            splitContainer2.SplitterDistance = 362;
            splitContainer2.TabIndex = 0;
            // 
            // button_lessHeightmin
            // 
            button_lessHeightmin.Location = new Point(90, 215);
            button_lessHeightmin.Name = "button_lessHeightmin";
            button_lessHeightmin.Size = new Size(18, 21);
            button_lessHeightmin.TabIndex = 88;
            button_lessHeightmin.Text = "《";
            button_lessHeightmin.UseVisualStyleBackColor = true;
            button_lessHeightmin.Click += button_lessHeightmin_Click;
            // 
            // button_lessWidthmin
            // 
            button_lessWidthmin.Location = new Point(90, 188);
            button_lessWidthmin.Name = "button_lessWidthmin";
            button_lessWidthmin.Size = new Size(18, 21);
            button_lessWidthmin.TabIndex = 87;
            button_lessWidthmin.Text = "《";
            button_lessWidthmin.UseVisualStyleBackColor = true;
            button_lessWidthmin.Click += button_lessWidthmin_Click;
            // 
            // button_moreHeightmin
            // 
            button_moreHeightmin.Location = new Point(181, 215);
            button_moreHeightmin.Name = "button_moreHeightmin";
            button_moreHeightmin.Size = new Size(18, 21);
            button_moreHeightmin.TabIndex = 86;
            button_moreHeightmin.Text = "》";
            button_moreHeightmin.UseVisualStyleBackColor = true;
            button_moreHeightmin.Click += button_moreHeightmin_Click;
            // 
            // button_moreWidthmin
            // 
            button_moreWidthmin.Location = new Point(181, 187);
            button_moreWidthmin.Name = "button_moreWidthmin";
            button_moreWidthmin.Size = new Size(18, 21);
            button_moreWidthmin.TabIndex = 85;
            button_moreWidthmin.Text = "》";
            button_moreWidthmin.UseVisualStyleBackColor = true;
            button_moreWidthmin.Click += button_moreWidthmin_Click;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new Point(358, 229);
            label14.Name = "label14";
            label14.Size = new Size(59, 12);
            label14.TabIndex = 84;
            label14.Text = "按钮-选中";
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new Point(358, 205);
            label13.Name = "label13";
            label13.Size = new Size(59, 12);
            label13.TabIndex = 83;
            label13.Text = "按钮-移动";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new Point(358, 179);
            label12.Name = "label12";
            label12.Size = new Size(59, 12);
            label12.TabIndex = 82;
            label12.Text = "按钮-等待";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new Point(358, 150);
            label11.Name = "label11";
            label11.Size = new Size(59, 12);
            label11.TabIndex = 81;
            label11.Text = "边框-选中";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(358, 123);
            label10.Name = "label10";
            label10.Size = new Size(59, 12);
            label10.TabIndex = 80;
            label10.Text = "边框-移动";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(358, 96);
            label9.Name = "label9";
            label9.Size = new Size(59, 12);
            label9.TabIndex = 79;
            label9.Text = "边框-等待";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(407, 10);
            label8.Name = "label8";
            label8.Size = new Size(29, 12);
            label8.TabIndex = 78;
            label8.Text = "预览";
            // 
            // button_colorPicker_BrushSelect
            // 
            button_colorPicker_BrushSelect.Location = new Point(423, 227);
            button_colorPicker_BrushSelect.Name = "button_colorPicker_BrushSelect";
            button_colorPicker_BrushSelect.Size = new Size(26, 20);
            button_colorPicker_BrushSelect.TabIndex = 77;
            button_colorPicker_BrushSelect.Text = "C";
            button_colorPicker_BrushSelect.UseVisualStyleBackColor = true;
            button_colorPicker_BrushSelect.Click += button_colorPicker_BrushSelect_Click;
            // 
            // button_colorPicker_BrushMoveon
            // 
            button_colorPicker_BrushMoveon.Location = new Point(423, 201);
            button_colorPicker_BrushMoveon.Name = "button_colorPicker_BrushMoveon";
            button_colorPicker_BrushMoveon.Size = new Size(26, 20);
            button_colorPicker_BrushMoveon.TabIndex = 76;
            button_colorPicker_BrushMoveon.Text = "C";
            button_colorPicker_BrushMoveon.UseVisualStyleBackColor = true;
            button_colorPicker_BrushMoveon.Click += button_colorPicker_BrushMoveon_Click;
            // 
            // button_colorPicker_BrushWait
            // 
            button_colorPicker_BrushWait.Location = new Point(423, 175);
            button_colorPicker_BrushWait.Name = "button_colorPicker_BrushWait";
            button_colorPicker_BrushWait.Size = new Size(26, 20);
            button_colorPicker_BrushWait.TabIndex = 75;
            button_colorPicker_BrushWait.Text = "C";
            button_colorPicker_BrushWait.UseVisualStyleBackColor = true;
            button_colorPicker_BrushWait.Click += button_colorPicker_BrushWait_Click;
            // 
            // button_colorPicker_PenSelect
            // 
            button_colorPicker_PenSelect.Location = new Point(423, 148);
            button_colorPicker_PenSelect.Name = "button_colorPicker_PenSelect";
            button_colorPicker_PenSelect.Size = new Size(26, 20);
            button_colorPicker_PenSelect.TabIndex = 74;
            button_colorPicker_PenSelect.Text = "C";
            button_colorPicker_PenSelect.UseVisualStyleBackColor = true;
            button_colorPicker_PenSelect.Click += button_colorPicker_PenSelect_Click;
            // 
            // button_colorPicker_PenMoveon
            // 
            button_colorPicker_PenMoveon.Location = new Point(423, 119);
            button_colorPicker_PenMoveon.Name = "button_colorPicker_PenMoveon";
            button_colorPicker_PenMoveon.Size = new Size(26, 20);
            button_colorPicker_PenMoveon.TabIndex = 73;
            button_colorPicker_PenMoveon.Text = "C";
            button_colorPicker_PenMoveon.UseVisualStyleBackColor = true;
            button_colorPicker_PenMoveon.Click += button_colorPicker_PenMoveon_Click;
            // 
            // button_colorPicker_PenWait
            // 
            button_colorPicker_PenWait.Location = new Point(423, 92);
            button_colorPicker_PenWait.Name = "button_colorPicker_PenWait";
            button_colorPicker_PenWait.Size = new Size(26, 20);
            button_colorPicker_PenWait.TabIndex = 72;
            button_colorPicker_PenWait.Text = "C";
            button_colorPicker_PenWait.UseVisualStyleBackColor = true;
            button_colorPicker_PenWait.Click += button_colorPicker_PenWait_Click;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(28, 225);
            label7.Name = "label7";
            label7.Size = new Size(41, 12);
            label7.TabIndex = 71;
            label7.Text = "Height";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(28, 193);
            label6.Name = "label6";
            label6.Size = new Size(35, 12);
            label6.TabIndex = 70;
            label6.Text = "Width";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(39, 155);
            label5.Name = "label5";
            label5.Size = new Size(11, 12);
            label5.TabIndex = 69;
            label5.Text = "Y";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(39, 125);
            label4.Name = "label4";
            label4.Size = new Size(11, 12);
            label4.TabIndex = 68;
            label4.Text = "X";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(29, 297);
            label3.Name = "label3";
            label3.Size = new Size(35, 12);
            label3.TabIndex = 67;
            label3.Text = "Lable";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(29, 270);
            label2.Name = "label2";
            label2.Size = new Size(29, 12);
            label2.TabIndex = 66;
            label2.Text = "Name";
            // 
            // button_moreHeight
            // 
            button_moreHeight.Location = new Point(199, 215);
            button_moreHeight.Name = "button_moreHeight";
            button_moreHeight.Size = new Size(19, 21);
            button_moreHeight.TabIndex = 65;
            button_moreHeight.Text = ">";
            button_moreHeight.UseVisualStyleBackColor = true;
            button_moreHeight.Click += button_moreHeight_Click;
            // 
            // button_moreWidth
            // 
            button_moreWidth.Location = new Point(199, 187);
            button_moreWidth.Name = "button_moreWidth";
            button_moreWidth.Size = new Size(19, 21);
            button_moreWidth.TabIndex = 64;
            button_moreWidth.Text = ">";
            button_moreWidth.UseVisualStyleBackColor = true;
            button_moreWidth.Click += button_moreWidth_Click;
            // 
            // button_lessHeight
            // 
            button_lessHeight.Location = new Point(70, 215);
            button_lessHeight.Name = "button_lessHeight";
            button_lessHeight.Size = new Size(19, 21);
            button_lessHeight.TabIndex = 63;
            button_lessHeight.Text = "<";
            button_lessHeight.UseVisualStyleBackColor = true;
            button_lessHeight.Click += button_lessHeight_Click;
            // 
            // button_lessWidth
            // 
            button_lessWidth.Location = new Point(70, 188);
            button_lessWidth.Name = "button_lessWidth";
            button_lessWidth.Size = new Size(19, 21);
            button_lessWidth.TabIndex = 62;
            button_lessWidth.Text = "<";
            button_lessWidth.UseVisualStyleBackColor = true;
            button_lessWidth.Click += button_lessWidth_Click;
            // 
            // button_delStyle
            // 
            button_delStyle.Location = new Point(377, 350);
            button_delStyle.Name = "button_delStyle";
            button_delStyle.Size = new Size(59, 28);
            button_delStyle.TabIndex = 61;
            button_delStyle.Text = "删除->";
            button_delStyle.UseVisualStyleBackColor = true;
            button_delStyle.Click += button_delStyle_Click;
            // 
            // button_delButton
            // 
            button_delButton.Location = new Point(233, 350);
            button_delButton.Name = "button_delButton";
            button_delButton.Size = new Size(59, 28);
            button_delButton.TabIndex = 60;
            button_delButton.Text = "<-删除";
            button_delButton.UseVisualStyleBackColor = true;
            button_delButton.Click += button_delButton_Click;
            // 
            // button_clearStyle
            // 
            button_clearStyle.Location = new Point(383, 499);
            button_clearStyle.Name = "button_clearStyle";
            button_clearStyle.Size = new Size(59, 28);
            button_clearStyle.TabIndex = 59;
            button_clearStyle.Text = "清空->";
            button_clearStyle.UseVisualStyleBackColor = true;
            button_clearStyle.Click += button_clearStyle_Click;
            // 
            // button_clearButton
            // 
            button_clearButton.Location = new Point(233, 499);
            button_clearButton.Name = "button_clearButton";
            button_clearButton.Size = new Size(59, 28);
            button_clearButton.TabIndex = 58;
            button_clearButton.Text = "<-清空";
            button_clearButton.UseVisualStyleBackColor = true;
            button_clearButton.Click += button_clearButton_Click;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(262, 146);
            label1.Name = "label1";
            label1.Size = new Size(29, 12);
            label1.TabIndex = 57;
            label1.Text = "指向";
            // 
            // panel_stylePreview
            // 
            panel_stylePreview.Location = new Point(466, 10);
            panel_stylePreview.Name = "panel_stylePreview";
            panel_stylePreview.Size = new Size(92, 75);
            panel_stylePreview.TabIndex = 56;
            // 
            // button_SaveStyleCfg
            // 
            button_SaveStyleCfg.Location = new Point(494, 599);
            button_SaveStyleCfg.Name = "button_SaveStyleCfg";
            button_SaveStyleCfg.Size = new Size(89, 29);
            button_SaveStyleCfg.TabIndex = 55;
            button_SaveStyleCfg.Text = "保存配色";
            button_SaveStyleCfg.UseVisualStyleBackColor = true;
            button_SaveStyleCfg.Click += button_SaveStyleCfg_Click;
            // 
            // button_LoadStyleCfg
            // 
            button_LoadStyleCfg.Location = new Point(387, 599);
            button_LoadStyleCfg.Name = "button_LoadStyleCfg";
            button_LoadStyleCfg.Size = new Size(89, 29);
            button_LoadStyleCfg.TabIndex = 54;
            button_LoadStyleCfg.Text = "载入配色";
            button_LoadStyleCfg.UseVisualStyleBackColor = true;
            button_LoadStyleCfg.Click += button_LoadStyleCfg_Click;
            // 
            // button_SaveButtonCfg
            // 
            button_SaveButtonCfg.Location = new Point(138, 599);
            button_SaveButtonCfg.Name = "button_SaveButtonCfg";
            button_SaveButtonCfg.Size = new Size(89, 29);
            button_SaveButtonCfg.TabIndex = 53;
            button_SaveButtonCfg.Text = "保存按键";
            button_SaveButtonCfg.UseVisualStyleBackColor = true;
            button_SaveButtonCfg.Click += button_SaveButtonCfg_Click;
            // 
            // button_LoadButtonCfg
            // 
            button_LoadButtonCfg.Location = new Point(30, 599);
            button_LoadButtonCfg.Name = "button_LoadButtonCfg";
            button_LoadButtonCfg.Size = new Size(89, 29);
            button_LoadButtonCfg.TabIndex = 52;
            button_LoadButtonCfg.Text = "载入按键";
            button_LoadButtonCfg.UseVisualStyleBackColor = true;
            button_LoadButtonCfg.Click += button_LoadButtonCfg_Click;
            // 
            // button_left_m
            // 
            button_left_m.Location = new Point(69, 44);
            button_left_m.Name = "button_left_m";
            button_left_m.Size = new Size(19, 25);
            button_left_m.TabIndex = 51;
            button_left_m.Text = "L";
            button_left_m.UseVisualStyleBackColor = true;
            button_left_m.Click += button_left_m_Click;
            // 
            // button_right_m
            // 
            button_right_m.Location = new Point(121, 44);
            button_right_m.Name = "button_right_m";
            button_right_m.Size = new Size(21, 25);
            button_right_m.TabIndex = 50;
            button_right_m.Text = "R";
            button_right_m.UseVisualStyleBackColor = true;
            button_right_m.Click += button_right_m_Click;
            // 
            // button_down_m
            // 
            button_down_m.Location = new Point(91, 67);
            button_down_m.Name = "button_down_m";
            button_down_m.Size = new Size(25, 19);
            button_down_m.TabIndex = 49;
            button_down_m.Text = "D";
            button_down_m.UseVisualStyleBackColor = true;
            button_down_m.Click += button_down_m_Click;
            // 
            // button_up_m
            // 
            button_up_m.Location = new Point(91, 30);
            button_up_m.Name = "button_up_m";
            button_up_m.Size = new Size(25, 19);
            button_up_m.TabIndex = 48;
            button_up_m.Text = "U";
            button_up_m.UseVisualStyleBackColor = true;
            button_up_m.Click += button_up_m_Click;
            // 
            // textBox_penWidth
            // 
            textBox_penWidth.Location = new Point(450, 263);
            textBox_penWidth.Name = "textBox_penWidth";
            textBox_penWidth.Size = new Size(68, 21);
            textBox_penWidth.TabIndex = 47;
            textBox_penWidth.TextChanged += StyleChange;
            // 
            // textBox_bindStr
            // 
            textBox_bindStr.Location = new Point(64, 294);
            textBox_bindStr.Name = "textBox_bindStr";
            textBox_bindStr.Size = new Size(135, 21);
            textBox_bindStr.TabIndex = 46;
            textBox_bindStr.TextChanged += ButtonChange;
            // 
            // button_refresh
            // 
            button_refresh.Location = new Point(244, 566);
            button_refresh.Name = "button_refresh";
            button_refresh.Size = new Size(97, 23);
            button_refresh.TabIndex = 45;
            button_refresh.Text = "Refresh";
            button_refresh.UseVisualStyleBackColor = true;
            button_refresh.Visible = false;
            button_refresh.Click += button_refresh_Click;
            // 
            // button_selectStyle
            // 
            button_selectStyle.Location = new Point(287, 428);
            button_selectStyle.Name = "button_selectStyle";
            button_selectStyle.Size = new Size(97, 23);
            button_selectStyle.TabIndex = 42;
            button_selectStyle.Text = "SelectStyle";
            button_selectStyle.UseVisualStyleBackColor = true;
            button_selectStyle.Click += button_selectStyle_Click;
            // 
            // button_Arrow
            // 
            button_Arrow.Location = new Point(281, 67);
            button_Arrow.Name = "button_Arrow";
            button_Arrow.Size = new Size(46, 20);
            button_Arrow.TabIndex = 41;
            button_Arrow.Text = "箭头";
            button_Arrow.UseVisualStyleBackColor = true;
            button_Arrow.Click += button_Arrow_Click;
            // 
            // button_Triangle
            // 
            button_Triangle.Location = new Point(281, 41);
            button_Triangle.Name = "button_Triangle";
            button_Triangle.Size = new Size(46, 20);
            button_Triangle.TabIndex = 40;
            button_Triangle.Text = "三角形";
            button_Triangle.UseVisualStyleBackColor = true;
            button_Triangle.Click += button_Triangle_Click;
            // 
            // button_Rhomb
            // 
            button_Rhomb.Location = new Point(281, 15);
            button_Rhomb.Name = "button_Rhomb";
            button_Rhomb.Size = new Size(46, 20);
            button_Rhomb.TabIndex = 39;
            button_Rhomb.Text = "菱形";
            button_Rhomb.UseVisualStyleBackColor = true;
            button_Rhomb.Click += button_Rhomb_Click;
            // 
            // button_HalfEllipse
            // 
            button_HalfEllipse.Location = new Point(229, 67);
            button_HalfEllipse.Name = "button_HalfEllipse";
            button_HalfEllipse.Size = new Size(46, 20);
            button_HalfEllipse.TabIndex = 38;
            button_HalfEllipse.Text = "半圆";
            button_HalfEllipse.UseVisualStyleBackColor = true;
            button_HalfEllipse.Click += button_HalfEllipse_Click;
            // 
            // button_dir_down
            // 
            button_dir_down.Location = new Point(264, 172);
            button_dir_down.Name = "button_dir_down";
            button_dir_down.Size = new Size(25, 25);
            button_dir_down.TabIndex = 37;
            button_dir_down.Text = "下";
            button_dir_down.UseVisualStyleBackColor = true;
            button_dir_down.Click += button_dir_down_Click;
            // 
            // button_dir_right
            // 
            button_dir_right.Location = new Point(301, 140);
            button_dir_right.Name = "button_dir_right";
            button_dir_right.Size = new Size(25, 25);
            button_dir_right.TabIndex = 36;
            button_dir_right.Text = "右";
            button_dir_right.UseVisualStyleBackColor = true;
            button_dir_right.Click += button_dir_right_Click;
            // 
            // button_dir_left
            // 
            button_dir_left.Location = new Point(228, 140);
            button_dir_left.Name = "button_dir_left";
            button_dir_left.Size = new Size(25, 25);
            button_dir_left.TabIndex = 35;
            button_dir_left.Text = "左";
            button_dir_left.UseVisualStyleBackColor = true;
            button_dir_left.Click += button_dir_left_Click;
            // 
            // button_dir_up
            // 
            button_dir_up.Location = new Point(264, 108);
            button_dir_up.Name = "button_dir_up";
            button_dir_up.Size = new Size(25, 25);
            button_dir_up.TabIndex = 34;
            button_dir_up.Text = "上";
            button_dir_up.UseVisualStyleBackColor = true;
            button_dir_up.Click += button_dir_up_Click;
            // 
            // button_Ellipse
            // 
            button_Ellipse.Location = new Point(229, 41);
            button_Ellipse.Name = "button_Ellipse";
            button_Ellipse.Size = new Size(46, 20);
            button_Ellipse.TabIndex = 33;
            button_Ellipse.Text = "椭圆";
            button_Ellipse.UseVisualStyleBackColor = true;
            button_Ellipse.Click += button_Ellipse_Click;
            // 
            // button_Rectangle
            // 
            button_Rectangle.Location = new Point(229, 15);
            button_Rectangle.Name = "button_Rectangle";
            button_Rectangle.Size = new Size(46, 20);
            button_Rectangle.TabIndex = 32;
            button_Rectangle.Text = "矩形";
            button_Rectangle.UseVisualStyleBackColor = true;
            button_Rectangle.Click += button_Rectangle_Click;
            // 
            // button_StyleNew
            // 
            button_StyleNew.Location = new Point(450, 322);
            button_StyleNew.Name = "button_StyleNew";
            button_StyleNew.Size = new Size(62, 22);
            button_StyleNew.TabIndex = 31;
            button_StyleNew.Text = "New";
            button_StyleNew.UseVisualStyleBackColor = true;
            button_StyleNew.Click += button_StyleNew_Click;
            // 
            // button_buttonNew
            // 
            button_buttonNew.Location = new Point(165, 322);
            button_buttonNew.Name = "button_buttonNew";
            button_buttonNew.Size = new Size(62, 22);
            button_buttonNew.TabIndex = 30;
            button_buttonNew.Text = "New";
            button_buttonNew.UseVisualStyleBackColor = true;
            button_buttonNew.Click += button_buttonNew_Click;
            // 
            // textBox_bsG
            // 
            textBox_bsG.Location = new Point(498, 226);
            textBox_bsG.Name = "textBox_bsG";
            textBox_bsG.Size = new Size(37, 21);
            textBox_bsG.TabIndex = 29;
            textBox_bsG.TextChanged += StyleChange;
            // 
            // textBox_bsB
            // 
            textBox_bsB.Location = new Point(541, 226);
            textBox_bsB.Name = "textBox_bsB";
            textBox_bsB.Size = new Size(37, 21);
            textBox_bsB.TabIndex = 28;
            textBox_bsB.TextChanged += StyleChange;
            // 
            // textBox_bsR
            // 
            textBox_bsR.Location = new Point(455, 226);
            textBox_bsR.Name = "textBox_bsR";
            textBox_bsR.Size = new Size(37, 21);
            textBox_bsR.TabIndex = 27;
            textBox_bsR.TextChanged += StyleChange;
            // 
            // textBox_bwG
            // 
            textBox_bwG.Location = new Point(498, 174);
            textBox_bwG.Name = "textBox_bwG";
            textBox_bwG.Size = new Size(37, 21);
            textBox_bwG.TabIndex = 26;
            textBox_bwG.TextChanged += StyleChange;
            // 
            // textBox_bwB
            // 
            textBox_bwB.Location = new Point(541, 174);
            textBox_bwB.Name = "textBox_bwB";
            textBox_bwB.Size = new Size(37, 21);
            textBox_bwB.TabIndex = 25;
            textBox_bwB.TextChanged += StyleChange;
            // 
            // textBox_bwR
            // 
            textBox_bwR.Location = new Point(455, 174);
            textBox_bwR.Name = "textBox_bwR";
            textBox_bwR.Size = new Size(37, 21);
            textBox_bwR.TabIndex = 24;
            textBox_bwR.TextChanged += StyleChange;
            // 
            // textBox_psG
            // 
            textBox_psG.Location = new Point(498, 147);
            textBox_psG.Name = "textBox_psG";
            textBox_psG.Size = new Size(37, 21);
            textBox_psG.TabIndex = 23;
            textBox_psG.TextChanged += StyleChange;
            // 
            // textBox_psB
            // 
            textBox_psB.Location = new Point(541, 147);
            textBox_psB.Name = "textBox_psB";
            textBox_psB.Size = new Size(37, 21);
            textBox_psB.TabIndex = 22;
            textBox_psB.TextChanged += StyleChange;
            // 
            // textBox_psR
            // 
            textBox_psR.Location = new Point(455, 147);
            textBox_psR.Name = "textBox_psR";
            textBox_psR.Size = new Size(37, 21);
            textBox_psR.TabIndex = 21;
            textBox_psR.TextChanged += StyleChange;
            // 
            // textBox_pmG
            // 
            textBox_pmG.Location = new Point(498, 120);
            textBox_pmG.Name = "textBox_pmG";
            textBox_pmG.Size = new Size(37, 21);
            textBox_pmG.TabIndex = 20;
            textBox_pmG.TextChanged += StyleChange;
            // 
            // textBox_pmB
            // 
            textBox_pmB.Location = new Point(541, 120);
            textBox_pmB.Name = "textBox_pmB";
            textBox_pmB.Size = new Size(37, 21);
            textBox_pmB.TabIndex = 19;
            textBox_pmB.TextChanged += StyleChange;
            // 
            // textBox_pmR
            // 
            textBox_pmR.Location = new Point(455, 120);
            textBox_pmR.Name = "textBox_pmR";
            textBox_pmR.Size = new Size(37, 21);
            textBox_pmR.TabIndex = 18;
            textBox_pmR.TextChanged += StyleChange;
            // 
            // textBox_pwG
            // 
            textBox_pwG.Location = new Point(498, 93);
            textBox_pwG.Name = "textBox_pwG";
            textBox_pwG.Size = new Size(37, 21);
            textBox_pwG.TabIndex = 17;
            textBox_pwG.TextChanged += StyleChange;
            // 
            // textBox_pwB
            // 
            textBox_pwB.Location = new Point(541, 93);
            textBox_pwB.Name = "textBox_pwB";
            textBox_pwB.Size = new Size(37, 21);
            textBox_pwB.TabIndex = 16;
            textBox_pwB.TextChanged += StyleChange;
            // 
            // textBox_pwR
            // 
            textBox_pwR.Location = new Point(455, 93);
            textBox_pwR.Name = "textBox_pwR";
            textBox_pwR.Size = new Size(37, 21);
            textBox_pwR.TabIndex = 15;
            textBox_pwR.TextChanged += StyleChange;
            // 
            // textBox_bmG
            // 
            textBox_bmG.Location = new Point(498, 200);
            textBox_bmG.Name = "textBox_bmG";
            textBox_bmG.Size = new Size(37, 21);
            textBox_bmG.TabIndex = 14;
            textBox_bmG.TextChanged += StyleChange;
            // 
            // textBox_bmB
            // 
            textBox_bmB.Location = new Point(541, 200);
            textBox_bmB.Name = "textBox_bmB";
            textBox_bmB.Size = new Size(37, 21);
            textBox_bmB.TabIndex = 13;
            textBox_bmB.TextChanged += StyleChange;
            // 
            // textBox_bmR
            // 
            textBox_bmR.Location = new Point(455, 200);
            textBox_bmR.Name = "textBox_bmR";
            textBox_bmR.Size = new Size(37, 21);
            textBox_bmR.TabIndex = 12;
            textBox_bmR.TextChanged += StyleChange;
            // 
            // textBox_Height
            // 
            textBox_Height.Location = new Point(110, 216);
            textBox_Height.Name = "textBox_Height";
            textBox_Height.Size = new Size(68, 21);
            textBox_Height.TabIndex = 11;
            textBox_Height.TextChanged += ButtonChange;
            // 
            // textBox_Y
            // 
            textBox_Y.Location = new Point(110, 152);
            textBox_Y.Name = "textBox_Y";
            textBox_Y.Size = new Size(68, 21);
            textBox_Y.TabIndex = 10;
            textBox_Y.TextChanged += ButtonChange;
            // 
            // textBox_Width
            // 
            textBox_Width.Location = new Point(110, 188);
            textBox_Width.Name = "textBox_Width";
            textBox_Width.Size = new Size(68, 21);
            textBox_Width.TabIndex = 9;
            textBox_Width.TextChanged += ButtonChange;
            // 
            // textBox_X
            // 
            textBox_X.Location = new Point(110, 125);
            textBox_X.Name = "textBox_X";
            textBox_X.Size = new Size(68, 21);
            textBox_X.TabIndex = 8;
            textBox_X.TextChanged += ButtonChange;
            // 
            // textBox_styleName
            // 
            textBox_styleName.Location = new Point(450, 296);
            textBox_styleName.Name = "textBox_styleName";
            textBox_styleName.Size = new Size(135, 21);
            textBox_styleName.TabIndex = 7;
            textBox_styleName.TextChanged += StyleChange;
            // 
            // textBox_buttonName
            // 
            textBox_buttonName.Location = new Point(64, 267);
            textBox_buttonName.Name = "textBox_buttonName";
            textBox_buttonName.Size = new Size(135, 21);
            textBox_buttonName.TabIndex = 6;
            textBox_buttonName.TextChanged += ButtonChange;
            // 
            // listView_style
            // 
            listView_style.Location = new Point(448, 350);
            listView_style.MultiSelect = false;
            listView_style.Name = "listView_style";
            listView_style.Size = new Size(135, 226);
            listView_style.TabIndex = 5;
            listView_style.UseCompatibleStateImageBehavior = false;
            listView_style.View = View.List;
            listView_style.SelectedIndexChanged += listView_style_SelectedIndexChanged;
            // 
            // listView_button
            // 
            listView_button.Location = new Point(3, 350);
            listView_button.MultiSelect = false;
            listView_button.Name = "listView_button";
            listView_button.Size = new Size(224, 226);
            listView_button.TabIndex = 4;
            listView_button.UseCompatibleStateImageBehavior = false;
            listView_button.View = View.List;
            listView_button.SelectedIndexChanged += listView_button_SelectedIndexChanged;
            // 
            // button_down
            // 
            button_down.Location = new Point(91, 86);
            button_down.Name = "button_down";
            button_down.Size = new Size(25, 25);
            button_down.TabIndex = 3;
            button_down.Text = "下";
            button_down.UseVisualStyleBackColor = true;
            button_down.Click += button_down_Click;
            // 
            // button_right
            // 
            button_right.Location = new Point(143, 44);
            button_right.Name = "button_right";
            button_right.Size = new Size(25, 25);
            button_right.TabIndex = 2;
            button_right.Text = "右";
            button_right.UseVisualStyleBackColor = true;
            button_right.Click += button_right_Click;
            // 
            // button_left
            // 
            button_left.Location = new Point(43, 44);
            button_left.Name = "button_left";
            button_left.Size = new Size(25, 25);
            button_left.TabIndex = 1;
            button_left.Text = "左";
            button_left.UseVisualStyleBackColor = true;
            button_left.Click += button_left_Click;
            // 
            // button_up
            // 
            button_up.Location = new Point(91, 5);
            button_up.Name = "button_up";
            button_up.Size = new Size(25, 25);
            button_up.TabIndex = 0;
            button_up.Text = "上";
            button_up.UseVisualStyleBackColor = true;
            button_up.Click += button_up_Click;
            // 
            // textBox_res
            // 
            textBox_res.Dock = DockStyle.Fill;
            textBox_res.Location = new Point(0, 0);
            textBox_res.Multiline = true;
            textBox_res.Name = "textBox_res";
            textBox_res.Size = new Size(150, 46);
            textBox_res.TabIndex = 0;
            textBox_res.Text = "Res:\r\nNone";
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new Point(385, 267);
            label15.Name = "label15";
            label15.Size = new Size(53, 12);
            label15.TabIndex = 89;
            label15.Text = "边框宽度";
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new Point(385, 303);
            label16.Name = "label16";
            label16.Size = new Size(47, 12);
            label16.TabIndex = 90;
            label16.Text = " 名  称";
            // 
            // label_previewText
            // 
            label_previewText.AutoSize = true;
            label_previewText.Location = new Point(392, 41);
            label_previewText.Name = "label_previewText";
            label_previewText.Size = new Size(0, 12);
            label_previewText.TabIndex = 91;
            // 
            // EditForm
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(956, 639);
            Controls.Add(splitContainer1);
            Name = "EditForm";
            Text = "EditForm";
            Load += EditForm_Load;
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.Panel2.PerformLayout();
            splitContainer1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            splitContainer2.Panel2.PerformLayout();
            splitContainer2.ResumeLayout(false);
            ResumeLayout(false);

        }
		#endregion

        private void EditForm_Load(object sender, System.EventArgs e)
        {
        }

       
        /// <summary>
        /// Writes the position, size, name, label, current shape and direction into the selected
        /// button's config. Every TextChanged on the button boxes lands here, and so do the shape
        /// and direction buttons. Without a list selection nothing happens.
        /// </summary>
        private void ButtonChange(object sender, EventArgs e)
        {
            if (m_bColsInit) return;
            string selected;
            // The list is single-select, so index 0 is the only selection. The item text is the
            // config key.
            if (listView_button.SelectedIndices.Count > 0)
                selected = listView_button.Items[listView_button.SelectedIndices[0]].Text;
            else return;
            ButtonCfg cfgtmp = m_cfg.GetButtonCfg(selected);
            // Every box is read on every event, so one keystroke in X also rewrites Y, size, name
            // and label from their boxes. For example, X text "0.3" sets rect.X to 0.3, and a Y
            // box holding only "-" stores 0.
            cfgtmp.rect.X = StringToFloat(textBox_X.Text);
            cfgtmp.rect.Y = StringToFloat(textBox_Y.Text);
            cfgtmp.rect.Width = StringToFloat(textBox_Width.Text);
            cfgtmp.rect.Height = StringToFloat(textBox_Height.Text);
            cfgtmp.name = textBox_buttonName.Text;
            cfgtmp.bindstr = textBox_bindStr.Text;
            // Shape and direction come from the fields, not from boxes. They were last set by a
            // list selection or by a shape or direction button.
            cfgtmp.direct = m_direction;
            cfgtmp.type = m_type;
            // The element is fetched under the old key, so this must come before any rename moves
            // the entry.
            m_Panel.SetSelectedButton(m_cfg.GetButtonElement(selected));
            // Rename: the config key moves first. Then the list item is replaced at the same
            // index, with the new name as both key and text, because selection and delete find
            // items by key. Reselecting it reloads the boxes under the new key.
            if (!selected.Equals(textBox_buttonName.Text))
            {
                // Renames happen per keystroke. Typing "A" after "New0" moves the key from New0 to
                // New0A, and each further key moves it again.
                m_cfg.ChangeButtonCfgKey(selected, textBox_buttonName.Text);
                int index = listView_button.SelectedIndices[0];
                listView_button.Items.Remove(listView_button.Items[index]);
                listView_button.Items.Insert(index, textBox_buttonName.Text, textBox_buttonName.Text, -1);
                listView_button.Items[index].Selected = true;
            }

        }


        /// <summary>
        /// Rebuilds the selected style from all its boxes on any edit. An empty box reads as 0.
        /// Non-numeric text throws from Parse, and a channel outside 0 to 255 throws from
        /// Color.FromArgb.
        /// </summary>
        private void StyleChange(object sender, EventArgs e)
        {
            if (m_bColsInit) return;
            string selected;
            if (listView_style.SelectedIndices.Count > 0)
                selected = listView_style.Items[listView_style.SelectedIndices[0]].Text;
            else return;
            // The style list's text is the lookup key, and it can differ from the name box until
            // the rename below runs.
            StyleCfg cfgtmp = m_cfg.GetStyleCfg(selected);
            cfgtmp.name = textBox_styleName.Text;
            // A box holding "-" reads as 0 here, while a "-" in a colour box makes StringToInt
            // throw.
            cfgtmp.penwidth = StringToFloat(this.textBox_penWidth.Text);
            // Alpha is always 255, because the boxes carry only R, G and B.
            cfgtmp.pencolor_waiting = Color.FromArgb(255, StringToInt(textBox_pwR.Text), StringToInt(textBox_pwG.Text), StringToInt(textBox_pwB.Text));
            // Each slot takes its three boxes in R, G, B order. A box holding 300, for example,
            // makes Color.FromArgb throw before anything after it runs.
            cfgtmp.pencolor_moveon = Color.FromArgb(255, StringToInt(textBox_pmR.Text), StringToInt(textBox_pmG.Text), StringToInt(textBox_pmB.Text));
            cfgtmp.pencolor_selected = Color.FromArgb(255, StringToInt(textBox_psR.Text), StringToInt(textBox_psG.Text), StringToInt(textBox_psB.Text));
            cfgtmp.brushcolor_waiting = Color.FromArgb(255, StringToInt(textBox_bwR.Text), StringToInt(textBox_bwG.Text), StringToInt(textBox_bwB.Text));
            cfgtmp.brushcolor_moveon = Color.FromArgb(255, StringToInt(textBox_bmR.Text), StringToInt(textBox_bmG.Text), StringToInt(textBox_bmB.Text));
            cfgtmp.brushcolor_selected = Color.FromArgb(255, StringToInt(textBox_bsR.Text), StringToInt(textBox_bsG.Text), StringToInt(textBox_bsB.Text));
            //此处不需重新设置ButtonElement样式，因为引用为地址拷贝
            m_cfg.RefreshStyle(selected);
            // The refresh above used the old name, so it has to run before the key changes.
            if (!selected.Equals(textBox_styleName.Text))
            {
                m_cfg.ChangeStyleCfgKey(selected, textBox_styleName.Text);
                int index = listView_style.SelectedIndices[0];
                listView_style.Items.Remove(listView_style.Items[index]);
                // Inserted with text only, so the new item has no key, like items made by New.
                listView_style.Items.Insert(index, textBox_styleName.Text);
                listView_style.Items[index].Selected = true;
            }
            // Looked up by the new name, which only works once any rename above has happened.
            m_panelStylePrview.SetLastButtonStyle(m_cfg.GetStyle(textBox_styleName.Text));
            // Invalidate(true) repaints the preview and any child controls.
            m_panelStylePrview.Invalidate(true);
        }

        /// <summary>
        /// Null or empty text reads as 0, so a cleared box does not throw. Any other text goes to
        /// int.Parse and throws unless it is a whole number.
        /// </summary>
        private int StringToInt(string str)
        {
            if (str == null || str.Equals(""))
                return 0;
            else return int.Parse(str);
        }
        /// <summary>
        /// Same rule as StringToInt, and a lone minus sign, the start of a negative number, reads
        /// as 0 too. float.Parse uses the current culture, which matches the ToString calls that
        /// fill the boxes.
        /// </summary>
        private float StringToFloat(string str)
        {
            if (str == null || str.Equals("") || str.Equals("-"))
                return 0;
            else return float.Parse(str);
        }

        /// <summary>
        /// Loads the selected button into the boxes under m_bColsInit, so the TextChanged events
        /// this causes do not write back.
        /// </summary>
        private void listView_button_SelectedIndexChanged(object sender, EventArgs e)
        {
            string selected;
            if(listView_button.SelectedIndices.Count > 0)
                selected =  listView_button.Items[listView_button.SelectedIndices[0]].Text;
            else return;
            // Both flags are set before any box changes, because each box assignment below raises
            // TextChanged straight away.
            m_bSelectFromList = true;
            m_bColsInit = true;

            ButtonCfg cfgtmp = m_cfg.GetButtonCfg(selected);
            textBox_X.Text = cfgtmp.rect.X.ToString();
            textBox_Y.Text = cfgtmp.rect.Y.ToString();   
            textBox_Width.Text = cfgtmp.rect.Width.ToString();
            textBox_Height.Text = cfgtmp.rect.Height.ToString();
            // The box gets cfgtmp.name, not the list text. If the two differ, the next edit
            // renames the key to this name.
            textBox_buttonName.Text = cfgtmp.name;
            textBox_bindStr.Text = cfgtmp.bindstr;

            // Taken from the button so the next ButtonChange keeps its own shape and direction.
            m_direction = cfgtmp.direct;
            m_type = cfgtmp.type;

            // When the panel started this selection, it already shows it and is not told again.
            if (!m_bSelectFromPanel)
                m_Panel.ChangeSelect(selected);

            // Cleared only at the end. The early return above happens before either flag is set.
            m_bColsInit = false;
            m_bSelectFromList = false;
        }

        /// <summary>
        /// Shows the selected style in the preview and fills the style boxes, again with
        /// m_bColsInit set so nothing is written back.
        /// </summary>
        private void listView_style_SelectedIndexChanged(object sender, EventArgs e)
        {
            string selected;
            if (listView_style.SelectedIndices.Count > 0)
                selected = listView_style.Items[listView_style.SelectedIndices[0]].Text;
            else return;
            // The preview and label changes below raise no TextChanged, but each box assignment
            // after them does.
            m_bColsInit = true;

            m_panelStylePrview.SetLastButtonStyle(m_cfg.GetStyle(selected));
            m_panelStylePrview.Invalidate(true);

            // Shows the key from the list, which can differ from the name filled into
            // textBox_styleName.
            this.label_previewText.Text = selected;

            StyleCfg cfgtmp = m_cfg.GetStyleCfg(selected);
            // As with buttons, if cfgtmp.name differs from the key, the next style edit renames
            // the key to it.
            textBox_styleName.Text = cfgtmp.name;
            textBox_penWidth.Text = cfgtmp.penwidth.ToString();
            textBox_pwR.Text = cfgtmp.pencolor_waiting.R.ToString();
            textBox_pwG.Text = cfgtmp.pencolor_waiting.G.ToString();
            textBox_pwB.Text = cfgtmp.pencolor_waiting.B.ToString();
            textBox_pmR.Text = cfgtmp.pencolor_moveon.R.ToString();
            textBox_pmG.Text = cfgtmp.pencolor_moveon.G.ToString();
            textBox_pmB.Text = cfgtmp.pencolor_moveon.B.ToString();
            textBox_psR.Text = cfgtmp.pencolor_selected.R.ToString();
            textBox_psG.Text = cfgtmp.pencolor_selected.G.ToString();
            textBox_psB.Text = cfgtmp.pencolor_selected.B.ToString();
            textBox_bwR.Text = cfgtmp.brushcolor_waiting.R.ToString();
            textBox_bwG.Text = cfgtmp.brushcolor_waiting.G.ToString();
            textBox_bwB.Text = cfgtmp.brushcolor_waiting.B.ToString();
            textBox_bmR.Text = cfgtmp.brushcolor_moveon.R.ToString();
            textBox_bmG.Text = cfgtmp.brushcolor_moveon.G.ToString();
            textBox_bmB.Text = cfgtmp.brushcolor_moveon.B.ToString();
            textBox_bsR.Text = cfgtmp.brushcolor_selected.R.ToString();
            textBox_bsG.Text = cfgtmp.brushcolor_selected.G.ToString();
            textBox_bsB.Text = cfgtmp.brushcolor_selected.B.ToString();

            m_bColsInit = false;
        }

        /// <summary>
        /// Runs when a shape is picked on the panel, and mirrors the pick into the list unless the
        /// list started it.
        /// </summary>
        private void ButtonSelect(BindData data)
        {
            // Stays set while ButtonSelectChanged selects the list item, so
            // listView_button_SelectedIndexChanged loads the boxes but does not call ChangeSelect.
            m_bSelectFromPanel = true;
            if(!m_bSelectFromList)
                ButtonSelectChanged(data.name);
            m_bSelectFromPanel = false;
        }


        private void ButtonSelectChanged(string name)
        {
            // Finds the item by key, so it only matches items added with the name as key. An
            // unknown name gives -1 and is ignored.
            int index = listView_button.Items.IndexOfKey(name);
            // Setting Selected raises listView_button_SelectedIndexChanged, which fills the boxes
            // from that button's config.
            if (index >= 0)
                listView_button.Items[index].Selected = true;
        }

        private void StyleSelectChanged(string name)
        {
        }

        private void button_refresh_Click(object sender, EventArgs e)
        {
            // Writes both config sets as code text into textBox_res. At start this button is
            // hidden and that panel collapsed.
            textBox_res.Text = this.m_cfg.ButtonCfgsToStringForCode() + this.m_cfg.StyleCfgsToStringForCode();
        }

        /// <summary>
        /// Gives the selected button the selected style, by name. Both lists need a selection, or
        /// nothing changes.
        /// </summary>
        private void button_selectStyle_Click(object sender, EventArgs e)
        {
            string stylename;
            string button;

            if (listView_button.SelectedIndices.Count > 0)
                button = listView_button.Items[listView_button.SelectedIndices[0]].Text;
            else return;
            // Both selections are checked before anything changes, so a missing style selection
            // leaves the button untouched.
            if (listView_style.SelectedIndices.Count > 0)
                stylename = listView_style.Items[listView_style.SelectedIndices[0]].Text;
            else return;

            ButtonCfg cfgtmp = m_cfg.GetButtonCfg(button);
            // Only the style's name is stored in the button config.
            cfgtmp.style_name = stylename;
            // Set again so the panel takes up the new style name.
            m_Panel.SetSelectedButton(m_cfg.GetButtonElement(button));
        }

        /// <summary>
        /// Coarse step of 0.02, where the _m handlers use 0.002. Up adds to Y and down subtracts.
        /// Changing the text fires ButtonChange, which moves the selected button.
        /// </summary>
        private void button_up_Click(object sender, EventArgs e)
        {
            float value = StringToFloat(textBox_Y.Text);
            value += 0.02f;
            // The new text fires ButtonChange. For example, Y "0.5" becomes about 0.52.
            textBox_Y.Text = value.ToString();
        }

        private void button_down_Click(object sender, EventArgs e)
        {
            float value = StringToFloat(textBox_Y.Text);
            value -= 0.02f;
            // Y "0.5" becomes about 0.48.
            textBox_Y.Text = value.ToString();
        }

        private void button_left_Click(object sender, EventArgs e)
        {
            float value = StringToFloat(textBox_X.Text);
            value -= 0.02f;
            // X "0.1" becomes about 0.08. No lower bound is applied, so values below zero are
            // stored as they are.
            textBox_X.Text = value.ToString();
        }

        private void button_right_Click(object sender, EventArgs e)
        {
            float value = StringToFloat(textBox_X.Text);
            value += 0.02f;
            // X "0.1" becomes about 0.12.
            textBox_X.Text = value.ToString();
        }

        private void button_up_m_Click(object sender, EventArgs e)
        {
            float value = StringToFloat(textBox_Y.Text);
            // Fine step: Y "0.5" becomes about 0.502.
            value += 0.002f;
            textBox_Y.Text = value.ToString();
        }

        private void button_down_m_Click(object sender, EventArgs e)
        {
            float value = StringToFloat(textBox_Y.Text);
            value -= 0.002f;
            // Y "0.5" becomes about 0.498.
            textBox_Y.Text = value.ToString();
        }

        private void button_left_m_Click(object sender, EventArgs e)
        {
            float value = StringToFloat(textBox_X.Text);
            value -= 0.002f;
            // X "0.1" becomes about 0.098.
            textBox_X.Text = value.ToString();
        }

        private void button_right_m_Click(object sender, EventArgs e)
        {
            float value = StringToFloat(textBox_X.Text);
            value += 0.002f;
            // X "0.1" becomes about 0.102.
            textBox_X.Text = value.ToString();
        }

        /// <summary>
        /// New button named New{n}: a rectangle at (0,0), 0.5 by 0.5, with no direction. It is
        /// added to the config first, because the panel takes its element from there.
        /// </summary>
        private void button_buttonNew_Click(object sender, EventArgs e)
        {
            // For example, with m_add at 3 this button is New3 and the next new style is New4.
            String name = String.Format("New{0}", m_add);
            m_add++;
            // Both string arguments are the text "null", not null references.
            m_cfg.AddButtonCfg(new ButtonCfg(name, "null", GraphicType.Rectangle, GraphicDirection.Direction_None, 0, 0, 0.5f, 0.5f, "null"));
            m_Panel.AddButton(m_cfg.GetButtonElement(name));
            // Added with the name as both key and text, which ButtonSelectChanged and
            // button_delButton_Click rely on.
            listView_button.Items.Add(name, name, -1);
        }

        /// <summary>
        /// New style under the same shared counter, with pen width 2 and fixed starting colours.
        /// </summary>
        private void button_StyleNew_Click(object sender, EventArgs e)
        {
            String name = String.Format("New{0}", m_add);
            m_add++;
            // Pen width 2, and six four-element colour arrays, each starting with 255.
            m_cfg.AddStyleCfg(new StyleCfg(name, 2f, new int[] { 255, 0, 34, 0 }, new int[] { 255, 56, 0, 0 }, new int[] { 255, 0, 0, 22 },
                new int[] { 255, 0, 23, 34 }, new int[] { 255, 0, 23, 34 }, new int[] { 255, 80, 0, 0 }));
            // No key is given here, so IndexOfKey and RemoveByKey would not find this item.
            listView_style.Items.Add(new ListViewItem(name));
        }

        /// <summary>
        /// Direction and shape buttons set the field, then apply it at once through ButtonChange.
        /// </summary>
        private void button_dir_up_Click(object sender, EventArgs e)
        {
            m_direction = GraphicDirection.Direction_Up;
            // With no button selected, ButtonChange returns but the field keeps the new value
            // until the next list selection overwrites it.
            ButtonChange(sender, e);
        }
        private void button_dir_down_Click(object sender, EventArgs e)
        {
            m_direction = GraphicDirection.Direction_Down;
            // Same as the up direction, with the down value.
            ButtonChange(sender, e);
        }
        private void button_dir_left_Click(object sender, EventArgs e)
        {
            m_direction = GraphicDirection.Direction_Left;
            // Same as the up direction, with the left value.
            ButtonChange(sender, e);
        }
        private void button_dir_right_Click(object sender, EventArgs e)
        {
            m_direction = GraphicDirection.Direction_Right;
            // Same as the up direction, with the right value.
            ButtonChange(sender, e);
        }

        private void button_Rectangle_Click(object sender, EventArgs e)
        {
            m_type = GraphicType.Rectangle;
            // Same pattern as the direction buttons. The shape stays in m_type and is applied
            // again on every later edit of this button.
            ButtonChange(sender, e);

        }
        private void button_Rhomb_Click(object sender, EventArgs e)
        {
            m_type = GraphicType.Rhomb;
            // Same pattern, with the rhomb shape.
            ButtonChange(sender, e);
        }
        private void button_Ellipse_Click(object sender, EventArgs e)
        {
            m_type = GraphicType.Ellipse;
            // Same pattern, with the ellipse shape.
            ButtonChange(sender, e);

        }
        private void button_Triangle_Click(object sender, EventArgs e)
        {
            m_type = GraphicType.Triangle;
            // Same pattern, with the triangle shape.
            ButtonChange(sender, e);

        }
        private void button_HalfEllipse_Click(object sender, EventArgs e)
        {
            m_type = GraphicType.HalfEllipse;
            // Same pattern, with the half-ellipse shape.
            ButtonChange(sender, e);
        }
        private void button_Arrow_Click(object sender, EventArgs e)
        {
            m_type = GraphicType.Arrow;
            // Same pattern, with the arrow shape.
            ButtonChange(sender, e);

        }

        /// <summary>
        /// Loaded buttons are appended to what is already there. Their names come back in the
        /// buffer, and reading stops at the first null entry.
        /// </summary>
        private void button_LoadButtonCfg_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "按键配置文件(*.bcfg)|*.bcfg";
            // Cancelling the dialog changes nothing.
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                string path = fileDialog.InitialDirectory + fileDialog.FileName;
                String[] buttonNameAdd = new String[1000];
                // m_Panel is passed in, so loaded buttons reach the panel inside this call. The
                // form only adds the list items.
                m_cfg.LoadButtonCfgsFromFile(path, m_Panel, buttonNameAdd);
                int cnt= 0;
                while (buttonNameAdd[cnt] != null)
                {
                    // Added with the name as key, the same as buttons made by New.
                    listView_button.Items.Add(buttonNameAdd[cnt], buttonNameAdd[cnt], -1);
                    ++cnt;
                }
            }
        }

        private void button_SaveButtonCfg_Click(object sender, EventArgs e)
        {
            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.Filter = "按键配置文件(*.bcfg)|*.bcfg";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                string path = fileDialog.InitialDirectory + fileDialog.FileName;
                // Only m_cfg is written. The lists and panel are not read.
                m_cfg.SaveButtonCfgsToFile(path);
            }
        }

        private void button_LoadStyleCfg_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "配色配置文件(*.scfg)|*.scfg";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                // As with buttons, reading stops at the first null, and loaded styles are appended
                // to the current list.
                string[] styleNameAdd = new String[1000];
                string path = fileDialog.InitialDirectory + fileDialog.FileName;
                // Unlike the button load, no panel is passed here.
                m_cfg.LoadStyleCfgsFromFile(path, styleNameAdd);
                int cnt = 0;
                while (styleNameAdd[cnt]!=null)
                {
                    // Loaded styles get the name as key, unlike styles made by New.
                    listView_style.Items.Add(styleNameAdd[cnt], styleNameAdd[cnt], -1);
                    ++cnt;
                }
            }
        }

        private void button_SaveStyleCfg_Click(object sender, EventArgs e)
        {
            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.Filter = "配色配置文件(*.scfg)|*.scfg";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                string path = fileDialog.InitialDirectory + fileDialog.FileName;
                // Only m_cfg is written, as with the button save.
                m_cfg.SaveStyleCfgsToFile(path);
            }
        }

        /// <summary>
        /// Rebinds the panel's shapes to the current styles and repaints, so deleted styles stop
        /// being drawn.
        /// </summary>
        private void StyleReloaded()
        {
            // ReloadStyle receives the whole config manager.
            m_Panel.ReloadStyle(m_cfg);
            m_Panel.Invalidate(true);        
        }

        /// <summary>
        /// The dialog opens on the colour in the boxes. On OK each box assignment fires
        /// StyleChange, so the style is rebuilt three times.
        /// </summary>
        private void button_colorPicker_PenWait_Click(object sender, EventArgs e)
        {
            // The boxes are read with StringToInt, so an empty box opens the dialog with 0 in that
            // channel. Text that is not a whole number throws before the dialog shows.
            m_colorDlg_pw.Color = Color.FromArgb(255, StringToInt(textBox_pwR.Text), StringToInt(textBox_pwG.Text), StringToInt(textBox_pwB.Text));
            if (m_colorDlg_pw.ShowDialog() == DialogResult.OK)
            {
                // Cancelling leaves the boxes, and so the style, unchanged.
                textBox_pwR.Text = m_colorDlg_pw.Color.R.ToString();
                textBox_pwG.Text = m_colorDlg_pw.Color.G.ToString();
                textBox_pwB.Text = m_colorDlg_pw.Color.B.ToString();
            }
        }
        private void button_colorPicker_PenMoveon_Click(object sender, EventArgs e)
        {
            // Same pattern as the pen waiting picker, for the pm boxes.
            m_colorDlg_pm.Color = Color.FromArgb(255, StringToInt(textBox_pmR.Text), StringToInt(textBox_pmG.Text), StringToInt(textBox_pmB.Text));
            if (m_colorDlg_pm.ShowDialog() == DialogResult.OK)
            {
                textBox_pmR.Text = m_colorDlg_pm.Color.R.ToString();
                textBox_pmG.Text = m_colorDlg_pm.Color.G.ToString();
                textBox_pmB.Text = m_colorDlg_pm.Color.B.ToString();
            }
        }
        private void button_colorPicker_PenSelect_Click(object sender, EventArgs e)
        {
            // Same pattern, for the ps boxes.
            m_colorDlg_ps.Color = Color.FromArgb(255, StringToInt(textBox_psR.Text), StringToInt(textBox_psG.Text), StringToInt(textBox_psB.Text));
            if (m_colorDlg_ps.ShowDialog() == DialogResult.OK)
            {
                textBox_psR.Text = m_colorDlg_ps.Color.R.ToString();
                textBox_psG.Text = m_colorDlg_ps.Color.G.ToString();
                textBox_psB.Text = m_colorDlg_ps.Color.B.ToString();
            }
        }
        private void button_colorPicker_BrushWait_Click(object sender, EventArgs e)
        {
            // Same pattern, for the bw boxes.
            m_colorDlg_bw.Color = Color.FromArgb(255, StringToInt(textBox_bwR.Text), StringToInt(textBox_bwG.Text), StringToInt(textBox_bwB.Text));
            if (m_colorDlg_bw.ShowDialog() == DialogResult.OK)
            {
                textBox_bwR.Text = m_colorDlg_bw.Color.R.ToString();
                textBox_bwG.Text = m_colorDlg_bw.Color.G.ToString();
                textBox_bwB.Text = m_colorDlg_bw.Color.B.ToString();
            }
        }
        private void button_colorPicker_BrushMoveon_Click(object sender, EventArgs e)
        {
            // Same pattern, for the bm boxes.
            m_colorDlg_bm.Color = Color.FromArgb(255, StringToInt(textBox_bmR.Text), StringToInt(textBox_bmG.Text), StringToInt(textBox_bmB.Text));
            if (m_colorDlg_bm.ShowDialog() == DialogResult.OK)
            {
                textBox_bmR.Text = m_colorDlg_bm.Color.R.ToString();
                textBox_bmG.Text = m_colorDlg_bm.Color.G.ToString();
                textBox_bmB.Text = m_colorDlg_bm.Color.B.ToString();
            }
        }
        private void button_colorPicker_BrushSelect_Click(object sender, EventArgs e)
        {
            // Same pattern, for the bs boxes.
            m_colorDlg_bs.Color = Color.FromArgb(255, StringToInt(textBox_bsR.Text), StringToInt(textBox_bsG.Text), StringToInt(textBox_bsB.Text));
            if (m_colorDlg_bs.ShowDialog() == DialogResult.OK)
            {
                textBox_bsR.Text = m_colorDlg_bs.Color.R.ToString();
                textBox_bsG.Text = m_colorDlg_bs.Color.G.ToString();
                textBox_bsB.Text = m_colorDlg_bs.Color.B.ToString();
            }
        }

        /// <summary>
        /// Width and height use the same steps as position: 0.02 here and 0.002 in the min
        /// handlers.
        /// </summary>
        private void button_lessWidth_Click(object sender, EventArgs e)
        {
            float value = StringToFloat(textBox_Width.Text);
            value -= 0.02f;
            // The new text fires ButtonChange. For example, Width "0.5" becomes about 0.48. No
            // bound is applied, so 0.01 gives about -0.01, which is stored.
            textBox_Width.Text = value.ToString();
        }


        private void button_moreWidth_Click(object sender, EventArgs e)
        {
            float value = StringToFloat(textBox_Width.Text);
            value += 0.02f;
            // Width "0.5" becomes about 0.52.
            textBox_Width.Text = value.ToString();
        }


        private void button_lessHeight_Click(object sender, EventArgs e)
        {
            float value = StringToFloat(textBox_Height.Text);
            value -= 0.02f;
            // Height "0.5" becomes about 0.48.
            textBox_Height.Text = value.ToString();
        }


        private void button_moreHeight_Click(object sender, EventArgs e)
        {
            float value = StringToFloat(textBox_Height.Text);
            value += 0.02f;
            // Height "0.5" becomes about 0.52.
            textBox_Height.Text = value.ToString();
        }
        private void button_lessWidthmin_Click(object sender, EventArgs e)
        {
            float value = StringToFloat(textBox_Width.Text);
            value -= 0.002f;
            // Fine step: Width "0.5" becomes about 0.498.
            textBox_Width.Text = value.ToString();
        }

        private void button_moreWidthmin_Click(object sender, EventArgs e)
        {
            float value = StringToFloat(textBox_Width.Text);
            value += 0.002f;
            // Width "0.5" becomes about 0.502.
            textBox_Width.Text = value.ToString();
        }

        private void button_lessHeightmin_Click(object sender, EventArgs e)
        {
            float value = StringToFloat(textBox_Height.Text);
            value -= 0.002f;
            // Height "0.5" becomes about 0.498.
            textBox_Height.Text = value.ToString();
        }

        private void button_moreHeightmin_Click(object sender, EventArgs e)
        {
            float value = StringToFloat(textBox_Height.Text);
            value += 0.002f;
            // Height "0.5" becomes about 0.502.
            textBox_Height.Text = value.ToString();
        }

        /// <summary>
        /// After confirmation, removes the selected button from the config, the panel and the list,
        /// all by its name.
        /// </summary>
        private void button_delButton_Click(object sender, EventArgs e)
        {
            // Returns before the prompt when nothing is selected.
            if (listView_button.SelectedIndices.Count < 1) return;
            String buttonName = this.listView_button.Items[listView_button.SelectedIndices[0]].Text;
            if (MessageBox.Show("删除按钮：" + buttonName + " ？", "确认", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                m_cfg.DeleteButton(buttonName);
                m_Panel.DeleteButton(buttonName);
                // Found by key, which buttons added by New and by loading both have.
                this.listView_button.Items.RemoveByKey(buttonName);
            }
        }

        /// <summary>
        /// Names are read from the list before it is cleared. The config and panel are emptied only
        /// by those names.
        /// </summary>
        private void button_clearButton_Click(object sender, EventArgs e)
        { 
            if (MessageBox.Show("删除所有按钮？", "确认", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // Names are read while the list is still full, and it is emptied only after the
                // loop so the indices stay valid.
                for (int i = 0; i < this.listView_button.Items.Count; ++i)
                {
                    String buttonName = this.listView_button.Items[i].Text;
                    m_cfg.DeleteButton(buttonName);
                    m_Panel.DeleteButton(buttonName);
                }
                // Clearing the list removes every item, whatever its key.
                this.listView_button.Items.Clear();
            }
        }

        /// <summary>
        /// Removes by index rather than key, since styles created with New are added without a key.
        /// </summary>
        private void button_delStyle_Click(object sender, EventArgs e)
        {
            if (listView_style.SelectedIndices.Count < 1) return;
            // The index is captured before the prompt and used for the removal.
            int index = listView_style.SelectedIndices[0];
            String styleName = this.listView_style.Items[index].Text;
            if (MessageBox.Show("删除配色：" + styleName + " ？", "确认", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // The style is removed only from m_cfg here. The panel catches up through
                // StyleReloaded.
                m_cfg.DeleteStyle(styleName);
                this.listView_style.Items.RemoveAt(index);
            }
            //此操作可能会导致已加载配色的按键匹配不到配色了，所以重新加载配色
            StyleReloaded();
        }

        /// <summary>
        /// Deletes every listed style from the config, then empties the list.
        /// </summary>
        private void button_clearStyle_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("删除所有配色？", "确认", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // Same order as clearing buttons: delete each listed name first, then clear the
                // list.
                for (int i = 0; i < this.listView_style.Items.Count; ++i)
                {
                    String styleName = this.listView_style.Items[i].Text;
                    m_cfg.DeleteStyle(styleName);
                }
                // Clearing by list avoids keys, which items made by New do not have.
                this.listView_style.Items.Clear();
                //此操作可能会导致已加载配色的按键匹配不到配色了，所以重新加载配色
                StyleReloaded();
            }
        }

    }

}
