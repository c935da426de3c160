// Replacement for the DevComponents DotNetBar library: SuperTooltip (on a plain ToolTip) and ToastNotification.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class SuperTooltipInfo
    {
        public SuperTooltipInfo() { }

        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color)
        {
            HeaderText = headerText;
            FooterText = footerText;
            BodyText = bodyText;
            BodyImage = bodyImage;
            FooterImage = footerImage;
            Color = color;
        }

        public string HeaderText { get; set; }
        public string FooterText { get; set; }
        public string BodyText { get; set; }
        public Image BodyImage { get; set; }
        public Image FooterImage { get; set; }
        public eTooltipColor Color { get; set; }
    }

    public class SuperTooltip : Component
    {
        readonly ToolTip m_ToolTip = new ToolTip();

        public SuperTooltipInfo DefaultTooltipSettings { get; set; }
        public bool IgnoreFormActiveState { get; set; }
        public string LicenseKey { get; set; }

        public void SetSuperTooltip(IComponent component, SuperTooltipInfo info)
        {
            Control control = component as Control;
            if (control != null)
            {
                // Images, colour and DefaultTooltipSettings are dropped: the three texts become
                // plain lines of a standard ToolTip, unlike DotNetBar's drawn popup.
                string text = info == null ? null : (info.HeaderText + "\n" + info.BodyText + "\n" + info.FooterText).Trim();
                m_ToolTip.SetToolTip(control, text);
            }
        }

    }

    /// <summary>Shows a short message over a control for a few seconds.</summary>
    public static class ToastNotification
    {
        public static void Show(Control parent, string message, eToastPosition position)
        {
            Label toast = new Label();
            toast.AutoSize = true;
            toast.Text = message;
            toast.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            toast.ForeColor = System.Drawing.Color.White;
            toast.Padding = new Padding(8);
            parent.Controls.Add(toast);
            // The position argument is ignored, so the toast is always centred, while DotNetBar
            // places it by eToastPosition.
            toast.Location = new Point((parent.ClientSize.Width - toast.PreferredWidth) / 2, (parent.ClientSize.Height - toast.PreferredHeight) / 2);
            toast.BringToFront();
            Timer timer = new Timer();
            timer.Interval = 3000;
            timer.Tick += delegate
            {
                timer.Dispose();
                parent.Controls.Remove(toast);
                toast.Dispose();
            };
            timer.Start();
        }
    }
}
