/*
 * One entry in the policies list: an Id, a Name, an Editable flag, nullable created and modified
 * dates, and a list of integers in BlockedCategories.
 */
namespace Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models
{
    using System;
    using System.Collections.Generic;

    public class GetGsmDnspPoliciesResponsePolicy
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
        /// Starts as an empty list, so a policy with no blocked categories enumerates to nothing
        /// rather than null.
        /// </summary>
        public IEnumerable<int> BlockedCategories
        {
            get;
            private set;
        } = new List<int>();
    }
}
