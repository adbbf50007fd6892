/*
 * Runs FindElement.FindAll for a package and a stereotype list on the DlgProgress worker thread,
 * and keeps the result for the caller to read once the dialog closes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Alea.Common.SystemTools;
using EA;

namespace Alea.Common.EaTools.Finders
{
    /// <summary>Collects the elements of the given stereotypes below a package, while the user waits.</summary>
    public class DlgWaitForCollect : DlgProgress
    {
        private readonly Package _eaPackage;
        private readonly List<string> _stereotypes;

        public DlgWaitForCollect(Package eaPackage, List<string> stereotypes) : base("Collecting EA-Elements...")
        {
            _eaPackage = eaPackage;
            _stereotypes = stereotypes;
        }

        /// <summary>
        /// DoWork never checks CancellationPending, so the dialog closes only when FindAll returns
        /// or throws. If it throws, this keeps its initial empty list.
        /// </summary>
        public List<Element> FoundEaElements { get; private set; } = new List<Element>();

        protected override void DoWork(DoWorkEventArgs e)
        {
            FoundEaElements = FindElement.FindAll(_eaPackage, _stereotypes);
        }
    }
}
