/*
 * Delegate type for a post handler that takes record event data and returns a bool.
 */
using LorleVel;

namespace MeldaVex.DBConnection
{
    public delegate bool PostChangesEventHandler(object sender, PostEventArgs<IRecBase> e);
}
