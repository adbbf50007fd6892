/*
 * Runs Checker.CheckEaElement over a list on the progress worker, one element at a time, reporting
 * each name before its check. The abort mode given by the caller decides both the message shown on
 * cancel and what happens when a check throws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Alea.Common.EaTools;
using Alea.Common.Other;
using Alea.Common.SystemTools;
using EA;

namespace Alea.UseCases.Other.Check
{
    /// <summary>
    /// Checks each EA-Element while the user waits. A check that fails, or the user's cancel, stops the
    /// checking in AbortMode.Abort and skips (the element, or the rest of the checking) in AbortMode.Skip.
    /// </summary>
    internal class DlgWaitForChecker : DlgProgress
    {
        private readonly List<Element> _eaElements;
        private readonly Repository _eaRepository;
        private readonly AbortMode _abortMode;

        public DlgWaitForChecker(List<Element> eaElements, Repository eaRepository, AbortMode abortMode) : base("Checking EA-Elements...")
        {
            _eaElements = eaElements;
            _eaRepository = eaRepository;
            _abortMode = abortMode;
        }

        protected override void DoWork(DoWorkEventArgs e)
        {
            for (int i = 0; i < _eaElements.Count; i++)
            {
                // Cancel is checked before each element, so an element already being checked when
                // the user cancels is finished first.
                if (Worker.CancellationPending)
                {
                    EaConsole.Output(_abortMode == AbortMode.Abort ? Constants.InformationCheckingAbortedByUser : Constants.InformationCheckingSkippedByUser);
                    e.Cancel = true;
                    return;
                }
                // i is zero-based, so the first element reports 0 of Count.
                ReportProgress(i, _eaElements.Count, _eaElements[i].Name);
                try
                {
                    Checker.CheckEaElement(_eaElements[i], _eaRepository);
                }
                catch (Exception exception)
                {
                    // An exception is written as an Error in Abort mode and as a Warning in Skip
                    // mode, with the element attached to the output line.
                    var severity = _abortMode == AbortMode.Abort ? "Error" : "Warning";
                    EaConsole.Output($"{severity}: The {_eaElements[i].StereotypeEx} {_eaElements[i].Name} could not be checked ({exception.Message}). ", _eaElements[i]);
                    // In Abort mode the loop ends without setting e.Cancel, unlike the user's
                    // cancel above. In Skip mode the loop goes on with the next element.
                    if (_abortMode == AbortMode.Abort) return;
                }
            }
        }
    }
}
