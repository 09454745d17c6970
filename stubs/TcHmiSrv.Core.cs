// Stand-in for the HMI server's TcHmiSrv.Core API: only what the extension and the server use.
using System;
using System.Collections.Generic;

namespace TcHmiSrv.Core
{
    public enum ErrorValue
    {
        HMI_SUCCESS,
        HMI_E_EXTENSION
    }

    public interface IServerExtension
    {
        ErrorValue Init();
    }

    public class Value
    {
        private int value;

        public static implicit operator Value(int value)
        {
            return new Value { value = value };
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }

    public class Command
    {
        public Command(string mapping)
        {
            Mapping = mapping;
        }

        public string Mapping { get; }
        public Value ReadValue { get; set; }
        public uint ExtensionResult { get; set; }
        public string ResultString { get; set; }
    }

    public class CommandGroup : List<Command>
    {
        public uint Result { get; set; }
    }

    public class TcHmiException : Exception
    {
        public TcHmiException(string message, ErrorValue result) : base(message)
        {
            Result = result;
        }

        public ErrorValue Result { get; }
    }
}

namespace TcHmiSrv.Core.Listeners
{
    public class RequestListener
    {
        public event EventHandler<RequestListenerEventArgs.OnRequestEventArgs> OnRequest;

        public void Request(CommandGroup commands)
        {
            OnRequest?.Invoke(this, new RequestListenerEventArgs.OnRequestEventArgs { Commands = commands });
        }
    }

    public class RequestListenerEventArgs
    {
        public class OnRequestEventArgs : EventArgs
        {
            public CommandGroup Commands { get; set; }
        }
    }
}

namespace TcHmiSrv.Core.General { }
namespace TcHmiSrv.Core.Settings { }
namespace TcHmiSrv.Core.Tools.Logging { }
namespace TcHmiSrv.Core.Tools.Management { }
