// Stand-in for the Windows Service Control Manager. The installed services are files in the
// folder that the environment variable SERVICE_STATES names: one file a service, named as the
// service; its first line is the status name, each further line names a service that depends
// on it. A service without a file is not installed.
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace System.ServiceProcess
{
    public class ServiceController
    {
        private static readonly object FileLock = new object();

        private readonly string Name;
        private ServiceControllerStatus? KeptStatus;

        public ServiceController(string name)
        {
            Name = name;
        }

        public bool CanStop
        {
            get { return Status == ServiceControllerStatus.Running; }
        }

        /// <summary>
        /// Read when first asked and kept until Refresh.
        /// </summary>
        public ServiceControllerStatus Status
        {
            get
            {
                if (KeptStatus == null)
                    KeptStatus = ReadStatus(ReadLines());
                return KeptStatus.Value;
            }
        }

        public ServiceController[] DependentServices
        {
            get
            {
                return Dependents(ReadLines());
            }
        }

        public void Refresh()
        {
            KeptStatus = null;
        }

        public void Start()
        {
            lock (FileLock)
            {
                string[] lines = ReadLines();
                if (ReadStatus(lines) == ServiceControllerStatus.Running)
                    throw new InvalidOperationException("Service " + Name + " is already running.");
                WriteStatus(lines, ServiceControllerStatus.Running);
            }
        }

        /// <summary>
        /// Stops the running services that depend on this one first.
        /// </summary>
        public void Stop()
        {
            lock (FileLock)
            {
                string[] lines = ReadLines();
                if (ReadStatus(lines) == ServiceControllerStatus.Stopped)
                    throw new InvalidOperationException("Service " + Name + " is not running.");
                foreach (ServiceController dependent in Dependents(lines))
                {
                    if (ReadStatus(dependent.ReadLines()) == ServiceControllerStatus.Running)
                        dependent.Stop();
                }
                WriteStatus(lines, ServiceControllerStatus.Stopped);
            }
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            DateTime end = DateTime.Now + timeout;
            while (true)
            {
                Refresh();
                if (Status == desiredStatus)
                    return;
                if (DateTime.Now >= end)
                    throw new TimeoutException("Service " + Name + " did not reach " + desiredStatus + ".");
                Thread.Sleep(250);
            }
        }

        private string FilePath
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("SERVICE_STATES");
                if (string.IsNullOrEmpty(folder) || !File.Exists(Path.Combine(folder, Name)))
                    throw new InvalidOperationException("Service " + Name + " was not found on computer '.'.");
                return Path.Combine(folder, Name);
            }
        }

        private string[] ReadLines()
        {
            lock (FileLock)
            {
                return File.ReadAllLines(FilePath);
            }
        }

        private static ServiceController[] Dependents(string[] lines)
        {
            List<ServiceController> result = new List<ServiceController>();
            for (int i = 1; i < lines.Length; i++)
            {
                if (lines[i].Trim().Length > 0)
                    result.Add(new ServiceController(lines[i].Trim()));
            }
            return result.ToArray();
        }

        private static ServiceControllerStatus ReadStatus(string[] lines)
        {
            return (ServiceControllerStatus)Enum.Parse(typeof(ServiceControllerStatus), lines[0].Trim());
        }

        private void WriteStatus(string[] lines, ServiceControllerStatus status)
        {
            lines[0] = status.ToString();
            // Written beside the file and moved over it, so that a reader never sees it half written.
            string path = FilePath;
            File.WriteAllLines(path + ".new", lines);
            File.Replace(path + ".new", path, null);
        }
    }
}
