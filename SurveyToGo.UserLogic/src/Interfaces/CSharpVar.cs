/*
 * Defines DVar, a dynamically typed value holding a string, decimal, int, date-time, boolean or
 * nothing, which callers combine with ordinary C# operators. Factory methods and implicit
 * conversions wrap CLR values in the matching subclass. Each binary operator first tries to turn a
 * string operand into the other operand's kind. It then looks up a result kind for the pair in one
 * of two static tables built by the static constructor, converts both sides to that kind with
 * AsType, and either calls DoAction on the left side or compares the boxed Value objects. Pairs a
 * table leaves at None give an empty DVar from arithmetic and false from every comparison except
 * !=. Values can also be written to, and read back from, an XML element holding a type name and a
 * value text.
 */
using System;
using SurveyToGo.UserLogic.Impl;

namespace SurveyToGo.UserLogic.Interfaces
{
    /// <summary>
    /// Subclasses fix their kind through the protected constructor and supply Value, AsType,
    /// DoAction and ToString; the operators, conversions, XML helpers and date properties are all
    /// built on those members.
    /// </summary>
    public abstract class DVar : IFormattable
    {
        /// <summary>
        /// Runs before any DVar member is used, so both tables exist before the first operator
        /// call. Each table is indexed [left kind, right kind] and gives the kind both operands are
        /// converted to.
        /// </summary>
        static DVar()
        {
            // A new enum array starts with every cell at None (0), and a None cell marks the pair
            // as unsupported, so only the assignments below open a pair. Last sizes both
            // dimensions, 6 by 6 here.
            DVar.eVT[,] arr = new DVar.eVT[(int)DVar.eVT.Last, (int)DVar.eVT.Last];

            // An operand of kind None takes on the other side's kind, e.g. None with Int gives
            // Int.
            arr[(int)DVar.eVT.None, (int)DVar.eVT.Str] = DVar.eVT.Str;
            arr[(int)DVar.eVT.None, (int)DVar.eVT.Deci] = DVar.eVT.Deci;
            arr[(int)DVar.eVT.None, (int)DVar.eVT.Int] = DVar.eVT.Int;
            arr[(int)DVar.eVT.None, (int)DVar.eVT.DaTi] = DVar.eVT.DaTi;
            arr[(int)DVar.eVT.None, (int)DVar.eVT.Bool] = DVar.eVT.Bool;

            // A string on either side makes the operation a string operation, whatever the other
            // kind is.
            arr[(int)DVar.eVT.Str, (int)DVar.eVT.None] = DVar.eVT.Str;
            arr[(int)DVar.eVT.Str, (int)DVar.eVT.Str] = DVar.eVT.Str;
            arr[(int)DVar.eVT.Str, (int)DVar.eVT.Deci] = DVar.eVT.Str;
            arr[(int)DVar.eVT.Str, (int)DVar.eVT.Int] = DVar.eVT.Str;
            arr[(int)DVar.eVT.Str, (int)DVar.eVT.DaTi] = DVar.eVT.Str;
            arr[(int)DVar.eVT.Str, (int)DVar.eVT.Bool] = DVar.eVT.Str;

            // Decimal and int widen to decimal in both orders, so 7 and 2.5 are handled as 7.0 and
            // 2.5. Deci with DaTi or Bool stays None.
            arr[(int)DVar.eVT.Deci, (int)DVar.eVT.None] = DVar.eVT.Deci;
            arr[(int)DVar.eVT.Deci, (int)DVar.eVT.Str] = DVar.eVT.Str;
            arr[(int)DVar.eVT.Deci, (int)DVar.eVT.Deci] = DVar.eVT.Deci;
            arr[(int)DVar.eVT.Deci, (int)DVar.eVT.Int] = DVar.eVT.Deci;

            arr[(int)DVar.eVT.Int, (int)DVar.eVT.None] = DVar.eVT.Int;
            arr[(int)DVar.eVT.Int, (int)DVar.eVT.Str] = DVar.eVT.Str;
            arr[(int)DVar.eVT.Int, (int)DVar.eVT.Deci] = DVar.eVT.Deci;
            arr[(int)DVar.eVT.Int, (int)DVar.eVT.Int] = DVar.eVT.Int;

            // Dates pair only with dates, strings or None; DaTi with Int stays None, so such a sum
            // gives an empty DVar.
            arr[(int)DVar.eVT.DaTi, (int)DVar.eVT.None] = DVar.eVT.DaTi;
            arr[(int)DVar.eVT.DaTi, (int)DVar.eVT.Str] = DVar.eVT.Str;
            arr[(int)DVar.eVT.DaTi, (int)DVar.eVT.DaTi] = DVar.eVT.DaTi;

            // Booleans pair only with booleans, strings or None, so true + 1 gives an empty DVar.
            arr[(int)DVar.eVT.Bool, (int)DVar.eVT.None] = DVar.eVT.Bool;
            arr[(int)DVar.eVT.Bool, (int)DVar.eVT.Str] = DVar.eVT.Str;
            arr[(int)DVar.eVT.Bool, (int)DVar.eVT.Bool] = DVar.eVT.Bool;

            kArithemtic = arr;

            // The comparison table repeats the arithmetic one without the None row and column, so
            // an operand of kind None never compares by lookup; only the null rule in
            // IsGoodCompare lets it compare equal.
            arr = new DVar.eVT[(int)DVar.eVT.Last, (int)DVar.eVT.Last];
            arr[(int)DVar.eVT.Str, (int)DVar.eVT.Str] = DVar.eVT.Str;
            arr[(int)DVar.eVT.Str, (int)DVar.eVT.Deci] = DVar.eVT.Str;
            arr[(int)DVar.eVT.Str, (int)DVar.eVT.Int] = DVar.eVT.Str;
            arr[(int)DVar.eVT.Str, (int)DVar.eVT.DaTi] = DVar.eVT.Str;
            arr[(int)DVar.eVT.Str, (int)DVar.eVT.Bool] = DVar.eVT.Str;

            arr[(int)DVar.eVT.Deci, (int)DVar.eVT.Str] = DVar.eVT.Str;
            arr[(int)DVar.eVT.Deci, (int)DVar.eVT.Deci] = DVar.eVT.Deci;
            arr[(int)DVar.eVT.Deci, (int)DVar.eVT.Int] = DVar.eVT.Deci;

            arr[(int)DVar.eVT.Int, (int)DVar.eVT.Str] = DVar.eVT.Str;
            arr[(int)DVar.eVT.Int, (int)DVar.eVT.Deci] = DVar.eVT.Deci;
            arr[(int)DVar.eVT.Int, (int)DVar.eVT.Int] = DVar.eVT.Int;

            arr[(int)DVar.eVT.DaTi, (int)DVar.eVT.Str] = DVar.eVT.Str;
            arr[(int)DVar.eVT.DaTi, (int)DVar.eVT.DaTi] = DVar.eVT.DaTi;

            arr[(int)DVar.eVT.Bool, (int)DVar.eVT.Str] = DVar.eVT.Str;
            arr[(int)DVar.eVT.Bool, (int)DVar.eVT.Bool] = DVar.eVT.Bool;

            kCompare = arr;
        }

        #region Constants...
        /// <summary>
        /// Result kind for + - * / %, read by IsGoodArith.
        /// </summary>
        private static DVar.eVT[,] kArithemtic;
        /// <summary>
        /// Result kind for the six comparison operators, read by IsGoodCompare.
        /// </summary>
        private static DVar.eVT[,] kCompare;

        /// <summary>
        /// Kind of this value, set by the constructor; nothing else in DVar assigns it. HasValue,
        /// IsEmpty, Type and the XML writer read it.
        /// </summary>
        private DVar.eVT mType;
        #endregion

        #region Type Conversion methods
        /// <summary>
        /// Underlying value boxed as object. Compare casts it to IComparable and the explicit
        /// operators unbox it, so it must match mType: bool for Bool, decimal for Deci, DateTime
        /// for DaTi.
        /// </summary>
        internal abstract object Value { get; }
        #endregion

        #region Type Conversion methods
        /// <summary>
        /// Lets a DVar take part in composite formatting such as string.Format with {0:N2}; DVarDec
        /// and DVarDateTime pass the format to the wrapped value, DVarBool ignores it.
        /// </summary>
        public abstract string ToString(string inFormat, IFormatProvider formatProvider);
        #endregion

        /// <summary>
        /// Returns a new DVar of the requested kind. DVarBool, DVarDec and DVarDateTime return a
        /// DVarEmpty for a kind they cannot convert to instead of throwing, so callers test the
        /// result's Type or use an as-cast.
        /// </summary>
        protected internal abstract DVar AsType(DVar.eVT inNewType);
        /// <summary>
        /// Reports whether this value can become the given kind; inExact asks for a lossless
        /// conversion, which DVarDec uses to refuse Int for a fractional value.
        /// </summary>
        protected internal abstract bool SupportType(DVar.eVT inNewType, bool inExact);

        /// <summary>
        /// Applies inAction with inDVar as right operand. DoArith calls it only after converting
        /// both sides with AsType to the same kind, so implementations cast the operand to their
        /// own class.
        /// </summary>
        protected abstract DVar DoAction(DVar inDVar, eAction inAction);
        public DVar.eVT Type { get { return this.mType; } }

        /// <summary>
        /// Wraps every element of any array with Create(object), keeping order; a multidimensional
        /// array is flattened in the order foreach visits it. A null array gives an empty array,
        /// not null.
        /// </summary>
        public static DVar[] ToDVar(Array inArray)
        {
            DVar[] outVars;
            if (inArray != null)
            {
                outVars = new DVar[inArray.Length];
            }
            else
            {
                outVars = new DVar[0];
            }
            int index = 0;
            if (inArray != null)
            {
                foreach (object obj in inArray)
                {
                    // Null elements and elements of unrecognised CLR types become empty DVars, so
                    // the result always has inArray.Length entries.
                    outVars[index++] = DVar.Create(obj);
                }
            }
            return outVars;
        }

        /// <summary>
        /// Builds a DVar holding no value; the other factories, the XML reader and the date
        /// properties fall back to it.
        /// </summary>
        public static DVar Create()
        {
            return new DVarEmpty();
        }

        /// <summary>
        /// An existing DVar is returned as is, not copied; anything else goes through
        /// Create(object), so the static type T never selects the typed overloads below. Null falls
        /// back to an empty DVar.
        /// </summary>
        public static DVar Create<T>(T inValue)
        {
            DVar outVar = null;
            if (inValue != null)
            {
                if (inValue is DVar)
                {
                    outVar = inValue as DVar;
                }
                else
                {
                    outVar = DVar.Create(inValue as object);
                }
            }
            
            if (outVar != null)
            {
                return outVar;
            }
            return Create();
        }

        /// <summary>
        /// The typed overloads back the implicit conversions at the end of the class; each builds
        /// its subclass directly, with no type lookup.
        /// </summary>
        public static DVar Create(bool inValue)
        {
            return new DVarBool(inValue);
        }

        public static DVar Create(int inValue)
        {
            return new DVarInt(inValue);
        }

        public static DVar Create(decimal inValue)
        {
            return new DVarDec(inValue);
        }

        public static DVar Create(DateTime inValue)
        {
            return new DVarDateTime(inValue);
        }

        public static DVar Create(string inValue)
        {
            return new DVarStr(inValue);
        }

        /// <summary>
        /// Maps a CLR type to a kind by its full name. Unsigned and 16-bit integers map to Int,
        /// Double and Single map to Deci. Unlisted types such as Int64, Byte or Char fall to None,
        /// e.g. 5L maps to None.
        /// </summary>
        public static DVar.eVT GetDVarType(Type inType)
        {
            DVar.eVT result = DVar.eVT.None;

            switch (inType.FullName)
            {
                case @"System.Int32":
                case @"System.UInt32":
                case @"System.Int16":
                case @"System.UInt16":
                    result = DVar.eVT.Int;
                    break;

                case "System.Decimal":
                case "System.Double":
                case "System.Single":
                    result = DVar.eVT.Deci;
                    break;

                case @"System.String":
                    result = DVar.eVT.Str;
                    break;

                case @"System.Boolean":
                    result = DVar.eVT.Bool;
                    break;

                case @"System.DateTime":
                    result = DVar.eVT.DaTi;
                    break;

                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Turns any object into a DVar by its runtime type. Null and unrecognised types give an
        /// empty DVar, and a DVar comes back unchanged. Convert throws OverflowException for a
        /// UInt32 above Int32.MaxValue or for a Double that is NaN, infinite or too large for
        /// decimal.
        /// </summary>
        public static DVar Create(object inValue)
        {
            DVar outVar = null;
            if (inValue == null)
            {
                outVar = Create();
            }
            else if (inValue is DVar)
            {
                outVar = inValue as DVar;
            }
            else
            {
                switch (GetDVarType(inValue.GetType()))
                {
                    default:
                        outVar = new DVarEmpty();
                        break;
                    case eVT.Str:
                        // The runtime type is String here, so the as-cast cannot give null.
                        outVar = new DVarStr(inValue as string);
                        break;

                    case DVar.eVT.Deci:
                        outVar = new DVarDec(Convert.ToDecimal(inValue));
                        break;

                    case DVar.eVT.Int:
                        outVar = new DVarInt(Convert.ToInt32(inValue));
                        break;

                    case DVar.eVT.DaTi:
                        outVar = new DVarDateTime(Convert.ToDateTime(inValue));
                        break;

                    case DVar.eVT.Bool:
                        outVar = new DVarBool(Convert.ToBoolean(inValue));
                        break;
                }
            }
            return outVar;
        }

        /// <summary>
        /// Rebuilds a DVar from an element written by ToXmlElement, also accepting the longer child
        /// names DVarType and DVarValue. It starts from an empty DVar, which is what a null
        /// element, a missing or unknown type, or a value that fails to parse returns.
        /// </summary>
        [HideMe]
        public static DVar FromXmlElement(System.Xml.XmlElement element)
        {
            DVar outVar = DVar.Create();
            if (element != null)
            {
                DVar.eVT vType = eVT.None;
                string vValue = string.Empty;
                System.Xml.XmlNodeList nodeList = element.ChildNodes;
                // Only direct element children are read; if a name appears more than once, the
                // last one wins. A missing value child leaves the text empty.
                for (int n = 0; n < nodeList.Count; n++)
                {
                    if (nodeList[n].NodeType == System.Xml.XmlNodeType.Element &&
                        nodeList[n].ParentNode == element)
                    {
                        if (nodeList[n].Name == @"T" ||
                            nodeList[n].Name == @"DVarType")
                        {
                            // Enum.Parse ignores case here but throws ArgumentException for a name
                            // that is not an eVT member; this call sits outside the try blocks, so
                            // that exception reaches the caller.
                            vType = (DVar.eVT)System.Enum.Parse(typeof(DVar.eVT), nodeList[n].InnerText, true);
                        }
                        else if (nodeList[n].Name == @"V" ||
                            nodeList[n].Name == @"DVarValue")
                        {
                            vValue = nodeList[n].InnerText;
                        }
                    }
                }
                
                switch (vType)
                {
                    default:
                        outVar = DVar.Create();
                        break;  // General error... not supported type...

                    case DVar.eVT.Bool:
                        try
                        {
                            // bool.Parse accepts True or False in any case; an empty or other text
                            // throws FormatException, and the catch leaves outVar empty.
                            bool bTemp = false;
                            bTemp = bool.Parse(vValue);

                            outVar = DVar.Create(bTemp);
                        }
                        catch { }
                        break;

                    case DVar.eVT.DaTi:
                        try
                        {
                            // The text is a tick count, as ToXmlElement writes it, so 0 gives
                            // DateTime.MinValue. The DateTimeKind is not stored, so the result is
                            // always Unspecified.
                            long tempLong = 0;
                            tempLong = long.Parse(vValue);
                            outVar = DVar.Create(new DateTime(tempLong));
                        }
                        catch { }
                        break;

                    case DVar.eVT.Deci:
                        try
                        {
                            // XmlConvert reads the culture-independent form ToXmlElement writes,
                            // so the decimal separator is always a point.
                            outVar = DVar.Create(System.Xml.XmlConvert.ToDecimal(vValue));
                        }
                        catch { }
                        break;

                    case DVar.eVT.Int:
                        try
                        {
                            // int.Parse uses the current culture, and text outside the Int32 range
                            // throws OverflowException, which the catch turns into an empty DVar.
                            int iTemp = 0;
                            iTemp = int.Parse(vValue);
                            outVar = DVar.Create(iTemp);
                        }
                        catch { }
                        break;

                    // Strings need no parsing, so an empty or missing value gives a DVarStr built
                    // from the text, not an empty DVar.
                    case DVar.eVT.Str:
                        outVar = DVar.Create(vValue);
                        break;
                }
            }
            return outVar;
        }

        /// <summary>
        /// Writes inValue as an element named inName with child T holding the eVT name (e.g. Deci)
        /// and child V holding the value text. document only creates the nodes; the returned
        /// element is not appended to it. A null inValue is written as an empty DVar.
        /// </summary>
        [HideMe]
        public static System.Xml.XmlElement ToXmlElement(string inName, System.Xml.XmlDocument document, DVar inValue)
        {
            System.Xml.XmlElement outElement = document.CreateElement(inName);

            if (inValue == null)
                inValue = Create();

            string vType = inValue.mType.ToString();
            string vData = string.Empty;
            switch (inValue.mType)
            {
                // Dates are stored as raw ticks so FromXmlElement restores them exactly to the
                // tick; the cast expects every DaTi value to be a DVarDateTime.
                case eVT.DaTi:
                    vData = (inValue as DVarDateTime).DateTimeValue.Ticks.ToString();
                    break;
                // XmlConvert writes an invariant text, so 12.5 stays 12.5 even under a culture
                // whose decimal separator is a comma.
                case eVT.Deci:
                    vData = System.Xml.XmlConvert.ToString((decimal)inValue.Value);
                    break;
                // Int, Str, Bool and None use the subclass ToString; for Bool that is True or
                // False, which bool.Parse reads back.
                case eVT.Int:
                default:
                    vData = inValue.ToString();
                    break;
                    
            }

            System.Xml.XmlElement typeEle = document.CreateElement(@"T");
            typeEle.InnerText = vType;
            outElement.AppendChild(typeEle);

            System.Xml.XmlElement valueEle = document.CreateElement(@"V");
            valueEle.InnerText = vData;
            outElement.AppendChild(valueEle);

            return outElement;
        }
       
        #region Abstract class functionality.
        #region Constructor/Destructor
        /// <summary>
        /// Subclasses pass their fixed kind here, and mType keeps it for the object's lifetime.
        /// </summary>
        protected DVar(DVar.eVT inType)
        {
            this.mType = inType;
        }
        #endregion
        /// <summary>
        /// True for every kind except None.
        /// </summary>
        public bool HasValue
        {
            get
            {
                return (this.mType != DVar.eVT.None);
            }
        }

        /// <summary>
        /// Equals and GetHashCode keep reference identity although == compares values, so two DVars
        /// holding 5 are == but not Equals, and hash-based collections treat them as different
        /// keys.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Virtual, unlike HasValue, and read by the null rules in IsGoodArith and IsGoodCompare;
        /// here it is the inverse of HasValue.
        /// </summary>
        internal virtual bool IsEmpty
        {
            get
            {
                return (this.mType == DVar.eVT.None);
            }
        }
        
        /// <summary>
        /// Public route to the protected AsType, returning a new DVar of the requested kind or an
        /// empty one when the conversion is not supported.
        /// </summary>
        public DVar GetAsType(DVar.eVT inNewType)
        {
            return this.AsType(inNewType);
        }

        #region Private Utility Functions...
        /// <summary>
        /// True only when both operands are non-null and the table gives a kind other than None,
        /// which is passed out. The (object) casts keep these checks from calling the overloaded ==
        /// and != recursively.
        /// </summary>
        private static bool IsGoodArith(DVar left, DVar right, out DVar.eVT outArithType, out bool outBothAreNull)
        {
            bool leftOK = (object)left != null;
            bool rightOK = (object)right != null;

            // Set when both are null references, or one is null and the other IsEmpty; null with
            // an empty DVar sets it, but two non-null empty DVars do not, since neither side is a
            // null reference.
            outBothAreNull = ((!leftOK && !rightOK) || ((!leftOK && (right.IsEmpty)) || ((!rightOK && (left.IsEmpty)))));

            outArithType = eVT.None;

            if (leftOK && rightOK)
                outArithType = DVar.kArithemtic[(int)left.Type, (int)right.Type];

            return ((leftOK) && (rightOK) && (outArithType != DVar.eVT.None));
        }

        /// <summary>
        /// Same rules as IsGoodArith but reads the comparison table, which has no None row or
        /// column.
        /// </summary>
        private static bool IsGoodCompare(DVar left, DVar right, out DVar.eVT outCompareType, out bool outBothAreNull)
        {
            bool leftOK = (object)left != null;
            bool rightOK = (object)right != null;

            outBothAreNull = ((!leftOK && !rightOK) || ((!leftOK && (right.IsEmpty)) || ((!rightOK && (left.IsEmpty)))));
            
            outCompareType = eVT.None;

            if (leftOK && rightOK)
                outCompareType = DVar.kCompare[(int)left.Type, (int)right.Type];

            return ((leftOK) && (rightOK) && (outCompareType != DVar.eVT.None));
        }

        /// <summary>
        /// Returns CompareTo of both values after converting them to the table's kind, with
        /// outIsBad set when the pair cannot be compared. Bad pairs and no-value pairs both return
        /// 0, so each operator checks outIsBad to tell equal from incomparable. Int 3 against Deci
        /// 2.5 is looked up as Deci, and 3 compared with 2.5 gives 1.
        /// </summary>
        private static Int32 Compare(DVar left, DVar right, out bool outIsBad)
        {
            Int32 outValue = 0;
            // Strings are converted first, so the lookup sees the new kinds: "10" against Int 9
            // compares as numbers when the string converts, and otherwise the table makes it a Str
            // comparison.
            DVar.TryToFixString(ref left, ref right);

            DVar.eVT arithType;
            bool bothAreNull;
            // A failed lookup counts as bad only when the no-value rule did not apply.
            outIsBad = !DVar.IsGoodCompare(left, right, out arithType, out bothAreNull) && (!bothAreNull);

            if ((!outIsBad) && (!bothAreNull))
            {
                DVar lSub = left.AsType(arithType);
                DVar rSub = right.AsType(arithType);

                // Both converted values have the same kind, so CompareTo receives the type it
                // expects.
                IComparable comp = lSub.Value as IComparable;
                outValue = comp.CompareTo(rSub.Value);
            }

            return (bothAreNull ? 0 : outValue);
        }

        /// <summary>
        /// Runs one binary operator: fix strings, look up the result kind, convert both operands
        /// and let the converted left one's DoAction compute. Deci 1.5 * Deci 2 gives 3.0, while
        /// Bool true + Deci 1 has no table entry and gives an empty DVar. A no-value pair returns
        /// null, so null + null and null + empty yield null.
        /// </summary>
        private static DVar DoArith(DVar left, DVar right, DVar.eAction inAction)
        {
            DVar.eVT arithType;
            bool bothAreNull;
            DVar outVar = null;
            DVar.TryToFixString(ref left, ref right);

            bool isBad = !DVar.IsGoodArith(left, right, out arithType, out bothAreNull);
            if ((!isBad) && (!bothAreNull))
            {
                DVar lSub = left.AsType(arithType);
                DVar rSub = right.AsType(arithType);

                // DoAction runs on the converted copy, so the caller's left operand is not the one
                // acted on.
                outVar = lSub.DoAction(rSub, inAction);
            }
            else
            {
                if (!bothAreNull)
                {
                    outVar = DVar.Create();
                }
            }
            return outVar;
        }

        /// <summary>
        /// When exactly one side is a string, tries to convert it to the other side's kind so that
        /// "5" + 3 can run as Int arithmetic instead of landing in the Str row. The result is kept
        /// only if AsType returns a non-null DVar whose kind is not None; otherwise the string
        /// stays and the table decides. The ref parameters replace only the caller's locals.
        /// </summary>
        private static void TryToFixString(ref DVar left, ref DVar right)
        {
            if ((object)left != null && (object)right != null)
            {
                if (left.Type == DVar.eVT.Str && right.Type != DVar.eVT.Str)
                {
                    DVar newStr = left.AsType(right.Type);
                    if (newStr != null && newStr.Type != DVar.eVT.None)
                    {
                        left = newStr;
                    }
                }
                else if (right.Type == DVar.eVT.Str && left.Type != DVar.eVT.Str)
                {
                    DVar rightStr = right.AsType(left.Type);
                    if (rightStr != null && rightStr.Type != DVar.eVT.None)
                    {
                        right = rightStr;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Works on the ToString text of any kind and returns a string DVar through the implicit
        /// string conversion. An out-of-range startIndex makes Substring throw, and the catch
        /// returns an empty DVar: "abcdef" from 2 gives "cdef", from 6 gives "", from 7 an empty
        /// DVar.
        /// </summary>
        public DVar Substring(int startIndex)
        {
            DVar outVar = null;
            try
            {
                outVar = (DVar)this.ToString().Substring(startIndex);
            }
            catch
            {
                outVar = DVar.Create();
            }

            return outVar;
        }
        
        /// <summary>
        /// With a length: "abcdef" from 2 for 3 gives "cde"; from 4 for 3 runs past the end, throws
        /// and gives an empty DVar.
        /// </summary>
        public DVar Substring(int startIndex, int length)
        {
            DVar outVar = null;
            try
            {
                outVar = DVar.Create(this.ToString().Substring(startIndex, length));
            }
            catch
            {
                outVar = DVar.Create();
            }

            return outVar;
        }
        
        /// <summary>
        /// Length of the ToString text, so it depends on the kind: decimal 12.50 keeps its scale
        /// and gives 5, and booleans give 4 for True and 5 for False.
        /// </summary>
        public int Length
        {
            get
            {
                return this.ToString().Length;
            }
        }


        /// <summary>
        /// Tests the ToString text, so a negative int or a decimal with a fraction gives false
        /// because of the sign or separator.
        /// </summary>
        public bool IsAllDigits()
        {
            return DoIsAllDigits(this.ToString());
        }


        /// <summary>
        /// Null or empty text gives false; otherwise every char must pass char.IsDigit, which also
        /// accepts decimal digits from other Unicode scripts. "123" gives true, "12a" and "-5" give
        /// false.
        /// </summary>
        public static bool DoIsAllDigits(string inTest)
        {
            bool result = false;

            if (!string.IsNullOrEmpty(inTest))
            {
                result = true;

                foreach (char c in inTest)
                {
                    if (!char.IsDigit(c))
                    {
                        result = false;
                        break;
                    }
                }
            }

            return result;
        }

        #endregion
        #region operators
        /// <summary>
        /// Every arithmetic operator routes through DoArith; with the implicit conversions below, v
        /// + 1 or v + "x" compiles as well.
        /// </summary>
        public static DVar operator +(DVar left, DVar right)
        {
            return DVar.DoArith(left, right, DVar.eAction.Add);
        }

        public static DVar operator -(DVar left, DVar right)
        {
            return DVar.DoArith(left, right, DVar.eAction.Subtract);
        }

        public static DVar operator *(DVar left, DVar right)
        {
            return DVar.DoArith(left, right, DVar.eAction.Multiply);
        }

        public static DVar operator /(DVar left, DVar right)
        {
            return DVar.DoArith(left, right, DVar.eAction.Divide);
        }

        public static DVar operator %(DVar left, DVar right)
        {
            return DVar.DoArith(left, right, DVar.eAction.Modulo);
        }

        /// <summary>
        /// True only when Compare gives exactly -1 for a comparable pair; incomparable pairs give
        /// false for &lt;, &gt;, &lt;=, &gt;= and ==.
        /// </summary>
        public static bool operator <(DVar left, DVar right)
        {
            bool resultBad = false;
            int result = DVar.Compare(left, right, out resultBad);

            return ((result == -1) && (!resultBad));
        }

        public static bool operator >(DVar left, DVar right)
        {
            bool resultBad = false;
            int result = DVar.Compare(left, right, out resultBad);

            return ((result == +1) && (!resultBad));
        }

        /// <summary>
        /// &lt;= and &gt;= also accept the 0 returned for no-value pairs, so null &lt;= null is
        /// true.
        /// </summary>
        public static bool operator <=(DVar left, DVar right)
        {
            bool resultBad = false;
            int result = DVar.Compare(left, right, out resultBad);

            return ((result <= 0) && (!resultBad));
        }

        public static bool operator >=(DVar left, DVar right)
        {
            bool resultBad = false;
            int result = DVar.Compare(left, right, out resultBad);

            return ((result >= 0) && (!resultBad));
        }

        /// <summary>
        /// True for equal values and for no-value pairs: dv == null is true when dv is null or
        /// IsEmpty, but false for a non-empty dv, since Compare then marks the pair bad.
        /// </summary>
        public static bool operator ==(DVar left, DVar right)
        {
            bool resultBad = false;
            int result = DVar.Compare(left, right, out resultBad);

            return ((result == 0) && (!resultBad));
        }

        /// <summary>
        /// Always the opposite of ==: a 0 result counts as unequal only when it came from an
        /// incomparable pair, so Bool true != Int 1 is true.
        /// </summary>
        public static bool operator !=(DVar left, DVar right)
        {
            bool resultBad = false;
            int result = DVar.Compare(left, right, out resultBad);
            if (result == 0)
                return (resultBad);

            return true;
        }

        /// <summary>
        /// Converts through AsType(Int). A null DVar, or a kind whose AsType gives no DVarInt,
        /// throws InvalidCastException; a converted value without a value throws
        /// ArgumentNullException. Decimal 2.9 becomes 2 because DVarDec truncates, and Bool true
        /// becomes 1.
        /// </summary>
        public static explicit operator int(DVar inVar)
        {
            int ret = -1;
            DVarInt varI = (object)inVar != null ? inVar.AsType(eVT.Int) as DVarInt : null;

            if (varI != null)
            {
                if (varI.HasValue)
                    ret = (int)varI.Value;
                else
                    throw new ArgumentNullException("inVar", "DVar has no value");
            }
            else
                throw new InvalidCastException("type is not int");

            return ret;
        }

        /// <summary>
        /// Same pattern through AsType(Deci); Bool true gives 1, while a DVarDateTime throws
        /// InvalidCastException because its AsType(Deci) is empty.
        /// </summary>
        public static explicit operator decimal(DVar inVar)
        {
            decimal ret = 0;
            DVarDec varD = (object)inVar != null ? inVar.AsType(eVT.Deci) as DVarDec : null;

            if (varD != null)
            {
                if (varD.HasValue)
                    ret = (decimal)varD.Value;
                else
                    throw new ArgumentNullException("inVar", "DVar has no value");
            }
            else
                throw new InvalidCastException("type is not decimal");

            return ret;
        }

        /// <summary>
        /// Through AsType(Bool): any non-zero decimal gives true, and a DVarDateTime throws
        /// InvalidCastException.
        /// </summary>
        public static explicit operator bool(DVar inVar)
        {
            bool ret = false;
            DVarBool varB = (object)inVar != null ? inVar.AsType(eVT.Bool) as DVarBool : null;

            if (varB != null)
            {
                if (varB.HasValue)
                    ret = (bool)varB.Value;
                else
                    throw new ArgumentNullException("inVar", "DVar has no value");
            }
            else
                throw new InvalidCastException("type is not bool");

            return ret;
        }

        /// <summary>
        /// Only a kind whose AsType(DaTi) yields a DVarDateTime converts; DVarBool and DVarDec
        /// throw InvalidCastException.
        /// </summary>
        public static explicit operator DateTime(DVar inVar)
        {
            DateTime ret = DateTime.Now;
            DVarDateTime varDT = (object)inVar != null ? inVar.AsType(eVT.DaTi) as DVarDateTime : null;

            if (varDT != null)
            {
                if (varDT.HasValue)
                    ret = (DateTime)varDT.Value;
                else
                    throw new ArgumentNullException("inVar", "DVar has no value");
            }
            else
                throw new InvalidCastException("type is not datetime");

            return ret;
        }

        /// <summary>
        /// Being implicit, this runs wherever a DVar meets a string variable or parameter, yet it
        /// throws like the explicit operators: a null DVar gives InvalidCastException.
        /// </summary>
        public static implicit operator string(DVar inVar)
        {
            string ret = string.Empty;
            DVarStr varDT = (object)inVar != null ? inVar.AsType(eVT.Str) as DVarStr : null;

            if (varDT != null)
            {
                if (varDT.HasValue)
                    ret = (string)varDT.Value;
                else
                    throw new ArgumentNullException("inVar", "DVar has no value");
            }
            else
                throw new InvalidCastException("type is not string");

            return ret;
        }

        /// <summary>
        /// These let plain int, string, DateTime, decimal and bool values act as DVar operands, so
        /// in v * 2 the 2 first becomes a DVarInt. A null string still produces a DVarStr, not an
        /// empty DVar.
        /// </summary>
        public static implicit operator DVar(int inInt)
        {
            return DVar.Create(inInt);
        }
        public static implicit operator DVar(string inStr)
        {
            return DVar.Create(inStr);
        }
        public static implicit operator DVar(DateTime inDate)
        {
            return DVar.Create(inDate);
        }
        public static implicit operator DVar(decimal inDec)
        {
            return DVar.Create(inDec);
        }
        public static implicit operator DVar(bool inBool)
        {
            return DVar.Create(inBool);
        }

        #endregion

        #region Oh my god its? pascal :-)
        /// <summary>
        /// Full weekday name in the current culture, from the dddd format. A value whose
        /// AsType(DaTi) is not a DVarDateTime with a value gives an empty DVar, as in every date
        /// and time property below.
        /// </summary>
        public DVar DayName
        {
            get
            {
                DVar result;
                DVarDateTime vDVDT = this.AsType(DVar.eVT.DaTi) as DVarDateTime;
                if (vDVDT != null && vDVDT.HasValue)
                {
                    result = DVar.Create(vDVDT.DateTimeValue.ToString(@"dddd"));
                }
                else
                    result = DVar.Create();

                return result;
            }
        }

        /// <summary>
        /// DayOfWeek counts Sunday as 0, so adding 1 gives Sunday 1 through Saturday 7; a Wednesday
        /// gives 4.
        /// </summary>
        public DVar DayInWeek
        {
            get
            {
                DVar result;
                DVarDateTime vDVDT = this.AsType(DVar.eVT.DaTi) as DVarDateTime;
                if (vDVDT != null && vDVDT.HasValue)
                {
                    result = DVar.Create(((int)vDVDT.DateTimeValue.DayOfWeek) + 1);
                }
                else
                    result = DVar.Create();

                return result;
            }
        }

        #region Day functions...
        /// <summary>
        /// Takes the first of the month, adds one month and steps back a day, so the result is the
        /// last day at midnight with the time dropped; any day of February in a leap year gives the
        /// 29th.
        /// </summary>
        public DVar LastDayOfMonth
        {
            get
            {
                DVar result;
                DVarDateTime vDVDT = this.AsType(DVar.eVT.DaTi) as DVarDateTime;
                if (vDVDT != null && vDVDT.HasValue)
                {
                    DateTime vLast = vDVDT.DateTimeValue;
                    DateTime vTemp = new DateTime(vLast.Year, vLast.Month, 1);
                    vTemp = vTemp.AddMonths(1).AddDays(-1);
                    result = DVar.Create(vTemp);
                }
                else
                    result = DVar.Create();

                return result;
            }
        }

        /// <summary>
        /// Day of the month, 1 to 31, as an Int DVar.
        /// </summary>
        public DVar Day
        {
            get
            {
                DVar result;
                DVarDateTime vDVDT = this.AsType(DVar.eVT.DaTi) as DVarDateTime;
                if (vDVDT != null && vDVDT.HasValue)
                {
                    result = DVar.Create(vDVDT.DateTimeValue.Day);
                }
                else
                    result = DVar.Create();

                return result;
            }
        }
        #endregion

        #region Month functions...
        /// <summary>
        /// Full month name in the current culture, from the MMMM format, as a string DVar.
        /// </summary>
        public DVar MonthName
        {
            get
            {
                DVar result;
                DVarDateTime vDVDT = this.AsType(DVar.eVT.DaTi) as DVarDateTime;
                if (vDVDT != null && vDVDT.HasValue)
                {
                    result = DVar.Create(vDVDT.DateTimeValue.ToString(@"MMMM"));
                }
                else
                    result = DVar.Create();

                return result;
            }
        }
        /// <summary>
        /// Month number, 1 to 12, as an Int DVar.
        /// </summary>
        public DVar Month
        {
            get
            {
                DVar result;
                DVarDateTime vDVDT = this.AsType(DVar.eVT.DaTi) as DVarDateTime;
                if (vDVDT != null && vDVDT.HasValue)
                {
                    result = DVar.Create(vDVDT.DateTimeValue.Month);
                }
                else
                    result = DVar.Create();

                return result;
            }
        }
        #endregion

        #region Year functions...
        /// <summary>
        /// Four-digit year number as an Int DVar.
        /// </summary>
        public DVar Year
        {
            get
            {
                DVar result;
                DVarDateTime vDVDT = this.AsType(DVar.eVT.DaTi) as DVarDateTime;
                if (vDVDT != null && vDVDT.HasValue)
                {
                    result = DVar.Create(vDVDT.DateTimeValue.Year);
                }
                else
                    result = DVar.Create();

                return result;
            }
        }
        #endregion

        #region Time functions...
        /// <summary>
        /// Time text in the current culture's short pattern, so its exact form varies by culture.
        /// </summary>
        public DVar ShortTime
        {
            get
            {
                DVar result;
                DVarDateTime vDVDT = this.AsType(DVar.eVT.DaTi) as DVarDateTime;
                if (vDVDT != null && vDVDT.HasValue)
                {
                    result = DVar.Create(vDVDT.DateTimeValue.ToShortTimeString());
                }
                else
                    result = DVar.Create();

                return result;
            }
        }
        /// <summary>
        /// Seconds, 0 to 59, as an Int DVar.
        /// </summary>
        public DVar Second
        {
            get
            {
                DVar result;
                DVarDateTime vDVDT = this.AsType(DVar.eVT.DaTi) as DVarDateTime;
                if (vDVDT != null && vDVDT.HasValue)
                {
                    result = DVar.Create(vDVDT.DateTimeValue.Second);
                }
                else
                    result = DVar.Create();

                return result;
            }
        }
        /// <summary>
        /// Minutes, 0 to 59, as an Int DVar.
        /// </summary>
        public DVar Minute
        {
            get
            {
                DVar result;
                DVarDateTime vDVDT = this.AsType(DVar.eVT.DaTi) as DVarDateTime;
                if (vDVDT != null && vDVDT.HasValue)
                {
                    result = DVar.Create(vDVDT.DateTimeValue.Minute);
                }
                else
                    result = DVar.Create();

                return result;
            }
        }
        /// <summary>
        /// Hour on a 24-hour clock, 0 to 23.
        /// </summary>
        public DVar Hour
        {
            get
            {
                DVar result;
                DVarDateTime vDVDT = this.AsType(DVar.eVT.DaTi) as DVarDateTime;
                if (vDVDT != null && vDVDT.HasValue)
                {
                    result = DVar.Create(vDVDT.DateTimeValue.Hour);
                }
                else
                    result = DVar.Create();

                return result;
            }
        }
        #endregion


        /// <summary>
        /// Same date with the time set to midnight, kept as a DaTi DVar so it still compares with
        /// other dates.
        /// </summary>
        public DVar DatePart
        {
            get
            {
                DVar result;
                DVarDateTime vDVDT = this.AsType(DVar.eVT.DaTi) as DVarDateTime;
                if (vDVDT != null && vDVDT.HasValue)
                {
                    result = DVar.Create(vDVDT.DateTimeValue.Date);
                }
                else
                    result = DVar.Create();

                return result;
            }
        }

        /// <summary>
        /// Date text in the current culture's short pattern.
        /// </summary>
        public DVar ShortDate
        {
            get
            {
                DVar result;
                DVarDateTime vDVDT = this.AsType(DVar.eVT.DaTi) as DVarDateTime;
                if (vDVDT != null && vDVDT.HasValue)
                {
                    result = DVar.Create(vDVDT.DateTimeValue.ToShortDateString());
                }
                else
                    result = DVar.Create();

                return result;
            }
        }

        /// <summary>
        /// Time text in the current culture's long pattern, with seconds.
        /// </summary>
        public DVar LongTime
        {
            get
            {
                DVar result;
                DVarDateTime vDVDT = this.AsType(DVar.eVT.DaTi) as DVarDateTime;
                if (vDVDT != null && vDVDT.HasValue)
                {
                    result = DVar.Create(vDVDT.DateTimeValue.ToLongTimeString());
                }
                else
                    result = DVar.Create();

                return result;
            }
        }

        /// <summary>
        /// Date text in the current culture's long pattern.
        /// </summary>
        public DVar LongDate
        {
            get
            {
                DVar result;
                DVarDateTime vDVDT = this.AsType(DVar.eVT.DaTi) as DVarDateTime;
                if (vDVDT != null && vDVDT.HasValue)
                {
                    result = DVar.Create(vDVDT.DateTimeValue.ToLongDateString());
                }
                else
                    result = DVar.Create();

                return result;
            }
        }

        #endregion
        #region ENUMS...
        /// <summary>
        /// Operation codes passed to DoAction. The binary operators pass only Add through Modulo;
        /// the last three are unary, ignore the operand, and only DVarDec gives them their own
        /// result.
        /// </summary>
        [HideMe]
        protected enum eAction
        {
            Add = 0,	// +
            Subtract,	// -
            Multiply,   // *
            Divide,     // /
            Modulo,     // %
            Incerment,  // ++
            Decrement,  // --
            Negative    // -
        }

        /// <summary>
        /// Kinds a DVar can hold. None (0) means no value and is also the default of unfilled table
        /// cells; Last is not a kind but the size of both tables, so any new kind has to go before
        /// it.
        /// </summary>
        [HideMe]
        public enum eVT
        {
            None = 0,
            Str,
            Deci,
            Int,
            DaTi,
            Bool,
            Last
        }
        #endregion
    }

    /// <summary>
    /// Boolean DVar; it converts to Str, Deci and Int (true as 1, false as 0) and to Bool, and
    /// gives an empty DVar for DaTi or None.
    /// </summary>
    internal class DVarBool : DVar
    {
        bool mValue;

        public DVarBool(bool inValue)
            : base(DVar.eVT.Bool)
        {
            this.mValue = inValue;
        }

        /// <summary>
        /// The format is ignored; a bool prints only as True or False.
        /// </summary>
        public override string ToString(string inFormat, IFormatProvider formatProvider)
        {
            return this.mValue.ToString(formatProvider);
        }

        protected internal override DVar AsType(DVar.eVT inNewType)
        {
            DVar outVar = null;
            switch (inNewType)
            {
                default:
                    outVar = new DVarEmpty();
                    break;

                case DVar.eVT.Str:
                    outVar = new DVarStr(this.ToString());
                    break;

                case DVar.eVT.Deci:
                    outVar = new DVarDec(this.mValue == true ? 1 : 0);
                    break;

                case DVar.eVT.Int:
                    outVar = new DVarInt(this.mValue == true ? 1 : 0);
                    break;

                case DVar.eVT.Bool:
                    outVar = new DVarBool(this.mValue);
                    break;
            }
            return outVar;
        }

        /// <summary>
        /// Matches AsType: true for Str, Deci, Int and Bool whatever inExact says, false for DaTi
        /// and None.
        /// </summary>
        protected internal override bool SupportType(DVar.eVT inNewType, bool inExact)
        {
            bool result = false;
            switch (inNewType)
            {
                case DVar.eVT.Str:
                    result = true;
                    break;

                case DVar.eVT.Deci:
                    result = true;
                    break;

                case DVar.eVT.Int:
                    result = true;
                    break;

                case DVar.eVT.Bool:
                    result = true;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Booleans do no arithmetic: every action returns a copy of this value and ignores the
        /// operand, so true + false gives true and false * true gives false.
        /// </summary>
        protected override DVar DoAction(DVar inDVar, DVar.eAction inAction)
        {
            DVar outVar = null;
            outVar = new DVarBool(this.mValue);
            return outVar;
        }


        internal override object Value
        {
            get
            {
                return this.mValue;
            }
        }

        public override string ToString()
        {
            return this.mValue.ToString();
        }
    }

    /// <summary>
    /// Decimal DVar, the kind mixed Int and Deci arithmetic is carried out in.
    /// </summary>
    internal class DVarDec : DVar
    {
        decimal mValue;

        public DVarDec(decimal inValue)
            : base(DVar.eVT.Deci)
        {
            this.mValue = inValue;
        }

        /// <summary>
        /// The format goes to decimal.ToString, so N2 turns 3.14159 into 3.14.
        /// </summary>
        public override string ToString(string inFormat, IFormatProvider formatProvider)
        {
            return this.mValue.ToString(inFormat, formatProvider);
        }

        protected internal override DVar AsType(DVar.eVT inNewType)
        {
            DVar outVar = null;
            switch (inNewType)
            {
                default:
                    outVar = new DVarEmpty();
                    break;

                case DVar.eVT.Str:
                    outVar = new DVarStr(this.ToString());
                    break;

                case DVar.eVT.Int:
                    // Decimal.ToInt32 truncates toward zero, so 2.7 gives 2 and -2.7 gives -2;
                    // values outside Int32 throw OverflowException.
                    outVar = new DVarInt(Decimal.ToInt32(this.mValue));
                    break;

                case DVar.eVT.Bool:
                    // Any non-zero value, including 0.5 or a negative one, becomes true.
                    outVar = new DVarBool(this.mValue != 0);
                    break;

                case DVar.eVT.Deci:
                    outVar = new DVarDec(this.mValue);
                    break;
            }
            return outVar;
        }

        /// <summary>
        /// True when truncation changes the value: 2.5 gives true, while 2.0 and 2 give false,
        /// since scale alone does not count.
        /// </summary>
        public bool HasDecimalPlaces()
        {
            return Decimal.Truncate(this.mValue) != this.mValue;
        }

        protected internal override bool SupportType(DVar.eVT inNewType, bool inExact)
        {
            bool result = false;
            switch (inNewType)
            {
                case DVar.eVT.Str:
                    result = true;
                    break;

                case DVar.eVT.Int:
                    // Int counts as supported when the caller accepts loss or the value is whole;
                    // 2.5 with inExact true gives false.
                    result = !inExact || !this.HasDecimalPlaces();
                    break;

                case DVar.eVT.Bool:
                    result = true;
                    break;

                case DVar.eVT.Deci:
                    result = true;
                    break;
            }
            return result;
        }

        /// <summary>
        /// The operand must be a DVarDec, which DoArith ensures by converting first; 7 % 2 gives 1.
        /// Dividing or taking modulo by zero throws DivideByZeroException, and results outside
        /// decimal's range throw OverflowException, neither caught by DoArith.
        /// </summary>
        protected override DVar DoAction(DVar inDVar, DVar.eAction inAction)
        {
            DVar outVar = null;
            switch (inAction)
            {
                default:
                    outVar = new DVarDec(this.mValue);
                    break;

                case DVar.eAction.Add:
                    outVar = new DVarDec(this.mValue + (inDVar as DVarDec).mValue);
                    break;

                case DVar.eAction.Subtract:
                    outVar = new DVarDec(this.mValue - (inDVar as DVarDec).mValue);
                    break;

                case DVar.eAction.Multiply:
                    outVar = new DVarDec(this.mValue * (inDVar as DVarDec).mValue);
                    break;

                case DVar.eAction.Divide:
                    outVar = new DVarDec(this.mValue / (inDVar as DVarDec).mValue);
                    break;

                case DVar.eAction.Modulo:
                    outVar = new DVarDec(this.mValue % (inDVar as DVarDec).mValue);
                    break;

                case DVar.eAction.Incerment:
                    // Increment and Decrement change this instance's own value as well as
                    // returning a new DVarDec with it; Negative leaves this instance unchanged.
                    outVar = new DVarDec(++this.mValue);
                    break;

                case DVar.eAction.Decrement:
                    outVar = new DVarDec(--this.mValue);
                    break;

                case DVar.eAction.Negative:
                    outVar = new DVarDec(-this.mValue);
                    break;
            }
            return outVar;
        }

        internal override object Value
        {
            get
            {
                return this.mValue;
            }
        }

        public override string ToString()
        {
            return this.mValue.ToString();
        }
    }

    /// <summary>
    /// Date-time DVar; it converts only to Str and DaTi and gives an empty DVar for every other
    /// kind.
    /// </summary>
    internal class DVarDateTime : DVar
    {
        DateTime mValue;

        public DVarDateTime(DateTime inValue)
            : base(DVar.eVT.DaTi)
        {
            this.mValue = inValue;
        }

        /// <summary>
        /// The format goes to DateTime.ToString, so yyyy prints only the four-digit year.
        /// </summary>
        public override string ToString(string inFormat, IFormatProvider formatProvider)
        {
            return this.mValue.ToString(inFormat, formatProvider);
        }

        protected internal override DVar AsType(DVar.eVT inNewType)
        {
            DVar outVar = null;
            switch (inNewType)
            {
                default:
                    outVar = new DVarEmpty();
                    break;

                case DVar.eVT.Str:
                    outVar = new DVarStr(this.ToString());
                    break;

                case DVar.eVT.DaTi:
                    outVar = new DVarDateTime(this.mValue);
                    break;
            }
            return outVar;
        }

        protected internal override bool SupportType(DVar.eVT inNewType, bool inExact)
        {
            bool result = false;
            switch (inNewType)
            {
                case DVar.eVT.Str:
                    result = true;
                    break;

                case DVar.eVT.DaTi:
                    result = true;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Add and Subtract work on raw tick counts measured from DateTime.MinValue, and the
        /// result's Kind is Unspecified. The DateTime constructor throws
        /// ArgumentOutOfRangeException when the total leaves its range, e.g. an earlier date minus
        /// a later one gives negative ticks. Other actions return an unchanged copy.
        /// </summary>
        protected override DVar DoAction(DVar inDVar, DVar.eAction inAction)
        {
            DVar outVar = null;
            switch (inAction)
            {
                default:
                    outVar = new DVarDateTime(this.mValue);
                    break;

                case DVar.eAction.Add:
                    outVar = new DVarDateTime(new DateTime(this.mValue.Ticks + (inDVar as DVarDateTime).mValue.Ticks));
                    break;

                case DVar.eAction.Subtract:
                    outVar = new DVarDateTime(new DateTime(this.mValue.Ticks - (inDVar as DVarDateTime).mValue.Ticks));
                    break;
            }
            return outVar;
        }

        internal override object Value
        {
            get
            {
                return this.mValue;
            }
        }

        /// <summary>
        /// Typed access to the value without unboxing, used by ToXmlElement and the date
        /// properties.
        /// </summary>
        internal DateTime DateTimeValue
        {
            get
            {
                return this.mValue;
            }
        }

        /// <summary>
        /// Uses the current culture's general date and time pattern, so the text AsType(Str)
        /// produces changes with culture.
        /// </summary>
        public override string ToString()
        {
            return this.mValue.ToString();
        }
    }
}
