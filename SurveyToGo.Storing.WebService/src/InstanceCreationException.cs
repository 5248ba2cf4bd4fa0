/*
 * Defines an exception that carries a caller-supplied message or, when built with no arguments, a
 * fixed default message.
 */
using System;

namespace SurveyToGo.Storing.WebService
{
    public class InstanceCreationException : Exception
    {
        public InstanceCreationException(string inMsg)
            : base(inMsg) {}

        public InstanceCreationException()
            : base("Instance creation failed") {}
    }
}
