/*
 * Base for type-specific updaters: Update copies one ARXML element onto its EA element, and
 * ContentUpdater increments UpdateCounter after each call.
 */
namespace Alea.UseCases.Import.ImportArxml.ElementUpdaters
{
    using ArXml;
    using EA;

    using Element = ArXml.Element;

    public abstract class UpdateBase
    {
        public int UpdateCounter { get; set; }

        internal abstract void Update(EA.Element eaElement, ArXml.Element arxmlElement, EA.Repository eaRepository);
    }
}
