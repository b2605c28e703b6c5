using System;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using SourceCode.Framework;

namespace SourceCode.MelneLin
{
    public class frmSplash : Form
    {
        #region Constructor
        public frmSplash()
        {
            _format = new StringFormat();
            _format.Alignment = StringAlignment.Near;
            _format.LineAlignment = StringAlignment.Far;
            // The layout is taken before the size is set, so it is inflated from the default
            // client rectangle and not from the final splash size.
            _layout = ClientRectangle;
            _layout.Inflate(-50, -50);

            this.FormBorderStyle = FormBorderStyle.None;
            this.Size = new System.Drawing.Size(500, 335);
            // InitializeComponent sets ClientSize to 520 by 357, replacing the 500 by 335 size set
            // just above, and runs before InitializeResources, so centring uses that later size.
            InitializeComponent();

            InitializeResources();

            // Runs last; the paint path reads both bitSplash and graphics, so they must exist
            // before the first paint.
            LoadSplashScreen();
        }
        #endregion

        #region Private Methods
        private void LoadSplashScreen()
        {
            var startAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.IO.Stream stream = null;

            // The BPM product gets its own splash image. If the resource stream is missing,
            // bitSplash stays null and painting will fail.
            if (K2LicenseProvider.CurrentProduct == LicensedProducts.BPM)
            {
                stream = startAssembly.GetManifestResourceStream("SourceCode.MelneLin.MelneLinSplashResource1");
            }
            else
            {
                stream = startAssembly.GetManifestResourceStream("SourceCode.MelneLin.MelneLinSplashResource2");
            }

            if (stream != null)
            {
                bitSplash = new Bitmap(stream);
                // This Graphics stays open for the form's lifetime so that each paint can draw
                // onto the bitmap itself.
                graphics = Graphics.FromImage(bitSplash);
            }
        }

        /// <summary>
        /// Initializes the resources.
        /// </summary>
        private void InitializeResources()
        {
            Rectangle screen = System.Windows.Forms.Screen.FromControl(this).WorkingArea;

            // Centres the form in the working area of its screen, so the taskbar is excluded.
            this.Location = new Point(screen.Left + (screen.Width - this.Width) / 2,
                                screen.Top + (screen.Height - this.Height) / 2);

            // Each line carries a trailing newline, but the lines are still drawn separately at
            // fixed offsets.
            versionLine1 = "Version " + Application.ProductVersion + System.Environment.NewLine;
            copyrightLine1 = Resources.Resource2.String_SplashCopyrightLine1 + System.Environment.NewLine;
            copyrightLine2 = Resources.Resource2.String_SplashCopyrightLine2 + System.Environment.NewLine;
        }

        /// <summary>
        /// Draws the background.
        /// </summary>
        /// <param name="pevent">The <see cref="System.Windows.Forms.PaintEventArgs"/> instance containing the event data.</param>
        private void DrawBackground(PaintEventArgs pevent)
        {
            // Despite the names, top is passed as the x coordinate and left as the y coordinate;
            // with far alignment the x value marks the right edge of the text, in bitmap pixels.
            int top = 497;
            int left = 293;
            float size = 10f;
            int spaceondisk = 3;

            String sff = "Microsoft Sans Serif";
            StringFormat sFormat = new StringFormat();
            sFormat.Alignment = StringAlignment.Far;

            Font fnt = new Font(sff, size);
            graphics.TextRenderingHint = TextRenderingHint.AntiAlias;

            graphics.DrawString(versionLine1,
                       fnt,
                       Brushes.White,
                       top,
                       left,
                       sFormat);

            graphics.DrawString(copyrightLine1,
                                fnt,
                                Brushes.White,
                                top,
                                (left + (spaceondisk + size)),
                                sFormat);

            // Each line is offset by spaceondisk plus the font size, 3 + 10 = 13, so the three
            // lines start at y 293, 306 and 319.
            graphics.DrawString(copyrightLine2,
                                fnt,
                                Brushes.White,
                                top,
                                (left + (2 * (spaceondisk + size))),
                                sFormat);

            // The bitmap is scaled to the form's size, so text placed in bitmap pixels scales
            // along with the image.
            pevent.Graphics.DrawImage(bitSplash, 0, 0, this.Width, this.Height);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Drawing happens in the background pass, so the splash image takes the place of the
        /// default background fill.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            DrawBackground(pevent);
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Form.Paint"></see> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.PaintEventArgs"></see> that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawString("",
                                  this.Font,
                                  System.Drawing.Brushes.White,
                                  _layout,
                                  _format);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(520, 357);
            this.Enabled = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "frmSplash";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
        #endregion

        #region Private Fields
        private string versionLine1 = string.Empty;
        private string copyrightLine1 = string.Empty;
        private string copyrightLine2 = string.Empty;

        private Bitmap bitSplash;
        private Graphics graphics;

        private StringFormat _format;
        private Rectangle _layout;
        #endregion
    }
}
