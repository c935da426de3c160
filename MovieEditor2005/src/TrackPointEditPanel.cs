/*
 * Shows and edits the speed, segment count and segment function type of one key point on a data
 * track, and mirrors three display options. OnElementSelected and OnValueChange are called with
 * notifications from outside. They record which track element and which key index to show, then
 * call UpdateControl, which reads that key from the track's EPT_Data_Track_KeyPoint property into
 * the controls. The modify button parses the controls, applies them to a copy of that track and
 * hands the copy to PlotDataManager.ChangeObjectValue. The check boxes read from and write to the
 * shared KTrackEditorOption instance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;

namespace MovieEditor2005
{
    public class TrackPointEditPanel : Office2007Form
    {
        private IContainer components;
        private LabelX label_Speed;
        private TextBoxX textBox_Speed;
        private LabelX label_SegmentCount;
        private TextBoxX textBoxX_SegmengCount;
        private LabelX label_SegmentFunctionType;
        private ComboBox comboBox_SegmentFuctionType;
        private Button button_Modify;
        private CheckBox checkBox_ShowSpeed;
        private CheckBox checkBox_ShowSegmentCount;
        private CheckBox checkBox_ShowUsedTime;

        /// <summary>
        /// Element ID of the track being edited. UInt32.MaxValue means none, and both UpdateControl
        /// and button_Modify_Click do nothing while this or m_uTrackPointID holds that value.
        /// </summary>
        private UInt32 m_uTrackID = UInt32.MaxValue;
        /// <summary>
        /// Index of the key inside the track, taken from the track's EPT_Data_Track_SelectID
        /// property; it uses the same UInt32.MaxValue sentinel.
        /// </summary>
        private UInt32 m_uTrackPointID = UInt32.MaxValue;

        public TrackPointEditPanel()
        {
            InitializeComponent();

            // The combo box must be filled before any UpdateControl, since that method selects an
            // item by its text.
            FillComList();

            // The CheckedChanged handlers are already wired by InitializeComponent, so each
            // assignment that changes a box writes the same value straight back to the option.
            checkBox_ShowSpeed.Checked = KTrackEditorOption.Instance.ShowSpeed;
            checkBox_ShowSegmentCount.Checked = KTrackEditorOption.Instance.ShowSegmentCount;
            checkBox_ShowUsedTime.Checked = KTrackEditorOption.Instance.ShowUsedTime;
        }

        private void FillComList()
        {
            // These three strings must match the cases in UpdateControl and button_Modify_Click
            // exactly, because the combo box is set and read by text, not by position.
            comboBox_SegmentFuctionType.Items.Add("匀速");
            comboBox_SegmentFuctionType.Items.Add("匀加速");
            comboBox_SegmentFuctionType.Items.Add("Sin");
        }

        /// <summary>
        /// Copies the selected key's values into the controls and reads nothing from them, so
        /// unsaved text in the boxes is overwritten on every refresh.
        /// </summary>
        private void UpdateControl()
        {
            if (m_uTrackID == UInt32.MaxValue || m_uTrackPointID == UInt32.MaxValue)//非法元素ID
            {
                return;
            }

            // The track is fetched from PlotDataManager on each refresh, so the controls show its
            // current state.
            DataLayer.KElement TrackElement = DataLayer.PlotDataManager.Instance.PlotData.GetElement(m_uTrackID);

            DataLayer.KTrack Track = TrackElement.MovieObject[EnumPropertyType.EPT_Data_Track_KeyPoint] as DataLayer.KTrack;

            DataLayer.KTrackKey TrackKey = Track[(int)m_uTrackPointID];

            // Three decimals, so a speed of 2.5 shows as 2.500.
            textBox_Speed.Text = TrackKey.Speed.ToString("f3");
            textBoxX_SegmengCount.Text = TrackKey.SegmentCount.ToString();

            // A function type outside the three cases leaves the constant-speed text selected.
            String strText = "匀速";

            switch ((EnumSegmentFunctionType)TrackKey.SegmentFunctionType)
            {
                case EnumSegmentFunctionType.ESFT_CONSTSPEED:
                    strText = "匀速"; break;
                case EnumSegmentFunctionType.ESFT_SPEEDUP:
                    strText = "匀加速"; break;
                case EnumSegmentFunctionType.ESFT_SIN:
                    strText = "Sin"; break;
                default: break;
            }

            comboBox_SegmentFuctionType.SelectedItem = strText;

        }

        /// <summary>
        /// Only the first selected element counts. A selection that is not a data track leaves the
        /// previously shown track and point in place.
        /// </summary>
        public void OnElementSelected(Object Param1)
        {
            if ((Param1 is DataLayer.ElementsSelectedParam) == true)
            {
                DataLayer.ElementsSelectedParam SelectedParam = Param1 as DataLayer.ElementsSelectedParam;
                // An empty selection changes nothing.
                if (SelectedParam.listSelectElements.Count < 1)
                    return;

                UInt32 uElementId = SelectedParam.listSelectElements[0];
                DataLayer.KElement Element = DataLayer.PlotDataManager.Instance.PlotData.GetElement(uElementId);

                EnumObjectType eObjectType = Element.MovieObject.Type;

                if (eObjectType == EnumObjectType.MOT_DATATRACK)
                {
                    m_uTrackID = uElementId;
                    // Reads the key index selected on the track, with 0 as default. The cast to
                    // UInt32 runs in the default unchecked context, so -1 becomes UInt32.MaxValue
                    // and UpdateControl then leaves the controls as they are.
                    int iSlectedID = (int)CommandHelper.GetObjectProperty(Element.MovieObject.ID, EnumPropertyType.EPT_Data_Track_SelectID, 0);
                    m_uTrackPointID = (UInt32)iSlectedID;
                    UpdateControl();
                }
            }
        }

        public void OnValueChange(Object Param1)
        {
            if ((Param1 is DataLayer.ValueChangedParam) == true)
            {
                DataLayer.ValueChangedParam ChangeParam = Param1 as DataLayer.ValueChangedParam;

                // The notification carries an object ID, so it is mapped back to its element; an
                // ID with no element is ignored, as are changes to any track other than
                // m_uTrackID.
                DataLayer.KElement Element = DataLayer.PlotDataManager.Instance.PlotData.GetElementByObjectId(ChangeParam.id);

                if (Element == null)
                {
                    return;
                }

                if (Element.ID == m_uTrackID)
                {
                    // Re-reads the selected index as well, so a change of selection on the track
                    // also updates the panel.
                    int iSlectedID = (int)CommandHelper.GetObjectProperty(Element.MovieObject.ID, EnumPropertyType.EPT_Data_Track_SelectID, 0);
                    m_uTrackPointID = (UInt32)iSlectedID;
                    UpdateControl();
                }
            }
        }

        /// <summary>
        /// Every exception in the block ends in the same message box, from a bad number to a failed
        /// lookup or change call.
        /// </summary>
        private void button_Modify_Click(object sender, EventArgs e)
        {
            try
            {
                // Both inputs are parsed before the ID checks, so text such as "abc" shows the
                // error even when no track is selected, while "1.5" parses.
                float fSpeed = float.Parse(textBox_Speed.Text);
                int iSegmentCout = int.Parse(textBoxX_SegmengCount.Text);
                // With no item selected the cast gives null, which falls to the default case and
                // keeps constant speed.
                String str = comboBox_SegmentFuctionType.SelectedItem as String;
                EnumSegmentFunctionType eSegType = EnumSegmentFunctionType.ESFT_CONSTSPEED;
                switch (str)
                {
                    case "匀速":
                        eSegType = EnumSegmentFunctionType.ESFT_CONSTSPEED;
                        break;
                    case "匀加速":
                        eSegType = EnumSegmentFunctionType.ESFT_SPEEDUP;
                        break;
                    case "Sin":
                        eSegType = EnumSegmentFunctionType.ESFT_SIN;
                        break;
                    default:
                        break;

                }

                if (m_uTrackPointID == UInt32.MaxValue)
                {
                    return;
                }

                if (m_uTrackID == UInt32.MaxValue)
                {
                    return;
                }

                DataLayer.KElement TrackElement = DataLayer.PlotDataManager.Instance.PlotData.GetElement(m_uTrackID);

                DataLayer.KTrack Track = TrackElement.MovieObject[EnumPropertyType.EPT_Data_Track_KeyPoint] as DataLayer.KTrack;
                // Round-trips the track through ToString and Parse to get a new object. The edit
                // is made on that object, and the stored track changes only through
                // ChangeObjectValue.
                DataLayer.KTrack NewTrack = DataLayer.KTrack.Parse(Track.ToString());

                DataLayer.KTrackKey TrackKey = NewTrack[(int)m_uTrackPointID];


                TrackKey.Speed = fSpeed;
                TrackKey.SegmentCount = iSegmentCout;
                TrackKey.SegmentFunctionType = eSegType;

                DataLayer.PlotDataManager.Instance.ChangeObjectValue(null, TrackElement.MovieObject.ID, EnumPropertyType.EPT_Data_Track_KeyPoint, NewTrack, true);

            }
            catch
            {
                MessageBox.Show("参数错误");
            }
        }

        /// <summary>
        /// Each check box writes straight to the shared option singleton; nothing else in this
        /// class reads these options.
        /// </summary>
        private void checkBox_ShowSpeed_CheckedChanged(object sender, EventArgs e)
        {
            KTrackEditorOption.Instance.ShowSpeed = checkBox_ShowSpeed.Checked;
        }

        private void checkBox_ShowSegmentCount_CheckedChanged(object sender, EventArgs e)
        {
            KTrackEditorOption.Instance.ShowSegmentCount = checkBox_ShowSegmentCount.Checked;
        }

        private void checkBox_ShowUsedTime_CheckedChanged(object sender, EventArgs e)
        {
            KTrackEditorOption.Instance.ShowUsedTime = checkBox_ShowUsedTime.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls and wires the click and CheckedChanged handlers; the
        /// constructor relies on this having run before it fills the combo box and sets the check
        /// boxes.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_Speed = new DevComponents.DotNetBar.LabelX();
            this.textBox_Speed = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.label_SegmentCount = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_SegmengCount = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.label_SegmentFunctionType = new DevComponents.DotNetBar.LabelX();
            this.comboBox_SegmentFuctionType = new System.Windows.Forms.ComboBox();
            this.button_Modify = new System.Windows.Forms.Button();
            this.checkBox_ShowSpeed = new System.Windows.Forms.CheckBox();
            this.checkBox_ShowSegmentCount = new System.Windows.Forms.CheckBox();
            this.checkBox_ShowUsedTime = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label_Speed
            // 
            this.label_Speed.Location = new System.Drawing.Point(33, 24);
            this.label_Speed.Name = "label_Speed";
            this.label_Speed.Size = new System.Drawing.Size(75, 23);
            this.label_Speed.TabIndex = 0;
            this.label_Speed.Text = "初始速度";
            // 
            // textBox_Speed
            // 
            this.textBox_Speed.Border.Class = "TextBoxBorder";
            this.textBox_Speed.Location = new System.Drawing.Point(135, 24);
            this.textBox_Speed.Name = "textBox_Speed";
            this.textBox_Speed.Size = new System.Drawing.Size(95, 21);
            this.textBox_Speed.TabIndex = 1;
            // 
            // label_SegmentCount
            // 
            this.label_SegmentCount.Location = new System.Drawing.Point(33, 66);
            this.label_SegmentCount.Name = "label_SegmentCount";
            this.label_SegmentCount.Size = new System.Drawing.Size(75, 23);
            this.label_SegmentCount.TabIndex = 2;
            this.label_SegmentCount.Text = "段数";
            // 
            // textBoxX_SegmengCount
            // 
            this.textBoxX_SegmengCount.Border.Class = "TextBoxBorder";
            this.textBoxX_SegmengCount.Location = new System.Drawing.Point(135, 66);
            this.textBoxX_SegmengCount.Name = "textBoxX_SegmengCount";
            this.textBoxX_SegmengCount.Size = new System.Drawing.Size(100, 21);
            this.textBoxX_SegmengCount.TabIndex = 3;
            // 
            // label_SegmentFunctionType
            // 
            this.label_SegmentFunctionType.Location = new System.Drawing.Point(33, 107);
            this.label_SegmentFunctionType.Name = "label_SegmentFunctionType";
            this.label_SegmentFunctionType.Size = new System.Drawing.Size(75, 23);
            this.label_SegmentFunctionType.TabIndex = 4;
            this.label_SegmentFunctionType.Text = "运动模式";
            // 
            // comboBox_SegmentFuctionType
            // 
            this.comboBox_SegmentFuctionType.FormattingEnabled = true;
            this.comboBox_SegmentFuctionType.Location = new System.Drawing.Point(135, 107);
            this.comboBox_SegmentFuctionType.Name = "comboBox_SegmentFuctionType";
            this.comboBox_SegmentFuctionType.Size = new System.Drawing.Size(121, 20);
            this.comboBox_SegmentFuctionType.TabIndex = 9;
            // 
            // button_Modify
            // 
            this.button_Modify.Location = new System.Drawing.Point(160, 185);
            this.button_Modify.Name = "button_Modify";
            this.button_Modify.Size = new System.Drawing.Size(75, 23);
            this.button_Modify.TabIndex = 10;
            this.button_Modify.Text = "修改";
            this.button_Modify.UseVisualStyleBackColor = true;
            this.button_Modify.Click += new System.EventHandler(this.button_Modify_Click);
            // 
            // checkBox_ShowSpeed
            // 
            this.checkBox_ShowSpeed.AutoSize = true;
            this.checkBox_ShowSpeed.Location = new System.Drawing.Point(33, 137);
            this.checkBox_ShowSpeed.Name = "checkBox_ShowSpeed";
            this.checkBox_ShowSpeed.Size = new System.Drawing.Size(72, 16);
            this.checkBox_ShowSpeed.TabIndex = 11;
            this.checkBox_ShowSpeed.Text = "显示速度";
            this.checkBox_ShowSpeed.UseVisualStyleBackColor = true;
            this.checkBox_ShowSpeed.CheckedChanged += new System.EventHandler(this.checkBox_ShowSpeed_CheckedChanged);
            // 
            // checkBox_ShowSegmentCount
            // 
            this.checkBox_ShowSegmentCount.AutoSize = true;
            this.checkBox_ShowSegmentCount.Location = new System.Drawing.Point(135, 137);
            this.checkBox_ShowSegmentCount.Name = "checkBox_ShowSegmentCount";
            this.checkBox_ShowSegmentCount.Size = new System.Drawing.Size(72, 16);
            this.checkBox_ShowSegmentCount.TabIndex = 12;
            this.checkBox_ShowSegmentCount.Text = "显示段数";
            this.checkBox_ShowSegmentCount.UseVisualStyleBackColor = true;
            this.checkBox_ShowSegmentCount.CheckedChanged += new System.EventHandler(this.checkBox_ShowSegmentCount_CheckedChanged);
            // 
            // checkBox_ShowUsedTime
            // 
            this.checkBox_ShowUsedTime.AutoSize = true;
            this.checkBox_ShowUsedTime.Location = new System.Drawing.Point(33, 174);
            this.checkBox_ShowUsedTime.Name = "checkBox_ShowUsedTime";
            this.checkBox_ShowUsedTime.Size = new System.Drawing.Size(108, 16);
            this.checkBox_ShowUsedTime.TabIndex = 13;
            this.checkBox_ShowUsedTime.Text = "显示消耗时间数";
            this.checkBox_ShowUsedTime.UseVisualStyleBackColor = true;
            this.checkBox_ShowUsedTime.CheckedChanged += new System.EventHandler(this.checkBox_ShowUsedTime_CheckedChanged);
            // 
            // TrackPointEditPanel
            // 
            this.ClientSize = new System.Drawing.Size(284, 220);
            this.Controls.Add(this.checkBox_ShowUsedTime);
            this.Controls.Add(this.checkBox_ShowSegmentCount);
            this.Controls.Add(this.checkBox_ShowSpeed);
            this.Controls.Add(this.button_Modify);
            this.Controls.Add(this.comboBox_SegmentFuctionType);
            this.Controls.Add(this.label_SegmentFunctionType);
            this.Controls.Add(this.textBoxX_SegmengCount);
            this.Controls.Add(this.label_SegmentCount);
            this.Controls.Add(this.textBox_Speed);
            this.Controls.Add(this.label_Speed);
            this.DoubleBuffered = true;
            this.Name = "TrackPointEditPanel";
            this.Text = "结点属性编辑";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
