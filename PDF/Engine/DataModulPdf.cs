/*
 * Data module backed by a PDF parser that renders documents to bitmaps, moves data back from PDF
 * files and records generated files as RecordBefund rows in the database. SaveBefund derives the
 * name, type and ids from the parser result's properties, the destination file name and the master
 * record. Both MoveData variants invoke the after-move callback with the parser's result
 * regardless of success.
 */
using BraneRa;
using PDF.Parser.Interfaces;
using PDF.Parser.Parser;
using PDFParser;
using PDFParser.Frm.Formfields;
using System;
using System.Collections.Generic;
using System.IO;
using LorleVel;
using ValreVio;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using static PDF.Parser.Parser.BaseParser;

namespace PDF.Engine {
    public class DataModulPdf : DataModulParser {
        public DataModulPdf(DbController ctrl) : base(ctrl) { }

        public List<object> DocumentToBmp(FileInfo fi, double dpi, object progressHandler) {
            // Relies on CreateParser returning a PdfParser; the cast fails for any other parser
            // type.
            return ((PdfParser)Parser)?.DocumentToBitmap(fi, dpi, (IProgressHandler)progressHandler);
        }

        public void SaveBefund(ParserFileInfo parserFile, IBefundParams masterRec) {
            int? id = null;
            try {
                // If the master record's id cannot be converted, the reference id stays null
                // instead of aborting the save.
                id = Convert.ToInt32(masterRec.Id);
            } catch { }
            parserFile.Properties.TryGetValue("BEZEICHNUNG", out object name);
            // A missing or blank BEZEICHNUNG falls back to the destination, and a blank ART falls
            // back to PDF.
            if (string.IsNullOrWhiteSpace(name?.ToString())) {
                name = parserFile.Destination;
            }
            parserFile.Properties.TryGetValue("ART", out object type);
            if (string.IsNullOrWhiteSpace(type?.ToString())) {
                type = "PDF";
            }

            using (var connnection = DbConn.OpenDataConnection()) {
                using (var transaction = connnection.GetDataTransaction(false)) {
                    // The record id comes from the numeric tail of the destination file name. The
                    // date is the current time and the year is the current calendar year.
                    var befund = new RecordBefund()
                    {
                        Id = GetIdFromFilename(parserFile.Destination.ToString()),
                        Objekt = masterRec.Objekt,
                        Datum = DateTime.Now,
                        Table = ValreVio.TableFactory.GetTableBefund(Controller.DevInfo.DbLoader.DbVersion),
                        Art = type.ToString(),
                        Jahr = (short)DateTime.Today.Year,
                        Name = name.ToString(),
                        Referenzid = id
                    };
                    befund.SetDateiname(Path.GetFileName(parserFile.Destination.ToString()));
                    transaction.PostUpdates(befund);
                }
            }
        }

        public bool MoveData(FileInfo pdfFile, object progresshandler) {
            ((PdfParser)Parser).SetDoc(null);
            var result = ((PdfParser)Parser).MoveData(
                pdfFile, VorlagenDir, LogDir, (IProgressHandler)progresshandler);
            DoAfterMove?.Invoke(DoAfterMoveParam, result);
            return result.Success == ParserSucess.MovedBack;
        }

        protected override IParser CreateParser() {
            return new PdfParser(Controller.DataProvider, VorlagenDir);
        }

        public override ParserFileInfo MoveData(object progresshandler) {
            var globalContentHolder = BraneRa.SingletonProvider<MeldaVex.DBConnection.GlobalContentHolder>.Instance;
            var result = Parser.MoveData((IProgressHandler)progresshandler, globalContentHolder.RecordsToRefresh); 
            // Only a successful move posts the status message and triggers a sync.
            if (result.Success == ParserSucess.MovedBack) {
                Controller.HandleAction(UnitTypeDefs.AID_STATUSMESSAGE, "PDF erstellt: " + result.FormularName);
                Controller.HandleAction(UnitTypeDefs.SRV_SYNC, null);
            }
            DoAfterMove?.Invoke(DoAfterMoveParam, result);
            return result;
        }
    }
}
