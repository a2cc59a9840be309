// Stand-in for the NotificationWindow library's PopupNotifier, which no registry here serves: a
// small borderless window with an image, a title and a text near the lower right of the screen,
// which closes itself after Delay milliseconds.
using System.Drawing;
using System.Windows.Forms;

namespace NotificationWindow
{
    /// <summary>
    /// Popup lays the text out right of the image at textLeft = ImagePadding.Horizontal +
    /// ImageSize.Width (5 + 5 + 48 = 58), makes the window 240 pixels wider than that, and places
    /// it at the working area's lower right. The animation, button, grip and scroll settings are
    /// stored but never read.
    /// </summary>
    public class PopupNotifier
    {
        public string TitleText { get; set; }

        public string ContentText { get; set; }

        public bool ShowCloseButton { get; set; }

        public bool ShowOptionsButton { get; set; }

        public bool ShowGrip { get; set; }

        public int Delay { get; set; } = 3000;

        public int AnimationInterval { get; set; }

        public int AnimationDuration { get; set; }

        public Padding TitlePadding { get; set; }

        public Padding ContentPadding { get; set; }

        public Padding ImagePadding { get; set; }

        public bool Scroll { get; set; }

        public Image Image { get; set; }

        public Size ImageSize { get; set; }

        public void Popup()
        {
            var textLeft = ImagePadding.Horizontal + ImageSize.Width;
            var title = new Label { Text = TitleText, AutoSize = true, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold), Location = new Point(textLeft + TitlePadding.Left, TitlePadding.Top) };
            var content = new Label { Text = ContentText, AutoSize = true, Location = new Point(textLeft + ContentPadding.Left, title.Bottom + TitlePadding.Bottom + ContentPadding.Top) };
            var window = new Form { FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, TopMost = true, StartPosition = FormStartPosition.Manual };
            window.Controls.Add(new PictureBox { Image = Image, SizeMode = PictureBoxSizeMode.Zoom, Bounds = new Rectangle(ImagePadding.Left, ImagePadding.Top, ImageSize.Width, ImageSize.Height) });
            window.Controls.Add(title);
            window.Controls.Add(content);
            window.ClientSize = new Size(textLeft + 240, ImagePadding.Vertical + ImageSize.Height);
            var area = Screen.PrimaryScreen.WorkingArea;
            window.Location = new Point(area.Right - window.Width, area.Bottom - window.Height);
            var timer = new Timer { Interval = Delay };
            timer.Tick += (sender, e) =>
            {
                timer.Dispose();
                window.Close();
            };
            timer.Start();
            window.Show();
        }
    }
}
