/*
 * Wraps the string-based XMLStateMachine so callers work with enum types for states, inputs,
 * actions and messages. Enum values go into the base class as their ToString names, and the
 * strings the base hands back are parsed into the matching enums. Those values are then passed to
 * subscribers through the OnAction, OnMessage and OnStateChanged events. Each call to Next(INP)
 * reads the state before and after the base step and reports both values.
 */
using System;
using System.Collections.Generic;

namespace SurveyToGo.Builder.FastEnter
{
    internal class EnumStateMachine<STA, INP, ACT, MSG> : XMLStateMachine
    {
        #region Delegates
        public delegate void ActionHandler(object sender, ACT inAction);
        public delegate void MessageHandler(object sender, MSG[] inMessages);
        public delegate void StateHandler(object sender, STA inNewState, STA inOldState);
        #endregion

        #region Private Members
        /// <summary>
        /// Delegate fields hold the event subscribers, and each stays null until something
        /// subscribes, so every raise checks for null first.
        /// </summary>
        private ActionHandler mActionHandlers;
        private StateHandler mStateHandlers;
        private MessageHandler mMessageHandlers;
        #endregion

        #region Events
        public event ActionHandler OnAction
        {
            add
            {
                mActionHandlers += value;
            }
            remove
            {
                mActionHandlers -= value;
            }
        }
        
        public event StateHandler OnStateChanged
        {
            add
            {
                mStateHandlers += value;
            }
            remove
            {
                mStateHandlers -= value;
            }
        }

        public event MessageHandler OnMessage
        {
            add
            {
                mMessageHandlers += value;
            }
            remove
            {
                mMessageHandlers -= value;
            }
        }
        #endregion

        #region Constructor
        public EnumStateMachine(STA inStartState)
        {
            // The base class keeps the state as the enum's name, so the CurrentState getter can
            // parse it back with Enum.Parse.
            base.CurrentState = inStartState.ToString();
        }
        #endregion

        #region Overrides
        protected override void ActionSet(string inAction)
        {
            // The base class is updated before any handler runs.
            base.ActionSet(inAction);
            if (!String.IsNullOrEmpty(inAction))
            {
                // The action text is comma-separated, and each name is trimmed and raised
                // separately, so "Save, Close" makes two OnAction calls. An unknown name makes
                // Enum.Parse throw, and later names are then not raised.
                string[] actions = inAction.Split(new char[] { ',' });
                ACT action;
                foreach (string a in actions)
                {
                    action = (ACT)Enum.Parse(typeof(ACT), a.Trim());
                    if (mActionHandlers != null)
                    {
                        mActionHandlers(this, action);
                    }
                }
            }
        }

        protected override void MessageSet(string inMessage)
        {
            base.MessageSet(inMessage);
            if (!String.IsNullOrEmpty(inMessage))
            {
                // Unlike actions, messages are all parsed first and then delivered together as one
                // array in a single OnMessage call.
                string[] msgs = inMessage.Split(new char[] { ',' });
                List<MSG> lstMsg = new List<MSG>();
                MSG msg;
                foreach( string m in msgs)
                {
                    msg = (MSG)Enum.Parse(typeof(MSG), m.Trim());
                    lstMsg.Add(msg);
                }
                if (mMessageHandlers != null)
                {
                    mMessageHandlers(this, lstMsg.ToArray());
                }
            }
        }
        #endregion

        #region Current State
        public STA CurrentState
        {
            get
            {
                // This parses the base string on every read, so it throws if the base holds a name
                // that is not in STA.
                return (STA)Enum.Parse(typeof(STA), base.CurrentState);
            }
        }
        #endregion

        #region Methods
        string Next(string inputArg)
        {
            return null;
        }

        public STA Next(INP inputArg)
        {
            // The old state has to be read before the base step, because that step replaces the
            // stored state.
            STA oldState = CurrentState;
            base.Next(inputArg.ToString());
            STA newState = CurrentState;
            if (mStateHandlers != null)
            {
                // Handlers fire after every Next, even when the new state equals the old one.
                mStateHandlers(this, newState, oldState);
            }
            return CurrentState;
        }
        #endregion
    }
}
