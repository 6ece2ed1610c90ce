/*
 * Contract for a preview collection: selectable previews, adding a new one, and loading a file
 * path at a requested size.
 */
using System.Collections.Generic;

namespace LorleVel
{
    public interface IPreviewer
    {
        List<IPreview> Previews { get; }

        void AddNew(object preview);

        object LoadAndResize(string path, int size);
    }

    public interface IPreview : ISelectable
    {
        object Preview { get; }
    }
}
