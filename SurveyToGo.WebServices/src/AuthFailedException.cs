using System;

namespace SurveyToGo.WebServices
{
  /// <summary>
  /// Thrown by the callers of a service when its AuthInfoHeader says NotAuthorized.
  /// </summary>
  public class AuthFailedException : Exception
  {
    public AuthFailedException(string inMessage) : base(inMessage)
    {
    }
  }
}
