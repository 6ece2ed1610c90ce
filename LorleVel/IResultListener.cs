namespace LorleVel
{
    // stellt einen Parameter zur Verfügung, der eine Aktivity abschließt
    public interface IResultListener
    {
        /// <summary>
        /// The result payload arrives as object; implementers must cast it.
        /// </summary>
        void DoOnResult(object data);
    }
}
