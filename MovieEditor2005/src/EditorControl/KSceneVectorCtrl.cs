/*
 * Tool window that shows one environment effect's arc-ball vector as three spin boxes. It reads
 * the vector from the engine on creation and whenever the window is activated, and writes all
 * three components back on each user edit; m_bUpdating keeps those reads from turning into writes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MovieEditor2005;

namespace EditorControl
{
    //----------------------------------------------------------
    // 类名称：KSceneVectorCtrl  一个环境效果的方向（轨迹球向量）编辑
    //         打开时调用者已 ActiveArcBall，窗口读写引擎里的向量
    //----------------------------------------------------------
    public class KSceneVectorCtrl : Form
    {
        /// <summary>
        /// The handle that the engine vector calls take; it is fixed by the constructor.
        /// </summary>
        private long m_EnvHandle = 0;
        private NumericUpDown[] m_Values = new NumericUpDown[3];
        private bool m_bUpdating = false;

        public long EnvHandle
        {
            get { return m_EnvHandle; }
        }

        public KSceneVectorCtrl(long envHandle, string title)
        {
            m_EnvHandle = envHandle;
            string[] names = { "X", "Y", "Z" };
            for (int i = 0; i < 3; i++)
            {
                Label label = new Label();
                label.Text = names[i];
                label.SetBounds(10, 12 + i * 28, 20, 20);
                m_Values[i] = new NumericUpDown();
                m_Values[i].DecimalPlaces = 3;
                // Three decimals, a step of 0.01, and a range of ±100000.
                m_Values[i].Increment = 0.01M;
                m_Values[i].Minimum = -100000;
                m_Values[i].Maximum = 100000;
                m_Values[i].SetBounds(35, 10 + i * 28, 100, 20);
                m_Values[i].ValueChanged += new EventHandler(Value_Changed);
                this.Controls.Add(label);
                this.Controls.Add(m_Values[i]);
            }
            this.Text = title;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ClientSize = new Size(150, 95);
            // 场景里拖动轨迹球后，回到窗口时重新读取
            this.Activated += delegate { ReadVector(); };
            // Fills the boxes before the window is first shown.
            ReadVector();
        }

        private void ReadVector()
        {
            float3 vector = CommandHelper.GetArcBallVector(m_EnvHandle);
            m_bUpdating = true;
            // A component outside ±100000 makes these assignments throw
            // ArgumentOutOfRangeException.
            m_Values[0].Value = (decimal)vector.x;
            m_Values[1].Value = (decimal)vector.y;
            m_Values[2].Value = (decimal)vector.z;
            m_bUpdating = false;
        }

        private void Value_Changed(object sender, EventArgs e)
        {
            if (m_bUpdating)
            {
                return;
            }
            float3 vector = new float3();
            vector.x = (float)m_Values[0].Value;
            vector.y = (float)m_Values[1].Value;
            vector.z = (float)m_Values[2].Value;
            // Sends all three boxes at once, even when only one changed.
            CommandHelper.SetArcBallVector(m_EnvHandle, vector);
        }
    }
}
