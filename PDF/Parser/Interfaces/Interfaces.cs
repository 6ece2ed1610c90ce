/*
 * Declares the contracts of the form parser: the field kinds, the field and control interfaces,
 * the data, structure and library interfaces, and the master record parameters. IParserField is
 * the shared base, so form fields, built controls, pages and views can all stand in one field
 * tree. IParserModulSelector returns an IParserModul by file or document type. An IParserModul
 * exposes its IFormView and delegates filling and moving data, while IParserData holds globals and
 * posts records. The IFormView turns FormTab and FormField descriptions into tab objects and
 * IParserControl instances.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using PDF.Parser.Configs;
using PDF.Parser.Frm.Formfields;
using ScriptEngine;
using LorleVel;
using MeldaVex.DBConnection;

namespace PDF.Parser.Interfaces
{


    /// <summary>
    /// Members are numbered from 0 in declared order, so Undefined is also default(FieldType). The
    /// alias names after DFFormPage reuse existing values: ComboBox, COMBOBOX and Combobox compare
    /// equal, and Enum.ToString on such a value may return any of its names. Inserting a member
    /// before DFFormPage shifts the number of every later member.
    /// </summary>
    public enum FieldType
    {
        Undefined,
        Text,
        Image,
        Combobox,
        Listbox,
        Radiobutton,
        Checkbox,
        Config,
        Property,
        Tab,
        Group,
        Field,
        Template,
        Button,
        DFFormPage,
        // Namen, unter denen die Formularfelder (Frm*) ihre Art führen
        ComboBox = Combobox, COMBOBOX = Combobox, Check = Checkbox, Picture = Image, RadioGroup = Radiobutton
    }




    /// <summary>
    /// FormField and IParserControl both implement this, so a field description and the control
    /// built from it share names and flags. FieldName has only a getter here; FormField returns
    /// Name when no field name was set.
    /// </summary>
    public interface IParserField
    {
        string Name { get; set; }
        string FieldName { get; }
        bool Mandatory { get; set; }
        int RowConfig { get; set; }
        FieldType FieldType { get; }
        bool ReadOnly { get; set; }
        int FieldWidth { get; set; }
        bool Visible { get; set; }
        Object FieldTag { get; set; }
    }

    

    #region DataInterfaces
    /// <summary>
    /// Combines IDataModul and IScriptData with parser state: the Globals and Properties
    /// dictionaries and the MasterRec parameters used when records are prepared and posted.
    /// </summary>
    public interface IParserData : IDataModul, IScriptData
    {
        Dictionary<string, object> Globals { get; }
        Dictionary<string, object> Properties { get; }


        IBefundParams MasterRec { get; set; }

        IRecBase GetNewRecord(ParserRecord pf, string parameter = "");
        void InsertRecord(IRecBase rec);
        string GetDeleteFolder();
        Object GetGlobal(string key);
        /// <summary>
        /// table defaults to null, so callers may prepare parameters without naming a ParserTable.
        /// </summary>
        void PrepareParams(IRecordList recList, IDataTransaction trans, ParserTable table = null);
        /// <summary>
        /// Registers an IParser as an observer of this data module.
        /// </summary>
        void Subscribe(IParser observer);
        bool PostAll(ParserFileInfo destInfo, List<IRecBase> recordsToRefresh);
        bool PostAllSeperately(ParserFileInfo destInfo);

        bool SetMasterTable(ParserTable table);
        void AddSqlTable(ParserTable pt);
        void PreserveData();
        void LoadPreservedValue(IParserControl currentControl);
    }
    #endregion

    #region ControlInterfaces

    /// <summary>
    /// Parameters arrive untyped, as a list of objects, so each handler must check and cast them
    /// itself.
    /// </summary>
    public delegate void ExternCallEventHandler(IList<object> parameter);


    public partial interface IParserControl : IParserField
    {
    }

    /// <summary>
    /// Being both a control and an IParserMandatoryCollection, a container sits in the field tree
    /// like any field and also answers Invisible and RefreshMandatory. MandatoryListener returns
    /// another such collection.
    /// </summary>
    public interface IParserContainerControl : IParserControl, IParserMandatoryCollection
    {
        List<IParserControl> SubControls { get; }
        IParserMandatoryCollection MandatoryListener { get; }
        List<IParserControl> GetAllControls();
        List<IParserControl> GetAllTemplateFieldCompatibles();
        void RemoveField(string fieldname);
    }

    public interface IParserTextControl : IParserControl
    {
        string Unit { get; set; }
        void ValidationError(Exception e);
    }

    /// <summary>
    /// Items is a non-generic IList, so it can hold items of any type. SelectedIndex can be set,
    /// while SelectedItem and SelectedRecord can only be read.
    /// </summary>
    public interface IParserItemContainer : IParserControl
    {
        bool Editable { get; set; }
        System.Collections.IList Items { get; set; }
        Object SelectedItem { get; }
        int SelectedIndex { get; set; }
        IRec SelectedRecord { get; }
    }

    public interface IParserComboBoxControl : IParserItemContainer
    {
        void AddItem(DataItem item);
        void ClearItems();
    }

    public interface IParserListBoxControl : IParserItemContainer
    {
        void SetDataSource(IRecordList dataSource);
        void RecalcDataSource();
    }

    public interface IParserImageControl : IParserControl
    {
        void DrawImage(Stream imageStream);
    }

    /// <summary>
    /// Besides Checked, the box carries the strings stored for the checked and unchecked states and
    /// a separate object for the null state, which ValueNullAllowed switches on or off.
    /// </summary>
    public interface IParserCheckBoxControl : IParserControl
    {
        bool Checked { get; set; }
        string ValueChecked { get; set; }
        string ValueUnChecked { get; set; }
        object ValueNull { get; set; }
        bool ValueNullAllowed { get; set; }
    }

    public interface IParserRadioButtonControl : IParserControl
    {
        ObservableCollection<string> DisabledRbs { get; set; }
        IList<String> GetItems();
    }

    public interface IParserButtonControl : IParserControl
    {
        string IconFile { get; set; }
    }

    public interface IParserTableControl : IParserControl
    {
        void DrawTable(List<DataItem> list);
        void DrawColumn(List<DataItem> list);
    }

    #endregion

    #region StructureInterfaces

    /// <summary>
    /// pos defaults to -1 when AddItem is called without a position.
    /// </summary>
    public interface IParserPage : IParserFieldCollection
    {
        bool DeleteItem(IParserField item);
        void AddItem(IParserField item, int pos = -1);
        int IndexOf(IParserField item);
        IParserField FindField(string name);
    }



    /// <summary>
    /// Extends IParserField, so a collection is itself a field and can be nested in another
    /// collection.
    /// </summary>
    public interface IParserFieldCollection : IParserField
    {
        List<IParserField> GetAllFields();
        
        List<IParserField> GetNextLevelFields();
    }



    public interface IParserMandatoryCollection : IParserFieldCollection
    {
        bool Invisible { get; }
        void RefreshMandatory(bool childIsMandatory);
    }
    #endregion

    #region LibraryItemInterfaces

    /// <summary>
    /// Fill takes the target file, a destination object, the master parameters and a typed
    /// IProgressHandler, and returns the resulting ParserFileInfo.
    /// </summary>
    public interface IParser
    {
        IDocument Doc { get; }
        bool OpenParserDocument(FileInfo fileInfo);
        ParserFileInfo Fill(FileInfo fi, Object destination, IBefundParams masterRec, IProgressHandler progressHandler);
        IParserConfig GetConfig(int confignr);
        void PrepareLoad(IRecordList recList, IDataTransaction trans);
        List<TemplateField> GetDefaults(IRec rec, string when);
        TemplateField CalculateGlobal(string name);
        ParserFileInfo MoveData(IProgressHandler progresshandler, List<IRecBase> recordsToRefresh);
        IBefundParams GetPreservedmasterRec();
        TemplateField GetTemplateField(string name);
        ParserFileInfo DestinationInfo { get; }
    }

    public interface IParserConfig
    {
        
        float Version { get; set; }
        BindingList<TemplatePage> TemplatePages { get; set; }
        BindingList<TemplateField> TemplateGlobals { get; set; }
        List<ParserTable> ParserTables { get; set; }
        TemplateField GetTemplateFeld(string name);
        ParserTable GetMaster(int masterIndex);
        void ResetParserTables();
    }

    public interface IDocView : IParserFieldCollection
    {
        List<IParserContainerControl> Tabs { get; }
    }

    public interface IImageHelper
    {
        MemoryStream BmptoPng(MemoryStream tmp);
    }

    /// <summary>
    /// Unlike IParser, FillDocument and MoveData take the progress handler as a plain Object.
    /// </summary>
    public interface IParserModul
    {

        string VorlagenDir { get; }

        IParserConfig GetConfig(int nr);
        IFormView View { get; }
        List<string> GetProperty(FileInfo FileInfo, string prop);
        PropertyList GetProperties();
        List<String> GetRequiredFileNames(FileInfo fi);
        List<String> GetMasterParams(FileInfo fi);
        ParserFileInfo FillDocument(FileInfo fi, Object target, IBefundParams masterRec, Object progressHandler);
        ParserFileInfo MoveData(object progresshandler);
        void Prepare(FileInfo fileInfo);
    }

    public interface IParserModulCreator : IParserModul
    {
        IParser DocParser { get; }
        String ExtraConfigFileName { get; set; }
        void OpenConfigFileCreator(FileInfo fileInfo);
        bool SaveBefundBlob(FileInfo fileInfo, Object progressHandler);
        List<IParserPage> GetPages();
    }

    /// <summary>
    /// GetParserModul is overloaded, so a module can be chosen either from a file or from a
    /// UnitTypeDefs.Doctype.
    /// </summary>
    public interface IParserModulSelector
    {
        IParserModul GetParserModul(FileInfo fi);
        IParserModul GetParserModul(UnitTypeDefs.Doctype docType);
        IParserModul DataParser { get; }
        List<String> GetMasterParams(FileInfo fi);
    }
    #endregion

    /// <summary>
    /// Inherits IConfigFilesHolder, so every document also exposes its file, template name and
    /// configs.
    /// </summary>
    public interface IDocument : IConfigFilesHolder
    {
        IDocView DocView { get; }
        PropertyList Properties { get; }
        List<IParserPage> Tabs { get; }
        void PresetTypes();
        void RefreshConfig();
        PropertyItem GetProperty(string key);
        List<string> GetSplittedStringProperty(string propertyname);
        void ChangeProperty(string propertyName, string propertyValue);

        void ChangeOrDeleteTemplateField(string oldname, string newname);
        void SaveTemplate(string file = null);
        IEnumerable<String> GetRequiredFiles();
    }

    /// <summary>
    /// AddTab returns an Object and AddControl takes its father as an Object, so a tab object
    /// returned by AddTab can be passed straight back as a control's father. OnStoreForm and
    /// OnCancelForm share the StoreFormEventHandler signature.
    /// </summary>
    public interface IFormView : IDocView, IParserMandatoryCollection
    {
        bool RequiresValue { get; }
        Object AddTab(FormTab tabName);
        IParserControl AddControl(Object father, FormField field);
        void Show();
        event StoreFormEventHandler OnStoreForm;
        event StoreFormEventHandler OnCancelForm;
    }

    public interface IConfigFilesHolder
    {
        FileInfo FileInfo { get; }
        string TemplateFilename { get; }
        //the configfile that contains the whole template
        IParserConfig MainConfig { get; }
        //the list that may contain the templatepages without the whole template
        List<IParserConfig> Configs { get; }
        bool InConfigMode { get; set; }
        void SaveConfig();
        /// <summary>
        /// pos defaults to 0 when no position is given.
        /// </summary>
        TemplateField GetTemplateField(string name, int pos = 0);
    }

    #region MasterDataInterfaces

    /// <summary>
    /// Every id is a nullable int, so an unset id is null rather than 0. Preferred can only be
    /// read, so callers change its entries instead of replacing the dictionary.
    /// </summary>
    public interface IBefundParams
    {
        int? Id { get; set; }
        int? ParteiId { get; set; }
        int? RauchfangId { get; set; }
        int? FeuerstaetteId { get; set; }
        int? ObjektId { get; set; }
        int? AufgabenId { get; set; }
        int? TerminId { get; set; }
        int? ErledigtId { get; set; }
        String Objekt { get; set; }
        int? MessungId { get; set; }
        int? KbId { get; set; }
        String FormularFilter { get; set; }
        List<String> Befundtables { get; set; }
        Dictionary<string, string> Preferred { get; }
        
        /// <summary>
        /// Takes another parameter set to combine with this one.
        /// </summary>
        void Merge(IBefundParams oldMasterRec);
        /// <summary>
        /// Runs against the given transaction and reports its outcome as a bool.
        /// </summary>
        bool Refresh(IDataTransaction trans);
    }

    #endregion
}
