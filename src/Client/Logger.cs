using System;

namespace Brivono.Client.SDK
{
    /// <summary>
    /// Writes errors with their exception to the standard error stream.
    /// </summary>
    public static class Logger
    {
        public static void LogError(string message, Exception ex)
        {
            Console.Error.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss} ERROR {message}: {ex}");
        }
    }
}
