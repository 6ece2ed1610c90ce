/*
 * A list box form control for Android that lays out a row of add, edit, delete and action image
 * buttons, a title row and a single-choice list view bound to an EditList wrapped around an
 * IRecordList. Scripts attach behaviour through DoOn, one injection type at a time. Each
 * registration either hides its button when the function is empty, or stores the function name and
 * wires a click handler to the matching Execute method. SetDataSource must run before the button,
 * check and selection paths, because they use the items and listAdapter it creates. Changes
 * reported by the EditList are moved to the UI thread, passed to the change script and then
 * reloaded into the adapter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using BraneRa;
using PDF.Parser.Frm.Formfields;
using Orientation = Android.Widget.Orientation;
using PDF.Parser.Interfaces;
using ScriptEngine;
using LorleVel;
using MeldaVex.DBConnection;
using IRec = LorleVel.IRec;
using LayoutParams = Android.Views.ViewGroup.LayoutParams;

namespace AlvaDor.Views.ParserControls
{
    public class FrmListView : FrmBaseControl, IParserListBoxControl
    {
        private readonly ImageButton btnAction;

        private readonly ImageButton btnAdd;

        private readonly ImageButton btnDelete;

        private readonly ImageButton btnEdit;

        private readonly List<ListItemProperty> listFields;

        private readonly ListView listView;

        /// <summary>
        /// Activity passed to the constructor; besides supplying the base control's context, it
        /// hosts every adapter that SetDataSource creates.
        /// </summary>
        private readonly Activity oldActivity;

        private string actionFunction;

        private string addFunction;

        private string check2Function;

        /// <summary>
        /// Set by the first check or uncheck registration. It lets SetDataSource attach the
        /// checked-changed handler again to each new adapter it builds.
        /// </summary>
        private bool checkAssigned;

        private string checkFunction;

        private string checkMandatoryFunction;

        /// <summary>
        /// Script data and executor taken from the most recent DoOnCheck call. ExecuteCheck reads
        /// them, and they are separate from the CurrentScriptData and CurrentScriptExecuter
        /// properties used by init and the mandatory check.
        /// </summary>
        private IScriptData currenScriptData;

        private ScriptExecuter currentScriptExecuter;

        private string changeFunction;

        private string deleteFunction;

        private string editFunction;

        private string initFunction;

        /// <summary>
        /// Re-entrancy flags, one per action. Each Execute method returns at once while its own
        /// flag is set.
        /// </summary>
        private bool isInAdd;

        private bool isInCheck;

        private bool isInDelete;

        private bool isInEdit;

        /// <summary>
        /// Shared by ExecuteInit and ExecuteCheckMandatory, so while either one is looping over the
        /// items the other returns early.
        /// </summary>
        private bool isInInit;

        /// <summary>
        /// Rebuilt by every SetDataSource call, together with listAdapter. Its Src feeds the
        /// adapter and its Source is exposed as Items.
        /// </summary>
        private EditList items;

        private Adapter.AdpListView listAdapter;

        private string uncheck2Function;

        private string uncheckFunction;

        public FrmListView(ListBoxFormField field, IParserContainerControl container, Activity oldActivity) : base(
                                                                                                                   field,
                                                                                                                   container,
                                                                                                                   oldActivity.ApplicationContext,
                                                                                                                   true)
        {
            // Stored before any views are built, because SetDataSource later passes it to the
            // adapter host info.
            this.oldActivity = oldActivity;

            #region Puttonsection

            // Horizontal row for the four buttons. Each button is hidden later if its script
            // function is not registered.
            var hlButtonSection = new LinearLayout(Act)
            {
                Orientation      = Orientation.Horizontal,
                LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent)
            };


            btnAdd = new ImageButton(Act);
            btnAdd.SetBackgroundResource(Resource.Drawable.Plus);
            btnAdd.LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent)
            {
                Gravity = GravityFlags.Right | GravityFlags.CenterVertical
            };
            hlButtonSection.AddView(btnAdd);

            btnEdit = new ImageButton(Act);
            btnEdit.SetBackgroundResource(Resource.Drawable.Edit);
            btnEdit.LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent)
                                       {
                                           Gravity    = GravityFlags.Right | GravityFlags.CenterVertical,
                                           LeftMargin = 30
                                       };
            hlButtonSection.AddView(btnEdit);

            btnDelete = new ImageButton(Act);
            btnDelete.SetBackgroundResource(Resource.Drawable.Delete);
            btnDelete.LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.WrapContent,
                                                                       LayoutParams.WrapContent) { Gravity    = GravityFlags.Right | GravityFlags.CenterVertical,
                                                                                                   LeftMargin = 30 };
            hlButtonSection.AddView(btnDelete);

            btnAction = new ImageButton(Act);
            btnAction.SetBackgroundResource(Resource.Drawable.ListAction);
            btnAction.LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.WrapContent,
                                                                       LayoutParams.WrapContent) { Gravity    = GravityFlags.Right | GravityFlags.CenterVertical,
                                                                                                   LeftMargin = 30 };
            hlButtonSection.AddView(btnAction);

            #endregion

            // Single choice mode fits SelectedItem and SelectedIndex, which deal with only one
            // selected row.
            listView = new ScrollableListView(Act) { ChoiceMode = ChoiceMode.Single };
            listView.ItemClick += OnListViewOnItemClick;

            SpecialControl = listView;
            // Sets the vertical order of the layout: the button row is added here, SetTitles adds
            // the title row, and the list view comes last.
            ParentLayout.AddView(hlButtonSection);

            // listFields is kept so every adapter built by SetDataSource uses the same column
            // definitions that label the title row.
            listFields = field.ListFields;
            SetTitles(field.ListFields);

            ParentLayout.AddView(listView);
            FieldWidth = field.FieldWidth;
        }

        public override bool HasValue
        {
            get
            {
                // When a mandatory-check script is registered, its per-item result decides the
                // answer. In that case an empty or unset list counts as having a value, because
                // ExecuteCheckMandatory returns true.
                if (!string.IsNullOrEmpty(checkMandatoryFunction))
                {
                    return ExecuteCheckMandatory();
                }

                // Without a script, a list has a value only when it holds at least one record. For
                // example, with 0 records this is false and with 3 records it is true.
                return items?.Src != null && items.Src.Count > 0;
            }
        }

        public override object Value
        {
            get => Items;

            // A value that is not an IRecordList reaches SetDataSource as null. Exceptions from
            // rebuilding are logged to ErrorCollector instead of being passed to the caller.
            set
            {
                try
                {
                    SetDataSource(value as IRecordList);
                }
                catch (Exception exception)
                {
                    SingletonProvider<ErrorCollector>.Instance.Add(exception);
                }
            }
        }

        /// <summary>
        /// Always reports false, and assigning to it has no effect.
        /// </summary>
        public virtual bool Editable
        {
            get => false;

            set { }
        }

        public override FieldType FieldType => FieldType.Listbox;

        public System.Collections.IList Items
        {
            get => items?.Source;

            set => SetDataSource(value as IRecordList);
        }

        public int SelectedIndex
        {
            get => Items.IndexOf(SelectedItem);
            // Passes true along with the position, the same flag the item-click handler uses.
            set => listAdapter.SetSelectedPosition(value, true);
        }

        public object SelectedItem => listAdapter.GetSelectedItem();

        /// <summary>
        /// Null when nothing is selected or when the selected object is not a LorleVel.DataItem.
        /// </summary>
        public IRec SelectedRecord => (SelectedItem as LorleVel.DataItem)?.Rec;

        public override void DoOn(INJECTIONTYPE itype, ScriptExecuter se, IScriptData data, string function)
        {
            // The base class handles the injection first. The switch then routes only the
            // list-specific types, and any other type does nothing further here.
            base.DoOn(itype, se, data, function);
            switch (itype)
            {
                case INJECTIONTYPE.OnInit:
                    DoOnInit(se, data, function);
                    break;
                case INJECTIONTYPE.OnAdd:
                    DoOnAdd(se, data, function);
                    break;
                case INJECTIONTYPE.OnEdit:
                    DoOnEdit(se, data, function);
                    break;
                case INJECTIONTYPE.OnDelete:
                    DoOnDelete(se, data, function);
                    break;
                case INJECTIONTYPE.OnAction:
                    DoOnAction(se, data, function);
                    break;
                case INJECTIONTYPE.OnCheck1:
                case INJECTIONTYPE.OnCheck2:
                    // Check1 and Check2 share one handler, and the isCb2 flag tells which checkbox
                    // column is meant. The uncheck pair below is handled the same way.
                    DoOnCheck(se, data, function, true, itype == INJECTIONTYPE.OnCheck2);
                    break;
                case INJECTIONTYPE.OnUncheck1:
                case INJECTIONTYPE.OnUncheck2:
                    DoOnCheck(se, data, function, false, itype == INJECTIONTYPE.OnUncheck2);
                    break;
                case INJECTIONTYPE.OnCheckMandatory:
                    DoOnCheckMandatory(se, data, function);
                    break;
            }
        }

        public virtual void SetDataSource(IRecordList dataSource)
        {
            // A new EditList and adapter replace the old ones. Earlier selection and checkbox
            // wiring do not carry over, so the checked handler is attached again below when checks
            // were registered.
            items = new EditList(dataSource);
            listAdapter = new Adapter.AdpListView(new BriteDor.AdapterHostInfo(oldActivity, 0, false), items.Src, listFields);


            if (checkAssigned)
            {
                listAdapter.OnCheckedChanged += (sender, args) =>
                                                {
                                                    ExecuteCheck(args.Rec, args.IsChecked, args.IsCb2);
                                                };
            }


            listView.Adapter =  listAdapter;

            // The data-change handler is attached to each new EditList, so edits made through
            // items reach ItemsOnDataChange.
            items.OnDataChange += ItemsOnDataChange;

            // Refreshes the views and mandatory state for the new data, then runs the init script
            // once per record, if one is registered.
            DoOnRefresh();

            if (!string.IsNullOrEmpty(initFunction))
            {
                ExecuteInit();
            }
        }

        /// <summary>
        /// Re-runs the refresh and the per-record init script without replacing items or the
        /// adapter.
        /// </summary>
        public void RecalcDataSource()
        {
            DoOnRefresh();

            if (!string.IsNullOrEmpty(initFunction))
            {
                ExecuteInit();
            }
        }

        public void DoOnResult(Intent data)
        {
        }

        #region ausgelagert

        /// <summary>
        /// Raised by InvokeDataChange. Handlers are added by DoOnChange.
        /// </summary>
        private event DataChangeEventHandler OnDataChange;

        #endregion

        public override void DetachEvents()
        {
            base.DetachEvents();

            // Drops every change-script handler added by DoOnChange, along with the base class's
            // events.
            OnDataChange = null;
        }

        #region Methoden

        //=== Button Add ======================
        private void DoOnAdd(ScriptExecuter se, IScriptData data, string function)
        {
            // An empty function hides the button, so there is no handler to wire.
            if (string.IsNullOrEmpty(function))
            {
                btnAdd.Visibility = ViewStates.Gone;

                return;
            }

            addFunction = function;

            // The click captures se and data from registration time. Calling DoOnAdd again adds a
            // second click handler.
            btnAdd.Click += (a, c) => ExecuteAdd(se, data, null);
        }

        private void ExecuteAdd(ScriptExecuter se, IScriptData data, IList<string> param)
        {
            try
            {
                if (isInAdd)
                {
                    return;
                }

                // Activity.RunOnUiThread runs the lambda right away on the UI thread, or posts it
                // from another thread. The finally block clears isInAdd as soon as RunOnUiThread
                // returns.
                isInAdd = true;
                ((Formular.FrmPreserveActivity)Act).RunOnUiThread(() =>
                                  {
                                      try
                                      {
                                          // The insert goes first so the script finds the new
                                          // entry in items, which is handed over as
                                          // ExchangeObject. param is null for button clicks and
                                          // comes from the extern ADD arguments otherwise.
                                          items.Insert(param);
                                          data.ExchangeObject = items;

                                          SingletonProvider<GlobalContentHolder>.Instance.ResultListener   = this;
                                          SingletonProvider<GlobalContentHolder>.Instance.CallingView      = Act;
                                          // Passes param as the sender for the script call.
                                          Execute(se, addFunction, param, INJECTIONTYPE.OnAdd);
                                      }
                                      catch (Exception e)
                                      {
                                          SingletonProvider<ErrorCollector>.Instance.Add(e);
                                      }
                                  });
            }
            catch (Exception e)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(e);
            }
            finally
            {
                isInAdd = false;
            }
        }

        //=== Button Edit =========================
        private void DoOnEdit(ScriptExecuter se, IScriptData data, string function)
        {
            // Like Add: an empty function hides the Edit button, otherwise the name is stored and
            // a click handler is attached.
            if (string.IsNullOrEmpty(function))
            {
                btnEdit.Visibility = ViewStates.Gone;

                return;
            }

            editFunction = function;

            btnEdit.Click += (a, c) => ExecuteEdit(se, data);
        }

        private void ExecuteEdit(ScriptExecuter se, IScriptData data, IList<string> param = null)
        {
            try
            {
                if (isInEdit)
                {
                    return;
                }

                isInEdit = true;
                // Works on the adapter's current selection. rec is null when nothing is selected
                // or the selection is not an IRecBase.
                var rec = listAdapter.GetSelectedItem() as IRecBase;
                items.Edit(rec);
                // The script receives items as ExchangeObject and the edited record as the sender.
                data.ExchangeObject = items;

                SingletonProvider<GlobalContentHolder>.Instance.ResultListener = this;
                SingletonProvider<GlobalContentHolder>.Instance.CallingView    = Act;
                Execute(se, editFunction, rec, INJECTIONTYPE.OnEdit);
            }
            catch (Exception e)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(e);
            }
            finally
            {
                isInEdit = false;
            }
        }

        //=== Button Delete ========================
        private void DoOnDelete(ScriptExecuter se, IScriptData data, string function)
        {
            if (string.IsNullOrEmpty(function))
            {
                btnDelete.Visibility = ViewStates.Gone;

                return;
            }

            deleteFunction = function;

            btnDelete.Click += (a, c) => ExecuteDelete(se, data);
        }

        /// <summary>
        /// A null param deletes the selected row (the button path). Otherwise param[0] is read as a
        /// filter in the form "column=value".
        /// </summary>
        private void ExecuteDelete(ScriptExecuter se, IScriptData data, IList<string> param = null)
        {
            try
            {
                if (isInDelete)
                {
                    return;
                }

                // The outer try has only a finally, which clears the flag. Errors are logged by
                // the inner catch.
                isInDelete = true;


                IRecBase rec = null;

                try
                {

                if (param == null)
                {
                    rec = listAdapter.GetSelectedItem() as IRecBase;
                    items.Delete(rec);
                }
                else
                {
                    // For example, "ID=42" splits into ["ID", "42"] and the first matching record
                    // is located and deleted. Text without '=' leaves rec null and deletes
                    // nothing, but the delete script still runs with a null sender.
                    var filter = param[0].Split('=');
                    if (filter.Length > 1)
                    {
                        rec = items.Source.LocateStr(filter[0], filter[1]);
                        items.Delete(rec);
                    }
                }

                // The delete script runs after the removal. It gets items without the record, and
                // the removed record as the sender.
                data.ExchangeObject = items;
                Execute(se, deleteFunction, rec, INJECTIONTYPE.OnDelete);
                }
                catch (Exception e)
                {
                    SingletonProvider<ErrorCollector>.Instance.Add(e);
                }
            }
            finally
            {
                isInDelete = false;
            }
        }

        //=== Button Action ===========================
        private void DoOnAction(ScriptExecuter se, IScriptData data, string function)
        {
            // Like the other buttons: an empty function hides the Action button.
            if (string.IsNullOrEmpty(function))
            {
                btnAction.Visibility = ViewStates.Gone;

                return;
            }

            actionFunction        = function;
            btnAction.Click      += (a, c) => ExecuteAction(se, data);
        }

        /// <summary>
        /// Unlike add, edit and delete, there is no re-entrancy flag here, and nothing changes in
        /// items before the script runs.
        /// </summary>
        private void ExecuteAction(ScriptExecuter se, IScriptData data)
        {
            try
            {
                data.ExchangeObject = items;

                SingletonProvider<GlobalContentHolder>.Instance.ResultListener = this;
                SingletonProvider<GlobalContentHolder>.Instance.CallingView    = Act;
                // The selection is passed as IRec, so the sender is null when there is no
                // selection or the selected object is not an IRec.
                ControlFunctionHandler.ExecuteScriptFunction(se, actionFunction, listAdapter.GetSelectedItem() as IRec,
                                                             INJECTIONTYPE.OnAction);
            }
            catch (Exception e)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(e);
            }
        }

        //=== OnInit =================================
        private void DoOnInit(ScriptExecuter se, IScriptData data, string function)
        {
            // The name is stored so SetDataSource and RecalcDataSource can run it again. It also
            // runs once at once, against whatever items are loaded now.
            if (string.IsNullOrEmpty(function))
            {
                return;
            }

            initFunction = function;

            ExecuteInit();
        }

        private void ExecuteInit()
        {
            try
            {
                if (isInInit)
                {
                    return;
                }

                // Skips quietly when no data source is set yet or when no current script data is
                // available. No flag is set on these paths.
                if (Items == null)
                {
                    return;
                }

                if (CurrentScriptData == null)
                {
                    return;
                }

                isInInit = true;


                // Runs the init function once per record, in list order. Each record is placed in
                // ExchangeObject before the call, so the script sees that record.
                foreach (var item in Items)
                {
                    CurrentScriptData.ExchangeObject = item;
                    CurrentScriptExecuter.Execute(initFunction, item as IRecBase);
                }
            }
            finally
            {
                isInInit = false;
            }
        }

        //=== OnCheck ======================================
        protected void DoOnCheck(ScriptExecuter se, IScriptData data, string function, bool check, bool isCb2)
        {
            // An empty function changes nothing: no name is stored and no handler is attached.
            if (string.IsNullOrEmpty(function))
            {
                return;
            }

            // Four slots follow from the two flags: check1, uncheck1, check2 and uncheck2.
            // Registering the same slot again overwrites its function.
            if (isCb2)
            {
                if (check)
                {
                    check2Function = function;
                }
                else
                {
                    uncheck2Function = function;
                }
            }
            else
            {
                if (check)
                {
                    checkFunction = function;
                }
                else
                {
                    uncheckFunction = function;
                }
            }

            // The handler is attached only once, however many of the four slots are registered.
            // This line uses listAdapter, so SetDataSource must already have run.
            if (!checkAssigned)
            {
                checkAssigned                       =  true;
                listAdapter.OnCheckedChanged += (sender, args) =>
                                                     {
                                                         ExecuteCheck(args.Rec, args.IsChecked, args.IsCb2);
                                                     };
            }

            // The most recent registration decides which executor and data ExecuteCheck uses for
            // all four slots.
            currentScriptExecuter = se;
            currenScriptData      = data;
        }

        private void ExecuteCheck(IRecBase rec, bool isChecked, bool isCb2)
        {
            try
            {
                if (isInCheck)
                {
                    return;
                }

                isInCheck = true;

                // The toggled record becomes the script's ExchangeObject.
                currenScriptData.ExchangeObject = rec;


                // For example, unticking the second checkbox (isChecked false, isCb2 true) runs
                // uncheck2Function with OnUncheck2.
                if (isChecked)
                {
                    ControlFunctionHandler.ExecuteScriptFunction(currentScriptExecuter, isCb2 ? check2Function : checkFunction, rec,
                                          isCb2 ? INJECTIONTYPE.OnCheck2 : INJECTIONTYPE.OnCheck1);
                }
                else
                {
                    ControlFunctionHandler.ExecuteScriptFunction(currentScriptExecuter, isCb2 ? uncheck2Function : uncheckFunction, rec,
                                          isCb2 ? INJECTIONTYPE.OnUncheck2 : INJECTIONTYPE.OnUncheck1);
                }
            }
            finally
            {
                // The finally block runs on every exit, the early return included. Mandatory
                // state, colour and the adapter are always refreshed after a toggle.
                isInCheck = false;
                MandatoryListener?.RefreshMandatory(RequiresValue);
                ChangeMandatoryColor();
                listAdapter.NotifyDataSetChanged();
            }
        }

        protected override void DoOnExtern(ScriptExecuter se, IScriptData data, string function)
        {
            // Each call adds another handler to OnExternCall. parameter[0] is a command name
            // compared without regard to case, and the rest are its arguments.
            OnExternCall += parameter =>
                            {
                                // Every argument after the command is turned into a string. For
                                // example, ["DELETE", "ID=42"] gives dummy = ["ID=42"].
                                var dummy = new List<string>();
                                foreach (var str in parameter.Skip(1))
                                {
                                    dummy.Add(str.ToString());
                                }


                                // EXECUTE needs a second entry, which names the script function to
                                // run with this control as the sender.
                                if (parameter.Count >= 2)
                                {
                                    if ("EXECUTE".Equals(parameter[0]?.ToString(), StringComparison.OrdinalIgnoreCase))
                                    {
                                        se.Execute(parameter[1].ToString(), this);

                                        return;
                                    }
                                }

                                if (parameter.Count >= 1)
                                {
                                    if ("ADD".Equals(parameter[0]?.ToString(), StringComparison.OrdinalIgnoreCase))
                                    {
                                        ExecuteAdd(se, data, dummy);

                                        return;
                                    }
                                }

                                if (parameter.Count >= 1)
                                {
                                    if ("DELETE".Equals(parameter[0]?.ToString(), StringComparison.OrdinalIgnoreCase))
                                    {
                                        // dummy is never null, so this always takes the filter
                                        // path of ExecuteDelete. With no arguments, reading
                                        // param[0] throws, and the inner catch logs it.
                                        ExecuteDelete(se, data, dummy);

                                        return;
                                    }
                                }

                                if (parameter.Count >= 1)
                                {
                                    if ("EDIT".Equals(parameter[0]?.ToString(), StringComparison.OrdinalIgnoreCase))
                                    {
                                        ExecuteEdit(se, data, dummy);

                                        return;
                                    }
                                }

                                if (parameter.Count >= 1)
                                {
                                    if ("ACTION".Equals(parameter[0]?.ToString(), StringComparison.OrdinalIgnoreCase))
                                    {
                                        ExecuteAction(se, data);

                                        return;
                                    }
                                }

                                if (parameter.Count >= 1)
                                {
                                    if ("CHECK".Equals(parameter[0]?.ToString(), StringComparison.OrdinalIgnoreCase))
                                    {
                                        // These commands call the stored check functions directly
                                        // with a null sender. They do not set ExchangeObject and
                                        // do not refresh mandatory state.
                                        ControlFunctionHandler.ExecuteScriptFunction(se, checkFunction, null, INJECTIONTYPE.OnCheck1);

                                        return;
                                    }
                                }

                                if (parameter.Count >= 1)
                                {
                                    if ("UNCHECK".Equals(parameter[0]?.ToString(), StringComparison.OrdinalIgnoreCase))
                                    {
                                        ControlFunctionHandler.ExecuteScriptFunction(se, uncheckFunction, null, INJECTIONTYPE.OnUncheck1);

                                        return;
                                    }
                                }

                                if (parameter.Count >= 1)
                                {
                                    if ("CHECK2".Equals(parameter[0]?.ToString(), StringComparison.OrdinalIgnoreCase))
                                    {
                                        ControlFunctionHandler.ExecuteScriptFunction(se, check2Function, null, INJECTIONTYPE.OnCheck2);

                                        return;
                                    }
                                }

                                if (parameter.Count >= 1)
                                {
                                    if ("UNCHECK2".Equals(parameter[0]?.ToString(), StringComparison.OrdinalIgnoreCase))
                                    {
                                        ControlFunctionHandler.ExecuteScriptFunction(se, uncheck2Function, null, INJECTIONTYPE.OnUncheck2);

                                        return;
                                    }
                                }

                                if (parameter.Count >= 1)
                                {
                                    if ("LOAD".Equals(parameter[0]?.ToString(), StringComparison.OrdinalIgnoreCase))
                                    {
                                        ExecuteLoad();
                                        return;
                                    }
                                }



                                // A command name that matches none of the cases above falls back
                                // to running the function registered for the extern injection.
                                se.Execute(function, this);
                            };
        }

        //=== OnCheckMandatory ======================================
        private void DoOnCheckMandatory(ScriptExecuter se, IScriptData data, string function)
        {
            if (string.IsNullOrEmpty(function))
            {
                return;
            }

            // DoOnRefresh runs right away, so the mandatory indicator reflects the new rule.
            checkMandatoryFunction = function;
            DoOnRefresh();
        }

        private bool ExecuteCheckMandatory()
        {
            try
            {
                // Each early exit reports the mandatory rule as met, and so does the case where
                // init is running.
                if (isInInit)
                {
                    return true;
                }

                if (Items == null)
                {
                    return true;
                }

                if (CurrentScriptData == null)
                {
                    return true;
                }

                isInInit = true;


                foreach (var item in Items)
                {
                    CurrentScriptData.ExchangeObject = item;
                    var resultSet = CurrentScriptExecuter.Execute(checkMandatoryFunction, item as IRecBase);
                    // Returns false on the first record whose script sets RESULT to the boolean
                    // false. A missing RESULT, or one that is not a bool, counts as a pass. For
                    // example, results true, missing, false stop at the third record.
                    if (resultSet.TryGetValue("RESULT", out var resultObject) && resultObject is bool result &&
                        !result)
                    {
                        return false;
                    }
                }

                return true;
            }
            finally
            {
                isInInit = false;
            }
        }

        /// <summary>
        /// Order matters here. The data is loaded first, then the views are invalidated, and only
        /// then is mandatory state recomputed from that data.
        /// </summary>
        public void DoOnRefresh()
        {
            ExecuteLoad();
            listView.InvalidateViews();
            MandatoryListener?.RefreshMandatory(RequiresValue);
            ChangeMandatoryColor();
        }

        protected override void DoOnChange(ScriptExecuter se, string function)
        {
            if (string.IsNullOrEmpty(function))
            {
                return;
            }

            // Handlers read the changeFunction field only when the event is raised. After several
            // registrations, every attached handler runs the function stored last.
            changeFunction =  function;
            OnDataChange   += (sender, e) =>
                              {
                                  ControlFunctionHandler.ExecuteScriptFunction(se, changeFunction, e.Parameter, INJECTIONTYPE.OnChange);
                              };
        }

        #endregion

        #region PrivateMethoden

        /// <summary>
        ///     Wird ausgefuehrt wenn ein Item noch wählbar und wählgt wird
        /// </summary>
        private void OnListViewOnItemClick(object o, AdapterView.ItemClickEventArgs e)
        {
            // Selects the row the user tapped, so the edit, delete and action buttons work on that
            // record.
            listAdapter.SetSelectedPosition(e.Position, true);

            listAdapter.GetSelectedItem();
        }

        private void SetTitles(List<ListItemProperty> lstFields)
        {
            var hlTitlesSection = new LinearLayout(Act);
            hlTitlesSection.LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.MatchParent,
                                                                             LayoutParams.WrapContent);
            hlTitlesSection.SetMinimumHeight(50);
            // The titles layout is inflated before the empty check. With no list fields, the
            // method returns without adding any title row.
            var sectionTitles    = LayoutInflater.From(Act).Inflate(Resource.Layout.AdpFrmListViewTitles, null);

            if (lstFields.Count <= 0)
            {
                return;
            }

            // Each column header joins the titles of every list field of that property type. A
            // header whose text comes out empty is hidden.
            SetSingleTitle(PrepareTitle(lstFields.Where(x => x.PropType == ListItemPropertyType.Text)),
                           sectionTitles.FindViewById<TextView>(Resource.Id.frm_lb_t1Title));

            SetSingleTitle(PrepareTitle(lstFields.Where(x => x.PropType == ListItemPropertyType.Text2)),
                           sectionTitles.FindViewById<TextView>(Resource.Id.frm_lb_t2Title));

            SetSingleTitle(PrepareTitle(lstFields.Where(x => x.PropType == ListItemPropertyType.CB1)),
                           sectionTitles.FindViewById<TextView>(Resource.Id.frm_lb_cb1Title));

            SetSingleTitle(PrepareTitle(lstFields.Where(x => x.PropType == ListItemPropertyType.CB2)),
                           sectionTitles.FindViewById<TextView>(Resource.Id.frm_lb_cb2Title));

            hlTitlesSection.AddView(sectionTitles);

            ParentLayout.AddView(hlTitlesSection);
        }

        /// <summary>
        /// Adds each title followed by a space. For example, titles "Name" and "City" give "Name
        /// City ", and no matching fields give "".
        /// </summary>
        private string PrepareTitle(IEnumerable<ListItemProperty> lstFields)
        {
            string lip = "";
            foreach (var item in lstFields)
            {
                lip = lip + item.Title + " ";
            }

            return lip;
        }

        private void SetSingleTitle(string lip, TextView tv)
        {
            if (!string.IsNullOrEmpty(lip))
            {
                tv.Text = lip;
            }
            else
            {
                tv.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Registers this control as the result listener and the activity as the calling view
        /// before the script runs, so results from the script can be delivered back to DoOnResult.
        /// </summary>
        private void Execute(ScriptExecuter se, string function, object sender, INJECTIONTYPE iType)
        {
            SingletonProvider<GlobalContentHolder>.Instance.ResultListener = this;
            SingletonProvider<GlobalContentHolder>.Instance.CallingView    = Act;
            ControlFunctionHandler.ExecuteScriptFunction(se, function, sender, iType);
        }

        /// <summary>
        /// EditList change notices can come from any thread. The work is posted to the UI thread,
        /// which Act must provide as a Formular.FrmPreserveActivity.
        /// </summary>
        private void ItemsOnDataChange(object sender, DataChangeEventArgs e)
        {
            try
            {
                ((Formular.FrmPreserveActivity)Act).RunOnUiThread(() =>
                                  {
                                      try
                                      {
                                          // The change script runs before the adapter reloads from
                                          // items.Src, and the views are redrawn last.
                                          InvokeDataChange(e);
                                          listAdapter.ReloadDataSet(items.Src);
                                          listView.InvalidateViews();
                                      }
                                      catch (Exception exception)
                                      {
                                          SingletonProvider<ErrorCollector>.Instance.Add(exception);
                                      }
                                  });
            }
            catch (Exception exception)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(exception);
            }
        }

        private void InvokeDataChange(DataChangeEventArgs e)
        {
            OnDataChange?.Invoke(this, e);
        }

        #endregion
    }
}
