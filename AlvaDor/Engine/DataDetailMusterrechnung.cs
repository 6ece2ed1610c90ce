/*
 * Builds a new order from a stored template for one schedule type. It loads the first matching
 * template, then that template's price rows. It asks the price calculation to create an order for
 * the object and copies the template's texts and terms onto it. It then appends one work item per
 * price row to the caller's list.
 */
using System;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using QuaneNo.Records;
using AlvaDor.Engine.Preisberechnung;
using AlvaDor.Engine.Tables;
using QuaneNo.Base;
using ValreVio;
using LorleVel;
using JALVORO.Engine;

namespace AlvaDor.Engine
{
	public class DataDetailMusterrechnung : DataDetailTable
	{
		public DataDetailMusterrechnung(DbController contr)
			: base(contr)
		{
		}



		/// <summary>
		/// The override is left empty, so posting writes nothing for this table.
		/// </summary>
		protected override void PostTable(IDataTransaction trans)
		{
			//No post of this table
		}

		public RecAuftrag LoadAuftragForTermintyp(short? termintyp, IRecObjektPreis objekt, IPreisberechnung preisberechnung, RecordList<RecordArbeit> arbeiten)
		{
			try
			{
				RecordList<EMusterrechnung> musterrechnung =
					  new RecordList<EMusterrechnung>(this.DbConn, TablesAppChim.GetTableMusterrechnung());
				musterrechnung.Table.GetParameterByName("@Termintyp").Value = termintyp;
				musterrechnung.Load();
				if (musterrechnung.Count == 0) //Es wird keine Dummy-Rechnung angelegt
					return null;

				// When several templates match the type, only the first loaded row is used.
				var mr = musterrechnung[0];

				RecordList<RecMusterPreis> preise =
					  new RecordList<RecMusterPreis>(this.DbConn, TablesAppChim.GetTableMusterPreis());
				preise.Table.GetParameterByName("@Musterrechnungid").Value = mr.Id;
				preise.Load();

				// Today's month goes into both month arguments, for example 3 and 3 in March.
				var result = preisberechnung.CreateNewAuftrag(objekt, (short)DateTime.Today.Month, (short)DateTime.Today.Month);
				if (result == null)
					return null;

				result.Text = mr.Text;
				result.Termintyp = termintyp;
				result.Fusstext = mr.Fusstext;
				result.Beitext = mr.Beitext;
				result.Skonto = mr.Skonto;
				result.Ertragsgruppe = mr.Ertragsgruppe;
				
				foreach (RecMusterPreis preis in preise)
				{
					RecordArbeit arbeit =
						  new RecordArbeit
						  {
							  Stk = preis.Stk,
							  Kontoname = preis.Kontoname,
							  Tariftyp = preis.Tariftyp,
							  Tarif = preis.Tarif,
							  Bezeichnung = preis.Tarifbez,
							  Detailtext = preis.Detailtext,
							  Hlpreis = preis.Hlpreis,
							  Nlpreis = preis.Nlpreis,
							  Anzahl = preis.Anzahl,
							  Zuschlag = preis.Zuschlag,
							  Einheithl = preis.Einheithl,
							  Lfdnr = preis.Lfdnr,
							  Ustproz = preis.Ustproz,
							  Rechnungstext = preis.Rechnungstext
						  };

					// Items go into the caller's list, not the order; items added before an
					// exception stay there.
					arbeiten.Add(arbeit);
				}

				return result;

			}
			catch (Exception ex)
			{
				// Null comes back here, when no template exists, and when no order is created, so
				// callers cannot tell these cases apart.
				Controller.HandleException(ex);
				return null;
			}
		}
	}
}
