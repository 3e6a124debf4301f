/*
 * Records the result of a ProgressCommand reported through a callback. CommandExecutedHandler
 * stores the result, and IsSuccessOrNull is true until a result arrives or when it succeeded.
 */
using norteNia.Core.Commands;
using norteNia.Core.Commands.Progress;

namespace Core.Web.Objects.Setup
{
	public class AsyncCommandResultHandler
	{
		#region Public	properties

		public CommandResultInfo ExecutionResult
		{
			get { return executionResult; }
			set { executionResult = value; }
		}

		public bool IsSuccessOrNull 
		{
			get { return (ExecutionResult == null || ExecutionResult.IsSuccess); }
		}

		#endregion

		#region Public methods

		/// <summary>
		/// The command and args parameters are ignored, and a later call overwrites the earlier
		/// result.
		/// </summary>
		public void CommandExecutedHandler(ProgressCommand command, CommandResultInfo result, object[] args)
		{
            executionResult = result;
		}

		#endregion Public methods		

		private CommandResultInfo executionResult;
	}
}
