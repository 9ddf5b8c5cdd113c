using System.ServiceProcess;

namespace Sitecore.PrintStudio.InDesignProcessingService
{
    /// <summary>
    /// Hands the service to the service host.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            ServiceBase.Run(new InDesignService());
        }
    }
}
