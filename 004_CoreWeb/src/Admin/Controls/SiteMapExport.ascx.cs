using System;
using System.Collections.Generic;
using System.IO;
using System.Web.UI.WebControls;
using System.Xml;
using Core.DBO.Entity.SiteOptions;
using Core.DBO.Static;
using Core.Web.Admin.PageElements;
using Core.Web.Constants;
using norteNia.BLL;
using norteNia.BLL.Web;
using norteNia.Controls;
using norteNia.Core.Config.Constants;
using norteNia.Core.Utilities;

namespace Core.Web.Admin.Controls
{
	/// <summary>
	/// Класс определяет функционал для выгрузки карты сайта.
	/// </summary>
	public class SiteMapExport : BaseControl
	{
		#region Поля
		
		protected ActionResultView CustomActionResult;
		protected Repeater SiteMaps;

		private readonly List<ISiteMapSource> siteMapSources = new List<ISiteMapSource>();
		private readonly XmlWriterSettings settings = new XmlWriterSettings();

		#endregion
		#region Свойства

		/// <summary>
		/// Префикс ссылки обновления.
		/// </summary>
		protected string updateLinkPrefix = Config<SiteMapConstants>.Current.SiteMapUpdateLinkPrefix;

		/// <summary>
        /// Префикс ссылки удаления.
		/// </summary>
		protected string deleteLinkPrefix = Config<SiteMapConstants>.Current.SiteMapDeleteLinkPrefix;

		/// <summary>
		/// Префикс ссылки обновления.
		/// </summary>
		protected string UpdateLinkPrefix
		{
			get { return updateLinkPrefix; }
		}

		/// <summary>
		/// Префикс ссылки удаления.
		/// </summary>
		protected string DeleteLinkPrefix
		{
			get { return deleteLinkPrefix; }
		}

		/// <summary>
		/// Обновить.
		/// </summary>
		protected string updateTitle = Config<SiteMapConstants>.Current.Update;

		/// <summary>
        /// Создать.
        /// </summary>
		protected string createTitle = Config<SiteMapConstants>.Current.Create;

		/// <summary>
        /// Удалить.
		/// </summary>
		protected string deleteTitle = Config<SiteMapConstants>.Current.Delete;
		
		/// <summary>
        /// Обновить.
		/// </summary>
		protected string UpdateTitle
		{
			get { return updateTitle; }
		}

		/// <summary>
        /// Создать.
		/// </summary>
		protected string CreateTitle
		{
			get { return createTitle; }
		}

		/// <summary>
        /// Удалить.
		/// </summary>
		protected string DeleteTitle
		{
			get { return deleteTitle; }
		}

		/// <summary>
		/// Заголовок индексного файла.
		/// </summary>
		protected string indexTitle = Config<UrlConstants>.Current.SiteMapIndexFileName;

		/// <summary>
		/// Список ссылок на карты сайта (hard-code name).
		/// </summary>
		protected string indexUrl = BaseApplication.ApplicationPath + Config<UrlConstants>.Current.SiteMapIndexFileName + Config<UrlConstants>.Current.SiteMapFileExtension;

		/// <summary>
		/// Список карт сайта (hard-code name).
		/// </summary>
		protected string indexFileName = Config<UrlConstants>.Current.SiteMapIndexFileName;

		/// <summary>
		/// Список карт сайта (hard-code name).
		/// </summary>
		protected string indexFileNameUrl = BaseApplication.ApplicationPath + Config<UrlConstants>.Current.SiteMapIndexFileName + Config<UrlConstants>.Current.SiteMapFileExtension;

		/// <summary>
		/// Заголовок индексного файла.
		/// </summary>
		protected string IndexTitle
		{
			get { return indexTitle; }
		}

		/// <summary>
		/// Список ссылок на карты сайта.
		/// </summary>
		protected string IndexUrl
		{
			get { return indexUrl; }
		}

		/// <summary>
		/// Список карт сайта (hard-code name).
		/// </summary>
		protected string IndexFileName
		{
			get { return indexFileName; }
		}

		/// <summary>
		/// Список карт сайта (hard-code name).
		/// </summary>
		protected string IndexFileNameUrl
		{
			get { return indexFileNameUrl; }
		}

		/// <summary>
		/// Ссылка обновления.
		/// </summary>
		/// <param name="pageTypeID">
		/// Идентификатор типа станицы.
		/// </param>
		/// <returns>
		/// Ссылка обновления.
		/// </returns>
		protected string UpdateItemReference(int pageTypeID, int number)
		{
			// The postback argument carries the position of the source in siteMapSources, not
			// pageTypeID. The handlers parse this "id" back into an index into that list.
			return GetPostBackEventReference(Config<Actions>.Current.UpdateSitemap + number);
		}

		/// <summary>
		/// Ссылка удаления.
		/// </summary>
		/// <param name="pageTypeID">
		/// Идентификатор типа страницы.
		/// </param>
		/// <returns>
		/// Ссылка удаления.
		/// </returns>
		protected string DeleteItemReference(int pageTypeID, int number)
		{
			return GetPostBackEventReference(Config<Actions>.Current.DeleteSitemap + number);
		}
		
		/// <summary>
		/// Ссылка обновления индексного файла.
		/// </summary>
		protected string UpdateIndexReference
		{
			get { return GetPostBackEventReference(Config<Actions>.Current.UpdateSitemapIndex); }
		}

		/// <summary>
		/// Ссылка удаления индексного файла.
		/// </summary>
		protected string DeleteIndexReference
		{
			get { return GetPostBackEventReference(Config<Actions>.Current.DeleteSitemapIndex); }
		}
		
		/// <summary>
		/// Проверка файла индекса.
		/// </summary>
		/// <returns>
		/// Проверка файла индекса.
		/// </returns>
		protected bool ExistIndexFile()
		{
			// This path is built the same way as in DeleteIndexHandler and UpdateIndex. Keep all
			// three in step.
			return File.Exists(Server.MapPath(Config<UrlConstants>.Current.BaseVirtualUrl) + Config<UrlConstants>.Current.SiteMapIndexFileName + Config<UrlConstants>.Current.SiteMapFileExtension);
		}

		/// <summary>
		/// Проверка файла.
		/// </summary>
		/// <param name="pageTypeID">
		/// Идентификатор типа страницы.
		/// </param>
		/// <returns>
		/// Наличие файла.
		/// </returns>
		protected bool ExistFile(int pageTypeID)
		{
			if (SiteMapPageTypeCollection.Instance.ContainsKey(pageTypeID))
			{
				SiteMapPageType pageType = SiteMapPageTypeCollection.Instance[pageTypeID];
				
				// Any file whose name starts with the type's FileName and ends with the extension
				// counts, so numbered parts such as FileName1 and FileName2 are included, and so
				// are other files sharing that prefix.
				return Directory.GetFiles(Server.MapPath(Config<UrlConstants>.Current.BaseVirtualUrl), string.Format("{0}*{1}", pageType.FileName, Config<UrlConstants>.Current.SiteMapFileExtension)).Length > 0;
			}

			return false;
		}

		/// <summary>
		/// Удаление файлов.
		/// </summary>
		/// <param name="pageType">
		/// Тип страницы.
		/// </param>
		protected void DeleteFiles(SiteMapPageType pageType)
		{
			// The same prefix pattern as ExistFile, so every numbered part of the type is removed.
			// A file named FileName10 is also matched when FileName is FileName1, so prefixes that
			// extend one another delete each other's files.
			foreach (string fileName in Directory.GetFiles(Server.MapPath(Config<UrlConstants>.Current.BaseVirtualUrl), string.Format("{0}*{1}", pageType.FileName, Config<UrlConstants>.Current.SiteMapFileExtension)))
			{
				File.Delete(fileName);
			}
		}

		/// <summary>
		/// Наименование типа страницы.
		/// </summary>
		/// <param name="pageTypeID">
		/// Идентификатор типа страницы.
		/// </param>
		/// <returns>
		/// Наименование типа страницы.
		/// </returns>
		protected static string GetPageTypeName(int pageTypeID)
		{
			if (SiteMapPageTypeCollection.Instance.ContainsKey(pageTypeID))
			{
				return TextUtility.FormatText(SiteMapPageTypeCollection.Instance[pageTypeID].Name);
			}

			return string.Empty;
		}
		
		/// <summary>
		/// Ссылки управления файлами типа.
		/// </summary>
		/// <param name="pageTypeID">
		/// Идентификатор типа.
		/// </param>
		/// <returns>
		/// Разметка ссылок.
		/// </returns>
		protected string GetLinks(int pageTypeID, int number)
		{
			System.Text.StringBuilder text = new System.Text.StringBuilder();

			if (ExistFile(pageTypeID))
			{
				// With existing files, both Update and Delete links are shown. Otherwise only a
				// Create link is shown, which also posts the update action.
				text.AppendFormat("(<a id=\"{0}\" href=\"#\" onclick=\"{1}\">{2}</a> | ", UpdateLinkPrefix + pageTypeID, UpdateItemReference(pageTypeID, number), UpdateTitle);
				text.AppendFormat("<a id=\"{0}\" href=\"#\" onclick=\"{1}\">{2}</a>)", DeleteLinkPrefix + pageTypeID, DeleteItemReference(pageTypeID, number), DeleteTitle);
			}
			else
			{
				text.AppendFormat("(<a id=\"{0}\" href=\"#\" onclick=\"{1}\">{2}</a>)", UpdateLinkPrefix + pageTypeID, UpdateItemReference(pageTypeID, number), CreateTitle);
			}

			return text.ToString();
		}

		/// <summary>
		/// Список файлов типа страницы.
		/// </summary>
		/// <param name="pageTypeID">
		/// Идентификатор типа страницы.
		/// </param>
		/// <returns>
		/// Разметка списка файлов.
		/// </returns>
		protected string GetFileList(int pageTypeID)
		{
			if (SiteMapPageTypeCollection.Instance.ContainsKey(pageTypeID))
			{
				SiteMapPageType pageType = SiteMapPageTypeCollection.Instance[pageTypeID];

				System.Text.StringBuilder text = new System.Text.StringBuilder();

				text.AppendFormat("<ul class=\"{0}\">", Config<CssConstants>.Current.SitemapFileListClass);
				
				string fileName;

				foreach (string path in Directory.GetFiles(Server.MapPath(Config<UrlConstants>.Current.BaseVirtualUrl), string.Format("{0}*{1}", pageType.FileName, Config<UrlConstants>.Current.SiteMapFileExtension)))
				{
					fileName = new FileInfo(path).Name;
					// The link is built from the application path plus the bare file name,
					// matching where GenerateFiles writes under BaseVirtualUrl.
					text.AppendFormat("<li><a href=\"{0}\" target=\"_blank\">{1}</a></li>", BaseApplication.ApplicationPath + fileName, fileName);
				}

				text.Append("</ul>");

				return text.ToString();
			}
		
			return string.Empty;
		}
		
		#endregion
		#region Обработчики событий

		/// <summary>
		/// Обработчик инициализации.
		/// </summary>
		/// <param name="e">
		/// Аргументы события.
		/// </param>
		protected override void OnInit(EventArgs e)
		{
			// The sources are added and bound on every request before the handlers run. The
			// handlers rely on the list positions staying the same from one request to the next.
			base.OnInit(e);

			// добавление источников карт сайта
			siteMapSources.Add(new Objects.SiteMapGeneration.ContentPageSiteMapGenerator());
			siteMapSources.Add(new Objects.SiteMapGeneration.CategorySiteMapGenerator());
			siteMapSources.Add(new Objects.SiteMapGeneration.ProductSiteMapGenerator());

			SiteMaps.DataSource = siteMapSources;
			SiteMaps.DataBind();

			// обработчик обновления
			AddHandler(Config<Actions>.Current.UpdateSitemapActionPattern, UpdateSitemap);
			// обработчик удаления
			AddHandler(Config<Actions>.Current.DeleteSitemapActionPattern, DeleteSitemap);

			// This is set before any handler can call GenerateFiles or UpdateIndex, which share
			// this settings instance.
			settings.Indent = true;

			// обработчик обновления
			AddHandler(Config<Actions>.Current.UpdateSitemapIndex, UpdateIndexHandler);
			// обработчик удаления 
			AddHandler(Config<Actions>.Current.DeleteSitemapIndex, DeleteIndexHandler);

			CustomActionResult.ActionResultSource = ApplicationInstance.RequestActionResult;
		}

		/// <summary>
		/// Обработчик обновления карты сайта.
		/// </summary>
		/// <param name="args">
		/// Аргументы.
		/// </param>
		protected void UpdateSitemap(Dictionary<string, string> args)
		{
			int number;
			
			// контроль без ошибок
			if (args.ContainsKey("id") && int.TryParse(args["id"], out number))
			{
				GenerateFiles(number);

				// The control is bound again so the links switch between Create and Update and the
				// file list reflects the new files.
				SiteMaps.DataBind();
			}

			ApplicationInstance.RequestActionResult.ActionResult = new norteNia.Core.ActionResultDescriptor(norteNia.Core.ActionResults.Success, messages.SuccessfulMessage);
		}

		/// <summary>
		/// Обработчик удаления карты сайта.
		/// </summary>
		/// <param name="args">
		/// Аргументы.
		/// </param>
		protected void DeleteSitemap(Dictionary<string, string> args)
		{
			int number;
			
			// контроль без ошибок
			if (args.ContainsKey("id") && int.TryParse(args["id"], out number) && SiteMapPageTypeCollection.Instance.ContainsKey(siteMapSources[number].PageTypeID))
			{
				SiteMapPageType pageType = SiteMapPageTypeCollection.Instance[siteMapSources[number].PageTypeID];

				DeleteFiles(pageType);

				// The index is rebuilt after deletion so it stops referencing the removed parts.
				UpdateIndex();

				SiteMaps.DataBind();
			}

			ApplicationInstance.RequestActionResult.ActionResult = new norteNia.Core.ActionResultDescriptor(norteNia.Core.ActionResults.Success, messages.DeleteSuccessMessage);
		}

		/// <summary>
		/// Обработчик обновления индексного файла.
		/// </summary>
		/// <param name="args">
		/// Аргументы.
		/// </param>
		private void UpdateIndexHandler(Dictionary<string, string> args)
		{
			UpdateIndex();

			ApplicationInstance.RequestActionResult.ActionResult = new norteNia.Core.ActionResultDescriptor(norteNia.Core.ActionResults.Success, messages.SuccessfulMessage);
		}

		/// <summary>
		/// Обработчик удаления индексного файла.
		/// </summary>
		/// <param name="args">
		/// Аргументы.
		/// </param>
		private void DeleteIndexHandler(Dictionary<string, string> args)
		{
			if (ExistIndexFile())
			{
				File.Delete(Server.MapPath(Config<UrlConstants>.Current.BaseVirtualUrl) + Config<UrlConstants>.Current.SiteMapIndexFileName + Config<UrlConstants>.Current.SiteMapFileExtension);
			}

			ApplicationInstance.RequestActionResult.ActionResult = new norteNia.Core.ActionResultDescriptor(norteNia.Core.ActionResults.Success, messages.DeleteSuccessMessage);
		}
		
		/// <summary>
		/// Генерация файлов.
		/// </summary>
		/// <param name="sourceNumber">
		/// Номер источника карты сайта.
		/// </param>
		protected void GenerateFiles(int sourceNumber)
		{
			if (SiteMapPageTypeCollection.Instance.ContainsKey(siteMapSources[sourceNumber].PageTypeID))
			{
				SiteMapPageType pageType = SiteMapPageTypeCollection.Instance[siteMapSources[sourceNumber].PageTypeID];

				// A limit below 1 would make the inner loop write no records and never advance the
				// enumerator, so the outer loop would create files without end. The method returns
				// before any existing files are deleted.
				if (pageType.MaxRecordsCountPerFile < 1)
				{
					return;
				}
				
				// удаление текущих файлов
				DeleteFiles(pageType);

				// номер счетчика
				int fileCounter = 0;

				// The enumerator is advanced once here so that node.Current holds the first entry
				// before the loop. If the list is empty, Current has no value and no file is
				// written.
				var node = siteMapSources[sourceNumber].PageList.GetEnumerator();
				node.MoveNext();

				// заполнение страниц
				while (node.Current.HasValue)
				{
					int recordCounter = 0;

					string fileName = pageType.FileName;
					
					// The first file keeps the bare FileName and later ones get the counter
					// appended. With MaxRecordsCountPerFile 1000 and 2500 pages, this gives
					// FileName, FileName1 and FileName2 holding 1000, 1000 and 500 records.
					if (fileCounter > 0)
					{
						fileName += fileCounter;
					}

					// генерация файла
					using (XmlWriter output = XmlWriter.Create(Server.MapPath(Config<UrlConstants>.Current.BaseVirtualUrl) + fileName + Config<UrlConstants>.Current.SiteMapFileExtension, settings))
					{
						// head
						output.WriteStartElement(Config<SiteMapConstants>.Current.Urlset, Config<UrlConstants>.Current.SiteMapDocumentationScheme);
						
						// перебор элементов
						while (node.Current.HasValue && recordCounter < pageType.MaxRecordsCountPerFile)
						{
							// сохранение
							WriteSitemapNode(output, node.Current.Value.Key, node.Current.Value.Value, pageType.Priority, pageType.SitemapChangeFrequency.Value);

							// переход к следующему элементу
							node.MoveNext();

							++recordCounter;
						}

						// footer
						output.WriteEndElement();
					}

					// увеличение номера файла
					++fileCounter;
				}

				// The index is rebuilt from the files now on disk, so it lists exactly the parts
				// just written.
				UpdateIndex();
			}
		}
		
		/// <summary>
		/// Запись карты сайта файла.
		/// </summary>
		/// <param name="output">
		/// Поток.
		/// </param>
		/// <param name="url">
		/// Ссылка на страницу.
		/// </param>
		/// <param name="lastUpdateDate">
		/// Дата последнего изменения страницы.
		/// </param>
		/// <param name="priority">
		/// Приоритет страницы.
		/// </param>
		/// <param name="frequency">
		/// Часитота обновления.
		/// </param>
		private static void WriteSitemapNode(XmlWriter output, string url, System.DateTime lastUpdateDate, decimal? priority, string frequency)
		{
			output.WriteStartElement(Config<SiteMapConstants>.Current.Url);

			// location
			output.WriteStartElement(Config<SiteMapConstants>.Current.Location);
			output.WriteValue(url);
			output.WriteEndElement();

			// last modified date
			output.WriteStartElement(Config<SiteMapConstants>.Current.LastModifyDate);			
			// The date is written as year-month-day, for example 2-digit month and day such as
			// 2024-03-07.
			output.WriteValue(lastUpdateDate.ToString("yyyy-MM-dd"));
			output.WriteEndElement();

			// change frequency
			output.WriteStartElement(Config<SiteMapConstants>.Current.ChangeFrequency);
			// The frequency is lowercased for output. A null frequency would throw here.
			output.WriteValue(frequency.ToLower());
			output.WriteEndElement();

			// priority
			output.WriteStartElement(Config<SiteMapConstants>.Current.Priority);
			// The value is formatted to two decimals, so 0.5 becomes "0.50". A null priority gives
			// an empty string.
			output.WriteValue(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00}", priority));
			output.WriteEndElement();

			output.WriteEndElement();
		}

		/// <summary>
		/// Обработчик обновления.
		/// </summary>
		private void UpdateIndex()
		{
			string fileName = Config<UrlConstants>.Current.SiteMapIndexFileName + Config<UrlConstants>.Current.SiteMapFileExtension;

			// генерация файла
			using (XmlWriter output = XmlWriter.Create(Server.MapPath(Config<UrlConstants>.Current.BaseVirtualUrl) + fileName, settings))
			{
				// head
				output.WriteStartElement(Config<SiteMapConstants>.Current.SitemapIndex, Config<UrlConstants>.Current.SiteMapDocumentationScheme);

				foreach (var source in siteMapSources)
				{
					if (SiteMapPageTypeCollection.Instance.ContainsKey(source.PageTypeID))
					{
						SiteMapPageType pageType = SiteMapPageTypeCollection.Instance[source.PageTypeID];

						foreach (string path in Directory.GetFiles(Server.MapPath(Config<UrlConstants>.Current.BaseVirtualUrl), string.Format("{0}*{1}", pageType.FileName, Config<UrlConstants>.Current.SiteMapFileExtension)))
						{
							string currentFileName = new FileInfo(path).Name;

							// ведение карты без учета индексного файла
							if (!currentFileName.Equals(fileName))
							{
								// The current time is written as lastmod for every file, not the
								// file's own write time.
								WriteIndexNode(output, currentFileName, DateTimeUtility.Now);
							}
						}
					}
				}

				// footer
				output.WriteEndElement();
			}
		}

		/// <summary>
		/// Запись карты сайта файла.
		/// </summary>
		/// <param name="output">
		/// Поток.
		/// </param>
		/// <param name="fileName">
		/// Имя файла карты сайта.
		/// </param>
		/// <param name="lastUpdateDate">
		/// Дата последнего изменения страницы.
		/// </param>
		private static void WriteIndexNode(XmlWriter output, string fileName, System.DateTime lastUpdateDate)
		{
			output.WriteStartElement(Config<SiteMapConstants>.Current.Sitemap);

			// location
			output.WriteStartElement(Config<SiteMapConstants>.Current.Location);
			output.WriteValue(BaseApplication.ApplicationPath + fileName);
			output.WriteEndElement();

			// last modified date
			output.WriteStartElement(Config<SiteMapConstants>.Current.LastModifyDate);			
			output.WriteValue(lastUpdateDate.ToString("yyyy-MM-dd"));
			output.WriteEndElement();

			output.WriteEndElement();
		}
		#endregion
	}
}
