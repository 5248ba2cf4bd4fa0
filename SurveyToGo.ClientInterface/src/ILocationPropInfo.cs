/*
 * Read-only description of one location property: how it is named, typed and flagged, which value
 * list it draws from, and whether it is active.
 */
using System;

namespace SurveyToGo.ClientInterface
{
    public interface ILocationPropInfo
    {
        int ID { get; }
        string PropName { get; }
        string CodeName { get; }
        eSTGLocationPropsFlags Flags { get; }
        eSTGPropFieldType PropType { get; }
        int ValueListID { get; }
        eSTGPropKnownType KnownType { get; }
        bool Active { get; }
    }
}
