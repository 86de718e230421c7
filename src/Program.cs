/*
 * Launches an application on a console at a given IP address through an XTF ApplicationClient,
 * passing any extra arguments as its command line, then polls the application's execution state
 * and prints each change until it reports Terminated or Unknown.
 */
namespace XboxLauncher
{
    using Microsoft.Xbox.XTF.Application;

    public class Program
    {
        /// <summary>
        /// Mirrors the numeric states returned by QueryExecutionState; a value not listed here,
        /// such as 2, prints as its number when formatted.
        /// </summary>
        private enum AppState : uint
        {
            Unknown = 0,
            Running = 1,
            Terminated = 4,
            Constrained = 5,
        }

        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                System.Console.WriteLine("Usage: xblaunch {ip} {appId} {arg1} {arg2}..");
                return;
            }

            try
            {
                string ipAddress = args[0];
                string appId = args[1];
                string commandLine = string.Empty;
                if (args.Length > 2)
                {
                    for (int i = 2; i < args.Length; i++)
                    {
                        // Joins the extra arguments with single spaces, quoting one that contains
                        // a space so that it reaches the console as a single argument.
                        string arg = args[i].Contains(' ') ? "\"" + args[i] + "\"" : args[i];
                        // For arguments a and "b c" this yields a "b c" with quotes around the
                        // second, and no trailing space because the last argument adds none.
                        commandLine = commandLine + arg + (i == (args.Length - 1) ? string.Empty : " ");
                    }
                }

                ApplicationClient launchTarget = new ApplicationClient(ipAddress);
                // With no extra arguments the string still ends with the separating space, e.g.
                // "myApp ".
                string appFull = appId + ' ' + commandLine;
                System.Console.WriteLine("Launching: " + appFull);
                launchTarget.Launch(appFull);

                // Query state while the application is running.
                uint state = launchTarget.QueryExecutionState(appId);
                System.Console.WriteLine("App state:" + ((AppState)state).ToString());

                // Running and Constrained keep the loop polling; only states 4 and 0 end it.
                while (state != (uint)AppState.Terminated && state != (uint)AppState.Unknown)
                {
                    uint newAppState = launchTarget.QueryExecutionState(appId);
                    if (newAppState != state)
                    {
                        System.Console.WriteLine("App state:" + ((AppState)newAppState).ToString());
                    }

                    state = newAppState;
                }

                System.Console.WriteLine("Finished");
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.ToString());
            }
        }
    }
}
