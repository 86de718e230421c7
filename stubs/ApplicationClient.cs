// Stand-in for the console kit's ApplicationClient, which is not to be had here: the console is
// this machine, and each application is started as a local process.
namespace Microsoft.Xbox.XTF.Application
{
    using System.Collections.Generic;
    using System.Diagnostics;

    public class ApplicationClient
    {
        private readonly string address;
        private readonly Dictionary<string, Process> processes = new Dictionary<string, Process>();

        public ApplicationClient(string address)
        {
            this.address = address;
        }

        /// <summary>
        /// Starts the program named before the first space, with the rest as its arguments.
        /// </summary>
        public void Launch(string commandLine)
        {
            string[] parts = commandLine.Split(' ', 2);
            string arguments = parts.Length > 1 ? parts[1] : string.Empty;
            Process process = Process.Start(new ProcessStartInfo(parts[0], arguments) { UseShellExecute = false });
            this.processes[parts[0]] = process;
        }

        /// <summary>
        /// Answers 1 (running) or 4 (terminated) for a launched id, and 0 (unknown) for any other.
        /// </summary>
        public uint QueryExecutionState(string appId)
        {
            if (!this.processes.TryGetValue(appId, out Process process))
            {
                return 0;
            }

            return process.HasExited ? 4u : 1u;
        }
    }
}
