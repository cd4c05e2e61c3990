/*
 * Same members as GetGsmDnspPoliciesResponsePolicy, but a separate type: Id, Name, Editable,
 * nullable dates and BlockedCategories integers, all with private setters.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System;
    using System.Collections.Generic;

    public class GetGsmDnspPolicyResponsePolicy
    {
        public string Id
        {
            get;
            private set;
        }

        public string Name
        {
            get;
            private set;
        }

        public bool Editable
        {
            get;
            private set;
        }

        public DateTime? CreatedDate
        {
            get;
            private set;
        }

        public DateTime? ModifiedDate
        {
            get;
            private set;
        }

        /// <summary>
        /// Starts empty rather than null.
        /// </summary>
        public IEnumerable<int> BlockedCategories
        {
            get;
            private set;
        } = new List<int>();
    }
}
