using System;
using System.Linq;

namespace AEDManager
{
    /// <summary>
    /// Exception is thrown when AED connection is lost when attempting to retrieve
    /// data from device.
    /// </summary>
    public class DataNotFoundException : Exception
    {
        /// <summary>
        /// Despite its name, this is raised when the device connection drops during a read. It has
        /// no constructor taking an inner exception, so the cause cannot be chained through it.
        /// </summary>
        public DataNotFoundException()
        {
        }

        public DataNotFoundException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// Exception thrown when writes to config file fail.
    /// </summary>
    public class ConfigurationSaveFailed : Exception
    {
        /// <summary>
        /// Raised when writing the configuration file fails. The inner-exception constructor keeps
        /// the I/O error that caused it.
        /// </summary>
        public ConfigurationSaveFailed()
            : base()
        {
        }

        public ConfigurationSaveFailed(string message)
            : base(message)
        {
        }

        public ConfigurationSaveFailed(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    /// <summary>
    /// Exception thrown when configuration file is invalid.
    /// </summary>
    public class ConfigurationInvalidException : Exception
    {
        /// <summary>
        /// Raised when the configuration file's contents are rejected, as opposed to failing to
        /// save.
        /// </summary>
        public ConfigurationInvalidException()
            : base()
        {
        }

        public ConfigurationInvalidException(string message)
            : base(message)
        {
        }

        public ConfigurationInvalidException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    /// <summary>
    /// Exception thrown when unexpected device state detected.
    /// </summary>
    public class UnExpectedAEDStateException : Exception
    {
        /// <summary>
        /// Raised when the device reports a state the caller did not expect.
        /// </summary>
        public UnExpectedAEDStateException()
            : base()
        {
        }

        public UnExpectedAEDStateException(string message)
            : base(message)
        {
        }

        public UnExpectedAEDStateException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    /// <summary>
    /// Exception thrown when no AED is connected.
    /// </summary>
    public class AEDNotConnectedException : Exception
    {
        /// <summary>
        /// Raised when an operation needs a device and none is attached.
        /// </summary>
        public AEDNotConnectedException()
            : base()
        {
        }

        public AEDNotConnectedException(string message)
            : base(message)
        {
        }

        public AEDNotConnectedException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    /// <summary>
    /// Raised when a device that was attached goes away in the middle of an operation.
    /// </summary>
    public class AEDUnexpectedDisconnectException : Exception
    {
        public AEDUnexpectedDisconnectException()
            : base()
        {
        }

        public AEDUnexpectedDisconnectException(string message)
            : base(message)
        {
        }

        public AEDUnexpectedDisconnectException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
