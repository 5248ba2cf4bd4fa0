/*
 * Marker attribute with no members, allowed once per class, enum, method, property or interface,
 * and applied to itself.
 */
using System;

namespace SurveyToGo.UserLogic.Impl
{
    [HideMe]

    [AttributeUsage(
      AttributeTargets.Class |
      AttributeTargets.Enum |
      AttributeTargets.Method |
      AttributeTargets.Property |
      AttributeTargets.Interface,
      AllowMultiple = false)]
    public class HideMeAttribute : Attribute
    {
    }
}
