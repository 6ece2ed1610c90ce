/*
 * Links two AutoCompleteTextViews, one for the Kesa manufacturer and one for the type, and reports
 * each edit through the four setter callbacks. The constructor fetches VmKesa from the controller,
 * lets LoadRecord decide from the receiver whether the fang or the kessel lists apply, and fills
 * the manufacturer suggestions. When the text exactly matches a known manufacturer with an id, its
 * filtered types become the type suggestions. A type that then matches exactly is written back
 * through VmKesa.WriteRecord. Unregister detaches both text handlers; until it is called, the
 * views keep calling into this helper.
 */
using Android.Widget;
using AlvaDor.Views.Adapter;
using BraneRa;
using PDF.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using LorleVel;
using ValreVio;
using MeldaVex.DBConnection;
using JALVORO.Controller;

namespace AlvaDor.Views.Helper
{
    internal class KesaHelper
    {
        private AdpRecTextAdapter adapter;
        private readonly AutoCompleteTextView actvKesakesselhersteller;
        private readonly AutoCompleteTextView actvKesakesseltyp;
        private readonly List<IKesaHersteller> hersteller = new();
        private VmKesa vmKesa;
        /// <summary>
        /// Result of LoadRecord. It selects the fang or kessel sources and the DtAnlage input type
        /// 23 or 34.
        /// </summary>
        private bool fuerFang;
        private IKesaHersteller selectedHersteller;
        /// <summary>
        /// Types of the currently matched manufacturer. It stays null until a manufacturer with a
        /// Herstellerid is matched, so type ids remain null before that.
        /// </summary>
        private IList<IKesa> typen;
        /// <summary>
        /// True when VmKesa supplied manufacturers. Only then are typed names looked up and types
        /// loaded.
        /// </summary>
        private bool kesa;
        /// <summary>
        /// Set when mandatoryList contains name. The manufacturer field is then marked again after
        /// each edit.
        /// </summary>
        private bool mandatory;
        private readonly List<string> mandatoryList;
        private readonly ActivityBase myActivity;
        private readonly string name;
        private readonly Action<string> setHersteller;
        private readonly Action<int?> setHerstellerId;
        private readonly Action<string> setType;
        private readonly Action<int?> setTypId;

        public KesaHelper(IKesaReceiver kesaReceiver, ActivityBase myactivity, AutoCompleteTextView actvKesakesselhersteller,
        AutoCompleteTextView actvKesakesseltyp, Action<string> setHersteller, Action<int?> setHerstellerId, Action<string> setType,
        Action<int?> setTypId, string name, List<string> mandatoryList)
        {
            myActivity = myactivity;
            this.actvKesakesselhersteller = actvKesakesselhersteller;
            this.actvKesakesseltyp = actvKesakesseltyp;
            this.setHersteller = setHersteller;
            this.setHerstellerId = setHerstellerId;
            this.setTypId = setTypId;
            this.setType = setType;
            this.name = name;
            this.mandatoryList = mandatoryList;
            // LoadRecord must run before CreateKesaHersteller, which reads fuerFang.
            vmKesa = myactivity.Ctrl.GetViewModel(10020) as VmKesa;
            fuerFang = vmKesa.LoadRecord(kesaReceiver);
            CreateKesaHersteller();
        }

        public void Unregister()
        {
            actvKesakesselhersteller.TextChanged -= DoHerstellerChanged;
            actvKesakesseltyp.TextChanged -= DoOnTypChanged;
        }

        private void CreateKesaHersteller()
        {
            if (mandatoryList != null && mandatoryList.Contains(name)) mandatory = true;
            kesa = fuerFang
                ? vmKesa.KesaFangHersteller.Any()
                : vmKesa.KesaKesselHersteller.Any();
            if (kesa)
            {
                if (fuerFang) foreach (var p in vmKesa.KesaFangHersteller) hersteller.Add(p);
                else foreach (var p in vmKesa.KesaKesselHersteller) hersteller.Add(p);
            }
            else
            {
                // When VmKesa has no manufacturers, DtAnlage entries become RecKesa items that
                // carry only Bezeichnung. In that case kesa stays false, so no ids or types are
                // resolved.
                foreach (var p in myActivity.Ctrl.Dm.DmObjekt.DtAnlage.EingabeNachTyp((short)(fuerFang ? 23 : 34)))
                {
                    hersteller.Add(new RecKesa { Bezeichnung = p.Wert });
                }
            }
            adapter = new AdpRecTextAdapter(myActivity, hersteller);
            actvKesakesselhersteller.Adapter = adapter;
            // The type field starts with no suggestions until a manufacturer is matched.
            var akdapter = new AdpActv(myActivity, new List<string>().Distinct().ToArray());
            actvKesakesseltyp.Adapter = akdapter;
            if (mandatory) FormatHelper.TvMandatoryField(actvKesakesselhersteller);
            actvKesakesselhersteller.TextChanged += DoHerstellerChanged;
            actvKesakesseltyp.TextChanged += DoOnTypChanged;
        }

        private void DoOnTypChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            try
            {
                var searchTerm = actvKesakesseltyp.Text;
                setType(searchTerm);
                adapter.Filter.InvokeFilter(searchTerm);
                // Matching against Anzeige is exact and case-sensitive, so a partial entry yields
                // a null type id.
                var s = typen?.FirstOrDefault(p => p.Anzeige.Equals(searchTerm));
                var i = s?.Id;
                setTypId(i);
                // The record is written only for a matched type, paired with the last matched
                // manufacturer.
                if (i != null) vmKesa.WriteRecord(selectedHersteller, s);
                if (mandatory) FormatHelper.TvMandatoryField(actvKesakesselhersteller);
            }
            catch (Exception ex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(ex);
            }
        }

        private void DoHerstellerChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            var searchTerm = actvKesakesselhersteller.Text;
            // Reset on every edit, so text that matches no manufacturer reports a null id through
            // setHerstellerId.
            int? herstellerId = null;
            setHersteller(searchTerm);
            adapter.Filter.InvokeFilter(searchTerm);
            if (kesa)
            {
                selectedHersteller = hersteller.FirstOrDefault(p => p.Anzeige.Equals(searchTerm));
                if (selectedHersteller != null)
                {
                    // The cast requires manufacturer entries to implement IKesa as well.
                    herstellerId = ((IKesa)selectedHersteller).Herstellerid;
                    if (herstellerId != null)
                    {
                        typen = vmKesa.GetFilteredType(fuerFang, herstellerId, "");
                        // This local adapter shadows the field, so the field still refers to the
                        // manufacturer adapter.
                        var adapter = new AdpRecTextAdapter(myActivity, typen);
                        actvKesakesseltyp.Adapter = adapter;
                    }
                }
            }
            setHerstellerId(herstellerId);
            if (mandatory) FormatHelper.TvMandatoryField(actvKesakesselhersteller);
        }
    }
}
