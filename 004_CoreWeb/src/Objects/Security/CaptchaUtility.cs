using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;
using System.Text;

using norteNia.Core.Utilities;

namespace Core.Web.Objects.Security
{
    /// <summary>
    /// Supports generation of CAPTCHA images and text
    /// </summary>
    public class CaptchaUtility
    {
        /// <summary>
        /// Lifetime in seconds, added to DateTimeUtility.Now when an image is generated.
        /// </summary>
        private int expityTimeout = 90;
        /// <summary>
        /// Expire time assigned for image
        /// </summary>
        /// <value>Expiry time in seconds</value>
        public virtual int ExpityTimeout
        {
            get { return expityTimeout; }
            set { expityTimeout = value; }
        }

        /// <summary>
        /// Also sets the width of each character cell in GenerateCaptchaImage. A drawn code should
        /// have exactly this many characters, or it will not fill the image evenly.
        /// </summary>
        private int codeLength = 5;
        /// <summary>
        /// Number of characters in CAPTCHA image
        /// </summary>
        /// <value>Number of characters</value>
        public virtual int CodeLength
        {
            get { return codeLength; }
            set { codeLength = value; }
        }

        /// <summary>
        /// 62 characters. Must not be empty, because GenerateCode takes an index modulo its length,
        /// and modulo zero throws DivideByZeroException.
        /// </summary>
        private char[] availableCharacters = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789".ToCharArray();
        /// <summary>
        /// Characters available for using them in CAPTCHA code
        /// </summary>
        /// <value>Array of available chars</value>
        public virtual char[] AvailableCharacters
        {
            get { return availableCharacters; }
            set { availableCharacters = value; }
        }

        /// <summary>
        /// Font names are looked up among the fonts installed on the server.
        /// </summary>
        private readonly string[] fontFamilies = new string[] { "arial", "arial black", "comic sans ms", "courier new", "estrangelo edessa", "franklin gothic medium", "georgia", "lucida console", "lucida sans unicode", "mangal", "microsoft sans serif", "palatino linotype", "sylfaen", "tahoma", "times new roman", "trebuchet ms", "verdana" };
        /// <summary>
        /// Font size as a percentage of image height: 70 plus 5 per warp level.
        /// </summary>
        private readonly int minimumFontRation = 70;

        /// <summary>
        /// Degree of pixel noising in background. Pixel noise are filled ellipse
        /// </summary>
        public enum BackgroundNoiseLevel
        {
            /// <summary>
            /// No noise in background
            /// </summary>
            None = 0,
            /// <summary>
            /// Low level of background noise
            /// </summary>
            Low = 1,
            /// <summary>
            /// Medium level of background noise
            /// </summary>
            Medium = 2,
            /// <summary>
            /// High level of background noise
            /// </summary>
            High = 3,
            /// <summary>
            /// Extreme level of background noise
            /// </summary>
            Extreme = 4
        }

        private CaptchaUtility.BackgroundNoiseLevel backgroundNoise = CaptchaUtility.BackgroundNoiseLevel.Low;
        /// <summary>
        /// Level of background noise
        /// </summary>
        /// <value>Desired level of noise for background. Consider that high level of noise can
        /// make it very difficult to humans to guess what's wrote in image</value>
        public BackgroundNoiseLevel BackgroundNoise
        {
            get { return backgroundNoise; }
            set { backgroundNoise = value; }
        }

        /// <summary>
        /// Level of noise to affect font
        /// </summary>
        public enum FontWarpFactor
        {
            /// <summary>
            /// No warping
            /// </summary>
            None = 0,
            /// <summary>
            /// Low warping mean readability
            /// </summary>
            Low = 1,
            /// <summary>
            /// Medium level of warping
            /// </summary>
            Medium = 2,
            /// <summary>
            /// Warping will make desired text difficult to read
            /// </summary>
            High = 3,
            /// <summary>
            /// Warping can make anybody fool
            /// </summary>
            Extreme = 4
        }

        CaptchaUtility.FontWarpFactor fontWarp = CaptchaUtility.FontWarpFactor.Low;
        /// <summary>
        /// Level of noise affecting font
        /// </summary>
        /// <value>Warping can make text more complicated to read for bots</value>
        public FontWarpFactor FontWarp
        {
            get { return fontWarp; }
            set { fontWarp = value; }
        }

        /// <summary>
        /// Defines how many curve lines to pass on image.
        /// </summary>
        public enum LineNoiseLevel
        {
            /// <summary>
            /// No line noise
            /// </summary>
            None = 0,
            /// <summary>
            /// Low level of line noise
            /// </summary>
            Low = 1,
            /// <summary>
            /// Medium level of line noise
            /// </summary>
            Medium = 2,
            /// <summary>
            /// High level of line noise
            /// </summary>
            High = 3,
            /// <summary>
            /// Extreme level of line noise
            /// </summary>
            Extreme = 4
        }

        private CaptchaUtility.LineNoiseLevel lineNoise = CaptchaUtility.LineNoiseLevel.Low;
        /// <summary>
        /// Sets level of curved lines over CAPTCHA image
        /// </summary>
        /// <value>High level of noise make image difficult to read for humans while
        /// filtering bots</value>
        public LineNoiseLevel LineNoise
        {
            get { return lineNoise; }
            set { lineNoise = value; }
        }

        /// <summary>
        /// Used only for layout (font, warp points, noise and lines). The characters of the code
        /// come from NextSecureIndex.
        /// </summary>
        private readonly Random randomGenerator = new Random(DateTime.Now.Second);

        /// <summary>
        /// Generates CAPTCHA image and code with default expiry time
        /// </summary>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <returns>Generated CAPTCHA image</returns>
        public virtual CaptchaImage GenerateCaptcha(int width, int height)
        {
            // The code must exist before the image because the image draws it. Hash is a new GUID,
            // unrelated to the code.
            CaptchaImage image = new CaptchaImage();
            image.Code = GenerateCode();
            image.Hash = GenerateHash();
            image.Image = GenerateCaptchaImage(width, height, image.Code);
            image.ExpiryDate = DateTimeUtility.Now.AddSeconds(this.ExpityTimeout);

            return image;
        }

        /// <summary>
        /// Generates the code.
        /// </summary>
        /// <returns></returns>
        public virtual string GenerateCode()
        {
            StringBuilder result = new StringBuilder();

            // Each character is drawn independently, so repeated characters are possible.
            for (int i = 0; i < CodeLength; i++)
                result.Append(AvailableCharacters[NextSecureIndex(AvailableCharacters.Length)]);

            return result.ToString();
        }

        /// <summary>
        /// Returns a cryptographically random index below the given bound.
        /// </summary>
        /// <param name="maxValue">The exclusive upper bound.</param>
        /// <returns></returns>
        private static int NextSecureIndex(int maxValue)
        {
            // Four random bytes read as a uint, reduced modulo maxValue, which must be above zero.
            // With 62 characters, 2^32 leaves a remainder of 4, so indices 0–3 each occur once
            // more than the others in 4294967296.
            byte[] buffer = new byte[4];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(buffer);
            return (int)(BitConverter.ToUInt32(buffer, 0) % (uint)maxValue);
        }

        /// <summary>
        /// Generates the hash.
        /// </summary>
        /// <returns></returns>
        public virtual string GenerateHash()
        {
            return Guid.NewGuid().ToString();
        }

        #region render of image
        /// <summary>
        /// Generates the captcha image.
        /// </summary>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="code">The code.</param>
        /// <returns></returns>
        public Bitmap GenerateCaptchaImage(int width, int height, string code)
        {
            // The caller owns and must dispose the returned bitmap.
            Bitmap result = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            using (Graphics graphics = Graphics.FromImage(result))
            {
                graphics.SmoothingMode = SmoothingMode.AntiAlias;

                Rectangle rect = new Rectangle(0, 0, width, height);
                using (Brush background = new SolidBrush(Color.White))
                    graphics.FillRectangle(background, rect);

                int counter = 0;
                // Each character gets an equal cell. With width 200 and 5 characters, cells are 40
                // px wide and the fourth character (counter 3) starts at x = 120.
                double fontWidth = width / (double)CodeLength;
                // One randomly chosen font is used for the whole code in an image.
                using (Brush brush = new SolidBrush(Color.Black))
                    using (Font font = GetFont(height))
                    {
                        foreach (char c in code)
                        {
                            Rectangle textRect = new Rectangle((int)(counter * fontWidth), 0, (int)fontWidth, height);
                            // Each character gets its own path so it can be warped separately from
                            // its neighbours.
                            GraphicsPath textPath = this.TextPath(c.ToString(), font, textRect);
                            this.WarpText(textPath, textRect, width, height);

                            graphics.FillPath(brush, textPath);
                            counter++;
                        }

                        // Noise and lines are drawn after the text, in the same black, so they lie
                        // over the characters.
                        this.AddNoise(graphics, rect);

                        this.AddLine(graphics, rect, height);
                    }
            }

            return result;
        }

        /// <summary>
        /// Gets the font.
        /// </summary>
        /// <param name="height">The height.</param>
        /// <returns></returns>
        private Font GetFont(int height)
        {
            string fontName = this.RandomFontFamily();
            // With height 50 and Low warp: 50 * (70 + 5) / 100 = 37.5.
            float size = (float)(height * (minimumFontRation + (int)this.FontWarp * 5) / 100d);
            return new Font(fontName, size, FontStyle.Bold);
        }

        /// <summary>
        /// Gets a random font family
        /// </summary>
        /// <returns></returns>
        private string RandomFontFamily()
        {
            return fontFamilies[randomGenerator.Next(fontFamilies.Length)];
        }

        /// <summary>
        /// Randoms the point.
        /// </summary>
        /// <param name="rect">The rect.</param>
        /// <returns></returns>
        private PointF RandomPoint(Rectangle rect)
        {
            // Width is passed as the x upper bound, which equals Right only when Left is 0, as for
            // the full-image rectangle.
            return this.RandomPoint(rect.Left, rect.Width, rect.Top, rect.Bottom);
        }

        /// <summary>
        /// randoms the point.
        /// </summary>
        /// <param name="xmin">The xmin.</param>
        /// <param name="xmax">The xmax.</param>
        /// <param name="ymin">The ymin.</param>
        /// <param name="ymax">The ymax.</param>
        /// <returns></returns>
        private PointF RandomPoint(int xmin, int xmax, int ymin, int ymax)
        {
            // Upper bounds are exclusive, and each minimum must not exceed its maximum, or
            // Random.Next throws. Coordinates are whole numbers.
            return new PointF(randomGenerator.Next(xmin, xmax), randomGenerator.Next(ymin, ymax));
        }

        /// <summary>
        /// Texts the path.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="font">The font.</param>
        /// <param name="r">The r.</param>
        /// <returns></returns>
        private GraphicsPath TextPath(string text, Font font, Rectangle r)
        {
            // Top-left alignment places the glyph at the top-left corner of its cell before
            // warping.
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Near;

            GraphicsPath path = new GraphicsPath();
            path.AddString(text, font.FontFamily, (int)font.Style, font.Size, r, format);

            return path;
        }

        /// <summary>
        /// Warps the text.
        /// </summary>
        /// <param name="textPath">The text path.</param>
        /// <param name="rect">The rect.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        private void WarpText(GraphicsPath textPath, Rectangle rect, int width, int height)
        {
            if (this.FontWarp != CaptchaUtility.FontWarpFactor.None)
            {
                // Low to Extreme give wavingFactor 1, 1.1, 1.2, 1.3 and divFactor 6, 5.5, 5, 4.5,
                // so higher levels allow corners to move further.
                float wavingFactor = 1 + ((int)this.FontWarp - 1) * 0.1f;
                float divFactor = 6f - ((int)this.FontWarp - 1) * 0.5f;

                // The top is 0 rather than rect.Top; the two are equal because cells start at y 0.
                RectangleF warpRect = new RectangleF(Convert.ToSingle(rect.Left), 0, Convert.ToSingle(rect.Width), Convert.ToSingle(rect.Height));
                // A glyph wider than its cell is taken in whole, so that the warp brings it into the
                // cell instead of letting it run over the next one or off the image.
                warpRect = RectangleF.Union(warpRect, textPath.GetBounds());

                // Convert.ToInt32 rounds. For a 40×50 cell at Low: vertFactor = 50/6 → 8 and
                // horizFactor = 40/6 → 7.
                int vertFactor = Convert.ToInt32(rect.Height / divFactor);
                int horizFactor = Convert.ToInt32(rect.Width / divFactor);

                // The enlarged box is clamped to the image. For that cell at x = 40 in a 200×50
                // image: left 33, right 87, top 0, bottom 50.
                int left = Math.Max(0, rect.Left - Convert.ToInt32(horizFactor * wavingFactor));
                int top = Math.Max(0, rect.Top - Convert.ToInt32(vertFactor * wavingFactor));
                int right = Math.Min(width, rect.Left + rect.Width + Convert.ToInt32(horizFactor * wavingFactor));
                int bottom = Math.Min(height, rect.Top + rect.Height + Convert.ToInt32(vertFactor * wavingFactor));

                // One random corner is picked near each corner of the box: upper-left, upper-right,
                // lower-left, lower-right.
                PointF point1 = this.RandomPoint(left, left + horizFactor, top, top + vertFactor);
                PointF point2 = this.RandomPoint(right - horizFactor, right, top, top + vertFactor);
                PointF point3 = this.RandomPoint(left, left + horizFactor, bottom - vertFactor, bottom);
                PointF point4 = this.RandomPoint(right - horizFactor, right, bottom - vertFactor, bottom);

                // The perspective warp maps warpRect onto the four-point quadrilateral. The host may
                // lack GraphicsPath.Warp (Mono's libgdiplus does), so the path's points are moved
                // here: a point at (u, v) of warpRect, each from 0 to 1, goes where the projective
                // map of the unit square onto the four corners takes it.
                float dx1 = point2.X - point4.X, dx2 = point3.X - point4.X, dx3 = point1.X - point2.X + point4.X - point3.X;
                float dy1 = point2.Y - point4.Y, dy2 = point3.Y - point4.Y, dy3 = point1.Y - point2.Y + point4.Y - point3.Y;
                float g = (dx3 * dy2 - dx2 * dy3) / (dx1 * dy2 - dx2 * dy1);
                float h = (dx1 * dy3 - dx3 * dy1) / (dx1 * dy2 - dx2 * dy1);
                PointF[] points = textPath.PathPoints;
                for (int i = 0; i < points.Length; i++)
                {
                    float u = (points[i].X - warpRect.Left) / warpRect.Width;
                    float v = (points[i].Y - warpRect.Top) / warpRect.Height;
                    float w = g * u + h * v + 1;
                    points[i] = new PointF((point1.X + (point2.X * (1 + g) - point1.X) * u + (point3.X * (1 + h) - point1.X) * v) / w,
                                           (point1.Y + (point2.Y * (1 + g) - point1.Y) * u + (point3.Y * (1 + h) - point1.Y) * v) / w);
                }
                GraphicsPath warped = new GraphicsPath(points, textPath.PathTypes);
                textPath.Reset();
                textPath.AddPath(warped, false);
            }
        }

        /// <summary>
        /// Adds the line.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="rect">The rect.</param>
        /// <param name="height">The height.</param>
        private void AddLine(Graphics graphics, Rectangle rect, int height)
        {
            // Draws perSize curves, each through pointCount + 1 random points, with a pen
            // curveSize wide. None returns without drawing. For height 50, Low gives one 1.6 px
            // curve through 5 points.
            int pointCount = 0;
            int perSize = 0;
            float curveSize = 0;
            switch (this.LineNoise)
            {
                case CaptchaUtility.LineNoiseLevel.None:
                    return;

                case CaptchaUtility.LineNoiseLevel.Low:
                    pointCount = 4;
                    curveSize = Convert.ToSingle(height / 31.25);
                    perSize = 1;
                    break;

                case CaptchaUtility.LineNoiseLevel.Medium:
                    pointCount = 5;
                    curveSize = Convert.ToSingle(height / 27.7777);
                    perSize = 1;
                    break;

                case CaptchaUtility.LineNoiseLevel.High:
                    pointCount = 3;
                    curveSize = Convert.ToSingle(height / 25.0);
                    perSize = 2;
                    break;

                case CaptchaUtility.LineNoiseLevel.Extreme:
                    pointCount = 3;
                    curveSize = Convert.ToSingle(height / 22.7272);
                    perSize = 3;
                    break;
            }

            PointF[] points = new PointF[pointCount + 1];
            Pen pen = new Pen(Color.Black, curveSize);

            for (int j = 1; j <= perSize; j++)
            {
                for (int i = 0; i <= pointCount; i++)
                {
                    points[i] = this.RandomPoint(rect);
                }
                // A tension of 1.75 bends the curve well away from straight segments between the
                // points.
                graphics.DrawCurve(pen, points, 1.75f);
            }

            pen.Dispose();
        }

        /// <summary>
        /// Adds the noise.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="rect">The rect.</param>
        private void AddNoise(Graphics graphics, Rectangle rect)
        {
            int density = 0;
            int size = 0;

            switch (this.BackgroundNoise)
            {
                case CaptchaUtility.BackgroundNoiseLevel.None:
                    return;

                case CaptchaUtility.BackgroundNoiseLevel.Low:
                    density = 30;
                    size = 40;
                    break;

                case CaptchaUtility.BackgroundNoiseLevel.Medium:
                    density = 18;
                    size = 40;
                    break;

                case CaptchaUtility.BackgroundNoiseLevel.High:
                    density = 16;
                    size = 39;
                    break;

                case CaptchaUtility.BackgroundNoiseLevel.Extreme:
                    density = 12;
                    size = 38;
                    break;
            }

            using (SolidBrush brush = new SolidBrush(Color.Black))
            {
                // Dots are at most the larger side divided by size. For a 200×50 image at Low, max
                // = 5, so Next(5) gives diameters 0–4.
                int max = Convert.ToInt32(Math.Max(rect.Width, rect.Height) / (size * 1.0));
                // Density divides the image area, so a lower density means more dots. At Low, 200
                // * 50 / 30 rounds to 333, and the inclusive bound draws 334 ellipses.
                for (int i = 0; i <= Convert.ToInt32(rect.Width * rect.Height / (density * 1.0)); i++)
                    graphics.FillEllipse(brush, randomGenerator.Next(rect.Width), randomGenerator.Next(rect.Height), randomGenerator.Next(max), randomGenerator.Next(max));
            }
        }
        #endregion
    }
}
