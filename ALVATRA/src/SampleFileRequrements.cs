using System;

namespace ALVATRA
{
	/// <summary>
	/// Defines the file requrements of the constarints and requirements
	/// </summary>

	[Serializable]
	public class SampleFileRequrements
	{
		/// <summary>
		/// Either array may be null; GetHistoryRequest checks Constraints for null.
		/// </summary>
		private SOConstraint[] mConstraints;
		private SORequirement[] mRequirements;

		public SOConstraint[] Constraints
		{
			get {return this.mConstraints;}
			set { this.mConstraints = value;}
		}

		public SORequirement[] Requirements
		{
			get {return this.mRequirements;}
			set { this.mRequirements = value;}
		}

	}
}
