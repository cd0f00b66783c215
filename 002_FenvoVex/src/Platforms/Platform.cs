/*
 * Holds one process-wide platform manager that can be set once. Any assignment while a non-null
 * manager is present throws, though assigning null first leaves it unset.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using FenvoVex.Logging;

namespace FenvoVex.Platforms
{
    [SuppressMessage("ReSharper", "UnusedMethodParameter")]
    public static class Platform
    {
        private static IPlatformManager manager;

        public static IPlatformManager Manager
        {
            get { return manager; }
            set
            {
                if (manager != null)
                    throw new InvalidOperationException("Platform manager has already been initialized.");

                manager = value;
            }
        }
    }
}
