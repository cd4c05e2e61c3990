using System;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;

namespace Belnetia.UnityAPI.SDK.Client.Console.Model
{
    /// <summary>
    /// This class represents a threat entry for a single endpoint, as found in the response of GetThreatHistory.
    /// See <see cref="GetSiteThreatHistoryResponseThreatRecord"/> for more information.
    /// </summary>
    public class GetThreatHistoryResponseModel_Record
    {
        /// <summary>
        /// Allows casting a <see cref="GetSiteThreatHistoryResponseThreatRecord"/> as an <see cref="GetThreatHistoryResponseModel_Record"/>.
        /// </summary>
        public static explicit operator GetThreatHistoryResponseModel_Record( GetSiteThreatHistoryResponseThreatRecord record )
        {
            // The cast forwards to the factory method, so a null record throws
            // ArgumentNullException.
            return FromGetSiteThreatHistoryResponseThreatRecord( record );
        }

        /// <summary>
        /// Copies all properties of a <see cref="GetSiteThreatHistoryResponseThreatRecord"/> into a new <see cref="GetThreatHistoryResponseModel_Record"/>.
        /// </summary>
        /// <param name="record">The record you want to convert.</param>
        /// <returns>A constructed <see cref="GetThreatHistoryResponseModel_Record"/>.</returns>
        public static GetThreatHistoryResponseModel_Record FromGetSiteThreatHistoryResponseThreatRecord( GetSiteThreatHistoryResponseThreatRecord record )
        {
            // record is dereferenced by every assignment below, so null is rejected up front.
            if ( record == null )
            {
                throw new ArgumentNullException( "record" );
            }
            // Unlike the other models, FirstSeen and LastSeen are non-nullable DateTime here, so
            // the record always carries a date.
            return new GetThreatHistoryResponseModel_Record
            {
                EndpointId = record.EndpointId,
                MachineId = record.MachineId,
                HostName = record.HostName,
                FileName = record.FileName,
                PathName = record.PathName,
                MalwareGroup = record.MalwareGroup,
                FirstSeen = record.FirstSeen,
                LastSeen = record.LastSeen,
                ExtendedInfo = record.ExtendedInfo
            };
        }

        /// <summary>Copy of GetSiteThreatHistoryResponseThreatRecord.EndpointId.</summary>
        public string EndpointId { get; private set; }

        /// <summary>Copy of GetSiteThreatHistoryResponseThreatRecord.MachineId.</summary>
        public string MachineId { get; private set; }

        /// <summary>Copy of GetSiteThreatHistoryResponseThreatRecord.HostName.</summary>
        public string HostName { get; private set; }

        /// <summary>Copy of GetSiteThreatHistoryResponseThreatRecord.FileName.</summary>
        public string FileName { get; private set; }

        /// <summary>Copy of GetSiteThreatHistoryResponseThreatRecord.PathName.</summary>
        public string PathName { get; private set; }

        /// <summary>Copy of GetSiteThreatHistoryResponseThreatRecord.MalwareGroup.</summary>
        public string MalwareGroup { get; private set; }

        /// <summary>Copy of GetSiteThreatHistoryResponseThreatRecord.FirstSeen.</summary>
        public DateTime FirstSeen { get; private set; }

        /// <summary>Copy of GetSiteThreatHistoryResponseThreatRecord.LastSeen.</summary>
        public DateTime LastSeen { get; private set; }

        /// <summary>Copy of GetSiteThreatHistoryResponseThreatRecord.ExtendedInfo.</summary>
        public GetSiteThreatHistoryResponseThreatRecordExtendedInfo ExtendedInfo { get; private set; }
    }
}
