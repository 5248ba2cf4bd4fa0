using System;

namespace SurveyToGo.ClientInterface.Surveys
{
	//Generic interface to provide definition of all kind of user defined field
	public interface IUDF
	{
		/// <summary>
		/// ValueType selects which typed accessor of IUDFValue carries the data.
		/// </summary>
		eUDFValueType ValueType { get; }
		Type Type { get; }
		string Name { get; }
	}

	//For surveys these types of fields are queried and updated
	public interface IUDFValue
	{
		eUDFValueType ValueType { get; }
		/// <summary>
		/// Read only the accessor that matches ValueType. Value returns the value boxed as an
		/// object.
		/// </summary>
		bool BoolValue { get; }
		int IntValue { get; }
		decimal DecValue { get; }
		string StringValue { get; }
		object Value { get; }
	}

	/// <summary>
	/// Implemented by items that carry user-defined fields, such as questions.
	/// </summary>
	public interface IUDFContainer
	{
		IUDFValue GetUDFValue(string inUDFName);
	}
}
