using System;

namespace SurveyToGo.WebServices
{
  /// <summary>
  /// Thrown by the callers of a service when its AuthInfoHeader says NotLoggedin.
  /// </summary>
  public class NotLoggedinException : Exception
  {
    public NotLoggedinException()
    {
    }

    public NotLoggedinException(string inMessage) : base(inMessage)
    {
    }
  }
}
