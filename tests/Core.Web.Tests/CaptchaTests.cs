using System.Drawing;
using Core.Web.Objects.Security;
using Xunit;

namespace Core.Web.Tests
{
    public class CaptchaTests
    {
        [Fact]
        public void TheCaptchaImageDrawsEachCharacterOfItsCodeInItsCell()
        {
            // Without noise and lines the ink is the characters', each warped within its fifth of
            // the image; the middle of every fifth holds its character. Each image takes a font at
            // random, so many are drawn.
            CaptchaUtility utility = new CaptchaUtility
            {
                BackgroundNoise = CaptchaUtility.BackgroundNoiseLevel.None,
                LineNoise = CaptchaUtility.LineNoiseLevel.None
            };
            for (int i = 0; i < 60; i++)
            {
                using (Bitmap image = utility.GenerateCaptchaImage(102, 39, "MOWHA"))
                {
                    for (int cell = 0; cell < 5; cell++)
                    {
                        int ink = 0;
                        for (int x = cell * 102 / 5 + 4; x < (cell + 1) * 102 / 5 - 4; x++)
                            for (int y = 0; y < 39; y++)
                                if (image.GetPixel(x, y).GetBrightness() < 0.5f) ink++;
                        Assert.True(ink > 20, "no character in cell " + cell);
                    }
                }
            }
        }

        [Fact]
        public void TheMediumLineOfTheCaptchaImageIsThin()
        {
            // A medium line is a thin curve, as at the other levels: the characters and the line
            // ink well under two thirds of the image (a line as wide as the image is high inks most).
            CaptchaUtility utility = new CaptchaUtility
            {
                BackgroundNoise = CaptchaUtility.BackgroundNoiseLevel.None,
                LineNoise = CaptchaUtility.LineNoiseLevel.Medium
            };
            for (int i = 0; i < 20; i++)
            {
                using (Bitmap image = utility.GenerateCaptchaImage(102, 39, "MOWHA"))
                {
                    int ink = 0;
                    for (int x = 0; x < 102; x++)
                        for (int y = 0; y < 39; y++)
                            if (image.GetPixel(x, y).GetBrightness() < 0.5f) ink++;
                    Assert.True(ink < 102 * 39 * 2 / 3, "ink covers " + ink + " of " + 102 * 39 + " pixels");
                }
            }
        }
    }
}
