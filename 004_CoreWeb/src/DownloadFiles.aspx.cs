/*
 * Streams a product file to the browser as an attachment, or answers 404. OnInit first tries the
 * file id in the query string, sending the file when it is a preview or the user is signed in.
 * Failing that, it tries a download token, and if the token has not expired it loads the token's
 * file and sends it. Sending ends the response by aborting the thread, so reaching the final throw
 * means neither route sent anything.
 */
using System;
using System.Web;

using norteNia.BLL.Utilities;
using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;
using norteNia.Core.Utilities;
using norteNia.DAL.BusinessObjects;

using Core.DBO.Entity.Products;
using Core.DBO.Service.Products;
using Core.Web.Constants;

namespace Core.Web
{
    /// <summary>
    /// Страница загрузки файла
    /// </summary>
    public partial class DownloadFiles : BasePage
    {
        #region Fields                               
        private ProductFileDownloadToken currentProductFileDownloadToken;
        private ProductFile currentProductFile;

        /// <summary>
        /// Текущий файл товара
        /// </summary>
        public ProductFile CurrentProductFile
        {
            get
            {
                if (currentProductFile == null)
                {                    
                    // When the parameter is absent the default 0 is passed to GetByID.
                    currentProductFile = Factory<ProductFile>.Current.GetByID(RequestParamParser.InGet(Config<UrlConstants>.Current.ProductFileParam, 0));
                }
                return currentProductFile;
            }
            set
            {
                currentProductFile = value;
            }
        }

        /// <summary>
        /// Текущий токен перезакачки файла товара
        /// </summary>
        public ProductFileDownloadToken CurrentProductFileDownloadToken
        {
            get
            {
                if (currentProductFileDownloadToken == null)
                {
                    currentProductFileDownloadToken = ProductFileDownloadTokenService.Instance.GetByToken(
                        RequestParamParser.InGet(Config<UrlConstants>.Current.TokenParam, string.Empty));
                }
                return currentProductFileDownloadToken;
            }
        }
        #endregion

        /// <summary>
        /// Инициализация
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            if (CurrentProductFile != null)
            {
                // A non-preview file requested anonymously is not sent here; control falls through
                // to the token check.
                if (CurrentProductFile.IsPreview || Context.User.Identity.IsAuthenticated)
                {
                    TransmitFile();
                }
            }

            if (CurrentProductFileDownloadToken != null)
            {
                // The token counts only while its ExpiryDate is strictly later than the current
                // time; an expired token leads to the 404 below.
                if (CurrentProductFileDownloadToken.ExpiryDate > DateTimeUtility.Now)
                {
                    // Replaces whatever the query-string file id resolved to with the file the
                    // token points at.
                    CurrentProductFile = Factory<ProductFile>.Current.GetByID(CurrentProductFileDownloadToken.ProductFileID);
                    TransmitFile();
                }
            }
            throw new HttpException((Int32)System.Net.HttpStatusCode.NotFound,
                "File link is expired.");
        }

        /// <summary>
        /// "Передача" файла браузеру по частям
        /// </summary>
        private void TransmitFile()
        {
            try
            {
                // The path is the mapped product files directory followed by the stored FileName;
                // if the file cannot be opened the constructor throws, and the general catch turns
                // that into a 404.
                using (System.IO.FileStream stream = new System.IO.FileStream(
                        Server.MapPath(Config<UrlConstants>.Current.BaseVirtualUrl +
                            Config<UploadConfig>.Current.ProductFilesDirectory) + CurrentProductFile.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    Response.Clear();
                    Response.ClearContent();
                    Response.Charset = "";
                    Response.ContentType = "application/default";
                    // Marks the body as an attachment named after the stored file.
                    Response.AppendHeader("Content-Disposition", "Attachment;FileName=" + CurrentProductFile.FileName);

                    System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
                    // Copies one byte per iteration from the reader to the response stream until
                    // the file's length is reached.
                    for (long i = 0; i < stream.Length; i++)
                    {
                        Response.OutputStream.WriteByte(reader.ReadByte());
                    }
                    Response.Flush();
                    Response.End();
                    Response.Close();
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // Response.End ends the request by aborting the thread; the file is sent.
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure, such as a missing file or a read error, is reported as 404,
                // with the original exception kept as the inner exception.
                throw new HttpException((Int32)System.Net.HttpStatusCode.NotFound,
                    "Some error(s) was occured while file downloading.",
                    ex);
            }
        }
    }
}
