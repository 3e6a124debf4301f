/*
 * Bundles what a worker thread needs to run queued commands. It holds the completion callback, the
 * auto-rollback choice, the caller's application and HTTP contexts to install on the worker, and
 * the arguments handed back to the callback.
 */
using System.Web;
using norteNia.Core.Config;

namespace norteNia.Core.Commands.Progress
{
    public class CommandExecutingParams
    {
        /// <summary>
        /// 命令执行后的处理方法
        /// </summary>
        public CommandExecuteHandler CompleteHandler { get; set; }

        /// <summary>
        /// 命令执行出错时，是否自动回滚
        /// </summary>
        public bool AutoRollback { get; set; }

        public IApplicationContext Context { get; set; }

        public HttpContext HttpContext { get; set; }

        /// <summary>
        /// 执行参数
        /// </summary>
        public object[] Args { get; set; }
    }
}
