/*
 * Records that tie a handler delegate to a key, to question and chapter dependency arrays and, in
 * subclasses, to extra data. The question subclass adds a skip behaviour, and the jump subclass
 * adds allowed destinations. The snippet subclass can also carry a name. The base constructor
 * replaces null dependency arrays with one shared empty array, so those fields are non-null right
 * after construction. GetDependencies and GetJumpOptions build a new wrapper object on every call
 * rather than caching one.
 */
using System;

namespace SurveyToGo.UserLogic.Impl
{
    #region base class: HandlerInfo

    internal class HandlerInfo
    {
        public string mName;
        public MulticastDelegate mDelegate;
        public object mKey;
        /// <summary>
        /// sEmptyArray is static, so it is set during type initialisation, before these instance
        /// initialisers run, even though it is declared further down.
        /// </summary>
        public int[] mQuestionDependencies = sEmptyArray;
        public int[] mChapterDependencies = sEmptyArray;
        
        /// <summary>
        /// This overload passes string.Empty as the name, so handlers built through it have an
        /// empty name rather than a null one.
        /// </summary>
        public HandlerInfo(object inKey, MulticastDelegate inDeleagte, int[] inQuestionDependencies, int[] inChapterDependencies ) : this ( inKey, inDeleagte, inQuestionDependencies, inChapterDependencies, string.Empty ) { }

        public HandlerInfo(object inKey, MulticastDelegate inDeleagte, int[] inQuestionDependencies, int[] inChapterDependencies, string inName )
        {
            mDelegate = inDeleagte;
            mName = inName;
            mKey = inKey;

            // A null argument leaves the shared empty array in place, so callers can pass null for
            // "no dependencies" and readers never have to check for null.
            if ( inQuestionDependencies != null )
            {
                mQuestionDependencies = inQuestionDependencies;
            }

            if ( inChapterDependencies != null )
            {
                mChapterDependencies = inChapterDependencies;
            }
        }

        /// <summary>
        /// A new DependenciesImpl is built on each call from the current field values, so later
        /// changes to the public fields show up in later calls.
        /// </summary>
        public Interfaces.IDependencies GetDependencies()
        {
            return new DependenciesImpl( mQuestionDependencies, mChapterDependencies );
        }

        /// <summary>
        /// A single zero-length array is shared by every instance that got null dependencies; being
        /// empty, it has no elements to change.
        /// </summary>
        private static int[] sEmptyArray = new int[ 0 ];
    }

    #endregion

    #region QuestionHandlerInfo

    internal class QuestionHandlerInfo : HandlerInfo
    {
        public Interfaces.eULSkipBehavior mBehavior;

        /// <summary>
        /// This chains to the four-argument base constructor, so question handlers always get an
        /// empty name.
        /// </summary>
        public QuestionHandlerInfo(object inKey, MulticastDelegate inDeleagte, int[] inQuestionDependencies, int[] inChapterDependencies, Interfaces.eULSkipBehavior inBehavior ) : base ( inKey, inDeleagte, inQuestionDependencies, inChapterDependencies )
        {
            mBehavior = inBehavior;
        }
    }

    #endregion

    #region QuestionJumpHandlerInfo

    internal class QuestionJumpHandlerInfo : QuestionHandlerInfo
    {
        /// <summary>
        /// The jump option arrays are stored as given; unlike the dependency arrays, a null here is
        /// kept as null.
        /// </summary>
        public QuestionJumpHandlerInfo(object inKey, MulticastDelegate inDeleagte, int[] inQuestionDependencies, int[] inChapterDependencies, Interfaces.eULSkipBehavior inBehavior, int[] inQuestionJumpOptions, int[] inChapterJumpOptions, Interfaces.eJumpQuestionResult[] inOtherJumpOptions) : base(inKey, inDeleagte, inQuestionDependencies, inChapterDependencies, inBehavior)
        {
            mQuestionJumpOptions = inQuestionJumpOptions;
            mChapterJumpOptions = inChapterJumpOptions;
            mOtherJumpOptions = inOtherJumpOptions;
        }

        /// <summary>
        /// A new DestinationOptionsImpl is built from the three stored arrays on every call.
        /// </summary>
        public Interfaces.IDestinationOptions GetJumpOptions()
        {
            return new DestinationOptionsImpl( mQuestionJumpOptions, mChapterJumpOptions, mOtherJumpOptions );
        }

        private int[] mQuestionJumpOptions;
        private int[] mChapterJumpOptions;
        private Interfaces.eJumpQuestionResult[] mOtherJumpOptions;
    }

    #endregion

    #region ChapterHandlerInfo
    internal class ChapterHandlerInfo : HandlerInfo
    {
        public ChapterHandlerInfo(object inKey, MulticastDelegate inDeleagte, int[] inQuestionDependencies, int[] inChapterDependencies) : base(inKey, inDeleagte, inQuestionDependencies, inChapterDependencies) { }
    }
    #endregion

    #region SnippetHandlerInfo
    internal class SnippetHandlerInfo : HandlerInfo
    {
        /// <summary>
        /// This overload stores the given name; the one below chains to the base overload that uses
        /// an empty name.
        /// </summary>
        public SnippetHandlerInfo(object inKey, MulticastDelegate inDeleagte, int[] inQuestionDependencies, int[] inChapterDependencies, string inName) : base(inKey, inDeleagte, inQuestionDependencies, inChapterDependencies, inName) { }

        public SnippetHandlerInfo(object inKey, MulticastDelegate inDeleagte, int[] inQuestionDependencies, int[] inChapterDependencies) : base(inKey, inDeleagte, inQuestionDependencies, inChapterDependencies) { }
    }
    #endregion

}
