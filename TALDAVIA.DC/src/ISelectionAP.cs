/*
 * Accounts payable part of ISelection, holding a detail check date.
 */
using System;

namespace TALDAVIA.DC
{
    public interface ISelectionAP
    {
        DateTime DetailCheckDate { get; }

        void SetParameter(IParameter parameter);
    }
}
