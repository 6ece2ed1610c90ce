/*
 * Observer contracts: a publisher registers and removes observers, which receive it in
 * NotifyStateChange and can pull GetState. A further contract adds a name-keyed value lookup.
 */
namespace LorleVel
{
    public interface IObserver
    {
        void NotifyStateChange(IPublisher sender);
    }

    public interface IPublisher
    {
        void RegisterObserver(IObserver observer);
        void RemoveObserver(IObserver observer);

        object GetState();
    }

    public interface IDataBoundItem
    {
        object GetValue(string paramName);
    }
}
