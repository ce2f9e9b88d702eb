/*
 * Decides whether a comma-separated list of configuration names applies to this machine. Each of
 * four known names must be both in the list and have its flag set on a MachineConfiguration
 * created once per analyzer.
 */
using System;

namespace Sage.Install.Sparrow.Libraries
{
    public class MachineConfigurationAnalyzer
    {
        private const string AccountingServer = "ACC_SERVER";
        private const string AccountingWorkstationPartial = "ACC_WORKSTATION_PARTIAL";
        private const string AccountingWorkstationFull = "ACC_WORKSTATION_FULL";
        private const string Estimating = "ESTIMATING";

        private readonly MachineConfiguration _machineConfig;

        /// <summary>
        /// The configuration object is built here and reused by every IsValidConfig call on this
        /// instance.
        /// </summary>
        public MachineConfigurationAnalyzer()
        {
            _machineConfig = new MachineConfiguration();
        }

        public bool IsValidConfig(string sAppliesToConfigurations)
        {
            bool match = false;

            try
            {
                // A null or empty list means no restriction, so it applies to every machine.
                if (String.IsNullOrEmpty(sAppliesToConfigurations))
                {
                    return true;
                }

                // Checks run in fixed order and return at the first hit; for
                // "ESTIMATING,ACC_SERVER" on a machine with only Estimating set, the last check
                // succeeds.
                if (CheckConfiguration(AccountingServer, sAppliesToConfigurations) && _machineConfig.AccountingServer)
                {
                    return true;
                }
                if (CheckConfiguration(AccountingWorkstationPartial, sAppliesToConfigurations) && _machineConfig.AccountingWorkstationPartial)
                {
                    return true;
                }
                if (CheckConfiguration(AccountingWorkstationFull, sAppliesToConfigurations) && _machineConfig.AccountingWorkstationFull)
                {
                    return true;
                }
                if (CheckConfiguration(Estimating, sAppliesToConfigurations) && _machineConfig.Estimating)
                {
                    return true;
                }
            }
            catch
            {
            }

            // Reached when no check succeeds or an exception was swallowed, giving false.
            return match;
        }

        private bool CheckConfiguration(string sConfiguration, string sAppliesToConfigurations)
        {
            bool match = false;

            try
            {
                // Entries are not trimmed, so "ACC_SERVER, ESTIMATING" yields " ESTIMATING", which
                // never equals ESTIMATING.
                string[] arrAppliesToConfigurations = sAppliesToConfigurations.Split(',');

                foreach (string sAppliesToConfiguration in arrAppliesToConfigurations)
                {
                    // The comparison ignores case, so "acc_server" matches.
                    if (String.Compare(sConfiguration, sAppliesToConfiguration, true) == 0)
                    {
                        match = true;
                        break;
                    }
                }
            }
            catch
            {
            }

            return match;
        }
    }
}
