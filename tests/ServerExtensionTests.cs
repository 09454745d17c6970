/*
 * Checks that the extension leaves a command unanswered before Init and, once initialised, answers
 * each command in a group: a known mapping gets a read value, an unknown one gets result 1 and a
 * message.
 */
using TcHmiSrv.Core;
using Xunit;

public class ServerExtensionTests
{
    [Fact]
    public void AnswersRequestsOnlyAfterInit()
    {
        IServerExtension extension = new ServerExtensionTest.ServerExtensionTest();
        CommandGroup early = new CommandGroup { new Command("GetDataValue") };
        // Server.Request raises OnRequest on every RequestListener field of the extension, so
        // before Init the command must come back with no ResultString.
        Server.Request(extension, early);
        Assert.Null(early[0].ResultString);

        Assert.Equal(ErrorValue.HMI_SUCCESS, extension.Init());
        CommandGroup commands = new CommandGroup { new Command("GetDataValue"), new Command("Foo") };
        // Result is preset to 5 so the later check proves the extension sets it to 0 rather than
        // leaving it untouched.
        commands.Result = 5;
        Server.Request(extension, commands);
        Assert.Equal(0u, commands.Result);
        Assert.Equal("7777", commands[0].ReadValue.ToString());
        Assert.Equal(0u, commands[0].ExtensionResult);
        Assert.Equal(1u, commands[1].ExtensionResult);
        Assert.Equal("Unknown command 'Foo' not handled.", commands[1].ResultString);

        // Assert.Throws needs exactly TcHmiException here, so a null group must be reported with
        // HMI_E_EXTENSION rather than escape as another exception.
        TcHmiException ex = Assert.Throws<TcHmiException>(() => Server.Request(extension, null));
        Assert.Equal(ErrorValue.HMI_E_EXTENSION, ex.Result);
    }
}
