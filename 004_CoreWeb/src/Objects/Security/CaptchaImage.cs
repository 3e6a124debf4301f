using System;
using System.Drawing;

namespace Core.Web.Objects.Security
{
    /// <summary>
    /// Result of one CAPTCHA generation. Code is the expected answer, Hash identifies the
    /// challenge, and ExpiryDate is when it lapses. Image holds GDI+ resources, so whoever keeps
    /// the instance must dispose it.
    /// </summary>
    public class CaptchaImage
    {
        /// <summary>
        /// Gets or sets the hash.
        /// </summary>
        /// <value>The hash.</value>
        public string Hash { get; set; }
        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>The code.</value>
        public string Code { get; set; }
        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        /// <value>The image.</value>
        public Bitmap Image { get; set; }
        /// <summary>
        /// Gets or sets the expiry date.
        /// </summary>
        /// <value>The expiry date.</value>
        public DateTime ExpiryDate { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CaptchaImage"/> class.
        /// </summary>
        public CaptchaImage() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CaptchaImage"/> class.
        /// </summary>
        /// <param name="hash">The hash.</param>
        /// <param name="code">The code.</param>
        /// <param name="image">The image.</param>
        /// <param name="expiryDate">The expiry date.</param>
        public CaptchaImage(string hash, string code, Bitmap image, DateTime expiryDate)
        {
            Hash = hash;
            Code = code;
            Image = image;
            ExpiryDate = expiryDate;
        }
    }
}
