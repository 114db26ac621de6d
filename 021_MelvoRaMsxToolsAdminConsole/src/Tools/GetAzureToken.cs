/*
 * Obtains an Azure access token and writes it to standard output. Initialize defines and validates
 * the parameters and keeps the parsed command line, which Run reads again. A non-empty -User
 * selects the user and password flow; otherwise a client secret is required.
 */
using System;
using MelvoRa.Cymerel.Util;
using MelvoRa.Msx.Directory.Azure;

namespace MelvoRa.Msx.Tools.AdminConsole.Tools
{
  internal class GetAzureToken : IModule
  {
    /// <summary>
    /// These names are shared by Initialize, where they are defined, and Run, where they are read,
    /// so the two stay in step.
    /// </summary>
    private static class Parameter
    {
      internal const string Authority = "-Authority";
      internal const string Resource = "-Resource";
      internal const string ClientId = "-ClientId";
      internal const string ClientSecret = "-ClientSecret";
      internal static class Login
      {
        internal const string User = "-User";
        internal const string Password = "-Password";
      }
    }
    private CommandLine _commandLine;
    /// <summary>
    /// Set in Initialize whenever -User is non-empty. An empty -Password does not change the
    /// choice.
    /// </summary>
    private bool _useUserPasswordClientId;

    private ConfigurationAzure Configuration { get; set; }


    public int Initialize(string[] args)
    {
      // The extra parameters must be defined before Init so that Init parses them.
      var cmdLine = ConfigurationAzure.PrepareCmdline();
      cmdLine.DefineStringParameter(Parameter.Login.User, "User to login", string.Empty);
      cmdLine.DefineStringParameter(Parameter.Login.Password, "Password of user to login", string.Empty);
      cmdLine.DefineStringParameter(Parameter.Authority, "Authentication authority", string.Empty);
      cmdLine.DefineStringParameter(Parameter.Resource, "Resource to authenticate for", string.Empty);
      cmdLine.DefineStringParameter(Parameter.ClientId, "Client app identifier", string.Empty);
      cmdLine.DefineStringParameter(Parameter.ClientSecret, "Client app secret", string.Empty);
      cmdLine.Init(args);
      _commandLine = cmdLine;

      var clientId = cmdLine.GetStringParameter(Parameter.ClientId);
      if (string.IsNullOrEmpty(clientId))
      {
        Console.Error.WriteLine($"*** Must provide client app identifier to run");
        // Distinct exit codes separate a missing client id (20) from a missing secret (30).
        return 20;
      }
      _useUserPasswordClientId = !string.IsNullOrEmpty(cmdLine.GetStringParameter(Parameter.Login.User));

      var clientSecret = cmdLine.GetStringParameter(Parameter.ClientSecret);
      // A secret is needed only for the client-credential flow; for example, "-ClientId X -User u"
      // with no secret passes.
      if (!_useUserPasswordClientId && string.IsNullOrEmpty(clientSecret))
      {
        Console.Error.WriteLine($"*** Must provide client secret to run");
        return 30;
      }

      return 0;
    }

    public int Run()
    {
      var clientId = _commandLine.GetStringParameter(Parameter.ClientId);
      var authority = _commandLine.GetStringParameter(Parameter.Authority);
      var resource = _commandLine.GetStringParameter(Parameter.Resource);
      string token;

      if (_useUserPasswordClientId)
      {
        var user = _commandLine.GetStringParameter(Parameter.Login.User);
        var password = _commandLine.GetStringParameter(Parameter.Login.Password);
        // Result blocks until the token arrives, and a failure surfaces as an AggregateException
        // instead of an exit code.
        token = Directory.Azure.Services.GetTokenByUserAndPassword(user, password, clientId, authority,
          resource, false).Result;
      }
      else
      {
        var clientSecret = _commandLine.GetStringParameter(Parameter.ClientSecret);
        token = Directory.Azure.Services.GetTokenByClientIdAsync(clientId, clientSecret, authority, resource, false).Result;
      }

      // Write adds no newline, so the output is exactly the token text.
      Console.Out.Write($"{token}");

      return 0;
    }

    public void Terminate()
    {
    }
  }
}
