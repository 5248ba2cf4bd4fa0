/*
 * Exposes a user's profile fields by reading and writing a UserPropWire directly, with no separate
 * copy. One constructor wraps a wire received from the service. The other builds a new wire for a
 * given user and organization and fills it through the setters from any IUserProps, so the Wire
 * property can then be sent back.
 */
using System;
using SurveyToGo.ClientInterface.Security;
using SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// A user's profile fields over the wire record that GetUserProps / SetUserProps carry.
	/// </summary>
	internal class UserPropsImpl : IUserProps
	{
		private UserPropWire mWire;

		public UserPropsImpl(UserPropWire inWire)
		{
			mWire = inWire;
		}

		/// <summary>
		/// Copies the fields of another implementation for the given user.
		/// </summary>
		public UserPropsImpl(string inUserID, string inOrgID, IUserProps inProps)
		{
			mWire = new UserPropWire();
			// The user and organization IDs come from the arguments, never from inProps, whose own
			// IDs are not read.
			mWire.UserID = inUserID;
			mWire.OrgID = inOrgID;
			FirstName = inProps.FirstName;
			MiddleName = inProps.MiddleName;
			LastName = inProps.LastName;
			EmailWork = inProps.EmailWork;
			EmailPrivate = inProps.EmailPrivate;
			PhoneWork = inProps.PhoneWork;
			PhonePrivate = inProps.PhonePrivate;
			MobilePhone = inProps.MobilePhone;
			Country = inProps.Country;
		}

		internal UserPropWire Wire
		{
			get { return mWire; }
		}

		/// <summary>
		/// Only the two IDs are read-only; every other setter writes straight into the wire, so the
		/// object returned by Wire already carries each edit.
		/// </summary>
		public string UserID		{ get { return mWire.UserID; } }
		public string OrgID			{ get { return mWire.OrgID; } }
		public string FirstName		{ get { return mWire.FName; } set { mWire.FName = value; } }
		public string MiddleName	{ get { return mWire.MName; } set { mWire.MName = value; } }
		public string LastName		{ get { return mWire.LName; } set { mWire.LName = value; } }
		public string EmailWork		{ get { return mWire.EmailWork; } set { mWire.EmailWork = value; } }
		public string EmailPrivate	{ get { return mWire.EmailPrivate; } set { mWire.EmailPrivate = value; } }
		public string PhoneWork		{ get { return mWire.PhoneNumberWork; } set { mWire.PhoneNumberWork = value; } }
		public string PhonePrivate	{ get { return mWire.PhoneNumberPrivate; } set { mWire.PhoneNumberPrivate = value; } }
		public string MobilePhone	{ get { return mWire.MobilePhoneNumber; } set { mWire.MobilePhoneNumber = value; } }
		public string Country		{ get { return mWire.Country; } set { mWire.Country = value; } }
	}
}
