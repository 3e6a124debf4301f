/*
 * Bundles what a rollback worker thread needs. It holds the callback run after undoing, the
 * command at which undoing stops, the caller's application and HTTP contexts to install, and the
 * arguments handed back to the callback.
 */
using System.Web;
using norteNia.Core.Config;

namespace norteNia.Core.Commands.Progress
{
    public class CommandUndoingParams
    {
        /// <summary>
        /// 命令回滚后的处理方法
        /// </summary>
        public CommandUndoHandler UndoHandler { get; set; }

        /// <summary>
        /// 命令执行回滚点
        /// </summary>
        public ProgressCommand RollbackPoint { get; set; }

        public IApplicationContext Context { get; set; }

        public HttpContext HttpContext { get; set; }

        /// <summary>
        /// 执行参数
        /// </summary>
        public object[] Args { get; set; }
    }
}
