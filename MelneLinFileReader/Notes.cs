/*
 * Holds the note attached to an item as read-only state: the same text in plain and RTF form, plus
 * a rectangle given by Top, Left, Width and Height.
 */
namespace MelneLinFileReader
{
    /// <summary>
    /// Note text in plain and rich form with its position and size.
    /// </summary>
    public partial class Notes
    {
        /// <summary>
        /// File version has no getter, unlike every other field here, so it is visible only inside
        /// the partial class.
        /// </summary>
        private int m_FileVersion;
        private string m_Text;
        private string m_RTF;
        private int m_Top;
        private int m_Left;
        private int m_Width;
        private int m_Height;

        public string Text
        {
            get
            {
                return this.m_Text;
            }
        }

        public string RTF
        {
            get
            {
                return this.m_RTF;
            }
        }

        public int Top
        {
            get
            {
                return this.m_Top;
            }
        }

        public int Left
        {
            get
            {
                return this.m_Left;
            }
        }

        public int Width
        {
            get
            {
                return this.m_Width;
            }
        }

        public int Height
        {
            get
            {
                return this.m_Height;
            }
        }
    }
}
