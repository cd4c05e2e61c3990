using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Management.Automation.Runspaces;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;

namespace Belnetia.UnityAPI.PowerShell.Helpers
{
    /// <summary>
    /// Provides utility methods for swapping property values between two objects
    /// </summary>
    public static class ObjectUtilities
    {
        /// <summary>
        /// Copy properties from one object to another
        /// </summary>
        /// <param name="objToClone">The object to clone.</param>
        /// <param name="objClone">The clone object where properties will be swapped, swapped properties will override existing values on the target object</param>
        public static void Copy(Object objToClone, Object objClone)
        {
            if (objToClone == null)
            {
                throw new ArgumentNullException("objToClone");
            }

            if (objClone == null)
            {
                throw new ArgumentNullException("objClone");
            }

            // Non-public properties of the source are read too, but the target lookup below finds
            // public properties only.
            foreach (PropertyInfo originalProp in objToClone.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                // A property that cannot be set on the source is skipped even if the target could
                // take it.
                if (!originalProp.CanWrite)
                {
                    continue;
                }

                // Matching is by name only. A target property of another type makes SetValue
                // throw, and a read-only one throws as well.
                PropertyInfo cloneProp = objClone.GetType().GetProperty(originalProp.Name);
                
                if (cloneProp == null)
                {
                    continue;
                }

                // Values are assigned as they are, so reference-type properties end up shared by
                // both objects.
                var valueToClone = originalProp.GetValue(objToClone);

                cloneProp.SetValue(objClone, valueToClone);
            }        
        }

        /// <summary>
        /// Converts the secure string to plain string.
        /// </summary>
        /// <param name="secureString">The secure text to be converted.</param>
        /// <returns>Returns the plain string.</returns>

        public static string ConvertSecureToPlainString(SecureString secureString)
        {
            // Starts at zero so the finally block frees nothing if the conversion fails before the
            // buffer exists.
            IntPtr ptr = System.IntPtr.Zero;
            if (secureString == null)
            {
                throw new ArgumentNullException("secureString");
            }

            try
            {
                ptr = Marshal.SecureStringToGlobalAllocUnicode(secureString);
                // The returned managed string is an unprotected copy that stays in memory until it
                // is collected.
                return Marshal.PtrToStringUni(ptr);
            }
            finally
            {
                // Clears the unmanaged copy of the text before freeing it, on success and on
                // failure alike.
                Marshal.ZeroFreeGlobalAllocUnicode(ptr);
            }
        }

        public static SecureString ConvertPlainStringToSecure(string plainString)
        {
            // Created before the null check, so on null input this instance is never disposed.
            var secureString = new SecureString();

            if (plainString == null)
            {
                throw new ArgumentNullException("plainString");
            }

            foreach (char c in plainString)
            {
                secureString.AppendChar(c);
            }

            return secureString;
        }

        /// <summary>
        /// Get the version of the Assembly 
        /// </summary>
        /// <returns></returns>
        public static Version GetAssemblyVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version;
        }

        /// <summary>
        /// Get the Version of the Assembly 
        /// </summary>
        /// <returns></returns>
        public static string GetAssemblyVersionString()
        {
            // First() throws if the assembly has no file version attribute.
            return Assembly.GetExecutingAssembly().GetCustomAttributes<AssemblyFileVersionAttribute>().First().Version;
        }

        /// <summary>
        /// Formatted product version details, format "Version {0}"
        /// </summary>
        /// <returns>string</returns>
        public static string GetFormattedAssemblyVersionDetails()
        {
            return string.Format(CultureInfo.InvariantCulture, "Version {0}", GetAssemblyVersion().ToString());
        }
    }
}
