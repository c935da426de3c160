/*
 * Keeps a weather effect's parameters in step between the engine, reached through CommandHelper,
 * and a form of paired sliders and text boxes. Values travel three ways: GetWeatherParameters
 * reads the engine into the cached fields and then into both sets of controls, a slider move goes
 * through UpdateWeatherParameters to the text boxes and the engine, and typed text goes through
 * UpdateWeatherParametersByText to the sliders and the engine. The cached fields are shared by all
 * three paths. m_bInUpdateData stops one path's control writes from starting another. The form
 * registers with KEnvironmentManager while it is open and reloads when another view raises
 * ReFreshData.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MovieEditor2005.Environment;

namespace MovieEditor2005
{
    /// <summary>
    /// Implementing IEnvironmentView lets KEnvironmentManager reach the form through UpdateView.
    /// </summary>
    public class DynamicWeatherForm : DevComponents.DotNetBar.Office2007Form, IEnvironmentView
    {
        #region Member data...
        /// <summary>
        /// These cached values are in engine units, not slider units. Each
        /// SetDynamicWeatherParameters call sends all of them, so a handler that changes one field
        /// resends the others exactly as last cached.
        /// </summary>
        float m_fDetity;
        float m_fSpeed;
        float m_fLength;
        float m_fWidth;
        float m_fAlpha;
        float m_fWind;
        float m_fBright;
        /// <summary>
        /// Holds 0 or 1 in the integer form the engine call takes.
        /// </summary>
        int m_nEnableSplash = 0;
        /// <summary>
        /// True while code is writing controls. The slider and text handlers return at once while
        /// it is set.
        /// </summary>
        bool m_bInUpdateData;
        #endregion

        /// <summary>
        /// DynamicWeatherForm constructor
        /// </summary>
        public DynamicWeatherForm()
        {
            InitializeComponent();

            // The constructor fills the controls from the engine, which replaces the designer's
            // defaults before the form is shown.
            GetWeatherParameters();
            // Registers the form so the manager can deliver UpdateView notifications to it.
            KEnvironmentManager.Instance.AddView(this);
            // Undoes the registration when the form closes.
            this.FormClosed += delegate { KEnvironmentManager.Instance.RemoveView(this); };
        }

        /// <summary>
        /// 重新刷新界面....由外部调用
        /// </summary>
        public void ReFreshView()
        {
            // Reloads everything from the engine. Unlike UpdateView, it does no sender check.
            GetWeatherParameters();
        }

        /// <summary>
        /// 重新绘制视图.由事件分发器调用
        /// </summary>
        /// <param name="pSender">事件的发送者</param>
        /// <param name="e">视图通知参数</param>
        public void UpdateView(object pSender, EnvironmentEventArg e)
        {
            // Skip notifications this form raised itself, so its own edits are not reloaded over
            // the controls.
            if (pSender == this)
            {
                return;
            }

            // ReFreshData is the only event id handled. Any other id is ignored.
            switch (e.EventId)
            {
                case EnvironmentEventEventId.ReFreshData:
                    GetWeatherParameters();
                    break;
            }
        }

        private void checkBoxX_Enable_CheckedChanged(object sender, EventArgs e)
        {
            // Sends only the on/off state. The parameter values are not resent here.
            CommandHelper.EnableDynamicWeather(checkBoxX_Enable.Checked);
        }

        private void checkBoxX_EnableSplash_CheckedChanged(object sender, EventArgs e)
        {
            // The other parameters are resent from the cached fields, so they must already match
            // what the controls show.
            m_nEnableSplash = checkBoxX_Splash.Checked ? 1 : 0;

            // Sends all eight values together.
            CommandHelper.SetDynamicWeatherParameters(m_fDetity, m_fSpeed, m_fLength,
                m_fWidth, m_fAlpha, m_fWind, m_fBright, m_nEnableSplash);
        }

        /// <summary>
        /// Shared by all seven sliders, so moving one of them re-reads every slider.
        /// </summary>
        private void sliderValueChanged(object sender, EventArgs e)
        {
            // Writing the text boxes from here raises TextChanged, which would parse them back and
            // reset the sliders. The flag stops that round trip and any recursion between the two
            // handlers.
            if (m_bInUpdateData)
            {
                return;
            }

            m_bInUpdateData = true;

            UpdateWeatherParameters();

            m_bInUpdateData = false;
        }

        #region Helper functions ...
        /// <summary>
        /// 获取当前设置下的天气参数值
        /// </summary>
        private void GetWeatherParameters()
        {
            // All eight cached fields are overwritten before any control is touched.
            CommandHelper.GetDynamicWeatherParameters(
                out m_fDetity,
                out m_fSpeed,
                out m_fLength,
                out m_fWidth,
                out m_fAlpha,
                out m_fWind,
                out m_fBright,
                out m_nEnableSplash);

            // Setting a slider's Value or a text box's Text below raises ValueChanged or
            // TextChanged. With this flag set those handlers return at once, so loading values
            // from the engine does not write them straight back.
            m_bInUpdateData = true;

            // This is the inverse of the scaling in UpdateWeatherParameters. The casts truncate,
            // so density 2.5 / 0.2 lands on slider 12, not 12.5.
            slider_Dentity.Value = (int)(m_fDetity / 0.2);
            // The cast truncates toward zero, so a speed of -605 gives -60.5 and then slider -60.
            slider_Speed.Value = (int)(m_fSpeed / 10.0);
            slider_Length.Value = (int)m_fLength;
            slider_Width.Value = (int)m_fWidth;
            slider_Alpha.Value = (int)(m_fAlpha / 0.001);
            slider_Wind.Value = (int)m_fWind;
            slider_Bright.Value = (int)(m_fBright * 100);

            // The "f2" format follows the current culture, which is the same culture float.Parse
            // reads the text back with.
            textBoxX_Dentiy.Text = m_fDetity.ToString("f2");
            textBoxX_Speed.Text = m_fSpeed.ToString("f2");
            textBoxX_Length.Text = m_fLength.ToString("f2");
            textBoxX_Width.Text = m_fWidth.ToString("f2");
            textBoxX_Alpha.Text = m_fAlpha.ToString("f2");
            textBoxX_Wind.Text = m_fWind.ToString("f2");
            textBoxX_Bright.Text = m_fBright.ToString("f2");
            // The splash handler does not check m_bInUpdateData. If this changes the check state,
            // it fires and resends the values just loaded.
            checkBoxX_Splash.Checked = (m_nEnableSplash != 0);

            m_bInUpdateData = false;

            // This runs after the flag is cleared. Its CheckedChanged handler is not guarded and
            // sends the engine's own state back through EnableDynamicWeather.
            checkBoxX_Enable.Checked = CommandHelper.IsEnableDynamicWeather();
        }

        /// <summary>
        /// 根据当前的参数设置显示出的天气....
        /// </summary>
        private void UpdateWeatherParameters()
        {
            // The sliders hold integers that are scaled to engine units. Density slider 12 gives
            // 2.4, speed 60 gives 600 (range -200..200 gives -2000..2000), alpha 300 gives 0.3 and
            // brightness 11 gives 0.11.
            m_fDetity = slider_Dentity.Value * 0.2f;
            // The slider value is multiplied by 10 as an integer and then widened to float.
            m_fSpeed = slider_Speed.Value * 10;
            m_fLength = (float)slider_Length.Value;
            m_fWidth = (float)slider_Width.Value;
            m_fAlpha = slider_Alpha.Value * 0.001f;
            m_fWind = (float)slider_Wind.Value;
            m_fBright = (float)(slider_Bright.Value * 0.01f);
            m_nEnableSplash = checkBoxX_Splash.Checked ? 1 : 0;

            // "f2" keeps two decimals, so alpha's 0.001 steps show rounded: slider 305 gives
            // 0.305, which shows as "0.31".
            textBoxX_Dentiy.Text = m_fDetity.ToString("f2");
            textBoxX_Speed.Text = m_fSpeed.ToString("f2");
            textBoxX_Length.Text = m_fLength.ToString("f2");
            textBoxX_Width.Text = m_fWidth.ToString("f2");
            textBoxX_Alpha.Text = m_fAlpha.ToString("f2");
            textBoxX_Wind.Text = m_fWind.ToString("f2");
            textBoxX_Bright.Text = m_fBright.ToString("f2");

            // Each slider move pushes the full parameter set to the engine at once.
            CommandHelper.SetDynamicWeatherParameters(m_fDetity, m_fSpeed, m_fLength,
                m_fWidth, m_fAlpha, m_fWind, m_fBright, m_nEnableSplash);
        }

        /// <summary>
        /// 通过edit的文字数值更新天气
        /// </summary>
        private void UpdateWeatherParametersByText()
        {
            // Each field is parsed on its own, so one bad box does not stop the others from being
            // read.
            try
            {
                // The text is parsed with the current culture. Empty or unparsable text falls back
                // to 0, and the box is reset to match.
                m_fDetity = float.Parse(textBoxX_Dentiy.Text);
            }
            catch
            {
                m_fDetity = 0.0f;
                // Writing Text raises TextChanged again. The caller already holds m_bInUpdateData,
                // so that handler returns without reparsing.
                textBoxX_Dentiy.Text = "0";
            }

            try
            {
                m_fSpeed = float.Parse(textBoxX_Speed.Text);
            }
            catch
            {
                m_fSpeed = 0.0f;
                textBoxX_Speed.Text = "0";
            }

            try
            {
                m_fLength = float.Parse(textBoxX_Length.Text);
            }
            catch
            {
                m_fLength = 0.0f;
                textBoxX_Length.Text = "0";
            }

            try
            {
                m_fWidth = float.Parse(textBoxX_Width.Text);
            }
            catch
            {
                m_fWidth = 0.0f;
                textBoxX_Width.Text = "0";
            }

            try
            {
                m_fAlpha = float.Parse(textBoxX_Alpha.Text);
            }
            catch
            {
                m_fAlpha = 0.0f;
                textBoxX_Alpha.Text = "0";
            }

            try
            {
                m_fWind = float.Parse(textBoxX_Wind.Text);
            }
            catch
            {
                m_fWind = 0.0f;
                textBoxX_Wind.Text = "0";
            }

            try
            {
                m_fBright = float.Parse(textBoxX_Bright.Text);
            }
            catch
            {
                // Brightness falls back to 1 instead of 0, so a bad entry does not black out the
                // effect.
                m_fBright = 1.0f;
                textBoxX_Bright.Text = "1";
            }

            // Multiplying by 5 here is the same as dividing by 0.2 in GetWeatherParameters. Both
            // must stay the inverse of the 0.2 factor used when reading the slider.
            slider_Dentity.Value = (int)(m_fDetity * 5);
            // Speed text "605" gives 60.5, which truncates to slider 60.
            slider_Speed.Value = (int)(m_fSpeed / 10);
            slider_Length.Value = (int)m_fLength;
            slider_Width.Value = (int)m_fWidth;
            // A text alpha of 0.305 becomes slider 305. Slider moves then shift it in 0.001 steps.
            slider_Alpha.Value = (int)(m_fAlpha * 1000);
            slider_Wind.Value = (int)m_fWind;
            // A brightness of 1, which is also the fallback for bad text, gives slider 100.
            slider_Bright.Value = (int)(m_fBright * 100);

            // The splash flag is not read from its checkbox here. The last cached value is sent.
            CommandHelper.SetDynamicWeatherParameters(m_fDetity, m_fSpeed, m_fLength,
                m_fWidth, m_fAlpha, m_fWind, m_fBright, m_nEnableSplash);
        }

        /// <summary>
        /// Shared by all seven text boxes, so a keystroke in any one of them reparses all seven and
        /// resends.
        /// </summary>
        private void textBoxX_TextChanged(object sender, EventArgs e)
        {
            // Sliders moved from here raise ValueChanged. The flag keeps them from rewriting the
            // text the user is typing.
            if (m_bInUpdateData) return;

            m_bInUpdateData = true;

            UpdateWeatherParametersByText();

            m_bInUpdateData = false;
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, if one was created, before the base
            // form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Enable;
        private DevComponents.DotNetBar.Controls.Slider slider_Dentity;
        private DevComponents.DotNetBar.Controls.Slider slider_Width;
        private DevComponents.DotNetBar.Controls.Slider slider_Alpha;
        private DevComponents.DotNetBar.Controls.Slider slider_Wind;
        private DevComponents.DotNetBar.Controls.Slider slider_Speed;
        private DevComponents.DotNetBar.Controls.Slider slider_Length;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Dentiy;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Speed;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Length;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Width;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Alpha;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Wind;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Splash;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_Bright;
        private DevComponents.DotNetBar.Controls.Slider slider_Bright;

        /// <summary>
        /// Builds the controls with designer defaults. The constructor replaces them straight
        /// afterward with engine values. Each Value is assigned before its ValueChanged handler is
        /// attached, so these assignments call no handler. Speed runs from -200 to 200. Alpha and
        /// wind go up to 1000, and width and length up to 200. Density and brightness keep the
        /// slider's own default range.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBoxX_Enable = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.slider_Dentity = new DevComponents.DotNetBar.Controls.Slider();
            this.slider_Width = new DevComponents.DotNetBar.Controls.Slider();
            this.slider_Alpha = new DevComponents.DotNetBar.Controls.Slider();
            this.slider_Wind = new DevComponents.DotNetBar.Controls.Slider();
            this.slider_Speed = new DevComponents.DotNetBar.Controls.Slider();
            this.slider_Length = new DevComponents.DotNetBar.Controls.Slider();
            this.textBoxX_Dentiy = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_Speed = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_Length = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_Width = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_Alpha = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_Wind = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.checkBoxX_Splash = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.textBoxX_Bright = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.slider_Bright = new DevComponents.DotNetBar.Controls.Slider();
            this.SuspendLayout();
            // 
            // checkBoxX_Enable
            // 
            this.checkBoxX_Enable.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Enable.Location = new System.Drawing.Point(32, 16);
            this.checkBoxX_Enable.Name = "checkBoxX_Enable";
            this.checkBoxX_Enable.Size = new System.Drawing.Size(115, 23);
            this.checkBoxX_Enable.TabIndex = 0;
            this.checkBoxX_Enable.Text = "开启雨雪效果";
            this.checkBoxX_Enable.TextColor = System.Drawing.Color.Silver;
            this.checkBoxX_Enable.CheckedChanged += new System.EventHandler(this.checkBoxX_Enable_CheckedChanged);
            // 
            // slider_Dentity
            // 
            this.slider_Dentity.BackColor = System.Drawing.Color.Transparent;
            this.slider_Dentity.Location = new System.Drawing.Point(40, 58);
            this.slider_Dentity.Name = "slider_Dentity";
            this.slider_Dentity.Size = new System.Drawing.Size(317, 23);
            this.slider_Dentity.TabIndex = 7;
            this.slider_Dentity.Text = "密度";
            this.slider_Dentity.TextColor = System.Drawing.Color.Silver;
            this.slider_Dentity.Value = 12;
            this.slider_Dentity.ValueChanged += new System.EventHandler(this.sliderValueChanged);
            // 
            // slider_Width
            // 
            this.slider_Width.BackColor = System.Drawing.Color.Transparent;
            this.slider_Width.Location = new System.Drawing.Point(40, 169);
            this.slider_Width.Maximum = 200;
            this.slider_Width.Name = "slider_Width";
            this.slider_Width.Size = new System.Drawing.Size(317, 23);
            this.slider_Width.TabIndex = 8;
            this.slider_Width.Text = "宽";
            this.slider_Width.TextColor = System.Drawing.Color.Silver;
            this.slider_Width.Value = 5;
            this.slider_Width.ValueChanged += new System.EventHandler(this.sliderValueChanged);
            // 
            // slider_Alpha
            // 
            this.slider_Alpha.BackColor = System.Drawing.Color.Transparent;
            this.slider_Alpha.Location = new System.Drawing.Point(40, 206);
            this.slider_Alpha.Maximum = 1000;
            this.slider_Alpha.Name = "slider_Alpha";
            this.slider_Alpha.Size = new System.Drawing.Size(317, 23);
            this.slider_Alpha.TabIndex = 9;
            this.slider_Alpha.Text = "透明度";
            this.slider_Alpha.TextColor = System.Drawing.Color.Silver;
            this.slider_Alpha.Value = 300;
            this.slider_Alpha.ValueChanged += new System.EventHandler(this.sliderValueChanged);
            // 
            // slider_Wind
            // 
            this.slider_Wind.BackColor = System.Drawing.Color.Transparent;
            this.slider_Wind.Location = new System.Drawing.Point(40, 243);
            this.slider_Wind.Maximum = 1000;
            this.slider_Wind.Name = "slider_Wind";
            this.slider_Wind.Size = new System.Drawing.Size(317, 23);
            this.slider_Wind.Step = 10;
            this.slider_Wind.TabIndex = 10;
            this.slider_Wind.Text = "风速";
            this.slider_Wind.TextColor = System.Drawing.Color.Silver;
            this.slider_Wind.Value = 11;
            this.slider_Wind.ValueChanged += new System.EventHandler(this.sliderValueChanged);
            // 
            // slider_Speed
            // 
            this.slider_Speed.BackColor = System.Drawing.Color.Transparent;
            this.slider_Speed.Location = new System.Drawing.Point(40, 95);
            this.slider_Speed.Maximum = 200;
            this.slider_Speed.Minimum = -200;
            this.slider_Speed.Name = "slider_Speed";
            this.slider_Speed.Size = new System.Drawing.Size(317, 23);
            this.slider_Speed.Step = 10;
            this.slider_Speed.TabIndex = 11;
            this.slider_Speed.Text = "速度";
            this.slider_Speed.TextColor = System.Drawing.Color.Silver;
            this.slider_Speed.Value = 60;
            this.slider_Speed.ValueChanged += new System.EventHandler(this.sliderValueChanged);
            // 
            // slider_Length
            // 
            this.slider_Length.BackColor = System.Drawing.Color.Transparent;
            this.slider_Length.Location = new System.Drawing.Point(40, 132);
            this.slider_Length.Maximum = 200;
            this.slider_Length.Name = "slider_Length";
            this.slider_Length.Size = new System.Drawing.Size(317, 23);
            this.slider_Length.TabIndex = 12;
            this.slider_Length.Text = "长";
            this.slider_Length.TextColor = System.Drawing.Color.Silver;
            this.slider_Length.Value = 5;
            this.slider_Length.ValueChanged += new System.EventHandler(this.sliderValueChanged);
            // 
            // textBoxX_Dentiy
            // 
            this.textBoxX_Dentiy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.textBoxX_Dentiy.Border.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.textBoxX_Dentiy.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_Dentiy.Border.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.textBoxX_Dentiy.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_Dentiy.Border.BorderLeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.textBoxX_Dentiy.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_Dentiy.Border.BorderRightColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.textBoxX_Dentiy.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_Dentiy.Border.BorderTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.textBoxX_Dentiy.Border.Class = "TextBoxBorder";
            this.textBoxX_Dentiy.ForeColor = System.Drawing.Color.Silver;
            this.textBoxX_Dentiy.Location = new System.Drawing.Point(373, 60);
            this.textBoxX_Dentiy.Name = "textBoxX_Dentiy";
            this.textBoxX_Dentiy.Size = new System.Drawing.Size(80, 21);
            this.textBoxX_Dentiy.TabIndex = 19;
            this.textBoxX_Dentiy.Text = "12";
            this.textBoxX_Dentiy.TextChanged += new System.EventHandler(this.textBoxX_TextChanged);
            // 
            // textBoxX_Speed
            // 
            this.textBoxX_Speed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.textBoxX_Speed.Border.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.textBoxX_Speed.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_Speed.Border.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.textBoxX_Speed.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_Speed.Border.BorderLeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.textBoxX_Speed.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_Speed.Border.BorderRightColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.textBoxX_Speed.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_Speed.Border.BorderTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.textBoxX_Speed.Border.Class = "TextBoxBorder";
            this.textBoxX_Speed.ForeColor = System.Drawing.Color.Silver;
            this.textBoxX_Speed.Location = new System.Drawing.Point(373, 96);
            this.textBoxX_Speed.Name = "textBoxX_Speed";
            this.textBoxX_Speed.Size = new System.Drawing.Size(80, 21);
            this.textBoxX_Speed.TabIndex = 20;
            this.textBoxX_Speed.Text = "60";
            this.textBoxX_Speed.TextChanged += new System.EventHandler(this.textBoxX_TextChanged);
            // 
            // textBoxX_Length
            // 
            this.textBoxX_Length.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.textBoxX_Length.Border.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.textBoxX_Length.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_Length.Border.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.textBoxX_Length.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_Length.Border.BorderLeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.textBoxX_Length.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_Length.Border.BorderRightColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.textBoxX_Length.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_Length.Border.BorderTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.textBoxX_Length.Border.Class = "TextBoxBorder";
            this.textBoxX_Length.ForeColor = System.Drawing.Color.Silver;
            this.textBoxX_Length.Location = new System.Drawing.Point(373, 132);
            this.textBoxX_Length.Name = "textBoxX_Length";
            this.textBoxX_Length.Size = new System.Drawing.Size(80, 21);
            this.textBoxX_Length.TabIndex = 21;
            this.textBoxX_Length.Text = "5";
            this.textBoxX_Length.TextChanged += new System.EventHandler(this.textBoxX_TextChanged);
            // 
            // textBoxX_Width
            // 
            this.textBoxX_Width.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.textBoxX_Width.Border.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.textBoxX_Width.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_Width.Border.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.textBoxX_Width.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_Width.Border.BorderLeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.textBoxX_Width.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_Width.Border.BorderRightColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.textBoxX_Width.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_Width.Border.BorderTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.textBoxX_Width.Border.Class = "TextBoxBorder";
            this.textBoxX_Width.ForeColor = System.Drawing.Color.Silver;
            this.textBoxX_Width.Location = new System.Drawing.Point(373, 168);
            this.textBoxX_Width.Name = "textBoxX_Width";
            this.textBoxX_Width.Size = new System.Drawing.Size(80, 21);
            this.textBoxX_Width.TabIndex = 22;
            this.textBoxX_Width.Text = "5";
            this.textBoxX_Width.TextChanged += new System.EventHandler(this.textBoxX_TextChanged);
            // 
            // textBoxX_Alpha
            // 
            this.textBoxX_Alpha.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.textBoxX_Alpha.Border.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.textBoxX_Alpha.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_Alpha.Border.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.textBoxX_Alpha.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_Alpha.Border.BorderLeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.textBoxX_Alpha.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_Alpha.Border.BorderRightColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.textBoxX_Alpha.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_Alpha.Border.BorderTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.textBoxX_Alpha.Border.Class = "TextBoxBorder";
            this.textBoxX_Alpha.ForeColor = System.Drawing.Color.Silver;
            this.textBoxX_Alpha.Location = new System.Drawing.Point(373, 204);
            this.textBoxX_Alpha.Name = "textBoxX_Alpha";
            this.textBoxX_Alpha.Size = new System.Drawing.Size(80, 21);
            this.textBoxX_Alpha.TabIndex = 23;
            this.textBoxX_Alpha.Text = "300";
            this.textBoxX_Alpha.TextChanged += new System.EventHandler(this.textBoxX_TextChanged);
            // 
            // textBoxX_Wind
            // 
            this.textBoxX_Wind.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.textBoxX_Wind.Border.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.textBoxX_Wind.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_Wind.Border.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.textBoxX_Wind.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_Wind.Border.BorderLeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.textBoxX_Wind.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_Wind.Border.BorderRightColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.textBoxX_Wind.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_Wind.Border.BorderTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.textBoxX_Wind.Border.Class = "TextBoxBorder";
            this.textBoxX_Wind.ForeColor = System.Drawing.Color.Silver;
            this.textBoxX_Wind.Location = new System.Drawing.Point(373, 240);
            this.textBoxX_Wind.Name = "textBoxX_Wind";
            this.textBoxX_Wind.Size = new System.Drawing.Size(80, 21);
            this.textBoxX_Wind.TabIndex = 24;
            this.textBoxX_Wind.Text = "11";
            this.textBoxX_Wind.TextChanged += new System.EventHandler(this.textBoxX_TextChanged);
            // 
            // checkBoxX_Splash
            // 
            this.checkBoxX_Splash.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Splash.Location = new System.Drawing.Point(172, 16);
            this.checkBoxX_Splash.Name = "checkBoxX_Splash";
            this.checkBoxX_Splash.Size = new System.Drawing.Size(115, 23);
            this.checkBoxX_Splash.TabIndex = 0;
            this.checkBoxX_Splash.Text = "开启水花";
            this.checkBoxX_Splash.TextColor = System.Drawing.Color.Silver;
            this.checkBoxX_Splash.CheckedChanged += new System.EventHandler(this.checkBoxX_EnableSplash_CheckedChanged);
            // 
            // textBoxX_Bright
            // 
            this.textBoxX_Bright.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.textBoxX_Bright.Border.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.textBoxX_Bright.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_Bright.Border.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.textBoxX_Bright.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_Bright.Border.BorderLeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.textBoxX_Bright.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_Bright.Border.BorderRightColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.textBoxX_Bright.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.textBoxX_Bright.Border.BorderTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.textBoxX_Bright.Border.Class = "TextBoxBorder";
            this.textBoxX_Bright.ForeColor = System.Drawing.Color.Silver;
            this.textBoxX_Bright.Location = new System.Drawing.Point(373, 273);
            this.textBoxX_Bright.Name = "textBoxX_Bright";
            this.textBoxX_Bright.Size = new System.Drawing.Size(80, 21);
            this.textBoxX_Bright.TabIndex = 26;
            this.textBoxX_Bright.Text = "1";
            this.textBoxX_Bright.TextChanged += new System.EventHandler(this.textBoxX_TextChanged);
            // 
            // slider_Bright
            // 
            this.slider_Bright.BackColor = System.Drawing.Color.Transparent;
            this.slider_Bright.Location = new System.Drawing.Point(40, 276);
            this.slider_Bright.Name = "slider_Bright";
            this.slider_Bright.Size = new System.Drawing.Size(317, 23);
            this.slider_Bright.Step = 10;
            this.slider_Bright.TabIndex = 25;
            this.slider_Bright.Text = "明度";
            this.slider_Bright.TextColor = System.Drawing.Color.Silver;
            this.slider_Bright.Value = 11;
            this.slider_Bright.ValueChanged += new System.EventHandler(this.sliderValueChanged);
            // 
            // DynamicWeatherForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.ClientSize = new System.Drawing.Size(584, 322);
            this.Controls.Add(this.textBoxX_Bright);
            this.Controls.Add(this.slider_Bright);
            this.Controls.Add(this.textBoxX_Wind);
            this.Controls.Add(this.textBoxX_Alpha);
            this.Controls.Add(this.textBoxX_Width);
            this.Controls.Add(this.textBoxX_Length);
            this.Controls.Add(this.textBoxX_Speed);
            this.Controls.Add(this.textBoxX_Dentiy);
            this.Controls.Add(this.slider_Dentity);
            this.Controls.Add(this.checkBoxX_Splash);
            this.Controls.Add(this.checkBoxX_Enable);
            this.Controls.Add(this.slider_Length);
            this.Controls.Add(this.slider_Width);
            this.Controls.Add(this.slider_Speed);
            this.Controls.Add(this.slider_Alpha);
            this.Controls.Add(this.slider_Wind);
            this.DoubleBuffered = true;
            this.Name = "DynamicWeatherForm";
            this.Text = "雨雪效果";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
