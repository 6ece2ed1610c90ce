/*
 * Turns a parsed form into Android controls: the parser calls AddTab for each tab and AddControl
 * for each field. Every control is created on the UI thread while the calling thread waits for it.
 * GetFieldView picks the control class from the field's runtime type, and the new control is added
 * to its parent tab or group. The container also reports its tabs as its fields and keeps a list
 * of mandatory child controls, from which its own Mandatory flag is derived.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Content;
using AlvaDor.Views.ParserControls;
using BraneRa;
using PDF.Parser.Frm.Formfields;
using PDF.Parser.Interfaces;

namespace AlvaDor.Views.Formular
{
    public class FrmContainer : IFormView
    {
        /// <summary>
        /// the Activity
        /// </summary>
        private readonly Android.App.Activity act;
        private readonly string vorlagenDir = "";

        /// <summary>
        /// Sets the activity title at once; both lists start empty.
        /// </summary>
        public FrmContainer(Android.App.Activity act, string vorlagenDir, string title)
        {
            this.vorlagenDir = vorlagenDir;
            MandatorySubControls = new List<IParserControl>();
            Tabs = new List<IParserContainerControl>();

            act.Title = title;
            this.act = act;
        }

        #region implementation of IParserControl

        public List<IParserControl> MandatorySubControls { get; set; }

        /// <summary>
        /// Controls built with Context get the application context, while the others receive the
        /// activity itself.
        /// </summary>
        private Context Context => act.ApplicationContext;

        public string Name { get; set; }

        public bool Mandatory { get; set; }

        public bool ReadOnly { get; set; }

        public int RowConfig { get; set; } = 0;

        /// <summary>
        /// determines the Autofill pattern for this form
        /// </summary>
        public string FieldName { get; set; }

        public int FieldWidth { get; set; }

        public bool Visible { get; set; }

        public object FieldTag { get; set; }

        /// <summary>
        /// Depth first by tab: each tab is followed by the fields its own GetAllFields returns, so
        /// for tabs A and B the list is A, A's fields, B, B's fields.
        /// </summary>
        public List<IParserField> GetAllFields()
        {
            List<IParserField> fields = new List<IParserField>();
            foreach (IParserContainerControl tab in Tabs)
            {
                fields.Add(tab);
                fields.AddRange(tab.GetAllFields());
            }
            return fields;
        }

        public List<IParserField> GetNextLevelFields()
        {
            // Returns a new list, so changing it leaves Tabs untouched.
            return new List<IParserField>(Tabs);
        }

        public FieldType FieldType => FieldType.DFFormPage;

        public event StoreFormEventHandler OnStoreForm;

        public event StoreFormEventHandler OnCancelForm;

        #endregion
        
        #region implementation of IParserContainerControl

        public List<IParserContainerControl> Tabs { get; set; }

        /// <summary>
        /// adds one tab control 
        /// </summary>
        public object AddTab(FormTab tab)
        {
            // Starts with zero permits, so Acquire blocks the caller until the UI-thread action
            // has created and registered the tab and released a permit.
            Java.Util.Concurrent.Semaphore mutex = new Java.Util.Concurrent.Semaphore(0);
            FrmAndroidTab unitab = null;

            act.RunOnUiThread(new Action( () =>
            {
                unitab = new FrmAndroidTab(tab, this, Context, true);
                Tabs.Add(unitab);
                mutex.Release();
            }));

            try
            {
                mutex.Acquire();
            }
            catch (Java.Lang.InterruptedException im)
            {
                // If the wait is interrupted, the trace is printed and the tab returned may still
                // be null.
                im.PrintStackTrace();
            }

            return unitab;
        }

        /// <summary>
        /// receives the object and decides how to convert it to a view
        /// </summary>
        /// <param name="father">the container that contains the object (an identification object; normally a View)</param>
        /// <param name="field">the FormField that should be converted to a view</param>
        /// <returns>an IParserControl that contains the converted field</returns>
        public IParserControl AddControl(object father, FormField field)
        {
            // The parent object decides where the control goes: a tab or a group receives it
            // through AddSubControl, and any other parent leaves ctrl null with nothing added.
            IParserControl ctrl = null;
            FrmAndroidTab tab = father as FrmAndroidTab;
            FrmAndroidGroup group = father as FrmAndroidGroup;
            Java.Util.Concurrent.Semaphore mutex = new Java.Util.Concurrent.Semaphore(0);

            act.RunOnUiThread(new Action(() =>
            {
                if (tab != null)
                {
                    ctrl = GetFieldView(field, tab);
                    tab.AddSubControl(ctrl);
                }
                else if (group != null)
                {
                    ctrl = GetFieldView(field, group);
                    group.AddSubControl(ctrl);
                }
                // Released only after the control is built and added, so the caller gets it
                // already attached.
                mutex.Release();
            }));

            try
            {
                mutex.Acquire();
            }
            catch (Java.Lang.InterruptedException im)
            {
                im.PrintStackTrace();
            }
            return ctrl;
        }

        public void Show()
        {

        }

        #endregion

        #region implementation of IParserFieldCollection

        public void RefreshMandatory(bool childIsMandatory)
        {

        }



        #endregion


        #region implementation of IParserMandatoryCollection
        /// <summary>
        /// the visible mandatory container controls for menu tabs are the tabs; for page tabs the fields,
        /// for other containers, no container is mandatory
        /// </summary>
        public bool RequiresValue
        {
            // True as soon as any tab requires a value; with no tabs it is false.
            get
            {
                foreach (IParserContainerControl formTab in Tabs)
                {
                    if (formTab.RequiresValue)
                        return true;
                }
                return false;
            }
        }
        /// <summary>
        /// reports the invisibility from the visible mandatory container controls to the container
        /// the container is only invisible if all visible associated controls are invisible
        /// </summary>
        public bool Invisible => !Visible;

        /// <summary>
        /// recalculates the mandatory list for this container and reports mandatory to the parent container
        /// </summary>
        public void MandatorySubControlChanged(bool stillmandatory, IParserControl sender)

        {
            // Keeps each sender at most once: two mandatory children with one then reporting false
            // leave a count of 1, so Mandatory stays true until the list is empty.
            if (stillmandatory && !MandatorySubControls.Contains(sender))
                MandatorySubControls.Add(sender);
            else if (!stillmandatory && MandatorySubControls.Contains(sender))
                MandatorySubControls.Remove(sender);

            Mandatory = MandatorySubControls.Count > 0;
        }

        #endregion

        #region implementation of IParserFieldCollection

        /// <summary>
        /// Dispatches on the field's runtime type in the order below; a type not listed, or a
        /// failure while building the control, yields null, and the exception goes to the error
        /// collector.
        /// </summary>
        private IParserControl GetFieldView(FormField field, IParserContainerControl container)
        {
            IParserControl ctrl = null;

            try
            {
                if (field is ContainerFormField)
                {
                    ctrl = AddContainer((ContainerFormField)field, container);
                }
                else if (field is TextFormField)
                {
                    ctrl = AddTextBox((TextFormField)field, container);
                }
                else if (field is ComboBoxFormField)
                {
                    ctrl = AddComboBox((ComboBoxFormField)field, container);
                }
                else if (field is ListBoxFormField)
                {
                    ctrl = AddListView((ListBoxFormField)field, container);
                }
                else if (field is CheckBoxFormField)
                {
                    ctrl = AddCheckBox((CheckBoxFormField)field, container);
                }
                else if (field is RadioFormField)
                {
                    ctrl = AddRadioBox((RadioFormField)field, container);
                }
                else if (field is PictureFormField)
                {
                    ctrl = AddImage((PictureFormField)field, container);
                }
                else if (field is ButtonFormField)
                {
                    ctrl = AddButtonBox((ButtonFormField)field, container);
                }
            }
            catch (System.Exception ex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(ex);
            }

            return ctrl;

        }


        private IParserRadioButtonControl AddRadioBox(RadioFormField field, IParserContainerControl container)
        {
            // Multi-selection radio fields become a multi-select control, the others a
            // single-choice radio group.
            return field.MultiSelection
                ? new FrmMultiSelection(field, container, Context)
                : new FrmRadioGroup(field, container, Context);
        }

        private IParserImageControl AddImage(PictureFormField field, IParserContainerControl container)
        {
            // Signature fields get a signature control and other pictures a plain image control,
            // both given the activity.
            return field.Signature
                ? new FrmSignature(field, container, act)
                : new FrmImage(field, container, act);
        }

        private FrmAndroidGroup AddContainer(ContainerFormField field, IParserContainerControl container)
        {
            return new FrmAndroidGroup(field, container, Context);
        }

        private IParserComboBoxControl AddComboBox(ComboBoxFormField field, IParserContainerControl container)
        {
            // Non-editable combo boxes become FrmCombobox, and editable ones become FrmActv.
            return !field.Editable
                ? new FrmCombobox(field, container, act)
                : new FrmActv(field, container, act);
        }

        private IParserListBoxControl AddListView(ListBoxFormField field, IParserContainerControl container)
        {
            return new FrmListView(field, container, act);
        }

        private FrmCheckbox AddCheckBox(CheckBoxFormField field, IParserContainerControl container)
        {
            return new FrmCheckbox(field, container, Context);
        }

        private FrmButton AddButtonBox(ButtonFormField field, IParserContainerControl container)
        {
            // Buttons also receive the template directory passed to the constructor.
            return new FrmButton(field, container, act, vorlagenDir);
        }

        private FrmEditText AddTextBox(TextFormField field, IParserContainerControl container)
        {
            return new FrmEditText(field, container, act);
        }

        #endregion


    }
}
