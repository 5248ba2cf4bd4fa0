/*
 * An indexable, enumerable collection of IRound objects.
 */
using System.Collections.Generic;
using SurveyToGo.ClientInterface.Base;
using System.Collections;

namespace SurveyToGo.ClientInterface
{
    public interface IRounds : ISTGEnumBase, ICollection, IEnumerable
    {
        IRound this[int idx]{get;}
    }
}
