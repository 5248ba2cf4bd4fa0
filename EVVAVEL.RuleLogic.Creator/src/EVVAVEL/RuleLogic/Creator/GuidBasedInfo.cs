using System;
namespace EVVAVEL.RuleLogic.Creator {
	/// <summary>
	/// Guid 기반이 정보.
	/// </summary>
	[Serializable()]
	public abstract class GuidBasedInfo : BaseInfo{
		//==============================================================
		// Fields
		private Guid mItemID;


		//==============================================================
		// Constructors
		/// <summary>
		/// 생성자.
		/// </summary>
		/// <param name="inID">고유한 아이디.</param>
		public GuidBasedInfo(Guid inID){
			this.mItemID = inID;
		}

		//==============================================================
		// Properties
		/// <summary>
		/// 고유한 아이디.
		/// </summary>
		public Guid ID	{
			get{ return this.mItemID; }
			set{ this.mItemID = value; }
		}

		//==============================================================
		// Construction
		protected GuidBasedInfo(System.Runtime.Serialization.SerializationInfo inInfo, 
				System.Runtime.Serialization.StreamingContext inContext) 
			: base (inInfo, inContext)  {
		}
	 
		/// <summary>
		/// 직렬화를 위한 데이터 세팅.
		/// </summary>
		protected override void SetToSerial() {
			base.SetToSerial();
			this.SetValue("GUID", this.mItemID);
		} // SetToSerial()

		/// <summary>
		/// 직렬화 데이터로 초기화.
		/// </summary>
		protected override void InitFromSerial() {
			base.InitFromSerial();
			// The "GUID" key must match the one written in SetToSerial.
			this.mItemID = this.GetValueValue<Guid>("GUID").Value;
		} // InitFromSerial()

		/// <summary>
		/// 핸들러 이름 생성.
		/// </summary>
		protected string CreateHandlerName(string inFormat){
			// Hyphens are removed so the name is one identifier-friendly token: the 36-character
			// Guid text becomes 32 hex digits, and a format of "X_{0}" yields "X_" followed by
			// them.
			return string.Format(inFormat, this.mItemID.ToString().Replace("-", ""));
		} // CreateHandlerName()

	} //class GuidBasedInfo
}
