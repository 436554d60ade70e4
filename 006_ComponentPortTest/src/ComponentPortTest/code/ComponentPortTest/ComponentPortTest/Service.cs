/*
 * Runs a service component that, when launched with a command in its start data, exercises its own
 * component port and reports each outcome to the launching app over a message port. OnCreate opens
 * the request port, a second port used only as a send target, and the message port. OnStartCommand
 * stores the caller, the reply port name and the command in static fields and runs HandleCommand.
 * HandleCommand mostly sends requests to its own port, so OnRequestReceived receives them.
 * SendMessage reports 0 when the expected outcome happened and -1 when it did not, and it reads
 * the static fields.
 */
using System;
using Tizen.Applications;
using Tizen.Applications.ComponentBased;
using Tizen.Applications.ComponentBased.Common;
using Tizen.Applications.Messages;

namespace ServicePort
{
    public class Service : ServiceComponent
    {
        /// <summary>
        /// Owns the port that both sends the test requests and, through OnRequestReceived, receives
        /// the requests addressed to its own name.
        /// </summary>
        private ComponentTask _task;
        /// <summary>
        /// Used only as the target port name in the unauthorized-access cases; no handler is
        /// attached to it.
        /// </summary>
        private ComponentTask _dummyTask;
        /// <summary>
        /// Incremented once for each request built, so successive commands within one instance
        /// carry sequences 0, 1, 2 and so on.
        /// </summary>
        private int _sequence = 0;

        /// <summary>
        /// These fields are static so the static SendMessage can read them. OnStartCommand
        /// overwrites them on each launch, so a report goes to the latest launch's caller, even for
        /// an async command that is still in flight.
        /// </summary>
        private static string _command = string.Empty;
        private static string _caller = string.Empty;
        private static string _remotePortName = string.Empty;
        /// <summary>
        /// Set in OnCreate and cleared in OnDestroy; SendMessage dereferences it directly, so
        /// reports can only be sent between those two calls.
        /// </summary>
        private static MessagePort _messagePort;

        /// <summary>
        /// Messages arriving on the message port are logged without their content and otherwise
        /// ignored.
        /// </summary>
        private void OnMessageReceived(object sender, MessageReceivedEventArgs args)
        {
            Log.Info("");
        }

        /// <summary>
        /// Receives the requests sent to the ServicePort component port, including those
        /// HandleCommand sends to itself. The RequestReceived, Sender_GET, Request_GET,
        /// IsReplyRequested and Reply checks report their success from here.
        /// </summary>
        private void OnRequestReceived(object sender, RequestEventArgs args)
        {
            Log.Info("OnRequestReceived() Sender: " + args.Sender);

            // The type comparison is exact, so a subclass of Request would fall through to the
            // invalid-request branch.
            if (args.Request.GetType() == typeof(Request))
            {
                Request request = (Request)args.Request;
                Log.Info("Command: " + request.Command + " Sequence: " + request.Sequence + " Message: " + request.Message);

                // normal case
                if (request.Command == "RequestReceived_CHECK" || request.Command == "Sender_GET" || request.Command == "Request_GET")
                {
                    // HandleCommand sends no success report for these three commands, so this call
                    // is their only success report.
                    SendMessage(0);
                }

                // Reply
                if (args.IsReplyRequested)
                {
                    // The reply echoes the command and sequence with result 0, so a sender waiting
                    // in SendAndReceive gets a Response it can cast.
                    args.Reply = new Response(request.Command, request.Sequence, 0);

                    if (request.Command == "IsReplyRequested_CHECK")
                    {
                        SendMessage(0);
                    }
                    else if (request.Command == "Reply_SET_AND_GET")
                    {
                        Response response = (Response) args.Reply;
                        // Reads back the Reply that was just set, so the value reported is that
                        // reply's 0, which shows the property returns what was assigned.
                        SendMessage(response.Result);
                    }
                }
            }
            else if (args.Request.GetType() == typeof(Response))
            {
                // A Response that arrives as a request is only logged; nothing is reported or
                // replied.
                Response response = (Response)args.Request;
                Log.Info("Command: " + response.Command + " Sequence: " + response.Sequence + " Result: " + response.Result);
            }
            else
            {
                Log.Warn("Invalid request");
                if (args.IsReplyRequested)
                {
                    // A sequence and result of -1 mark this reply as a rejection, while a waiting
                    // sender still receives a Response.
                    args.Reply = new Response("Unknown", -1, -1);
                }
            }
        }

        /// <summary>
        /// HandleCommand and SendMessage rely on the two tasks and the message port created here.
        /// </summary>
        public override bool OnCreate()
        {
            Log.Info("OnCreate()");

            _task = new ComponentTask(new ComponentPort("ServicePort"));
            // A sender to this port has to hold the application-launch privilege added here.
            _task.Port.AddPrivilege("http://tizen.org/privilege/appmanager.launch");
            _task.Port.RequestReceived += OnRequestReceived;
            _task.Start();

            _dummyTask = new ComponentTask(new ComponentPort("DummyPort"));
            // The unauthorized-access cases send to this port and expect
            // UnauthorizedAccessException, which depends on the sender lacking this data-sharing
            // privilege.
            _dummyTask.Port.AddPrivilege("http://tizen.org/privilege/datasharing");
            _dummyTask.Start();


            // Shares its name with the component port but belongs to a different API; SendMessage
            // sends its reports from this local port.
            _messagePort = new MessagePort("ServicePort", false);
            _messagePort.MessageReceived += OnMessageReceived;
            _messagePort.Listen();

            return true;
        }

        /// <summary>
        /// Packs the current command and the given result as strings in a bundle and sends them to
        /// the app and port recorded by the last OnStartCommand. For example, SendMessage(-1) after
        /// Send_CHECK_WITH_UNAUTHORIZEDACCESSEXCEPTION sends "command" set to that name and
        /// "result" set to "-1".
        /// </summary>
        public static void SendMessage(int result)
        {
            Log.Info("START");

            using (Tizen.Applications.Bundle b = new Tizen.Applications.Bundle())
            {
                b.AddItem("command", _command);
                b.AddItem("result", result.ToString());

                // Send failures of these three types are only logged, so the launching app then
                // gets no report; exceptions of any other type leave this method.
                try
                {
                    _messagePort.Send(b, _caller, _remotePortName);
                    Log.Info("remoteAppId: " + _caller + "remotePortName: " + _remotePortName + " result: " + result);
                }
                catch (InvalidOperationException)
                {
                    Log.Error("InvalidOperationException occurs");
                }
                catch (OutOfMemoryException)
                {
                    Log.Error("OutOfMemoryException occurs");
                }
                catch (ArgumentOutOfRangeException)
                {
                    Log.Error("ArgumentOutOfRangeException occurs");
                }
            }
            Log.Info("END");
        }

        /// <summary>
        /// Runs the test named by _command. Each branch builds a Request from the command, the next
        /// sequence and the caller, then sends it with a timeout argument of 5000. Because this
        /// method is async void, the branches that await return to OnStartCommand at their first
        /// await and report later.
        /// </summary>
        private async void HandleCommand()
        {
            Log.Info("START");

            // Positive cases report 0 if the send to the component's own port returns without
            // throwing, and -1 otherwise.
            if (_command == "Send_CHECK_WITHOUT_EXCEPTION")
            {
                try
                {
                    var request = new Request(_command, _sequence++, _caller);
                    _task.Port.Send(_task.Port.PortName, 5000, request);
                    SendMessage(0);
                }
                catch
                {
                    Log.Error("Failed to send request");
                    SendMessage(-1);
                }
            }
            else if (_command == "SendAndReceive_CHECK_WITHOUT_EXCEPTION")
            {
                try
                {
                    var request = new Request(_command, _sequence++, _caller);
                    // A reply of any other type makes the cast throw, and the catch then reports
                    // -1.
                    var response = (Response)_task.Port.SendAndReceive(_task.Port.PortName, 5000, request);
                    SendMessage(0);
                }
                catch
                {
                    Log.Error("Failed to send request");
                    SendMessage(-1);
                }
            }
            else if (_command == "SendAndReceiveAsync_CHECK_WITHOUT_EXCEPTION")
            {
                try
                {
                    var request = new Request(_command, _sequence++, _caller);
                    await _task.Port.SendAndReceiveAsync(_task.Port.PortName, 5000, request);
                    SendMessage(0);
                }
                catch
                {
                    Log.Error("Failed to send request");
                    SendMessage(-1);
                }
            }
            else if (_command == "RequestReceived_CHECK")
            {
                try
                {
                    // When command is RequestReceived_CHECK, caller sends requests to the service.
                    // In this case request received is expected
                    var request = new Request(_command, _sequence++, _caller);
                    // Success comes from OnRequestReceived when it gets this request; this branch
                    // reports only a failure.
                    var response = (Response)_task.Port.SendAndReceive(_task.Port.PortName, 5000, request);
                }
                catch
                {
                    Log.Error("Failed to send request");
                    SendMessage(-1);
                }
            }
            else if (_command == "Send_CHECK_WITH_UNAUTHORIZEDACCESSEXCEPTION")
            {
                // The negative cases invert the codes: reaching the line after the send means the
                // expected exception never came, so it reports -1, while catching that exception
                // reports 0.
                try
                {
                    var request = new Request(_command, _sequence++, _caller);
                    // Targets DummyPort, whose privilege requirement is expected to reject this
                    // sender.
                    _task.Port.Send(_dummyTask.Port.PortName, 5000, request);
                    SendMessage(-1);
                }
                catch (UnauthorizedAccessException)
                {
                    Log.Error("Failed to send request");
                    SendMessage(0);
                }
            }
            else if (_command == "Send_WITH_EMPTYSTRING_AND_CHECK_ARGUMENTEXCEPTION")
            {
                try
                {
                    var request = new Request(_command, _sequence++, _caller);
                    // An empty port name is expected to raise ArgumentException.
                    _task.Port.Send("", 5000, request);
                    SendMessage(-1);
                }
                catch (ArgumentException)
                {
                    Log.Error("Failed to send request");
                    SendMessage(0);
                }
            }
            else if (_command == "SendAndReceive_CHECK_WITH_UNAUTHORIZEDACCESSEXCEPTION")
            {
                try
                {
                    var request = new Request(_command, _sequence++, _caller);
                    var response = (Response)_task.Port.SendAndReceive(_dummyTask.Port.PortName, 5000, request);
                    SendMessage(-1);
                }
                catch (UnauthorizedAccessException)
                {
                    Log.Error("Failed to send request");
                    SendMessage(0);
                }
            }
            else if (_command == "SendAndReceive_WITH_EMPTYSTRING_AND_CHECK_ARGUMENTEXCEPTION")
            {
                try
                {
                    var request = new Request(_command, _sequence++, _caller);
                    var response = (Response)_task.Port.SendAndReceive("", 5000, request);
                    SendMessage(-1);
                }
                catch (ArgumentException)
                {
                    Log.Error("Failed to send request");
                    SendMessage(0);
                }
            }
            else if (_command == "SendAndReceiveAsync_CHECK_WITH_UNAUTHORIZEDACCESSEXCEPTION")
            {
                try
                {
                    var request = new Request(_command, _sequence++, _caller);
                    await _task.Port.SendAndReceiveAsync(_dummyTask.Port.PortName, 5000, request);
                    SendMessage(-1);
                }
                catch (UnauthorizedAccessException)
                {
                    Log.Error("Failed to send request");
                    SendMessage(0);
                }
            }
            else if (_command == "SendAndReceiveAsync_WITH_EMPTYSTRING_AND_CHECK_ARGUMENTEXCEPTION")
            {
                try
                {
                    var request = new Request(_command, _sequence++, _caller);
                    await _task.Port.SendAndReceiveAsync("", 5000, request);
                    SendMessage(-1);
                }
                catch (ArgumentException)
                {
                    Log.Error("Failed to send request");
                    SendMessage(0);
                }
            }
            else if (_command == "Sender_GET" || _command == "Request_GET")
            {
                // OnRequestReceived reports success once this request arrives; only a failed send
                // is reported here.
                try
                {
                    var request = new Request(_command, _sequence++, _caller);
                    _task.Port.Send(_task.Port.PortName, 5000, request);
                }
                catch
                {
                    Log.Error("Failed to send request");
                    SendMessage(-1);
                }
            }
            else if (_command == "IsReplyRequested_CHECK" || _command == "Reply_SET_AND_GET")
            {
                // Success is reported from the reply branch of OnRequestReceived, which these two
                // commands reach when a reply is requested.
                try
                {
                    var request = new Request(_command, _sequence++, _caller);
                    var response = (Response)_task.Port.SendAndReceive(_task.Port.PortName, 5000, request);
                }
                catch
                {
                    Log.Error("Failed to send request");
                    SendMessage(-1);
                }
            }

            Log.Info("END");
        }

        /// <summary>
        /// Reads the three start extras, then runs the command; an unrecognized command passes
        /// through HandleCommand without sending any report.
        /// </summary>
        public override void OnStartCommand(AppControl appControl, bool restarted)
        {
            Log.Info("OnStartCommand()");
            base.OnStartCommand(appControl, restarted);

            try
            {
                // If Get throws on a key, the fields assigned before it keep their new values, and
                // the later fields keep the previous launch's values.
                _caller = appControl.ExtraData.Get<string>("caller");
                _remotePortName = appControl.ExtraData.Get<string>("message-port");
                _command = appControl.ExtraData.Get<string>("command");

                Log.Info("caller: " + _caller);
                Log.Info("message-port: " + _remotePortName);
                Log.Info("command: " + _command);
            }
            catch
            {
                Log.Warn("Failed to get extra data");
                _command = string.Empty; // no command was given: the last launch's is not run again
            }

            // A null or empty command runs nothing, and no report is sent.
            if (!string.IsNullOrEmpty(_command))
                HandleCommand();
        }

        /// <summary>
        /// Each object is stopped, unhooked where it has a handler, disposed, and then nulled, so a
        /// repeated call skips it.
        /// </summary>
        public override void OnDestroy()
        {
            Log.Info("OnDestroy()");
            base.OnDestroy();

            if(_dummyTask != null)
            {
                _dummyTask.Stop();
                _dummyTask.Port?.Dispose();
                _dummyTask = null;
            }

            if (_task != null)
            {
                _task.Stop();

                if (_task.Port != null)
                {
                    _task.Port.RequestReceived -= OnRequestReceived;
                    _task.Port.Dispose();
                }

                _task = null;
            }

            // Clearing the static field matters because SendMessage reads it directly, with no
            // check of its own.
            if (_messagePort != null)
            {
                _messagePort.StopListening();
                _messagePort.MessageReceived -= OnMessageReceived;
                _messagePort.Dispose();
                _messagePort = null;
            }
        }
    }
}
