using System;
using System.Collections.Generic;
using BraneRa;
using PDF.Parser.Interfaces;
using LorleVel;

namespace PDF.Parser.Parser {
    /// <summary>
    /// Diese Klasse erledigt das Sichern und Wiederherstellen von eingegebenen Formularwerten, wenn noch keine Messung angelegt wurde.
    /// Dabei wird erkannt, dass der Datensatz gechanged wurde und die Daten werden dann wieder im Formular reingeladen
    /// </summary>
    public class FormDataPreserver : IDataModul {
        private Dictionary<string, object> preservedValues;
        private IBefundParams preservedMasterRec;

        /// <summary>
        /// Each call discards earlier values. The record is remembered even when Tabs is null.
        /// </summary>
        public void PreserveData(IBefundParams masterRec, List<IParserContainerControl> Tabs) {
            preservedValues = new Dictionary<string, object>();
            preservedMasterRec = masterRec;
            if (Tabs == null)
                return;
            foreach (IParserContainerControl tab in Tabs)
            foreach (IParserControl control in tab.GetAllControls())
                try {
                    // Events are detached from every control, list boxes included, before any
                    // value is read.
                    control.DetachEvents();
                    if (control is IParserListBoxControl)
                        continue;
                    // For duplicate names the first control's value wins.
                    if (!preservedValues.ContainsKey(control.Name))
                        preservedValues.Add(control.Name, control.Value);
                }
                catch (Exception ex) {
                    // A failing control is logged and skipped; the others are still read.
                    SingletonProvider<ErrorCollector>.Instance.Add(ex);
                }
        }

        public void LoadPreservedValue(IBefundParams masterRec, IParserControl control) {
            if (preservedValues == null)
                return;
            if (preservedMasterRec == null)
                return;
            // Restores only for the same record object or one with the same Id.
            if (masterRec != preservedMasterRec && masterRec?.Id != preservedMasterRec.Id)
                return;
            // A preserved null does not overwrite the control.
            if (preservedValues.TryGetValue(control.Name, out var val) && val != null)
                control.Value = val;
        }
    }
}
