/*
 * Builds a FileName filter from a list of extensions. Each extension becomes a LIKE pattern, and
 * the patterns are joined with OR. Static instances hold ready-made sets for images, Flash, video
 * and documents.
 */
using System;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL;

namespace Core.DBO.Entity.Media
{
    [Serializable]
    public class MediaFileFilter
    {
        String[] extensions;
        [NonSerialized]
        ICriterion condition;
        string queryMask = "%.{0}";

        public virtual String[] Extensions {
            get { return extensions; }
            set { extensions = value; EnsureCondition(); }
        }
        public virtual ICriterion Condition {
            get { return condition; }
        }

        /// <summary>
        /// Changing QueryMask does not rebuild Condition; set Extensions afterwards for the new
        /// mask to take effect.
        /// </summary>
        public virtual String QueryMask {
            get { return queryMask; }
            set { queryMask = value; }
        }

        public  MediaFileFilter()
        {
        }
        public MediaFileFilter(String[] extensions)
        {
            this.extensions = extensions;
            EnsureCondition();
        }

        /// <summary>
        /// Rebuilds the condition from scratch on each call. For Images the patterns are "%.png",
        /// "%.gif" and so on, nested left to right as Or(Or(png, gif), jpg) and onward. An empty
        /// array leaves Condition null, and a null array throws.
        /// </summary>
        private void EnsureCondition()
        {
            condition = null;
            foreach (String extension in extensions) {
                if (condition == null) {
                    condition = Expression.Like("FileName", String.Format(QueryMask, extension));
                } else {
                    condition = Expression.Or(condition, Expression.Like("FileName", String.Format(QueryMask, extension)));
                }            
            }
        }
        public static MediaFileFilter Images = new MediaFileFilter(new String[] { "png", "gif", "jpg", "jpeg", "bmp" });
        public static MediaFileFilter Flash = new MediaFileFilter(new String[] { "swf" });
        public static MediaFileFilter Video = new MediaFileFilter(new String[] { "avi", "flv" });
        public static MediaFileFilter Docs = new MediaFileFilter(new String[] { "doc", "pdf" });

    }
}
