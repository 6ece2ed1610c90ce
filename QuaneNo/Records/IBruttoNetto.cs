/*
 * Declares a nullable Ustproz value and ToBrutto, which maps a double betrag to another double.
 */
namespace QuaneNo.Records
{
    public interface IBruttoNetto
    {
        float? Ustproz { get; }
        double ToBrutto(double betrag);
    }
}
