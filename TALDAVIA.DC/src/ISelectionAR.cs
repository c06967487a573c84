/*
 * Accounts receivable part of ISelection, holding a detail check date.
 */
using System;

namespace TALDAVIA.DC
{
    public interface ISelectionAR
    {
        DateTime DetailCheckDate { get; }

        void SetParameter(IParameter parameter);
    }
}
