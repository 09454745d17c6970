/*
 * Answers server requests by filling in each command of a request batch. Init hooks OnRequest onto
 * a request listener, and OnRequest then walks the batch's commands, answering the mapping
 * "GetDataValue" with the fixed value 7777 and marking every other mapping as failed. Result codes
 * come from the small static class at the end.
 */
using TcHmiSrv.Core;
using TcHmiSrv.Core.General;
using TcHmiSrv.Core.Listeners;
using TcHmiSrv.Core.Settings;
using TcHmiSrv.Core.Tools.Logging;
using TcHmiSrv.Core.Tools.Management;

namespace ServerExtensionTest
{
    public class ServerExtensionTest : IServerExtension
    {
        private readonly RequestListener requestListener = new RequestListener();

        public ErrorValue Init()
        {
            requestListener.OnRequest += OnRequest;
            return ErrorValue.HMI_SUCCESS;
        }

        private void OnRequest(object sender, RequestListenerEventArgs.OnRequestEventArgs e)
        {
            try
            {
                // The batch result is set to success up front and never changed afterwards, so
                // per-command failures show only in each command's own result.
                e.Commands.Result = ServerExtensionTestErrorValue.ServerExtensionTestSuccess;

                foreach (Command command in e.Commands)
                {
                    // Catching per command lets one failing command record its error while the
                    // loop continues with the rest.
                    try
                    {
                        switch (command.Mapping)
                        {
                            case "GetDataValue":
                                command.ReadValue = 7777;
                                command.ExtensionResult = ServerExtensionTestErrorValue.ServerExtensionTestSuccess;
                                command.ResultString = " ServerExtensionTestSuccess  OK";
                                break;
                            // Any other mapping, such as a misspelled name, gets result 1 and a
                            // message naming that mapping.
                            default:
                                command.ExtensionResult = ServerExtensionTestErrorValue.ServerExtensionTestFail;
                                command.ResultString = "Unknown command '" + command.Mapping + "' not handled.";
                                break;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        command.ExtensionResult = ServerExtensionTestErrorValue.ServerExtensionTestFail;
                        command.ResultString = "Calling command '" + command.Mapping + "' failed! Additional information: " + ex.ToString();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Errors outside the per-command handling are rethrown with the general extension
                // error code.
                throw new TcHmiException(ex.ToString(), ErrorValue.HMI_E_EXTENSION);
            }
        }
    }

    public static class ServerExtensionTestErrorValue
    {
        public static readonly uint ServerExtensionTestSuccess = 0;
        public static readonly uint ServerExtensionTestFail = 1;
    }
}
