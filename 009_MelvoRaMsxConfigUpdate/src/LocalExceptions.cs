/*
 * Defines the exception hierarchy for the config update program. Each application-level exception
 * sets its HResult to a fixed base plus a return code that identifies the failure kind: lock,
 * load, save, not initialized, or update.
 */
using System;

namespace MelvoRa.Msx.ConfigUpdate
{
    class CfgUpdateBaseException : Exception
    {
        protected CfgUpdateBaseException(string what) : base(what)
        { }
    }

    class CfgUpdateApplicationException : CfgUpdateBaseException
    {
        /// <summary>
        /// Values run from 1 to 5, starting at ConfigLocked, so no exception type ends up with the
        /// bare base value.
        /// </summary>
        protected enum RetCodes
        {
            ConfigLocked = 1,
            ConfigLoad,
            ConfigSave,
            NotInitialized,
            UpdateCfg
        }

        protected CfgUpdateApplicationException(string what, RetCodes ReturnCode) : base(what)
        {
            // The unchecked cast is needed because 0x88880000 exceeds int.MaxValue and wraps to a
            // negative int. For example, ConfigSave (3) yields 0x88880003.
            HResult = unchecked((int)0x88880000) + (int)ReturnCode;
        }
    }

    class ConfigurationLockedException : CfgUpdateApplicationException
    {
        internal ConfigurationLockedException(string what) : base(what, RetCodes.ConfigLocked)
        { }
    }

    class LoadConfigurationException : CfgUpdateApplicationException
    {
        internal LoadConfigurationException(string what) : base(what, RetCodes.ConfigLoad)
        { }
    }

    class SaveConfigurationException : CfgUpdateApplicationException
    {
        internal SaveConfigurationException(string what) : base(what, RetCodes.ConfigSave)
        { }
    }

    class NotInitializedException : CfgUpdateApplicationException
    {
        internal NotInitializedException(string what) : base(what, RetCodes.NotInitialized)
        { }
    }

    class UpdateConfigException : CfgUpdateApplicationException
    {
        internal UpdateConfigException(string what) : base(what, RetCodes.UpdateCfg)
        { }
    }

}
