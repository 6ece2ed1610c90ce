using MeldaVex.DBLoader;
using ScriptEngine;
using PDF.Parser.Interfaces;
using MeldaVex.DBConnection;
using PDF.Records.EntityEnhanced;
using PDF.Records.TableEnhanced;
using QuaneNo.Base;

namespace PDF.Engine.RecordSets
{
    /// <summary>
    /// Loads PEmission records into a version-specific record list whose posted changes go to
    /// DoOnPostChanges. CheckRecord can also clear a record's update state before it is written.
    /// </summary>
    public class RsEmission : ParserRecordSet<PEmission>
    {

        public RsEmission(DbController cont, IScriptData scriptData, PrepareLoadDelegate doOnPrepareLoad, string tableName)
            : base(cont, scriptData, doOnPrepareLoad, tableName)
        {
        }

        protected override RecordList<PEmission> LoadDbList()
        {
            RecordList<PEmission> list = new RecordList<PEmission>(DbConn, TableFactoryPdf.GetTableObjEmission(Controller.DevInfo.DbLoader.DbVersion));
            list.PostChanges += DoOnPostChanges;
            InternalLoadList(list);
            return list;

        }

        /// <summary>
        /// A record whose key id is -1 gets UpdateState None. A record whose Em_abgastemp and
        /// Em_heizraumtemp are both null also gets None, while a record with either value keeps its
        /// state.
        /// </summary>
        protected override void CheckRecord(PEmission rec)
        {
            if (rec.GetKeyId() == -1)
            {
                rec.UpdateState = RecordBase.UpdateStates.None;
                return;
            }
            if (!rec.Em_abgastemp.HasValue)
            {
                if (!rec.Em_heizraumtemp.HasValue)
                {
                    rec.UpdateState = RecordBase.UpdateStates.None;
                }
            }
        }

    }
}
