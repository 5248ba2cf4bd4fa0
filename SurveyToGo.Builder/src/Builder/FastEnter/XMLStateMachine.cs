/*
 * Runs a string-keyed state machine whose transition table is XML text held in memory. A caller
 * loads the table, sets CurrentState, then calls Next with an input. Next parses the whole table
 * again on each call and finds the first element whose name attribute equals the current state. It
 * then scans that element's transition children for a matching input. A match updates the state,
 * message and action, and reports the message and action through two overridable hooks.
 */
using System;
using System.Xml;
using System.IO;
using System.Diagnostics;

namespace SurveyToGo.Builder.FastEnter
{
    class XMLStateMachine
    {
        string mCurrentState;
        string mAction;
        string mMessage;
        /// <summary>
        /// Raw table text, which is null until a SetTable method runs, so a table must be loaded
        /// before Next is called with a non-empty state.
        /// </summary>
        string mXML;

        public XMLStateMachine()
        {
            mCurrentState = String.Empty;
            mAction = String.Empty;
        }

        /// <summary>
        /// Only stores the text, so malformed XML is not detected until Next parses it.
        /// </summary>
        public void SetTableFromFile(string inPath)
        {
            string xml = File.ReadAllText(inPath);
            SetTableFromString(xml);
        }

        public void SetTableFromString( string inString )
        {
            mXML = inString;
        }

        public string CurrentState
        {
            set { mCurrentState = value; }
            get { return mCurrentState; }
        }

        public string Action
        {
            get { return mAction; }
        }

        /// <summary>
        /// Receives the transition's action attribute, which is null when the attribute is absent.
        /// </summary>
        protected virtual void ActionSet( string inAction )
        {
        }

        protected virtual void MessageSet( string inMessage )
        {
        }

        /// <summary>
        /// For example, if state "A" has a transition with input "x" and next "B", Next("x")
        /// returns "B" and makes it current, while Next("y") returns an empty string and leaves the
        /// state at "A".
        /// </summary>
        public String Next( String inputArg )
        {
            String curState = String.Empty;
            XmlTextReader reader = null;
            if( CurrentState != String.Empty )
            {
                try
                {
                    reader = new XmlTextReader( new StringReader( mXML ) );

                    while( reader.Read() )
                    {
                        if( XmlNodeType.Element == reader.NodeType &&
                          reader.HasAttributes )
                        {
                            String name = reader.GetAttribute( "name" );
                            if( name == CurrentState )
                            {
                                // This scan stops at the state's end tag, so only the state's own
                                // transitions can match.
                                int stateDepth = reader.Depth;
                                while( reader.Read() && reader.Depth > stateDepth )
                                {
                                    if( XmlNodeType.Element == reader.NodeType &&
                                      reader.Name == "transition" &&
                                      reader.HasAttributes )
                                    {
                                        String input = reader.GetAttribute( "input" );
                                        if( input == inputArg )
                                        {
                                            mCurrentState = reader.GetAttribute( "next" );
                                            curState = mCurrentState;

                                            mMessage = reader.GetAttribute( "message" );
                                            MessageSet( mMessage );

                                            mAction = reader.GetAttribute( "action" );
                                            ActionSet( mAction );

                                            return curState;
                                        }
                                    }
                                }
                                // The state was found but no input matched, so an empty string is
                                // returned while CurrentState keeps its value.
                                return curState;
                            }
                        }
                    }
                }
                catch( XmlException ex )
                {
                    // Replaces the first trace listener with console output, and clears the state
                    // so later calls return empty until CurrentState is set again.
                    Trace.Listeners.RemoveAt( 0 );
                    TextWriterTraceListener MyWriter = new TextWriterTraceListener( System.Console.Out );
                    Trace.Listeners.Add( MyWriter );

                    Trace.WriteLine( "[XMLStateMachine] Could not load state table definition." );
                    Trace.Indent();
                    Trace.WriteLine( ex.Message );
                    Trace.Unindent();

                    reader.Close();
                    reader = null;
                    mCurrentState = String.Empty;
                    mAction = String.Empty;
                }
            }

            return curState;
        }
    }
}
