/*
 * Describes a data module for measurements: the current Messung record, a settable DatenMessungen,
 * and lookups of measuring devices by id, chosen interface and device constants.
 */
using System.Collections.Generic;
using LorleVel;
using QuaneNo.Records.Anlage.EntityEnhanced;

namespace QuaneNo.Records.Anlage.MessungHandler
{
    /// <summary>
    /// Interface für DataModule
    /// </summary>
    public interface IDataModulMessungen : IDataModul
    {
        EntityEnhanced.RecordMessung Messung { get; }

        DatenMessungen DatenMessungen { get; set; }

        List<EntityEnhanced.RecordMessgeraet> GetMessgeraetNachId(int id);
        List<int> GetMessgeraetSchnittstelle(int? chosen);
        string GetDeviceConstants(int? messgeraetId);
    }


}
