/*
 * Builds filter expressions over a subject property, written as SubjectProp("name"), from a fixed
 * table of comparison operators. Each Operator wraps one OpDef. The static Types property wraps
 * every kOperators entry in an Operator and stores them in an OperatorTypes collection, which
 * looks them up by position. CreateBucketExpression checks whether the operator accepts the
 * HeaderItem's field type, formats the operands with ConvertOperandsToString, and joins them with
 * ConcatSQLExpression. Exceptions in these steps are caught, and whatever expression text was
 * built so far (often empty) is returned.
 */
using System;
using System.Windows.Forms;
using SurveyToGo.SubjectStore;
using SurveyToGo.SubjectStore.SubjStoreInterface;

namespace SurveyToGo.Builder.Samples
{
  public class Operator
  {
    /// <summary>
    /// Describes one operator: its kind, the text used both for display and inside the expression,
    /// its arity, and a flag mask of the operand types it accepts.
    /// </summary>
    public struct OpDef
    {
      private const string kDefaultSQLFormat = "{0} {1} {2}";
      public eOperator Operator;
      public string Name;
      public eOperatorType Type;
      /// <summary>
      /// A bit mask. CreateBucketExpression tests it with a bitwise AND against the operand type
      /// that matches the field.
      /// </summary>
      public eOperandType Operands;
      public string SQLFormat;

      public OpDef( eOperator inOP, string inName, eOperatorType inType, eOperandType inOpType )
      {
        Operator = inOP;
        Name = inName;
        Type = inType;
        Operands = inOpType;
        SQLFormat = kDefaultSQLFormat;
      }

      public OpDef( eOperator inOP, string inName, eOperatorType inType, eOperandType inOpType, string inSQLFormat )
      {
        Operator = inOP;
        Name = inName;
        Type = inType;
        Operands = inOpType;
        SQLFormat = inSQLFormat;
      }
    }

    private const string kSTGBucketPropFormat = "SubjectProp(\"{0}\")";

    #region Instance Properties
    /// <summary>
    /// An Operator made by the public parameterless constructor keeps a default OpDef, so its Name
    /// is null.
    /// </summary>
    public OpDef mDef;

    public string Name
    {
      get { return mDef.Name; }
    }

    public eOperator OperatorKind
    {
      get { return mDef.Operator; }
    }

    public eOperatorType OperatorType
    {
      get { return mDef.Type; }
    }

    public eOperandType OperandType
    {
      get { return mDef.Operands; }
    }
    #endregion

    #region Static Properties
    private static OperatorTypes sTypes = null;

    public static OperatorTypes Types
    {
      get
      {
        // The collection is built on the first read and the same instance is reused afterwards.
        if ( sTypes == null ) {
          Operator[] ops = new Operator[kOperators.Length];
          int idx = 0;
          foreach ( OpDef op in kOperators ) {
            ops[idx++] = new Operator( op );
          }
          sTypes = new OperatorTypes( ops );
        }
        return sTypes;
      }
    }

    /// <summary>
    /// The entry order sets the integer positions used by the OperatorTypes indexers. Only Equal,
    /// NotEqual and the two null checks accept Boolean operands.
    /// </summary>
    private static OpDef[] kOperators = new OpDef[] { 
      new OpDef( eOperator.Greater, ">", eOperatorType.Binary, eOperandType.String | eOperandType.Numeric | eOperandType.Date ),
      new OpDef( eOperator.GreaterEqual, ">=", eOperatorType.Binary, eOperandType.String | eOperandType.Numeric | eOperandType.Date),
      new OpDef( eOperator.Less, "<", eOperatorType.Binary, eOperandType.String | eOperandType.Numeric | eOperandType.Date),
      new OpDef( eOperator.LessEqual, "<=", eOperatorType.Binary, eOperandType.String | eOperandType.Numeric | eOperandType.Date ),
      new OpDef( eOperator.Between, "Between", eOperatorType.Trinary, eOperandType.String | eOperandType.Numeric | eOperandType.Date, "{0} {1} {2}" ),
      new OpDef( eOperator.Equal, "==", eOperatorType.Binary, eOperandType.String | eOperandType.Numeric | eOperandType.Boolean | eOperandType.Date ),
      new OpDef( eOperator.NotEqual, "!=", eOperatorType.Binary, eOperandType.String | eOperandType.Numeric | eOperandType.Boolean | eOperandType.Date ),
      new OpDef( eOperator.IsNull, "Is Null", eOperatorType.Unary, eOperandType.String | eOperandType.Numeric | eOperandType.Boolean | eOperandType.Date ),
      new OpDef( eOperator.IsNotNull, "Is Not Null", eOperatorType.Unary, eOperandType.String | eOperandType.Numeric | eOperandType.Boolean | eOperandType.Date ) };
    #endregion

    #region Constructors
    public Operator()
    {
    }

    private Operator( OpDef inDef )
    {
      mDef = inDef;
    }
    #endregion

    #region Public Methods
    public string CreateBucketExpression( HeaderItem inDescriptor, object[] inOperands )
    {
      string expr = string.Empty;
      string[] ops = null;
      // For example, a descriptor named Age yields SubjectProp("Age").
      string bucketPropStr = string.Format( kSTGBucketPropFormat, inDescriptor.name );
      FieldType dataType = inDescriptor.type;

      try {
        // Unary operators take no operands, so IsNull on Age yields SubjectProp("Age") Is Null
        // without any conversion.
        if ( mDef.Type != eOperatorType.Unary ) {
          switch ( dataType.Value ) {
            case FieldType.eFieldType.efyDate:
              // If the operator does not accept the field's type, expr stays empty. For example,
              // "<" on an efyBool field returns an empty string.
              if ( ( mDef.Operands & eOperandType.Date ) != 0 ) {
                ops = ConvertOperandsToString( eOperandType.Date, inOperands );
                expr = ConcatSQLExpression( bucketPropStr, mDef.Type, ops );
              }
              break;
            case FieldType.eFieldType.efyBool:
              if ( ( mDef.Operands & eOperandType.Boolean ) != 0 ) {
                ops = ConvertOperandsToString( eOperandType.Boolean, inOperands );
                expr = ConcatSQLExpression( bucketPropStr, mDef.Type, ops );
              }
              break;
            case FieldType.eFieldType.efyNumber:
              if ( ( mDef.Operands & eOperandType.Numeric ) != 0 ) {
                ops = ConvertOperandsToString( eOperandType.Numeric, inOperands );
                expr = ConcatSQLExpression( bucketPropStr, mDef.Type, ops );
              }
              break;
            case FieldType.eFieldType.efyString:
            // String and Text fields are both treated as quoted string operands.
            case FieldType.eFieldType.efyText:
              if ( ( mDef.Operands & eOperandType.String ) != 0 ) {
                ops = ConvertOperandsToString( eOperandType.String, inOperands );
                expr = ConcatSQLExpression( bucketPropStr, mDef.Type, ops );
              }
              break;
            default:
              // Any other field type produces an empty expression.
              break;
          }
        } else {
          expr = bucketPropStr + " " + mDef.Name;
        }
      } catch ( System.Exception ex ) {
        // The exception is discarded, and expr keeps the value it had before the failure.
        ex.ToString();
      }

      return expr;
    }
    #endregion

    #region Private Methods
    private string[] ConvertOperandsToString( eOperandType inOperandType, object[] inOperands )
    {
      string[] vals = new string[inOperands.Length];
      int idx = 0;
      try {
        switch ( inOperandType ) {
          case eOperandType.Boolean:
            for ( idx = 0; idx < inOperands.Length; idx++ ) {
              vals[idx] = inOperands[idx].ToString();
            }
            break;
          case eOperandType.Date:
            for ( idx = 0; idx < inOperands.Length; idx++ ) {
              // Each operand's text is parsed as a DateTime, reformatted as a short date in the
              // current culture, and wrapped in single quotes.
              vals[idx] = string.Format( "'{0}'", System.DateTime.Parse( inOperands[idx].ToString() ).ToShortDateString() );
            }
            break;
          case eOperandType.Numeric:
            for ( idx = 0; idx < inOperands.Length; idx++ ) {
              vals[idx] = inOperands[idx].ToString();
            }
            break;
          case eOperandType.String:
            for ( idx = 0; idx < inOperands.Length; idx++ ) {
              // Each operand is wrapped in single quotes, so abc becomes 'abc'.
              vals[idx] = string.Format( "'{0}'", inOperands[idx].ToString() );
            }
            break;
        }
      } catch ( Exception ex ) {
        // If one element fails, for example a null operand or an unparsable date, the loop stops
        // there. Later entries stay null, and the partly filled array is still returned.
        ex.ToString();
      }
      return vals;
    }

    private string ConcatSQLExpression( string inColumnName, eOperatorType inOperatorType, string[] inOperands )
    {
      string expr = string.Empty;
      try {
        // Trinary needs exactly two operands and expands them into a range. Between with 1 and 5
        // on Age gives SubjectProp("Age") >= 1 AND SubjectProp("Age") <= 5. Any other operand
        // count gives an empty string.
        if ( inOperatorType == eOperatorType.Trinary ) {
          // note: this is the only trinary operator supported right now, a little fragile
          if ( inOperands.Length == 2 ) {
            expr = string.Format( "{0} >= {1} AND {0} <= {2}", inColumnName, inOperands[0], inOperands[1] );
          }
        } else if ( inOperands.Length > 0 ) {
          // A binary operator uses only the first operand, with its Name as the operator text, so
          // ">" with 18 gives SubjectProp("Age") > 18.
          expr = string.Format( "{0} {1} {2}", inColumnName, mDef.Name, inOperands[0] );
        }
      } catch ( Exception ex ) {
        ex.ToString();
      }
      return expr;
    }
    #endregion

    #region Utility
    /// <summary>
    /// A read-only collection of the operators built by Operator.Types.
    /// </summary>
    public class OperatorTypes
    {
      private Operator[] mOps;

      #region Constructors
      /// <summary>
      /// This constructor leaves mOps null, so calling Count or either indexer on such an instance
      /// throws NullReferenceException.
      /// </summary>
      public OperatorTypes()
      {
      }

      public OperatorTypes( Operator[] inOps )
      {
        mOps = inOps;
      }
      #endregion

      #region Indexers
      public Operator this[eOperator inIdx]
      {
        // The enum value is cast to int and used as an array position. It returns the matching
        // operator only when the enum's values follow the order of kOperators.
        get { return mOps[(int)inIdx]; }
      }

      public Operator this[int inIdx]
      {
        get { return mOps[inIdx]; }
      }
      #endregion

      #region Properties
      public int Count
      {
        // For the collection built by Types, this is the number of kOperators entries, which is
        // nine.
        get { return mOps.Length; }
      }
      #endregion
    }
    #endregion
  }
}
