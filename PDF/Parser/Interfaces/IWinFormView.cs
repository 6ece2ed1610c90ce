/*
 * Merges the form, document and parser field contracts into one view that exposes its
 * ControllerBase.
 */
using LorleVel;

namespace PDF.Parser.Interfaces
{
    public interface IWinFormView : IFormView, IDocView, IParserFieldCollection, IParserField, IParserMandatoryCollection
    {
        ControllerBase Controller { get; }
    }
}
