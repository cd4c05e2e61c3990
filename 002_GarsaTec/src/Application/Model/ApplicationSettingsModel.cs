/*
 * Holds the application's persisted settings as a root object with one property per section
 * (window and general, options, account, recurrence, sites, reports, emails, mail server), plus a
 * separate template manifest record. Each class defaults its strings to null and implements Clone
 * as a shallow MemberwiseClone, so a copy shares nested objects and lists with its source. The
 * account and mail-server sections turn a SecureString into storable text and back. They do this
 * by putting it inside a PSCredential, running it through PowerShell's CliXml serializer, and
 * reading or writing the serialized Password element.
 */
using System;
using System.IO;
using System.Management.Automation;
using System.Reflection;
using System.Security;
using System.Xml;
using GarsaTec.Presentation.Model;

namespace GarsaTec.Application.Model
{
    /// <summary>
    /// Root of the settings tree; every section property starts as a fresh default instance, so a
    /// newly built model has no null sections.
    /// </summary>
    public class ApplicationSettingsModel : ICloneable
    {
        /// <summary>
        /// Shallow copy: the clone points to the same section objects as the original, so a change
        /// made through a section of either is seen by both; clone each section as well to get an
        /// independent copy.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        public ApplicationSettingsModel_Overall Overall { get; set; } = new ApplicationSettingsModel_Overall();
        public ApplicationSettingsModel_Settings Settings { get; set; } = new ApplicationSettingsModel_Settings();
        public ApplicationSettingsModel_Account Account { get; set; } = new ApplicationSettingsModel_Account();
        public ApplicationSettingsModel_Recurrence Recurrence { get; set; } = new ApplicationSettingsModel_Recurrence();
        public ApplicationSettingsModel_Sites Sites { get; set; } = new ApplicationSettingsModel_Sites();
        public ApplicationSettingsModel_Reports Reports { get; set; } = new ApplicationSettingsModel_Reports();
        public ApplicationSettingsModel_Emails Emails { get; set; } = new ApplicationSettingsModel_Emails();
        public ApplicationSettingsModel_EmailServer EmailServer { get; set; } = new ApplicationSettingsModel_EmailServer();
    }

    public class ApplicationSettingsModel_Settings : ICloneable
    {
        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// The only option in this section that starts enabled.
        /// </summary>
        public bool AlwaysGeneratePDFs { get; set; } = true;
        public bool HasKeycodeIncludeOptionEnabled { get; set; } = false;
        public bool IsSilentModeEnabled { get; set; } = false;
    }

    public class ApplicationSettingsModel_Overall : ICloneable
    {
        public object Clone()
        {
            return MemberwiseClone();
        }

        public bool IsWindowMaximized { get; set; } = false;
        public bool IsSidebarCollapsed { get; set; } = false;
        /// <summary>
        /// ShowWelcomePage is the only flag in this section that starts true.
        /// </summary>
        public bool ShowWelcomePage { get; set; } = true;

        /// <summary>
        /// These defaults are MAINWINDOW_DEFAULT_HEIGHT and MAINWINDOW_DEFAULT_WIDTH in
        /// GlobalConstants.
        /// </summary>
        public double WindowHeight { get; set; } = GlobalConstants.MAINWINDOW_DEFAULT_HEIGHT;
        public double WindowWidth { get; set; } = GlobalConstants.MAINWINDOW_DEFAULT_WIDTH;
        public string SkyAuthBaseUri { get; set; } = "https://auth.reporter-cloud.example/";
        public string SkyVersionBaseUri { get; set; } = "https://version.reporter-cloud.example";
    }

    public class ApplicationSettingsModel_Recurrence : ICloneable
    {
        /// <summary>
        /// Custom .NET time format with a 12-hour clock and the culture's AM/PM designator, so
        /// 14:30 formats as 02:30 PM under an English culture.
        /// </summary>
        public const string ReportTimeFormat = "hh:mm tt";

        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// The schedule is held as three plain strings, and each is null until something assigns
        /// it.
        /// </summary>
        public string ReportingPeriod { get; set; } = null;
        public string ScheduledReportingDay { get; set; } = null;
        public string ScheduledReportingTime { get; set; } = null;
    }

    public class ApplicationSettingsModel_Account : ICloneable
    {
        public object Clone()
        {
            return MemberwiseClone();
        }

        public string UserName { get; set; } = null;
        public string PasswordEncrypted { get; set; } = null;

        public string ClientId { get; set; } = null;
        public string ClientSecretEncrypted { get; set; } = null;

        public string GSMKeycode { get; set; } = null;

        /// <summary>
        /// Wraps the SecureString in a PSCredential whose user name is a placeholder that is thrown
        /// away, and serializes it to CliXml. It then parses that XML and returns the text of the
        /// Props child whose N attribute is Password, which is the serializer's encoded form of the
        /// secret. On any exception it logs and returns an empty string, which DecryptPassword maps
        /// back to an empty SecureString.
        /// </summary>
        public static string EncryptPassword(SecureString password)
        {
            try
            {
                string psCredentialXML = System.Management.Automation.PSSerializer.Serialize(new System.Management.Automation.PSCredential("dummy", password));

                // Setting XmlResolver to null on both the document and the reader stops the load
                // from fetching external DTDs or entities.
                XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };

                using (StringReader stringReader = new StringReader(psCredentialXML))
                using (XmlReader xmlReader = XmlReader.Create(stringReader, new XmlReaderSettings { XmlResolver = null }))
                    xmlDoc.Load(xmlReader);

                // Objs, Obj and Props follow the CliXml layout of a serialized PSCredential; a
                // missing element gives null from the indexer, and the resulting
                // NullReferenceException is caught below.
                return xmlDoc["Objs"]["Obj"]["Props"].SelectSingleNode("*[@N = \"Password\"]").InnerText;
            }
            catch (Exception ex)
            {
                GarsaTec.Infrastructure.Logger.LogString($"ApplicationSettingsModel ({MethodBase.GetCurrentMethod().Name}): Password could not be encrypted. Exception occurred: {ex.ToString()}");
            }

            return string.Empty;
        }

        /// <summary>
        /// Inverse of EncryptPassword. Instead of decoding the text directly, it serializes a
        /// credential around an empty SecureString to get template XML, puts the stored text into
        /// that XML's Password element, and lets PSSerializer.Deserialize rebuild the secret. Null
        /// or empty input and any failure both return an empty SecureString, so callers cannot tell
        /// a missing password from one that failed to decode.
        /// </summary>
        public static SecureString DecryptPassword(string passwordEncrypted)
        {            
            try
            {
                if (string.IsNullOrEmpty(passwordEncrypted))
                {
                    return new SecureString();
                }

                // This empty SecureString exists only to produce the template XML and is disposed
                // when the block ends; the returned value is the separate object built by
                // deserialization.
                using (SecureString s = new SecureString())
                {
                    string psCredentialXML = System.Management.Automation.PSSerializer.Serialize(new System.Management.Automation.PSCredential("dummy", s));
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                    
                    using (StringReader stringReader = new StringReader(psCredentialXML))
                    using (XmlReader xmlReader = XmlReader.Create(stringReader, new XmlReaderSettings { XmlResolver = null }))
                        xmlDoc.Load(xmlReader);
                    
                    // Only the empty password value is overwritten; the type names and placeholder
                    // user name stay as the serializer wrote them, so the document keeps the
                    // layout Deserialize expects.
                    xmlDoc["Objs"]["Obj"]["Props"].SelectSingleNode("*[@N = \"Password\"]").InnerText = passwordEncrypted;
                    using (StringWriter stringWriter  = new StringWriter())
                    {
                        xmlDoc.Save(stringWriter);

                        PSObject psObject = (PSObject)System.Management.Automation.PSSerializer.Deserialize(stringWriter.ToString());
                        // dynamic resolves Password at run time; any failure in that lookup or in
                        // converting the result to SecureString is thrown and caught below.
                        return ((dynamic)psObject).Password;
                    }
                }
            }
            catch (Exception ex)
            {
                GarsaTec.Infrastructure.Logger.LogString($"ApplicationSettingsModel ({MethodBase.GetCurrentMethod().Name}): Password could not be decrypted. Exception occurred: {ex.ToString()}");
            }

            return new SecureString();
        }
    }

    public class ApplicationSettingsModel_Sites : ICloneable
    {
        public object Clone()
        {
            return MemberwiseClone();
        }

        public string GSMName { get; set; } = null;
        public bool IncludeInactiveSites { get; set; } = false;

        /// <summary>
        /// Starts null rather than empty, so readers must check for null, and a cloned section
        /// shares this same list instance.
        /// </summary>
        public System.Collections.Generic.List<SiteModel> SiteList { get; set; } = null;
    }

    public class ApplicationSettingsModel_Reports : ICloneable
    {
        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Null until assigned, and shared by reference with any clone of this section.
        /// </summary>
        public System.Collections.Generic.List<TemplateModel> TemplateList { get; set; } = null;
    }

    public class ApplicationSettingsModel_Emails : ICloneable
    {
        public object Clone()
        {
            return MemberwiseClone();
        }

        public string EmailSubject { get; set; } = null;
        public string EmailBody { get; set; } = null;

        public string ToEmailRecipient { get; set; } = null;

        /// <summary>
        /// All BCC recipients are held in a single string, with two separate switches next to it.
        /// </summary>
        public string BCCEmailRecipients { get; set; } = null;
        public bool EnableEmailingBCCList { get; set; } = false;
        public bool ShouldEmailBCCListOnNewSites { get; set; } = false;
    }

    public class ApplicationSettingsModel_EmailServer : ICloneable
    {
        public object Clone()
        {
            return MemberwiseClone();
        }

        public string EmailUserName { get; set; } = null;
        public string EmailUserPasswordEncrypted { get; set; } = null;

        public string EmailServerName { get; set; } = null;
        /// <summary>
        /// The port is stored as a string, not a number, and is null until configured.
        /// </summary>
        public string EmailServerPort { get; set; } = null;

        public string FromEmailAddress { get; set; } = null;

        public bool IsSMTPEnabled { get; set; } = false;
        public bool IsTLSEnabled { get; set; } = false;

        /// <summary>
        /// Same CliXml round trip as the account section's EncryptPassword, including the
        /// empty-string result on failure; both log under the ApplicationSettingsModel label.
        /// </summary>
        public static string EncryptPassword(SecureString password)
        {
            try
            {
                string psCredentialXML = System.Management.Automation.PSSerializer.Serialize(new System.Management.Automation.PSCredential("dummy", password));

                XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };

                using (StringReader stringReader = new StringReader(psCredentialXML))
                using (XmlReader xmlReader = XmlReader.Create(stringReader, new XmlReaderSettings { XmlResolver = null }))
                    xmlDoc.Load(xmlReader);

                return xmlDoc["Objs"]["Obj"]["Props"].SelectSingleNode("*[@N = \"Password\"]").InnerText;
            }
            catch (Exception ex)
            {
                GarsaTec.Infrastructure.Logger.LogString($"ApplicationSettingsModel ({MethodBase.GetCurrentMethod().Name}): Password could not be encrypted. Exception occurred: {ex.ToString()}");
            }

            return string.Empty;
        }

        /// <summary>
        /// Mirrors the account section's DecryptPassword: it builds a template credential, puts the
        /// stored text into the Password element and deserializes back to a SecureString. Empty
        /// input or any error returns an empty SecureString.
        /// </summary>
        public static SecureString DecryptPassword(string passwordEncrypted)
        {
            try
            {
                if (string.IsNullOrEmpty(passwordEncrypted))
                {
                    return new SecureString();
                }

                using (SecureString s = new SecureString())
                {
                    string psCredentialXML = System.Management.Automation.PSSerializer.Serialize(new System.Management.Automation.PSCredential("dummy", s));
                    XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };

                    using (StringReader stringReader = new StringReader(psCredentialXML))
                    using (XmlReader xmlReader = XmlReader.Create(stringReader, new XmlReaderSettings { XmlResolver = null }))
                        xmlDoc.Load(xmlReader);
                    
                    xmlDoc["Objs"]["Obj"]["Props"].SelectSingleNode("*[@N = \"Password\"]").InnerText = passwordEncrypted;
                    using (StringWriter stringWriter = new StringWriter())
                    {
                        xmlDoc.Save(stringWriter);

                        PSObject psObject = (PSObject)System.Management.Automation.PSSerializer.Deserialize(stringWriter.ToString());
                        return ((dynamic)psObject).Password;
                    }
                }
            }
            catch (Exception ex)
            {
                GarsaTec.Infrastructure.Logger.LogString($"ApplicationSettingsModel ({MethodBase.GetCurrentMethod().Name}): Password could not be decrypted. Exception occurred: {ex.ToString()}");
            }

            return new SecureString();
        }
    }

    /// <summary>
    /// Describes one report template; every text field starts null and Size starts at 0, so an
    /// unfilled manifest carries no name, path or size.
    /// </summary>
    public class TemplateManifestModel : ICloneable
    {
        public object Clone()
        {
            return MemberwiseClone();
        }

        public string ReportName { get; set; } = null;
        public string ShortDescription { get; set; } = null;
        public string FullDescription { get; set; } = null;
        public string Author { get; set; } = null;
        public string CompanyName { get; set; } = null;
        public string ThumbnailLocation { get; set; } = null;
        public string ReportGeneratedNameAlias { get; set; } = null;
        public string Version { get; set; } = null;
        public string Copyright { get; set; } = null;
        public string FolderPath { get; set; } = null;
        public long Size { get; set; } = 0;
    }
}
