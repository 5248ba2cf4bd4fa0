/*
 * Abstract serializable base for rule info types. Each subclass must name its handler, and it may
 * override the body and signature generators, which otherwise throw. The serialization constructor
 * hands the saved state to the binary-serial base.
 */
using System;
using System.Runtime.Serialization;
using Lorbenix.GenericLib;
using RuleCreator;
using System.CodeDom;

namespace EVVAVEL.RuleLogic.Creator
{
    [Serializable()]
    public abstract class BaseInfo : BaseBinSerial
    {
        public abstract string GetHandlerName();
        protected BaseInfo(SerializationInfo inInfo, StreamingContext inContext) : base(inInfo, inContext)
        {
        }
        protected BaseInfo()
        {
        }
        /// <summary>
        /// Defaults to reporting content; subclasses that can hold nothing override this.
        /// </summary>
        public virtual bool IsEmpty { get { return false; } }

        protected virtual string GenerateHandlerBody()
        {
            throw new Exception("you must impl this one");
        }

        protected virtual string GenerateHandlerSigniture(string inName)
        {
            throw new Exception("you must impl this one");
        }

    }
}
