using System.Drawing;

namespace SeismicLog.Rendering
{
    public static class GraphicsExtensions
    {
        private const string Alphabet = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";

        /// <summary>
        /// The average width of a letter in the font, in the page unit of g.
        /// </summary>
        public static float MeasureCharWidth(Graphics g, Font font)
        {
            return g.MeasureString(Alphabet, font).Width / Alphabet.Length;
        }
    }
}
