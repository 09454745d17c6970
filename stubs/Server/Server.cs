// Stand-in for the HMI server: loads the extension, calls Init and hands it one request.
using System;
using System.Reflection;
using TcHmiSrv.Core;
using TcHmiSrv.Core.Listeners;

public static class Server
{
    public static void Main(string[] args)
    {
        IServerExtension extension = new ServerExtensionTest.ServerExtensionTest();
        Console.WriteLine("Init " + extension.Init());
        CommandGroup commands = new CommandGroup();
        foreach (string mapping in args)
        {
            commands.Add(new Command(mapping));
        }
        Request(extension, commands);
        Console.WriteLine("Result " + commands.Result);
        foreach (Command command in commands)
        {
            Console.WriteLine("'" + command.Mapping + "' " + command.ExtensionResult + " " + command.ReadValue + " " + command.ResultString);
        }
    }

    // The server registers the extension's request listeners: raise OnRequest of each one.
    public static void Request(IServerExtension extension, CommandGroup commands)
    {
        foreach (FieldInfo field in extension.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            if (field.GetValue(extension) is RequestListener listener)
            {
                listener.Request(commands);
            }
        }
    }
}
