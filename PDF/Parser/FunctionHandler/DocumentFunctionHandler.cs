/*
 * Resolves document-level function calls made from scripts: control lookup, refresh and
 * recalculation, value and property access through reflection, global properties, images and
 * signatures. Execute matches names without regard to case. It handles document-bound names only
 * when Document is set and hands every unknown name, and any call that throws, to the base
 * ScriptFunctionHandler. Document must be an IDocView for the lookup helpers, which also set the
 * CURRENTPAGE global as a side effect. FormFunctionHandler and PdfFunctionHandler give the
 * document type, and the PDF variant also writes JavaScript actions into the PDF field or document
 * that Docfield and Document refer to.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using BraneRa;
using PDF.Parser.Interfaces;
using PDF.Parser.ParserControls;
using ScriptEngine;
using ScriptEngine.FunctionHandlers;
using Xfinium.Pdf;
using Xfinium.Pdf.Actions;
using Xfinium.Pdf.Forms;
using LorleVel;
using static LorleVel.UnitTypeDefs;
using MeldaVex.GZip;
using MeldaVex.PlattformExtensions;

namespace PDF.Parser.FunctionHandler
{
    public class DocumentFunctionHandler : ScriptFunctionHandler, IDocumentFunctionHandler
    {
        protected IParser Parser;
        public DocumentFunctionHandler(IScriptData data, IParser parser) : base(data)
        {
            Parser = parser;
        }

        /// <summary>
        /// Cast to IDocView by the lookup helpers and to PdfControl by PdfFunctionHandler; it is
        /// not set here and has to be assigned before document functions are called.
        /// </summary>
        public object Document { get; set; }
        public object Docfield { get; set; }

        /// <summary>
        /// Returns true when the name was handled, with the value in result. The outer catch
        /// swallows any exception from a case, such as a bad cast of a parameter, and the call then
        /// falls through to base.Execute.
        /// </summary>
        public override bool Execute(IScriptExecutionObject executionObject,string function, object caller, object[] parameter, out object result)
        {
            result = null;
            try
            {
                if (function.StartsWith("This.", StringComparison.OrdinalIgnoreCase))
                {
                    var templateField = caller as TemplateField;
                    if(templateField != null)
                    {
                        // "This.total" becomes key "TOTAL"; a missing key still returns true with
                        // result null.
                        string fieldname = function.Substring(5).ToUpper();
                        templateField.CalculatedValues.TryGetValue(fieldname,out result);
                        return true;
                    }
                }
                // The name is upper-cased once so that both switches below match it without regard
                // to case.
                string f = function.ToUpper();
                if (Document != null)
                {
                    switch(f)
                    {
                        case "GETCONTROL":
                            result = GetParserControl((string)parameter[0]);
                            // A name that matches no tab or control makes GETCONTROL return false
                            // with a null result.
                            return (result != null);
                        case "REFRESHTAB":
                        {
                            var ctr = GetParserControl((string)parameter[0]) as IParserContainerControl;
                            if(ctr == null) return(false);
                            // Each template-field-compatible control in the named tab is refreshed
                            // by its own name, and RefreshField treats that name as a wildcard
                            // mask.
                            foreach (IParserControl tf in ctr.GetAllTemplateFieldCompatibles())
                            {
                                RefreshField(executionObject,caller,tf.Name);
                            }
                            return true;
                        }
                        case "RECALCTAB":
                        {
                            var ctr = GetParserControl((string)parameter[0]) as IParserContainerControl;
                            if(ctr == null) return(false);
                            foreach (IParserControl tf in ctr.GetAllTemplateFieldCompatibles())
                            {
                                RecalcField(executionObject,caller,tf.Name);
                            }
                            return true;
                        }
                        case "REFRESHFIELD":
                            return RefreshField(executionObject, caller, (string)parameter[0]);
                        case "RECALCFIELD":
                            return RecalcField(executionObject, caller, (string)parameter[0]);
                        case "SETFIELDVALUE":
                            return SetFieldValue(parameter[0].ToString(), parameter[1]);
                        case "GETFIELDPROP":
                            result = GetFieldProp(parameter[0].ToString(), (string)parameter[1]);
                            return true;
                        case "GETFIELDVALUE":
                            result = GetFieldValue(parameter[0]?.ToString());
                            return true;
                        case "SETFIELDPROP":
                            return SetFieldProp(parameter[0].ToString(), (string)parameter[1], parameter[2]);
                        case "GETGLOBALPROP":
                            result = GetGlobalProp(parameter[0].ToString());
                            return (true);
                        case "SETGLOBALPROP":
                            SetGlobalProp(parameter[0].ToString(), (string)parameter[1]);
                            return (true);
                        case "CONTROLACTION":
                            CallFieldFunction(parameter[0].ToString(), parameter.SubArray(1,parameter.Length - 1));
                            return (true);
                        case "SETREADONLYRB":
                            return SetReadOnlyRb(parameter[0].ToString(), (string)parameter[1], (bool)parameter[2]);
                        case "GETDOCTYPE":
                            result = GetDocType();
                            return (true);
                        case "GETBARCODE":
                            var barcode = SingletonProvider<MeldaVex.DBConnection.GlobalContentHolder>.Instance;
                            result = barcode.BarcodeText;
                            return (true);
                        case "SETDATAITEMPROP":
                            // This try lets a failing SETDATAITEMPROP, including a caller that is
                            // not an IParserControl, return false instead of reaching
                            // base.Execute.
                            try
                            {
                                SetDataItemProp(executionObject, (IParserControl)caller, (string)parameter[0] ,(string)parameter[1], parameter[2]);
                                return(true);
                            }
                            catch (Exception)
                            {
                                return(false);
                            }
                        case "PREPARELOOKUP":
                            PrepareLookup(parameter);
                            return(true);
                        case "SHOWMESSAGE":
                            // Missing arguments become empty strings, but an argument that is
                            // present and null stays null.
                            string msg = parameter.Length > 0 ? parameter[0]?.ToString() : "";
                            string tit = parameter.Length > 1 ? parameter[1]?.ToString() : "";
                            Data.ShowMessage(msg,tit);
                            result = null;
                            return (true);
                    }
                }
                // These functions do not need a Document, so they are checked even when none is
                // set.
                switch (f)
                {
                    case "IMAGE":
                        result = ImageFunction(parameter);
                        return true;
                    case "SIGNATURE":
                        result = SignatureFunction(parameter);
                        return(true);
                    case "ENCRYPTSIGNATURE":
                        result = EncryptSignature(parameter);
                        return(true);
                }
               
            }
            catch
            {
            }
            // Reached for unknown names, for "This." calls whose caller is not a TemplateField,
            // and after any swallowed exception.
            return base.Execute(executionObject, function, caller, parameter, out result);
        }

        private object GetGlobalProp(string propName)
        {
            // OPENPDF is matched without regard to case and maps to OpenPDFFileName; any other
            // name is read from the Properties map and gives null when the map or key is absent.
            if(string.IsNullOrEmpty(propName)) return(null);
            if(propName.Equals("OPENPDF", StringComparison.OrdinalIgnoreCase))
            {
                return Parser.DestinationInfo.OpenPDFFileName;
            }
            if(Parser.DestinationInfo.Properties == null) return(null);
            if(Parser.DestinationInfo.Properties.ContainsKey(propName)) return(Parser.DestinationInfo.Properties[propName]);
            return(null);
        }

        private void SetGlobalProp(string propName, string propValue)
        {
            if(string.IsNullOrEmpty(propName)) return;
            if(propName.Equals("OPENPDF",StringComparison.OrdinalIgnoreCase))
            {
                Parser.DestinationInfo.OpenPDFFileName = propValue;
                return;
            }
            // The Properties map is created on first write, and an existing key is overwritten.
            if(Parser.DestinationInfo.Properties == null) Parser.DestinationInfo.Properties = new Dictionary<string,object>();
            if(Parser.DestinationInfo.Properties.ContainsKey(propName)) Parser.DestinationInfo.Properties[propName] = propValue;
            else Parser.DestinationInfo.Properties.Add(propName,propValue);
        }

        /// <summary>
        /// Each control matching the mask is refreshed: list boxes reload their data source, and
        /// others rerun their template script into CalculatedValues before HandleField applies the
        /// result. A missing template field returns false at once and skips the remaining matches.
        /// </summary>
        protected bool RefreshField(IScriptExecutionObject executionObject, object caller, string name)
        {
            try
            {
                List<IParserControl> fields = GetFields(name);
                foreach (IParserControl field in fields)
                {                  
                    var listBox = field as IParserListBoxControl; // test for iparserlistboxcontrol
                    if(listBox != null)
                    {
                        listBox.RecalcDataSource();
                        continue;
                    }
                    TemplateField tf = field.SavedTemplateField ?? Parser.GetTemplateField(field.FieldName);
                    if(tf == null) return (false);
                    if (!string.IsNullOrEmpty(tf.Script))
                    {
                        // scripts should be executed again for their fields, as they may have been changed since the last run
                        executionObject.ResultList.Clear();
                        // Calc Run
                        executionObject.Execute(tf.Script, caller, tf.CalculatedValues);
                    }
                    ParserControlHandler.HandleField(field, tf);
                }
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Only list boxes are affected; other matches are ignored, and a mask that matches nothing
        /// still returns true.
        /// </summary>
        protected bool RecalcField(IScriptExecutionObject executionObject, object caller, string name)
        {
            try
            {
                List<IParserControl> fields = GetFields(name);
                foreach (IParserControl field in fields)
                {
                    var listBox = field as IParserListBoxControl;
                    if(listBox != null)
                    {
                        listBox.RecalcDataSource();
                    }
                }
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        protected virtual Doctype GetDocType()
        {
            // Because Execute catches this, GETDOCTYPE on a plain DocumentFunctionHandler ends up
            // at base.Execute; the subclasses override it.
            throw new NotSupportedException();
        }

        /// <summary>
        /// The parameters are the combo box name, an IList of records, a display property and a
        /// value property. Entries that are not IRec are skipped, and the combo box's Items are
        /// replaced as a whole.
        /// </summary>
        void PrepareLookup(object[] parameter)
        {
            var cbx = GetParserControl(parameter[0].ToString()) as IParserComboBoxControl;
            if(cbx == null) return;
            var list = parameter[1] as System.Collections.IList;
            if(list == null) return;
            string displayproperty = parameter[2]?.ToString();
            string valueproperty = parameter[3]?.ToString();
            System.Collections.IList items = new System.Collections.Generic.List<DataItem>();
            foreach (var o in list)
            {
                var rec = o as IRec;
                if(rec != null)
                {
                    DataItem di = new DataItem(rec.GetValueIC(displayproperty).ToString(),rec.GetValueIC(valueproperty),rec);
                    items.Add(di);
                }
            }
            cbx.Items = items;
        }
        /// <summary>
        /// A true flag adds parameter1 to the control's DisabledRbs and a false flag removes it. A
        /// name that is not a radio-button control returns false.
        /// </summary>
        bool SetReadOnlyRb(string parameter0, string parameter1, bool parameter2)
        {
            var ers = GetParserControl(parameter0) as IParserRadioButtonControl;
            if(ers == null) return false;
            if(parameter2) ers.DisabledRbs.Add(parameter1);
            else ers.DisabledRbs.Remove(parameter1);
            return true;
        }

        #region internal members
        /// <summary>
        /// Tab names are matched against the converted mask case-sensitively and control names
        /// case-insensitively, so a tab and its controls can both land in the result. On an error
        /// the exception is logged and the list gathered so far is returned.
        /// </summary>
        List<IParserControl> GetFields(string fieldNameMask)
        {
            List<IParserControl> result = new List<IParserControl>();
            try
            {
                var regv = MhFunctions.WildCardToRegular(fieldNameMask);
                var tDoc = (IDocView)Document;
                foreach (IParserContainerControl tp in tDoc.Tabs)
                {
                    if (Regex.IsMatch(tp.Name, regv))
                    {
                        result.Add(tp);
                    }
                    foreach (IParserControl field in tp.GetAllControls())
                    {
                        if (Regex.IsMatch(field.Name, regv, RegexOptions.IgnoreCase))
                        {
                            result.Add(field);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Error, null);
            }
            return result;
        }

        /// <summary>
        /// Tabs are searched in order, tab name first and then its controls, and the first match
        /// wins. CURRENTPAGE is set to the 1-based number of each tab as it is visited, so a hit on
        /// the third tab leaves it at 3 and a miss leaves it at the tab count.
        /// </summary>
        IParserControl GetParserControl(string controlName)
        {
            var tDoc = (IDocView)Document;
            for(int i=0;i<tDoc.Tabs.Count;i++)
            {
                Data.AddGlobal("CURRENTPAGE",i+1);
                if (controlName.Equals(tDoc.Tabs[i].Name,StringComparison.CurrentCultureIgnoreCase))
                {
                    return(tDoc.Tabs[i]);
                }
	            var firstOrDefault = tDoc.Tabs[i].GetAllControls().FirstOrDefault(p => p.Name.Equals(controlName, StringComparison.CurrentCultureIgnoreCase));
	            if (firstOrDefault != null)
	            {
		            return (firstOrDefault);
	            }
            }
            return(null);
        }

        void CallFieldFunction(string ctrlName,object[] parameter)
        {
            var ctrl = GetParserControl(ctrlName);
            // No null check: a missing control throws here, and Execute then passes the call to
            // base.Execute.
            ctrl.HandleAction(parameter);
        }

        object GetFieldProp(string parameter0, string parameter1)
        {
            var ctrl = GetParserControl(parameter0);
            if(ctrl == null) return(null);
            // Looks up a public instance property by name without regard to case, so "value" finds
            // Value; a missing control or property gives null.
            var pInfo = ctrl.GetType().GetProperty(parameter1,System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            if(null == pInfo) return(null);
            return(pInfo.GetValue(ctrl));
        }

        bool SetFieldProp(string parameter0, string parameter1, object parameter2)
        {
            var ctrl = GetParserControl(parameter0);
            if(ctrl == null) return false;
            var pInfo = ctrl.GetType().GetProperty(parameter1,System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            if(null == pInfo || !pInfo.CanWrite) return false;
            // IConvertible values are converted to the property's type, so the string "12" becomes
            // the int 12 for an int property. Other values are assigned as they are, and a failed
            // conversion throws back into Execute.
            if (parameter2 is IConvertible)
            {
                var val = Convert.ChangeType(parameter2, pInfo.PropertyType);
                pInfo.SetValue(ctrl, val, null);
                return(true);

            }
            pInfo.SetValue(ctrl, parameter2, null);
            return(true);
        }
        object GetFieldValue(string parameter0)
        {
            var ctrl = GetParserControl(parameter0);
            if(ctrl == null) return(null);
            return(ctrl.Value);
        }

        bool SetFieldValue(string parameter0, object parameter1)
        {
            var ctrl = GetParserControl(parameter0);
            if(ctrl == null) return false;
            ctrl.Value = parameter1;
            return(true);
        }

        /// <summary>
        /// Every tab is searched, so same-named item containers on several tabs are each processed.
        /// Each row of a container named like the caller is tested by running "ACCESSED = " plus
        /// the condition in parameter1 with the row as caller. Only rows whose ACCESSED result is
        /// true get SetValueIC with parameter3 and parameter2.
        /// </summary>
        void SetDataItemProp(IScriptExecutionObject executionObject, IParserControl caller, string parameter1, string parameter2, object parameter3)
        {
            var tDoc = (IDocView)Document;
            try
            {
                for (int i = 0; i < tDoc.Tabs.Count; i++)
                {
                    Data.AddGlobal("CURRENTPAGE", i + 1);
                    var firstOrDefault = tDoc.Tabs[i].GetAllControls().OfType<IParserItemContainer>().FirstOrDefault(p => p.Name.Equals(caller.Name, StringComparison.CurrentCultureIgnoreCase));
                    if (firstOrDefault != null)
                    {
	                    var itemContainer = firstOrDefault;
	                    foreach (IRec row in itemContainer.Items)
                        {
                            try
                            {
                                executionObject.Execute("ACCESSED = " + parameter1, row, null);
                                object res;
                                executionObject.ResultList.TryGetValue("ACCESSED", out res);
                                // A null result skips the row; a non-bool result throws here and
                                // is logged for this row only.
                                var b = (bool?)res;
                                if (!b.HasValue || !b.Value) continue;
                                row.SetValueIC(parameter3, parameter2);
                            }
                            catch (Exception ex)
                            {
                                SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Error, null);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Error, null);
            }
        }

		/// <summary>
		/// Expects a byte array and a DateTime; either missing or of another type gives null.
		/// </summary>
		object EncryptSignature(object[] parameter)
		{
			var p0 = parameter[0] as byte[];
			var p1 = parameter[1] as DateTime?;
			if(p0 == null || !p1.HasValue) return(null);
			var enc = ClassSignature.GetSignedSignature(p0, p1.Value);
			return(enc);
		}
		MemoryStream ImageFunction(object[] parameter)
        {
            try
            {
                string val = parameter[0] as string;
                if (string.IsNullOrEmpty((val))) return(null);
                // The image name is taken relative to the parser's ConfigFolder, which needs
                // Parser to be a BaseParser; any failure is logged and gives null.
                string tpath = ((global::PDF.Parser.Parser.BaseParser)Parser).ConfigFolder;
                var fi = new FileInfo(Path.Combine(tpath,val));
                return(BitmapHelpers.GetPngStream(fi));
            }
            catch (Exception ex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Error, null);
                return(null);
            }
        }
        MemoryStream SignatureFunction(object[] parameter)
        {
            try
            {
                // The stream comes from Data.GetObject(1, parameter) and is passed to
                // ImageHelper.BmptoPng; errors are logged and give null.
                var sig = Data.GetObject(1,parameter) as MemoryStream;
                IImageHelper ih = new ImageHelper();
                return(ih.BmptoPng(sig));
            }
            catch(Exception ex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Error, null);
                return(null);
            }
        }
        #endregion
    }
    public class FormFunctionHandler : DocumentFunctionHandler
    {

        public FormFunctionHandler(IScriptData data, IParser iparser) : base(data, iparser)
        {
        }

        protected override Doctype GetDocType()
        {
            return Doctype.FRM;
        }
    }
    /// <summary>
    /// Turns script calls into JavaScript actions inside the PDF. Most of them append to an
    /// existing action, so repeated calls add their scripts one after another.
    /// </summary>
    public class PdfFunctionHandler : DocumentFunctionHandler
    {
        public PdfFunctionHandler(IScriptData data, IParser iparser) : base(data, iparser)
        {
        }

        /// <summary>
        /// Here Docfield is cast straight to PdfField, while Execute reads the PdfField from the
        /// Control of an IParserControl. Page-dependent fields and names that already contain
        /// ".BeldadexTemplate." are skipped. For the rest, a validate script copies the value to
        /// "P&lt;i&gt;.BeldadexTemplate.&lt;name&gt;" for i from 1 to numPages-1, so three pages
        /// update the P1 and P2 copies.
        /// </summary>
        public void MakePagesDependable(TemplateField tf)
        {
            var field = (PdfField)Docfield;
            if (tf.PageDependent || field.Name.Contains(".BeldadexTemplate.")) return;
            string script = "for(var i = 1; i < this.numPages; i++){var f = this.getField(\"P\"+ i + \".BeldadexTemplate." + field.Name + "\"); if(f!=null){f.value = event.value;}}";
            if (field.ValidateAction == null)
            {
                var act = new PdfJavaScriptAction { Script = script };
                field.ValidateAction = act;
            }
            else
            {
                field.ValidateAction.Script += script;
            }
        }

        public override bool Execute(IScriptExecutionObject executionObject, string function, object caller, object[] parameter, out object result)
        {
            result = null;
            // Without a PDF field behind Docfield, none of the PDF functions apply and the base
            // handler does the work.
            var field = (PdfField) ((IParserControl) Docfield)?.Control;
            if (field == null)
            {
                return base.Execute(executionObject, function, caller, parameter, out result);
            }
            var pdfDoc = (PdfControl)Document;
            if (function.ToUpper().Equals("RESETFORM"))
            {
                string script = "this.form.reset();";
                // The reset script is added to the field's key-press action, after any script
                // already there.
                if (field.KeyPressAction == null)
                {
                    var act = new PdfJavaScriptAction { Script = script };
                    field.KeyPressAction = act;
                }
                else
                {
                    field.KeyPressAction.Script += script;
                }
                return true;
            }
            if (function.ToUpper().Equals("COPYPAGE"))
            {
                // parameter[0] names the page-number field and parameter[1] the page-count field.
                // After spawning the template, the count field and its per-page copies get
                // numPages, the page field gets 1, and copy P<i> gets i+1.
                string script =
                    "var a = this.getTemplate(\"BeldadexTemplate\"); a.spawn(); var f = this.getField(\"" +
                    parameter[1] + "\");f.value = this.numPages; for(var i = 1; i <= this.numPages; i++){f = this.getField(\"P\"+ i + \".BeldadexTemplate." 
                    + parameter[1] + "\"); if(f!=null){f.value = this.numPages;}}var g = this.getField(\"" + parameter[0] + "\");g.value = 1; for(var i = 1; i <= this.numPages; i++){g = this.getField(\"P\"+ i + \".BeldadexTemplate."
                    + parameter[0] + "\"); if(g!=null){g.value = i+1;}}";
                var fwid = field.Widgets?[0];
                // The script goes only on the first widget's mouse-up; with no widget or an
                // existing mouse-up action, the call goes to base.Execute.
                if (fwid == null || fwid.MouseUp != null)
                {
                    return base.Execute(executionObject, function, caller, parameter, out result);
                }
                var act = new PdfJavaScriptAction { Script = script };
                field.Widgets[0].MouseUp = act;
                return true;
            }
            if (function.ToUpper().Equals("PAGENR"))
            {
                // At document open the field shows f.page+1, turning the zero-based page index
                // into a 1-based page number.
                string script = "var f = this.getField(\"" + field.Name + "\"); f.value = f.page+1;";
                if (pdfDoc.OpenAction == null)
                {
                    var act = new PdfJavaScriptAction { Script = script };
                    pdfDoc.OpenAction = act;
                }
                else
                {
                    ((PdfJavaScriptAction) pdfDoc.OpenAction).Script += script;
                }
                return true;
            }
            if (function.ToUpper().Equals("PAGECOUNT"))
            {
                // Unlike COPYPAGE, the count is the page count at generation time and is written
                // into the script as a literal.
                string script = "var f = this.getField(\"" + field.Name + "\"); f.value = " + pdfDoc.Pages.Count + " ;";
                if (pdfDoc.OpenAction == null)
                {
                    var act = new PdfJavaScriptAction { Script = script };
                    pdfDoc.OpenAction = act;
                }
                else
                {
                    ((PdfJavaScriptAction) pdfDoc.OpenAction).Script += script;
                }
                return true;
            }   
            if (function.ToUpper().Equals("EXECUTEOPENSCRIPT"))
            {
                if (parameter == null || parameter.Length == 0)
                {
                    return true;

                }
                // This replaces any existing open action instead of appending to it; with no
                // parameter the call does nothing and returns true.
                var act = new PdfJavaScriptAction {Script = parameter[0]?.ToString()};
                pdfDoc.OpenAction = act;
                return true;
            }

            if (function.ToUpper().Equals("DOCUMENTFIELD") && Document != null)
            {
                // Every page is scanned with trimmed, upper-cased names, so a later match
                // overwrites an earlier one and CURRENTPAGE ends at the page count. No match still
                // returns true with a null result.
                for (int i = 0; i < pdfDoc.Pages.Count; i++)
                {
                    Data.AddGlobal("CURRENTPAGE",i+1);
                    var firstOrDefault = pdfDoc.Pages[i].Fields.FirstOrDefault(p => p.Name.ToUpper().Trim().Equals(parameter[0].ToString().ToUpper().Trim()));
	                if (firstOrDefault != null)
                    {
	                    var f = firstOrDefault;
	                    result = f.Value;
                    }
                }
                return true;
            }
            return base.Execute(executionObject, function, caller, parameter, out result);
        }

        protected override Doctype GetDocType()
        {
            return Doctype.PDF;
        }
    }
}
