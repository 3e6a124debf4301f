/*
 * Checks that ImageThumbnailGenerator writes a PNG thumbnail next to a JPEG source, marks it as
 * its own and scales the image to fit the thumbnail box while keeping its proportions. The source
 * image is 400 by 200, so both results keep a 2:1 ratio. An extension outside the generator's list
 * is expected to throw.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using norteNia.Core.Utilities;
using norteNia.Integration.SwfUpload.Model;
using Unity;
using Xunit;

namespace norteNia.Integration.SwfUpload.Tests
{
    public class ImageThumbnailGeneratorTests : IDisposable
    {
        private readonly DirectoryInfo folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "thumbs-" + Guid.NewGuid()));

        public void Dispose()
        {
            folder.Delete(true);
        }

        [Fact]
        public void GenerateThumbnail_FitsImageIntoThumbnailSize()
        {
            // The generator resolves IImageUtility from the container, so the registration must
            // come before GenerateThumbnail.
            norteNia.Core.IoC.IoC.Container.RegisterType<IImageUtility, ImageUtility>();
            // The upper-case ".JPG" still matches ".jpg" in the generator's list, since the test
            // expects this file to be accepted.
            string photo = Path.Combine(folder.FullName, "Photo.JPG");
            using (Bitmap bitmap = new Bitmap(400, 200))
            {
                bitmap.Save(photo, ImageFormat.Jpeg);
            }
            ImageThumbnailGenerator generator = new ImageThumbnailGenerator(new[] { ".jpg", ".png" });

            Thumbnail thumbnail = generator.GenerateThumbnail(photo, folder.FullName);

            Assert.Equal(Path.Combine(folder.FullName, "Photo.png"), thumbnail.Path);
            Assert.True(thumbnail.IsOwn);
            using (Image image = Image.FromFile(thumbnail.Path))
            {
                Assert.Equal(new Size(128, 64), image.Size);
            }

            // Width is the tighter limit here: 50 / 400 = 0.125, and 200 × 0.125 = 25, which gives
            // 50 by 25.
            generator.ThumbnailWidth = 50;
            generator.ThumbnailHeight = 50;
            using (Image image = Image.FromFile(generator.GenerateThumbnail(photo, folder.FullName).Path))
            {
                Assert.Equal(new Size(50, 25), image.Size);
            }

            Assert.Throws<ArgumentException>(() => generator.GenerateThumbnail(Path.Combine(folder.FullName, "notes.txt"), folder.FullName));
        }
    }
}
