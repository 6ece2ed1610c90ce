// Stand-in for AndroidX (AndroidX.Fragment.App.FragmentTransaction): no Android runs here; fragments to add, replace or
// remove, committed to the fragment manager, which carries them out after the code that commits (as Android does);
// on the back stack, the back key undoes them. No animation runs here: a transition is only kept.
using System.Collections.Generic;

namespace AndroidX.Fragment.App
{
    public class FragmentTransaction : Java.Lang.Object
    {
        public const int TransitFragmentFade = 4099;

        readonly FragmentManager manager;
        bool committed;

        internal FragmentTransaction(FragmentManager manager)
        {
            this.manager = manager;
        }

        internal enum Command
        {
            Add,
            Replace,
            Remove
        }

        internal sealed class Op
        {
            public Command Command;
            public int ContainerId;
            public Fragment Fragment;
            public string Tag;
            // what a replace took out of the container
            public List<Fragment> Removed = new List<Fragment>();
        }

        internal List<Op> Ops { get; } = new List<Op>();

        internal bool AddToBackStackRequested { get; private set; }

        internal string Name { get; private set; }

        internal int Transition { get; private set; }

        public FragmentTransaction Add(int containerViewId, Fragment fragment) => Do(Command.Add, containerViewId, fragment, null);

        // a fragment without a container (a dialog fragment)
        internal FragmentTransaction Add(Fragment fragment, string tag) => Do(Command.Add, 0, fragment, tag);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Do(Command.Replace, containerViewId, fragment, null);

        public FragmentTransaction Remove(Fragment fragment) => Do(Command.Remove, fragment.ContainerId, fragment, null);

        public FragmentTransaction SetTransition(int transit)
        {
            Transition = transit;
            return this;
        }

        public FragmentTransaction AddToBackStack(string name)
        {
            AddToBackStackRequested = true;
            Name = name;
            return this;
        }

        public int Commit() => CommitInternal(false);

        public int CommitAllowingStateLoss() => CommitInternal(true);

        FragmentTransaction Do(Command command, int containerId, Fragment fragment, string tag)
        {
            Ops.Add(new Op { Command = command, ContainerId = containerId, Fragment = fragment, Tag = tag });
            return this;
        }

        int CommitInternal(bool allowStateLoss)
        {
            if (committed) throw new Java.Lang.IllegalStateException("commit already called");
            committed = true;
            return manager.Enqueue(this, allowStateLoss);
        }
    }
}
