using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;

using Core.Web.Objects.Security;
using Core.Web.Services.DTO;
using Core.Web.Objects.Web;

using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;
using norteNia.Core.Utilities;



namespace Core.Web.Services
{
	/// <summary>
	/// Represents the HTTP handler functionality for the Captcha related AJAX calls.
	/// </summary>
	public class CaptchaService : HttpService, IRequiresSessionState
	{
		#region Constants

		/// <summary>
		/// Specifies whether the handler can be reused
		/// </summary>
		private const bool isReusable = true;
		/// <summary>
		/// Specifies the key for requesting a capture image
		/// </summary>
		public const string GetImageRequest = "GetImage";
		/// <summary>
		/// Specifies the key for requesting a capture generate image
		/// </summary>
		public const string GenerateImageRequest = "GenerateImage";
		/// <summary>
		/// Specifies the key for an image key parameter
		/// </summary>
		public const string ImageKeyParam = "key";
		/// <summary>
		/// Specifies the key for a widtn parameter
		/// </summary>
		public const string WidthParam = "width";
		/// <summary>
		/// Specifies the key for a height parameter
		/// </summary>
		public const string HeightParam = "height";

		/// <summary>
		/// Specifies the key for images, geeenrate by service
		/// </summary>
		private const string ImagesSessionKey = "CaptchaImages";

		/// <summary>
		/// Value for default width images
		/// </summary>
		private const int defaultWidth = 102;
		/// <summary>
		/// Value for default height images
		/// </summary>
		private const int defaultHeight = 39;

		#endregion 

		#region Fields and properties

		/// <summary>
		/// Gets a collection of generated and existing captures
		/// </summary>
		public static IDictionary<string, CaptchaImage> GeneratedCapches
		{
			get
			{
				// Captchas are kept per session and keyed by their hash. The dictionary is created
				// on first access and stored back, so later calls in the same session share it.
				IDictionary<string, CaptchaImage> value = HttpContext.Current.Session[ImagesSessionKey] as IDictionary<string, CaptchaImage>;
				if (value == null)
				{
					value = new Dictionary<string, CaptchaImage>();
					HttpContext.Current.Session[ImagesSessionKey] = value;
				}
				return value;
			}
		}

		/// <summary>
		/// Gets the utility implementation
		/// </summary>
		public static CaptchaUtility Utility
		{
			get { return utility; }
		}

		/// <summary>
		/// List of supported requests
		/// </summary>
		private readonly Dictionary<string, HttpRequestHandler> handlers = new Dictionary<string, HttpRequestHandler>();
		/// <summary>
		/// One utility instance is shared by all requests and sessions.
		/// </summary>
		private static readonly CaptchaUtility utility = new CaptchaUtility();
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes the instance of <see cref="CaptchaService"/> type
		/// </summary>
		public CaptchaService()
			: base()
		{
			handlers[GenerateImageRequest] = new HttpRequestHandler(GenerateImage, HttpResponseType.JSON);
			handlers[GetImageRequest] = new HttpRequestHandler(GetImage, HttpResponseType.Image);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets a value indicating whether another request can use the <see cref="T:System.Web.IHttpHandler"/> instance.
		/// </summary>
		/// <value></value>
		/// <returns>true if the <see cref="T:System.Web.IHttpHandler"/> instance is reusable; otherwise, false.
		/// </returns>
		public override bool IsReusable
		{
			get { return isReusable; }
		}

		/// <summary>
		/// When implemented in a derived class, gets collection of supported requests.
		/// </summary>
		/// <value>
		/// Collection of supported requests.
		/// </value>
		public override Dictionary<string, HttpRequestHandler> Handlers
		{
			get { return handlers; }
		}

		#endregion 

		#region Methods

		/// <summary>
		/// Validates captcha by cpecified Captcha image key and entered code
		/// </summary>
		/// <param name="key">Captcha image key</param>
		/// <param name="code">Entered capcache code</param>
		/// <returns>Intance of <see cref="ValidationResult"/> specifying the result of validataion</returns>
		public static Core.Web.Services.DTO.ValidationResult Validate(string key, string code)
		{
			// An unknown key covers one that was never generated or was already pruned. It gets
			// the same timeout message as an expired captcha.
			if (GeneratedCapches.ContainsKey(key))
			{
				CaptchaImage image = GeneratedCapches[key];

				// Expiry is checked before the code, so an expired captcha fails even when the
				// code is right.
				if (image.ExpiryDate < DateTimeUtility.Now)
				{
					return new Core.Web.Services.DTO.ValidationResult(false, new string[] { string.Format(Config<Constants.UI.Messages>.Current.CaptchaTimeoutMessageTemplate, Utility.ExpityTimeout) });
				}
				// The comparison ignores case, and a null or empty code always fails.
				if (!string.IsNullOrEmpty(code) && image.Code.ToLower().Equals(code.ToLower()))
				{
					return new Core.Web.Services.DTO.ValidationResult(true, new string[] { Config<Constants.UI.Messages>.Current.CaptchaSuccessMessage });
				}
				return new Core.Web.Services.DTO.ValidationResult(false, new string[] { Config<Constants.UI.Messages>.Current.IncorrectCaptchaCodeMessage });
			}
			return new Core.Web.Services.DTO.ValidationResult(false, new string[] { string.Format(Config<Constants.UI.Messages>.Current.CaptchaTimeoutMessageTemplate, Utility.ExpityTimeout) });
		}

		/// <summary>
		/// Generates a captcha image
		/// </summary>
		/// <param name="request">HTTP request</param>
		/// <returns>A key of generated image</returns>
		private object GenerateImage(HttpRequest request)
		{
			// Width and height default to 102 × 39 when not supplied.
			int width = GetRequestIntParam(request, WidthParam, defaultWidth);
			int height = GetRequestIntParam(request, HeightParam, defaultHeight);
			CaptchaImage img = Utility.GenerateCaptcha(width, height);
			GeneratedCapches[img.Hash] = img;
			// Expired entries are pruned only when a new image is generated. The loop runs over a
			// copy of the values because removing from a dictionary while enumerating it throws.
			foreach (CaptchaImage item in new List<CaptchaImage>(GeneratedCapches.Values))
			{
				if (item.ExpiryDate < DateTimeUtility.Now)
				{
					GeneratedCapches.Remove(item.Hash);
				}
			}
			// Only the key is returned; the client fetches the picture through GetImage with it.
			return img.Hash;
		}

		/// <summary>
		///  Retrieves the generated captcha image by specified key
		/// </summary>
		/// <param name="request">HTTP request</param>
		/// <returns>Captcha image</returns>
		private static object GetImage(HttpRequest request)
		{
			// Returns null for an unknown or pruned key. An expired entry that has not been pruned
			// yet is still served.
			string key = GetRequestStringParam(request, ImageKeyParam);

			if (GeneratedCapches.ContainsKey(key))
			{
				return GeneratedCapches[key].Image;
			}

			return null;
		}
		#endregion
	}
}
