// Stand-in for AndroidX (AndroidX.Fragment.App.FragmentManager): no Android runs here; the fragments of an activity:
// it brings them along the activity's lifecycle, carries out committed transactions after the code that commits them
// (or when the activity starts), puts each fragment's view into its container view, keeps the back stack, makes the
// fragments of a layout's <fragment> tags, and hands them the options menu and its items.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.Fragment.App
{
    public class FragmentManager : Java.Lang.Object
    {
        readonly FragmentActivity activity;
        readonly List<Fragment> added = new List<Fragment>();
        readonly List<FragmentTransaction> pending = new List<FragmentTransaction>();
        readonly List<FragmentTransaction> backStack = new List<FragmentTransaction>();
        FragmentState state;

        internal FragmentManager(FragmentActivity activity)
        {
            this.activity = activity;
        }

        internal IReadOnlyList<Fragment> Fragments => added;

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        // the fragment last added with that id (its container's, or its android:id), null if none
        public Fragment FindFragmentById(int id) => added.LastOrDefault(f => f.Id == id);

        /// <summary>
        /// Only added fragments are searched here; AndroidX also finds a removed fragment still
        /// kept for the back stack.
        /// </summary>
        public Fragment FindFragmentByTag(string tag) => tag == null ? null : added.LastOrDefault(f => f.Tag == tag);

        internal int Enqueue(FragmentTransaction transaction, bool allowStateLoss)
        {
            if (!allowStateLoss && activity.StateSaved) throw new Java.Lang.IllegalStateException("Can not perform this action after onSaveInstanceState");
            pending.Add(transaction);
            ActivityManager.Post(ExecutePendingTransactions);
            return transaction.AddToBackStackRequested ? backStack.Count + pending.Count(t => t.AddToBackStackRequested) - 1 : -1;
        }

        internal void ExecutePendingTransactions()
        {
            while (pending.Count > 0 && state != FragmentState.Initializing)
            {
                var transaction = pending[0];
                pending.RemoveAt(0);
                Execute(transaction);
            }
        }

        void Execute(FragmentTransaction transaction)
        {
            bool keep = transaction.AddToBackStackRequested;
            foreach (var op in transaction.Ops)
                switch (op.Command)
                {
                    case FragmentTransaction.Command.Add:
                        AddFragment(op.Fragment, op.ContainerId, op.Tag);
                        break;
                    case FragmentTransaction.Command.Replace:
                        op.Removed.AddRange(added.Where(f => f.ContainerId == op.ContainerId && f != op.Fragment).ToList());
                        foreach (var fragment in op.Removed) RemoveFragment(fragment, keep);
                        AddFragment(op.Fragment, op.ContainerId, op.Tag);
                        break;
                    case FragmentTransaction.Command.Remove:
                        RemoveFragment(op.Fragment, keep);
                        break;
                }
            if (keep) backStack.Add(transaction);
        }

        // undoes the last transaction on the back stack; false when there is none
        internal bool PopBackStack()
        {
            // The pop happens at once and leaves pending transactions unrun, unlike AndroidX's
            // popBackStackImmediate, which runs them first; AndroidX's popBackStack() only
            // enqueues the pop.
            if (backStack.Count == 0) return false;
            var transaction = backStack[backStack.Count - 1];
            backStack.RemoveAt(backStack.Count - 1);
            foreach (var op in Enumerable.Reverse(transaction.Ops))
                switch (op.Command)
                {
                    case FragmentTransaction.Command.Add:
                        RemoveFragment(op.Fragment, false);
                        break;
                    case FragmentTransaction.Command.Replace:
                        RemoveFragment(op.Fragment, false);
                        foreach (var fragment in op.Removed) AddFragment(fragment, op.ContainerId, fragment.Tag);
                        break;
                    case FragmentTransaction.Command.Remove:
                        AddFragment(op.Fragment, op.ContainerId, op.Fragment.Tag);
                        break;
                }
            return true;
        }

        // pops the back stack down to the entry of that id, and that entry too
        internal void PopBackStack(int id)
        {
            while (backStack.Count > id) PopBackStack();
        }

        void AddFragment(Fragment fragment, int containerId, string tag)
        {
            if (added.Contains(fragment)) throw new Java.Lang.IllegalStateException($"Fragment already added: {fragment}");
            fragment.ContainerId = containerId;
            fragment.Id = containerId;
            fragment.Tag = tag ?? fragment.Tag;
            added.Add(fragment);
            MoveToState(fragment, state);
            if (fragment.HasOptionsMenu) activity.InvalidateOptionsMenu();
        }

        // a removed fragment on the back stack keeps being created (its view goes); else it is detached
        void RemoveFragment(Fragment fragment, bool keepCreated)
        {
            if (!added.Remove(fragment)) return;
            MoveToState(fragment, keepCreated ? FragmentState.Created : FragmentState.Initializing);
            if (fragment.HasOptionsMenu) activity.InvalidateOptionsMenu();
        }

        // the fragment of a layout's <fragment android:name="..." android:id="..."> tag: made, added, its view made at once
        internal View InflateFragment(ViewGroup parent, IAttributeSet attrs)
        {
            string name = XmlAttributeSet.Android(attrs, "name") ?? attrs.GetAttributeValue(null, "class")
                ?? throw new InvalidOperationException("a <fragment> names no class (android:name)");
            var type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                .FirstOrDefault(t => string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase) && typeof(Fragment).IsAssignableFrom(t))
                ?? throw new InvalidOperationException($"Unable to instantiate fragment {name}: class not found");
            var id = XmlAttributeSet.Android(attrs, "id");
            // No OnInflate call with the tag's attributes is made here, unlike AndroidX.
            var fragment = (Fragment)Activator.CreateInstance(type);
            fragment.FromLayout = true;
            // A tag with no android:id, no android:tag and no parent id is accepted here with id
            // 0, whereas AndroidX throws IllegalArgumentException for it.
            fragment.Id = id == null ? parent?.Id ?? 0 : ResourceIdManager.ResolveId(id);
            fragment.ContainerId = parent?.Id ?? 0;
            fragment.Tag = XmlAttributeSet.Android(attrs, "tag");
            added.Add(fragment);
            MoveToState(fragment, FragmentState.Created);
            // as AndroidX does (ensureInflatedView), a layout's fragment makes its view with no container
            fragment.View = fragment.OnCreateView(fragment.GetLayoutInflater(null), null, null)
                ?? throw new Java.Lang.IllegalStateException($"Fragment {name} did not create a view.");
            if (fragment.View.Id == View.NoId) fragment.View.Id = fragment.Id;
            if (state > FragmentState.Created) MoveToState(fragment, state);
            return fragment.View;
        }

        internal void DispatchState(FragmentState newState)
        {
            state = newState;
            foreach (var fragment in added.ToList()) MoveToState(fragment, newState);
        }

        void MoveToState(Fragment f, FragmentState target)
        {
            while (f.State < target)
            {
                switch (f.State)
                {
                    case FragmentState.Initializing:
                        f.Activity = activity;
                        f.Context = activity;
                        f.FragmentManager = this;
                        Perform(f, () => f.OnCreate(f.SavedState), "onCreate");
                        break;
                    case FragmentState.Created:
                        if (f.View == null) CreateView(f);
                        Perform(f, () => f.OnActivityCreated(f.SavedState), "onActivityCreated");
                        break;
                    case FragmentState.ActivityCreated:
                        Perform(f, f.OnStart, "onStart");
                        break;
                    case FragmentState.Started:
                        Perform(f, f.OnResume, "onResume");
                        break;
                }
                f.State++;
            }
            while (f.State > target)
            {
                switch (f.State)
                {
                    case FragmentState.Resumed:
                        Perform(f, f.OnPause, "onPause");
                        break;
                    case FragmentState.Started:
                        Perform(f, f.OnStop, "onStop");
                        break;
                    case FragmentState.ActivityCreated:
                        DestroyView(f);
                        break;
                    case FragmentState.Created:
                        Perform(f, f.OnDetach, "onDetach");
                        f.Activity = null;
                        f.Context = null;
                        break;
                }
                f.State--;
            }
        }

        // the fragment's view goes into its container (a fragment without a container shows it elsewhere: a dialog)
        void CreateView(Fragment f)
        {
            ViewGroup container = null;
            if (f.ContainerId != 0)
                container = activity.FindViewById<ViewGroup>(f.ContainerId)
                    ?? throw new ArgumentException($"No view found for id 0x{f.ContainerId:x} for fragment {f}");
            f.View = f.OnCreateView(f.GetLayoutInflater(f.SavedState), container, f.SavedState);
            if (f.View != null && container != null) container.AddView(f.View);
        }

        // the view leaves its container; a dialog fragment's dialog goes
        static void DestroyView(Fragment f)
        {
            Perform(f, f.OnDestroyView, "onDestroyView");
            if (f.View != null && !f.FromLayout) f.View.ParentGroup?.RemoveView(f.View);
            f.View = null;
            (f as DialogFragment)?.DestroyDialog();
        }

        static void Perform(Fragment f, Action callback, string name)
        {
            f.Called = false;
            callback();
            if (!f.Called) throw new SuperNotCalledException($"Fragment {f} did not call through to super.{name}()");
        }

        internal void DispatchSaveInstanceState()
        {
            // Only added fragments are asked here, each with a new Bundle that is kept only if its
            // OnSaveInstanceState calls the base one; AndroidX keeps the bundle itself and also
            // saves fragments held on the back stack.
            foreach (var fragment in added) fragment.OnSaveInstanceState(new Bundle());
        }

        #region Menu

        internal bool DispatchCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            bool show = false;
            foreach (var fragment in added.Where(f => f.HasOptionsMenu))
            {
                show = true;
                fragment.OnCreateOptionsMenu(menu, inflater);
            }
            return show;
        }

        internal bool DispatchOptionsItemSelected(IMenuItem item) =>
            added.Where(f => f.HasOptionsMenu).ToList().Any(f => f.OnOptionsItemSelected(item));

        #endregion
    }
}
