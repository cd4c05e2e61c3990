/*
 * One policy entry: a PolicyId, PolicyName, PolicyDescription, PolicyType and a nullable
 * DateCreated, plus five separate flags: LivePolicy, PendingPolicy, Deleted, Canned and
 * DefaultSetting. Every property has a private setter. Unset flags read false and an unset date
 * reads null.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System;

    public class GetGsmPoliciesResponsePolicy
    {
        public string PolicyId
        {
            get;
            private set;
        }

        public DateTime? DateCreated
        {
            get;
            private set;
        }

        public string PolicyName
        {
            get;
            private set;
        }

        /// <summary>
        /// Nothing in this type keeps LivePolicy and PendingPolicy exclusive of each other.
        /// </summary>
        public bool LivePolicy
        {
            get;
            private set;
        }

        public bool PendingPolicy
        {
            get;
            private set;
        }

        public string PolicyDescription
        {
            get;
            private set;
        }

        public bool Deleted
        {
            get;
            private set;
        }

        public bool Canned
        {
            get;
            private set;
        }

        public bool DefaultSetting
        {
            get;
            private set;
        }

        public string PolicyType
        {
            get;
            private set;
        }
    }
}
