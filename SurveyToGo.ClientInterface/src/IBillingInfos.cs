/*
 * An indexable, enumerable collection of IBillingInfo entries that also exposes a CurrBalance
 * figure.
 */
using System.Collections.Generic;
using SurveyToGo.ClientInterface.Base;
using System.Collections;

namespace SurveyToGo.ClientInterface
{
    public interface IBillingInfos : ISTGEnumBase, ICollection, IEnumerable
    {
        IBillingInfo this[int idx]{get;}
        int CurrBalance { get; }

    }
}
